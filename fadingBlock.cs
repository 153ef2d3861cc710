/*
 * Counts up to timeToDie, then plays the fading sound through the shared soundManager and destroys
 * itself. Its own AudioSource is muted when the saved soundSetting is Off, and shutUp and
 * resumeChittering can mute it or restore it.
 */
using System;
[System.Serializable]
public class fadingBlock : UnityEngine.MonoBehaviour
{
    public float timeToDie;
    public float timer;
    public soundManager soundPlayer;
    public bool dying;
    public string savedSoundSetting;
    public bool sfxEnabled;
    public float startVolume;
    public fadingBlock() {
        this.sfxEnabled = true;
    }
    public virtual void Start()
    {
        // The volume is cached before any muting so resumeChittering can restore it; calling
        // resumeChittering before Start sets the volume to 0.
        this.startVolume = this.GetComponent<UnityEngine.AudioSource>().volume;
        this.savedSoundSetting = UnityEngine.PlayerPrefs.GetString("soundSetting", "On");
        if (this.savedSoundSetting == "Off") {
            this.sfxEnabled = false;
            this.shutUp();
        }
        // Start throws here if no object named extendedRules is active.
        this.soundPlayer = (soundManager)UnityEngine.GameObject.Find("extendedRules").GetComponent(typeof(soundManager));
    }
    public virtual void Update()
    {
        this.timer += UnityEngine.Time.deltaTime;
        // dying stops a second sound, because Destroy only takes effect at the end of the frame.
        // The setting is read again here so a change made after Start still counts.
        if (!this.dying && !(this.timer <= this.timeToDie)) {
            this.dying = true;
            this.sfxEnabled = UnityEngine.PlayerPrefs.GetString("soundSetting", "On") != "Off";
            if (this.sfxEnabled) {
                this.soundPlayer.PlaySound(this.soundPlayer.fadingBoop);
            }
            UnityEngine.Object.Destroy(this.gameObject);
        }
    }
    public virtual void shutUp()
    {
        this.GetComponent<UnityEngine.AudioSource>().volume = 0;
    }
    public virtual void resumeChittering()
    {
        this.GetComponent<UnityEngine.AudioSource>().volume = this.startVolume;
    }
}
