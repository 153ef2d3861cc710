/*
 * Freezes 2D physics while this object exists: on enable, gravity becomes zero and every active
 * Rigidbody2D turns kinematic. After timeTilNormal seconds it unfreezes every body not tagged
 * static, sets gravity to (0, -3) and destroys itself.
 */
using System;
using System.Collections;
[System.Serializable]
public class iceBlockFreeze : UnityEngine.MonoBehaviour
{
    public float timeTilNormal;
    public float timer;
    public bool thawing;
    public iceBlockFreeze() {
    }
    public virtual void OnEnable()
    {
        UnityEngine.Physics2D.gravity = UnityEngine.Vector2.zero;
        UnityEngine.Rigidbody2D[] bodies = (UnityEngine.Rigidbody2D[])UnityEngine.Object.FindObjectsOfType(typeof(UnityEngine.Rigidbody2D));
        foreach (UnityEngine.Rigidbody2D body in bodies) {
            // Bodies created after this point are not frozen, because the search only runs on
            // enable.
            body.GetComponent<UnityEngine.Rigidbody2D>().isKinematic = true;
        }
    }
    public virtual void Update()
    {
        this.timer += UnityEngine.Time.deltaTime;
        // The thawing flag makes the thaw start only once, even though Update keeps running until
        // Destroy takes effect.
        if (!(this.timer <= this.timeTilNormal) && !this.thawing) {
            this.thawing = true;
            this.StartCoroutine(this.thaw());
        }
    }
    public virtual IEnumerator thaw()
    {
        yield return this.StartCoroutine("returnKinematics");
        // Gravity is set to this fixed value, not to whatever it was before the freeze.
        UnityEngine.Physics2D.gravity = new UnityEngine.Vector2(0, -3f);
        UnityEngine.Object.Destroy(this.gameObject);
    }
    public virtual void returnKinematics()
    {
        UnityEngine.Rigidbody2D[] bodies = (UnityEngine.Rigidbody2D[])UnityEngine.Object.FindObjectsOfType(typeof(UnityEngine.Rigidbody2D));
        foreach (UnityEngine.Rigidbody2D body in bodies) {
            // Bodies tagged static stay kinematic after the thaw.
            if (body.tag != "static") {
                body.GetComponent<UnityEngine.Rigidbody2D>().isKinematic = false;
            }
        }
    }
}
