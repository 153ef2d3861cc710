/*
 * Moves this camera and sets its orthographic size from the main camera's aspect (width over
 * height) when the component is enabled. There are two preset position and size pairs, and any
 * other aspect only logs.
 */
using System;
[System.Serializable]
public class deviceDetectCAM : UnityEngine.MonoBehaviour
{
    public UnityEngine.Vector3 iP5position;
    public UnityEngine.Vector3 iPadPos;
    public bool updateIP5;
    public bool updateIPAD;
    public float iP5camOrthoSize;
    public float iPADcamOrthoSize;
    public deviceDetectCAM() {
        this.updateIP5 = true;
        this.updateIPAD = true;
    }
    public virtual void OnEnable()
    {
        // An aspect of 0.57 or less takes the first preset, and one above 0.7 takes the second.
        // Between those values, or with the matching flag off, nothing changes. The aspect is read
        // from Camera.main but applied to this object's own Camera.
        if (this.updateIP5 && !(UnityEngine.Camera.main.aspect > 0.57f)) {
            this.transform.position = this.iP5position;
            this.GetComponent<UnityEngine.Camera>().orthographicSize = this.iP5camOrthoSize;
        } else {
            if (this.updateIPAD && !(UnityEngine.Camera.main.aspect <= 0.7f)) {
                this.transform.position = this.iPadPos;
                this.GetComponent<UnityEngine.Camera>().orthographicSize = this.iPADcamOrthoSize;
            } else {
                UnityEngine.Debug.Log("iPhone4 or iPhone3");
            }
        }
    }
}
