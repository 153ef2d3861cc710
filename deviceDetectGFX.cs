/*
 * Repositions, and optionally rescales, an object when it is enabled by picking one preset band
 * from the main camera's aspect ratio. Each band has a position, an update flag and a scale. Awake
 * runs before OnEnable, so the pause-button overrides and the ad-removal flag it sets are already
 * in place when OnEnable picks a band.
 */
using System;
[System.Serializable]
public class deviceDetectGFX : UnityEngine.MonoBehaviour
{
    public UnityEngine.Vector3 pos16_9;
    public UnityEngine.Vector3 pos4_3;
    public UnityEngine.Vector3 pos3_2;
    public UnityEngine.Vector3 pos_i6;
    public UnityEngine.Vector3 pos_i6P;
    public UnityEngine.Vector3 pos17_10;
    public UnityEngine.Vector3 pos16_10;
    public UnityEngine.Vector3 pos5_3;
    public bool update_16_9;
    public bool update_4_3;
    public bool update_3_2;
    public bool update_i6;
    public bool update_i6P;
    public bool update_17_10;
    public bool update_16_10;
    public bool update_5_3;
    /// <summary>
    /// A scale left at zero means the band keeps the current localScale. A non-zero scale replaces
    /// it, and z becomes 0 because the Vector2 converts to a Vector3 with z 0.
    /// </summary>
    public UnityEngine.Vector2 scale16_9;
    public UnityEngine.Vector2 scale4_3;
    public UnityEngine.Vector2 scale3_2;
    public UnityEngine.Vector2 scale17_10;
    public UnityEngine.Vector2 scale16_10;
    public UnityEngine.Vector2 scale5_3;
    /// <summary>
    /// When adThing and removedAds are both true, OnEnable applies only the x of the chosen
    /// position and leaves y as it was.
    /// </summary>
    public bool adThing;
    public bool removedAds;
    /// <summary>
    /// Only the 16_9, 4_3 and 3_2 bands default to on here; the 17_10, 16_10 and 5_3 bands stay off
    /// unless set elsewhere or switched on by Awake for the pause button.
    /// </summary>
    public deviceDetectGFX() {
        this.update_16_9 = true;
        this.update_4_3 = true;
        this.update_3_2 = true;
    }
    public virtual void Awake()
    {
        // Only an object named exactly pauseButton gets these overrides. They switch on the three
        // extra bands and replace those bands' positions, overwriting values from the scene;
        // pos4_3 keeps its x and gets y 3.47.
        if (this.name == "pauseButton") {
            this.update_17_10 = true;
            this.update_16_10 = true;
            this.update_5_3 = true;
            UnityEngine.Debug.Log("changing pause button location on 4:3");
            this.pos4_3.y = 3.47f;
            this.pos5_3 = new UnityEngine.Vector3(2.6f, 3.46f, 0.2f);
            this.pos17_10 = new UnityEngine.Vector3(2.55f, 3.46f, 0.2f);
            this.pos16_10 = new UnityEngine.Vector3(2.7f, 3.46f, 0.2f);
        }
        // Only the presence of the noAds key matters here, not its stored value.
        if (UnityEngine.PlayerPrefs.HasKey("noAds")) {
            this.removedAds = true;
        }
    }
    public virtual void OnEnable()
    {
        // Bands are tested in this fixed order and the first match wins, all bounds inclusive:
        // 17_10 [0.58, 0.595], 4_3 [0.74, 0.76], 3_2 [0.66, 0.68], 16_9 [0.55, 0.57], 16_10 [0.62,
        // 0.63], 5_3 [0.595, 0.61]. An aspect of exactly 0.595 fits both 17_10 and 5_3, and takes
        // 17_10 when its flag is on. Aspects in the gaps, such as 0.575 or 0.7, change nothing.
        if (this.update_17_10 && !(UnityEngine.Camera.main.aspect < 0.58f) && !(UnityEngine.Camera.main.aspect > 0.595f)) {
            // Only the preset's x is taken here, and the preset z is never applied. The y waits
            // for the ad check below.
            UnityEngine.Vector3 tempPos = this.transform.localPosition;
            tempPos.x = this.pos17_10.x;
            this.transform.localPosition = tempPos;
            if (this.scale17_10 != UnityEngine.Vector2.zero) {
                this.transform.localScale = this.scale17_10;
            }
            // The y is applied unless this is an ad-related object and ads have been removed. For
            // example, adThing set to true with no noAds key still moves to pos17_10.y.
            if (!this.adThing || !this.removedAds) {
                UnityEngine.Vector3 tempPos1 = this.transform.localPosition;
                tempPos1.y = this.pos17_10.y;
                this.transform.localPosition = tempPos1;
            }
        } else {
            // Worked example: a 1536×2048 screen gives an aspect of 0.75, which misses 17_10 and
            // lands here.
            if (this.update_4_3 && !(UnityEngine.Camera.main.aspect < 0.74f) && !(UnityEngine.Camera.main.aspect > 0.76f)) {
                UnityEngine.Vector3 tempPos2 = this.transform.localPosition;
                tempPos2.x = this.pos4_3.x;
                this.transform.localPosition = tempPos2;
                if (this.scale4_3 != UnityEngine.Vector2.zero) {
                    this.transform.localScale = this.scale4_3;
                }
                if (!this.adThing || !this.removedAds) {
                    UnityEngine.Vector3 tempPos3 = this.transform.localPosition;
                    tempPos3.y = this.pos4_3.y;
                    this.transform.localPosition = tempPos3;
                }
            } else {
                if (this.update_3_2 && !(UnityEngine.Camera.main.aspect < 0.66f) && !(UnityEngine.Camera.main.aspect > 0.68f)) {
                    UnityEngine.Vector3 tempPos4 = this.transform.localPosition;
                    tempPos4.x = this.pos3_2.x;
                    this.transform.localPosition = tempPos4;
                    if (this.scale3_2 != UnityEngine.Vector2.zero) {
                        this.transform.localScale = this.scale3_2;
                    }
                    if (!this.adThing || !this.removedAds) {
                        UnityEngine.Vector3 tempPos5 = this.transform.localPosition;
                        tempPos5.y = this.pos3_2.y;
                        this.transform.localPosition = tempPos5;
                    }
                } else {
                    // Example: 1080×1920 gives 0.5625. That fails the three earlier bands and
                    // matches this one if update_16_9 is on.
                    if (this.update_16_9 && !(UnityEngine.Camera.main.aspect < 0.55f) && !(UnityEngine.Camera.main.aspect > 0.57f)) {
                        UnityEngine.Vector3 tempPos6 = this.transform.localPosition;
                        tempPos6.x = this.pos16_9.x;
                        this.transform.localPosition = tempPos6;
                        if (this.scale16_9 != UnityEngine.Vector2.zero) {
                            this.transform.localScale = this.scale16_9;
                        }
                        if (!this.adThing || !this.removedAds) {
                            UnityEngine.Vector3 tempPos7 = this.transform.localPosition;
                            tempPos7.y = this.pos16_9.y;
                            this.transform.localPosition = tempPos7;
                        }
                    } else {
                        // This band is off by default, so without the pause-button override an
                        // aspect of 0.625 falls through and leaves the object untouched.
                        if (this.update_16_10 && !(UnityEngine.Camera.main.aspect < 0.62f) && !(UnityEngine.Camera.main.aspect > 0.63f)) {
                            UnityEngine.Vector3 tempPos8 = this.transform.localPosition;
                            tempPos8.x = this.pos16_10.x;
                            this.transform.localPosition = tempPos8;
                            if (this.scale16_10 != UnityEngine.Vector2.zero) {
                                this.transform.localScale = this.scale16_10;
                            }
                            if (!this.adThing || !this.removedAds) {
                                UnityEngine.Vector3 tempPos9 = this.transform.localPosition;
                                tempPos9.y = this.pos16_10.y;
                                this.transform.localPosition = tempPos9;
                            }
                        } else {
                            // This is the last band. If it also fails, or its flag is off, the
                            // transform keeps its scene position and scale.
                            if (this.update_5_3 && !(UnityEngine.Camera.main.aspect < 0.595f) && !(UnityEngine.Camera.main.aspect > 0.61f)) {
                                UnityEngine.Vector3 tempPos10 = this.transform.localPosition;
                                tempPos10.x = this.pos5_3.x;
                                this.transform.localPosition = tempPos10;
                                if (this.scale5_3 != UnityEngine.Vector2.zero) {
                                    this.transform.localScale = this.scale5_3;
                                }
                                if (!this.adThing || !this.removedAds) {
                                    UnityEngine.Vector3 tempPos11 = this.transform.localPosition;
                                    tempPos11.y = this.pos5_3.y;
                                    this.transform.localPosition = tempPos11;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
