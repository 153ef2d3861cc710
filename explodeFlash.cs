/*
 * Spawns one copy of the expFlash prefab at the prefab's own stored position rather than this
 * object's. It removes the copy after 0.3 seconds and this object after 1 second.
 */
using System;
[System.Serializable]
public class explodeFlash : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject expFlash;
    public explodeFlash() {
    }
    public virtual void Start()
    {
        UnityEngine.GameObject flash = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.expFlash, this.expFlash.transform.position, UnityEngine.Quaternion.identity);
        UnityEngine.Object.Destroy(flash, 0.3f);
        UnityEngine.Object.Destroy(this.gameObject, 1);
    }
}
