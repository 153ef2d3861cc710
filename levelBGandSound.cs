/*
 * Configures a level at start from two numbers. The variation digit taken from the scene name
 * picks one of five music clips and a background and platform colour pair. That digit added to the
 * first digit of the scene's build index picks one of six background sprites. Awake caches the
 * platform object so Start can tint it.
 */
using System;
[System.Serializable]
public class levelBGandSound : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject platformIMG;
    public UnityEngine.AudioClip musicTrack1;
    public UnityEngine.AudioClip musicTrack2;
    public UnityEngine.AudioClip musicTrack3;
    public UnityEngine.AudioClip musicTrack4;
    public UnityEngine.AudioClip musicTrack5;
    public UnityEngine.Sprite bgIMG01;
    public UnityEngine.Sprite bgIMG02;
    public UnityEngine.Sprite bgIMG03;
    public UnityEngine.Sprite bgIMG04;
    public UnityEngine.Sprite bgIMG05;
    public UnityEngine.Sprite bgIMG06;
    public UnityEngine.Color32 bgColor01;
    public UnityEngine.Color32 bgColor02;
    public UnityEngine.Color32 bgColor03;
    public UnityEngine.Color32 bgColor04;
    public UnityEngine.Color32 bgColor05;
    public UnityEngine.Color32 platformColor01;
    public UnityEngine.Color32 platformColor02;
    public UnityEngine.Color32 platformColor03;
    public UnityEngine.Color32 platformColor04;
    public UnityEngine.Color32 platformColor05;
    public levelBGandSound() {
    }
    public virtual void Awake()
    {
        // GameObject.Find returns only active objects. If platGraphic is inactive or absent, this
        // stays null and the platform tint in Start throws.
        this.platformIMG = UnityEngine.GameObject.Find("platGraphic");
    }
    public virtual void Start()
    {
        // Assumes the scene name has at least 11 characters, or Substring throws. The 11th
        // character is the variation digit.
        string bgVar = UnityEngine.Application.loadedLevelName.Substring(10, 1);
        // Digit pairs 1/9, 2/8, 3/7, 4/6 and 5/0 share a colour set and one of musicTrack1 to
        // musicTrack5. The clip is only assigned, not played. A non-digit leaves the colours
        // untouched.
        if (bgVar == "1" || bgVar == "9") {
            UnityEngine.Camera.main.GetComponent<UnityEngine.AudioSource>().clip = this.musicTrack1;
            this.GetComponent<UnityEngine.Renderer>().material.color = this.bgColor01;
            this.platformIMG.GetComponent<UnityEngine.Renderer>().material.color = this.platformColor01;
        } else {
            if (bgVar == "2" || bgVar == "8") {
                UnityEngine.Camera.main.GetComponent<UnityEngine.AudioSource>().clip = this.musicTrack2;
                this.GetComponent<UnityEngine.Renderer>().material.color = this.bgColor02;
                this.platformIMG.GetComponent<UnityEngine.Renderer>().material.color = this.platformColor02;
            } else {
                if (bgVar == "3" || bgVar == "7") {
                    UnityEngine.Camera.main.GetComponent<UnityEngine.AudioSource>().clip = this.musicTrack3;
                    this.GetComponent<UnityEngine.Renderer>().material.color = this.bgColor03;
                    this.platformIMG.GetComponent<UnityEngine.Renderer>().material.color = this.platformColor03;
                } else {
                    if (bgVar == "4" || bgVar == "6") {
                        UnityEngine.Camera.main.GetComponent<UnityEngine.AudioSource>().clip = this.musicTrack4;
                        this.GetComponent<UnityEngine.Renderer>().material.color = this.bgColor04;
                        this.platformIMG.GetComponent<UnityEngine.Renderer>().material.color = this.platformColor04;
                    } else {
                        if (bgVar == "5" || bgVar == "0") {
                            UnityEngine.Camera.main.GetComponent<UnityEngine.AudioSource>().clip = this.musicTrack5;
                            this.GetComponent<UnityEngine.Renderer>().material.color = this.bgColor05;
                            this.platformIMG.GetComponent<UnityEngine.Renderer>().material.color = this.platformColor05;
                        }
                    }
                }
            }
        }
        //SWITCH background based on level number paired with internal variation
        string sceneNum = UnityEngine.Application.loadedLevel.ToString().Substring(0, 1);
        int sceneDigit = int.Parse(sceneNum);
        // int.Parse throws a FormatException on a non-digit. A scene name whose variation
        // character is not a digit therefore stops Start here, with the sprite unchanged.
        int variationDigit = int.Parse(bgVar);
        // The sum runs from 0 to 18 and zigzags over the six sprites. Sums 1 to 6 map to bgIMG01
        // to bgIMG06, 7 to 12 map from bgIMG06 back down to bgIMG01, and 13 to 18 do the same
        // again. Example: build index 3 with variation 7 sums to 10 and gives bgIMG03. Index 12
        // with variation 9 reads scene digit 1, sums to 10, and also gives bgIMG03.
        if (sceneDigit + variationDigit == 1 || sceneDigit + variationDigit == 12 || sceneDigit + variationDigit == 18) {
            ((UnityEngine.SpriteRenderer)this.GetComponent(typeof(UnityEngine.SpriteRenderer))).sprite = this.bgIMG01;
        } else {
            if (sceneDigit + variationDigit == 2 || sceneDigit + variationDigit == 11 || sceneDigit + variationDigit == 17) {
                ((UnityEngine.SpriteRenderer)this.GetComponent(typeof(UnityEngine.SpriteRenderer))).sprite = this.bgIMG02;
            } else {
                if (sceneDigit + variationDigit == 3 || sceneDigit + variationDigit == 10 || sceneDigit + variationDigit == 16) {
                    ((UnityEngine.SpriteRenderer)this.GetComponent(typeof(UnityEngine.SpriteRenderer))).sprite = this.bgIMG03;
                } else {
                    if (sceneDigit + variationDigit == 4 || sceneDigit + variationDigit == 9 || sceneDigit + variationDigit == 15) {
                        ((UnityEngine.SpriteRenderer)this.GetComponent(typeof(UnityEngine.SpriteRenderer))).sprite = this.bgIMG04;
                    } else {
                        if (sceneDigit + variationDigit == 5 || sceneDigit + variationDigit == 8 || sceneDigit + variationDigit == 14) {
                            ((UnityEngine.SpriteRenderer)this.GetComponent(typeof(UnityEngine.SpriteRenderer))).sprite = this.bgIMG05;
                        } else {
                            // A sum of 0 (scene digit 0 with variation 0) matches none of these
                            // branches and keeps the sprite from the scene.
                            if (sceneDigit + variationDigit == 6 || sceneDigit + variationDigit == 7 || sceneDigit + variationDigit == 13) {
                                ((UnityEngine.SpriteRenderer)this.GetComponent(typeof(UnityEngine.SpriteRenderer))).sprite = this.bgIMG06;
                            }
                        }
                    }
                }
            }
        }
    }
}
