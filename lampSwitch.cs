/*
 * Drives the title-screen lamp. A click on this object toggles a lit or unlit look for the jar,
 * shelves, title sprite, TV and light objects, and counts pulls in PlayerPrefs toward an
 * achievement. Start applies the lit look when lightState is true, which is the constructor
 * default, then runs a timed intro that drops in the shelves, enables the collider and may show
 * the tutorial. lightOn and lightOff read brain totals from a titleScreenTotals component on the
 * main camera to choose a full or empty jar.
 */
using System;
using System.Collections;
[System.Serializable]
public class lampSwitch : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject tvScreen;
    public UnityEngine.GameObject titleScreen;
    public UnityEngine.GameObject lampLight;
    public UnityEngine.GameObject tutorial;
    public SmoothMoves.BoneAnimation shelvesAni;
    public SmoothMoves.BoneAnimation logoAni;
    public UnityEngine.GameObject yellowLumi;
    public UnityEngine.GameObject dustParticles;
    /// <summary>
    /// True means the lit look is showing. lightOn and lightOff set it as their last step, and
    /// OnMouseDown reads it to choose the next one.
    /// </summary>
    public bool lightState;
    public UnityEngine.Sprite titleIMG;
    public UnityEngine.Sprite titleIMGlit;
    public UnityEngine.ParticleSystem jarDust;
    public UnityEngine.AudioSource jarThunk;
    public UnityEngine.AudioSource lampPull;
    /// <summary>
    /// This flag is kept only in memory, unlike lampPulls. A new instance therefore reports the
    /// achievement again on its first pull once the saved count is 20 or more.
    /// </summary>
    public bool reportedLampAch;
    public lampSwitch() {
        this.lightState = true;
    }
    public virtual void Start()
    {
        if (this.lightState) {
            this.lightOn();
        }
        this.StartCoroutine(this.startAnimations());
    }
    public virtual IEnumerator startAnimations()
    {
        // Timeline from Start: at 2 seconds the shelves drop in, at 3 seconds the dust, the thunk
        // and the collider come on, and at 4 seconds the tutorial check runs.
        yield return new UnityEngine.WaitForSeconds(2);
        this.shelvesAni.Play("DropIn");
        this.shelvesAni.HideBone("Jar", false);
        yield return new UnityEngine.WaitForSeconds(1);
        this.jarDust.Play();
        this.jarThunk.Play();
        // Unity sends OnMouseDown only to objects with an enabled collider. If the collider starts
        // disabled, clicks do nothing until this point.
        this.GetComponent<UnityEngine.Collider2D>().enabled = true;
        yield return new UnityEngine.WaitForSeconds(1);
        // The tutorial is shown only while the swiped key has never been saved.
        if (!UnityEngine.PlayerPrefs.HasKey("swiped")) {
            this.tutorial.SetActive(true);
        }
    }
    public virtual void OnMouseDown()
    {
        if (this.lightState) {
            this.lightOff();
        } else {
            if (!this.lightState) {
                this.lightOn();
            }
        }
        this.lampPull.Play();
        // The count is read before writing, so pulls + 1 is the new total. For example, a saved 19
        // becomes 20 and triggers the unlock.
        int pulls = UnityEngine.PlayerPrefs.GetInt("lampPulls", 0);
        UnityEngine.PlayerPrefs.SetInt("lampPulls", pulls + 1);
        if (pulls + 1 >= 20 && !this.reportedLampAch) {
            this.reportedLampAch = true;
            Prime31.PlayGameServices.unlockAchievement("YOUR_LAMP_ACHIEVEMENT_ID", true);
        }
    }
    public virtual void lightOn()
    {
        // Both totals come from titleScreenTotals on Camera.main. If that component is missing,
        // GetComponent returns null and the field access throws.
        int mostBrainsEver = ((titleScreenTotals)UnityEngine.Camera.main.GetComponent(typeof(titleScreenTotals))).mostBrainsEver;
        int brainsForJar = ((titleScreenTotals)UnityEngine.Camera.main.GetComponent(typeof(titleScreenTotals))).brainsForJar;
        // Both branches restore the Jar bone first. The lit full jar is swapped in only when the
        // best total has reached brainsForJar, for example 50 against 40.
        if (mostBrainsEver >= brainsForJar) {
            this.shelvesAni.RestoreBoneTexture("Jar");
            ((SmoothMoves.BoneAnimation)this.shelvesAni.GetComponent(typeof(SmoothMoves.BoneAnimation))).SwapTexture("titleScreen", "brainJarEmptyLit", "titleScreen", "brainJarFullLit");
        } else {
            this.shelvesAni.RestoreBoneTexture("Jar");
        }
        ((UnityEngine.ParticleSystem)this.dustParticles.GetComponent(typeof(UnityEngine.ParticleSystem))).GetComponent<UnityEngine.Renderer>().enabled = true;
        this.yellowLumi.SetActive(true);
        this.lampLight.SetActive(true);
        ((UnityEngine.SpriteRenderer)this.titleScreen.GetComponent(typeof(UnityEngine.SpriteRenderer))).sprite = this.titleIMGlit;
        this.shelvesAni.RestoreBoneTexture("Shelves");
        ((SmoothMoves.BoneAnimation)this.tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation))).SwapTexture("titleScreen", "TVstatic1", "titleScreen", "TVstatic1Lit");
        ((SmoothMoves.BoneAnimation)this.tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation))).SwapTexture("titleScreen", "TVstatic2", "titleScreen", "TVstatic2Lit");
        ((SmoothMoves.BoneAnimation)this.tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation))).SwapTexture("titleScreen", "TVstatic3", "titleScreen", "TVstatic3Lit");
        ((SmoothMoves.BoneAnimation)this.tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation))).SwapTexture("titleScreen", "TVchanChange1", "titleScreen", "TVchanChange1Lit");
        ((SmoothMoves.BoneAnimation)this.tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation))).SwapTexture("titleScreen", "TVchanChange2", "titleScreen", "TVchanChange2Lit");
        ((SmoothMoves.BoneAnimation)this.tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation))).SwapTexture("titleScreen", "TVchanChange3", "titleScreen", "TVchanChange3Lit");
        ((SmoothMoves.BoneAnimation)this.tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation))).SwapTexture("titleScreen", "TVcolorTest", "titleScreen", "TVcolorTestLit");
        ((SmoothMoves.BoneAnimation)this.tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation))).SwapTexture("titleScreen", "TVonScreen", "titleScreen", "TVonScreenLit");
        ((SmoothMoves.BoneAnimation)this.tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation))).SwapTexture("titleScreen", "TVaniStripes1", "titleScreen", "TVaniStripes1lit");
        ((SmoothMoves.BoneAnimation)this.tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation))).SwapTexture("titleScreen", "TVaniStripes2", "titleScreen", "TVaniStripes2lit");
        ((SmoothMoves.BoneAnimation)this.tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation))).SwapTexture("titleScreen", "TVaniStripes3", "titleScreen", "TVaniStripes3lit");
        ((SmoothMoves.BoneAnimation)this.tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation))).SetBoneColor("Zombie1", UnityEngine.Color.yellow, 0.3f);
        this.lightState = true;
    }
    public virtual void lightOff()
    {
        int mostBrainsEver = ((titleScreenTotals)UnityEngine.Camera.main.GetComponent(typeof(titleScreenTotals))).mostBrainsEver;
        int brainsForJar = ((titleScreenTotals)UnityEngine.Camera.main.GetComponent(typeof(titleScreenTotals))).brainsForJar;
        // This is the same test as in lightOn, but here the jar ends on its unlit full or empty
        // texture.
        if (mostBrainsEver >= brainsForJar) {
            this.shelvesAni.RestoreBoneTexture("Jar");
            ((SmoothMoves.BoneAnimation)this.shelvesAni.GetComponent(typeof(SmoothMoves.BoneAnimation))).SwapTexture("titleScreen", "brainJarEmptyLit", "titleScreen", "brainJarFull");
        } else {
            this.shelvesAni.RestoreBoneTexture("Jar");
            ((SmoothMoves.BoneAnimation)this.shelvesAni.GetComponent(typeof(SmoothMoves.BoneAnimation))).SwapTexture("titleScreen", "brainJarEmptyLit", "titleScreen", "brainJarEmpty");
        }
        ((UnityEngine.ParticleSystem)this.dustParticles.GetComponent(typeof(UnityEngine.ParticleSystem))).GetComponent<UnityEngine.Renderer>().enabled = false;
        this.yellowLumi.SetActive(false);
        this.lampLight.SetActive(false);
        ((UnityEngine.SpriteRenderer)this.titleScreen.GetComponent(typeof(UnityEngine.SpriteRenderer))).sprite = this.titleIMG;
        // The shelves are swapped from shelvesLit to shelves here, while lightOn restores the
        // Shelves bone instead.
        this.shelvesAni.SwapTexture("titleScreen", "shelvesLit", "titleScreen", "shelves");
        ((SmoothMoves.BoneAnimation)this.tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation))).RestoreBoneTexture("ColoredBands");
        ((SmoothMoves.BoneAnimation)this.tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation))).RestoreBoneTexture("TVStatic");
        ((SmoothMoves.BoneAnimation)this.tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation))).RestoreBoneTexture("TVLight");
        ((SmoothMoves.BoneAnimation)this.tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation))).RestoreBoneTexture("TVChannelChange");
        ((SmoothMoves.BoneAnimation)this.tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation))).RestoreBoneTexture("ColorBG");
        ((SmoothMoves.BoneAnimation)this.tvScreen.GetComponent(typeof(SmoothMoves.BoneAnimation))).SetBoneColor("Zombie1", UnityEngine.Color.white, 1);
        this.lightState = false;
    }
}
