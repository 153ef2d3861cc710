/*
 * Drives one block in the block game: each instance attaches its animation child, reports motion
 * to the rules object on the camera, and reacts to clicks, bomb blasts and wall collisions
 * according to its tag. Score changes and other events go to the camera's rules through
 * SendMessage, and clicks and blasts also spawn a floating points text. A goBoom block's detonate
 * coroutine grows its box collider in steps. While its exploding flag is set, any good or bad
 * block that newly collides with it is sent blowUp. Awake has to run before the other methods,
 * because they all use rules and tallyMenu.
 */
using UnityEngine;
using System.Collections;
using SmoothMoves;

[System.Serializable]
    public class blockRules : MonoBehaviour
    {
        public GameObject rules;
        public GameObject aniPrefab;
        public GameObject splatter;
        public bool exploding;
        public bool exploded;
        public GameObject zPrefab;
        public GameObject bPrefab;
        public GameObject newPoints;
        public GameObject grossBitsB;
        public GameObject grossBitsZ;
        public GameObject crateBits;
        public GameObject explodeEffect;
        public GameObject frozenScreen;
        public GameObject tallyMenu;
        /// <summary>
        /// Chooses the countdown texture shown on a goBoom block; with the default 10, Start swaps
        /// in the sprite named goBoomTimer10.
        /// </summary>
        public int goBoomTimer = 10;
        public bool popping;
        public float popSpeed = 3f;
        /// <summary>
        /// Score value of the block; it is sent with goodBlockDown or badBlockDown and shown as
        /// "-N" or "+N" in the floating text.
        /// </summary>
        public int pointWorth;
        /// <summary>
        /// Last position seen by checkMovement, stored as a 2D value so a change in z alone does
        /// not count as movement.
        /// </summary>
        public Vector2 previousPosition;


        public virtual   void  Awake ()
        {
            // Resets the global time scale to normal speed; OnMouseDown ignores clicks whenever
            // the scale is not exactly 1.
            Time.timeScale = 1f;
            rules = GameObject.Find("Main Camera");
            tallyMenu = ((blockGameRules)rules.GetComponent(typeof(blockGameRules))).tallyMenu;
            // The animation is made a child so that BroadcastMessage("aniExplode") and the
            // GetComponentInChildren call in Start can reach it.
            GameObject ani = Instantiate(aniPrefab, transform.position, transform.rotation) as GameObject;
            ani.transform.parent = transform;
            
        }
        
        public virtual   void  Start ()
        {
            // Swaps the placeholder timer texture for the one matching goBoomTimer; Start runs
            // after Awake, so the animation child already exists.
            if (tag == "goBoom")
                ((BoneAnimation)GetComponentInChildren(typeof(BoneAnimation))).SwapTexture("blockGame2", "goBoomTimer0", "blockGame2", "goBoomTimer" + goBoomTimer);
        }
        
        /// <summary>
        /// Runs every 0.02 seconds once Main schedules it; any velocity, or any position change
        /// since the last call, tells the rules to reset their timer.
        /// </summary>
        public virtual   void  checkMovement (  ){
            if (GetComponent<Rigidbody2D>().velocity.x != 0 || GetComponent<Rigidbody2D>().velocity.y != 0 || previousPosition != (Vector2)transform.position)
                rules.SendMessage("resetTimer");
            previousPosition = transform.position;
        }

        /// <summary>
        /// Unity runs this click handler as a coroutine, so the 0.25 second waits below delay only
        /// this block's removal.
        /// </summary>
        public virtual   IEnumerator  OnMouseDown (){
            // Clicks are ignored while time is scaled or the tally menu is open.
            if (Time.timeScale != 1)
                yield break;
            if (tallyMenu.activeSelf)
                yield break;
            if (gameObject.tag == "goodBlock"){
                // Moves the block to z -0.1 and makes it kinematic, so it holds its place in front
                // while its explode animation plays.
                var newPosition = transform.position;
                newPosition.z = -0.1f;
                transform.position = newPosition;
                GetComponent<Rigidbody2D>().isKinematic = true;
                BroadcastMessage("aniExplode");
                
                yield return new WaitForSeconds(0.25f);
                
                // The splatter's z shrinks slightly as time passes, so later splatters get a
                // smaller z than older ones; at Time.time 100 the z is 0.99.
                Instantiate(splatter, new Vector3(transform.position.x, transform.position.y, 1 + Time.time *(-0.0001f)),transform.rotation);
                Instantiate(grossBitsB, new Vector3(transform.position.x, transform.position.y, -1),Quaternion.identity);
                
                GameObject minusPointz = Instantiate(newPoints, new Vector3(transform.position.x, transform.position.y, -0.2f),Quaternion.identity) as GameObject;
                ((TextMesh)minusPointz.GetComponent(typeof(TextMesh))).color = ((pointText)minusPointz.GetComponent(typeof(pointText))).minusColor;
                ((TextMesh)minusPointz.GetComponent(typeof(TextMesh))).text = "-"+pointWorth;
                // Good blocks report a loss, shown as a minus; the rules are then asked to check
                // bombs before this block is removed.
                rules.SendMessage("goodBlockDown", pointWorth);
                rules.SendMessage("checkBooms");
                Destroy(gameObject);
            }else if (gameObject.tag == "badBlock"){
                var newPosition = transform.position;
                newPosition.z = -0.1f;
                transform.position = newPosition;
                GetComponent<Rigidbody2D>().isKinematic = true;
                BroadcastMessage("aniExplode");
                
                yield return new WaitForSeconds(0.25f);
                
                Instantiate(splatter, new Vector3(transform.position.x, transform.position.y, 1 + Time.time *(-0.0001f)),transform.rotation);
                Instantiate(grossBitsZ, new Vector3(transform.position.x, transform.position.y, -1),Quaternion.identity);
                GameObject plusPointz = Instantiate(newPoints, new Vector3(transform.position.x, transform.position.y, -0.2f),Quaternion.identity) as GameObject;
                ((TextMesh)plusPointz.GetComponent(typeof(TextMesh))).color = ((pointText)plusPointz.GetComponent(typeof(pointText))).plusColor;
                ((TextMesh)plusPointz.GetComponent(typeof(TextMesh))).text = "+"+pointWorth;
                // Bad blocks mirror the good case, with a gain, the plus colour and the other
                // gross bits prefab.
                rules.SendMessage("badBlockDown", pointWorth);
                rules.SendMessage("checkBooms");
                Destroy(gameObject);
            }else if (gameObject.tag == "crate"){
                Instantiate (crateBits, new Vector3(transform.position.x, transform.position.y, -1),Quaternion.identity);
                openCrate();
            }else if (gameObject.tag == "iceBlock"){
                // The frozen screen is placed at its prefab's own position, not at the block.
                Instantiate (frozenScreen, new Vector3 (frozenScreen.transform.position.x, frozenScreen.transform.position.y, frozenScreen.transform.position.z),Quaternion.identity);
                Destroy(gameObject);
            }else if (gameObject.tag == "goBoom"){
                StartCoroutine(detonate());
            }
        }
        
        public virtual   void  openCrate (  ){
            rules.SendMessage("crateOpen");
            // Integer Random.Range excludes the top value, giving 0 to 10: the values 5 to 10 (6
            // of 11) spawn zPrefab, and 0 to 4 (5 of 11) spawn bPrefab.
            int rand = UnityEngine.Random.Range(0, 11);
            if (rand >=5){
                // The collider is switched off first because Destroy only takes effect at the end
                // of the frame, so the crate stops colliding while the new prefab takes its place.
                GetComponent<Collider2D>().enabled = false;
                Instantiate (zPrefab, transform.position, transform.rotation);
                ((blockGameRules)rules.GetComponent(typeof(blockGameRules))).gameover = false;
                rules.SendMessage("checkCount");
                Destroy(gameObject);
            }else{
                GetComponent<Collider2D>().enabled = false;
                Instantiate (bPrefab, transform.position, transform.rotation);
                Destroy(gameObject);
            }
        }
        
        public virtual   IEnumerator  detonate (  ){
            // Both flags stop a second run, for example when a click and a destroyWall hit both
            // start it.
            if(!exploded && !exploding)
            {
                exploding = true;
                exploded = true;
                
                Instantiate (explodeEffect, transform.position, Quaternion.identity);
                // Hides the animation child, found by its instantiated name, and leaves the
                // explode effect visible.
                transform.FindChild("goBoomAni(Clone)").GetComponent<Renderer>().enabled = false;
                GameObject.Find("Main Camera").SendMessage("Shake");
                ((BoxCollider2D)GetComponent(typeof(BoxCollider2D))).size = new Vector2(0.5f,0.5f);
                rules.SendMessage("bombExplode");
                yield return new WaitForSeconds (0.1f);
                ((BoxCollider2D)GetComponent(typeof(BoxCollider2D))).size = new Vector2(2.8f,2.8f);
                yield return new WaitForSeconds (0.1f);
                exploding = false;
                ((BoxCollider2D)GetComponent(typeof(BoxCollider2D))).size = new Vector2(4,4);
                yield return new WaitForSeconds (0.2f);
                Destroy(gameObject);
            }
        }
        
        /// <summary>
        /// Called by SendMessage from an exploding goBoom. Unlike a click, it acts at once, with no
        /// delay and no gross bits, and it skips checkBooms.
        /// </summary>
        public virtual   void  blowUp (){
            if (gameObject.tag == "goodBlock"){
                // With this factor, the splatter's z falls twice as fast over time as it does in
                // the other cases.
                Instantiate(splatter, new Vector3(transform.position.x, transform.position.y, 1 + Time.time *(-0.0002f)),transform.rotation);
                rules.SendMessage("goodBlockDown", pointWorth);
                GameObject minusPoint = Instantiate(newPoints, new Vector3(transform.position.x, transform.position.y, -0.2f),Quaternion.identity) as GameObject;
                ((TextMesh)minusPoint.GetComponent(typeof(TextMesh))).color = ((pointText)minusPoint.GetComponent(typeof(pointText))).minusColor;
                ((TextMesh)minusPoint.GetComponent(typeof(TextMesh))).text = "-"+pointWorth;
                Destroy(gameObject);
            }else if (gameObject.tag == "badBlock"){
                Instantiate(splatter, new Vector3(transform.position.x, transform.position.y, 1 + Time.time *(-0.0001f)),transform.rotation);
                rules.SendMessage("badBlockDown", pointWorth);
                GameObject plusPoint = Instantiate(newPoints, new Vector3(transform.position.x, transform.position.y, -0.2f),Quaternion.identity) as GameObject;
                ((TextMesh)plusPoint.GetComponent(typeof(TextMesh))).color = ((pointText)plusPoint.GetComponent(typeof(pointText))).plusColor;
                ((TextMesh)plusPoint.GetComponent(typeof(TextMesh))).text = "+"+pointWorth;
                Destroy(gameObject);
            }
        }

        /// <summary>
        /// The destroyWall branches only remove blocks; good and bad ones still report their score
        /// but spawn no points text.
        /// </summary>
        public virtual   void  OnCollisionEnter2D ( Collision2D collider  ){
            if (collider.gameObject.name == "destroyWall" && gameObject.tag == "goodBlock"){
                Instantiate(splatter, new Vector3(transform.position.x, transform.position.y, 1 + Time.time *(-0.0001f)),transform.rotation);
                rules.SendMessage("goodBlockDown", pointWorth);
                Destroy(gameObject);
            }else if (collider.gameObject.name == "destroyWall" && gameObject.tag == "badBlock"){
                Instantiate(splatter, new Vector3(transform.position.x, transform.position.y, 1 + Time.time *(-0.0001f)),transform.rotation);
                rules.SendMessage("badBlockDown", pointWorth);
                Destroy(gameObject);
            }else if (collider.gameObject.name == "destroyWall" && gameObject.tag == "crate"){
                Destroy(gameObject);
            }else if (collider.gameObject.name == "destroyWall" && gameObject.tag == "iceBlock"){
                Destroy(gameObject);
            }else if (collider.gameObject.name == "destroyWall" && gameObject.tag == "fadingBlock"){
                Destroy(gameObject);
            }else if (collider.gameObject.name == "destroyWall" && gameObject.tag == "goBoom"){
                // A goBoom that hits destroyWall explodes instead of vanishing, unless it has
                // already exploded.
                if(!exploded)
                    StartCoroutine(detonate());
            }else if (exploding && collider.gameObject.tag == "goodBlock" && gameObject.tag == "goBoom" || exploding && collider.gameObject.tag == "badBlock" && gameObject.tag == "goBoom"){
                collider.gameObject.SendMessage("blowUp");
            }else if (collider.gameObject.name == "rocketWall"){
                Destroy(gameObject);
            }
       }
        
        public virtual   void  Main (  ){
            // Schedules checkMovement to start at once and repeat every 0.02 seconds.
            InvokeRepeating("checkMovement", 0, 0.02f);
        }

    }
