/*
 * Keeps this object across scene loads while keeping only one active object with its tag.
 */
using System;
[System.Serializable]
public class dontDestroyThis : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject[] instances;
    public dontDestroyThis() {
    }
    public virtual void Awake()
    {
        UnityEngine.Object.DontDestroyOnLoad(this.transform.gameObject);
    }
    public virtual void Start()
    {
        this.instances = UnityEngine.GameObject.FindGameObjectsWithTag(this.gameObject.tag);
        // The search includes this object, so any second active object with the same tag, even an
        // unrelated one, destroys this copy.
        if (this.instances.Length > 1) {
            UnityEngine.Object.DestroyImmediate(this.gameObject);
        }
    }
}
