/*
 * Calls DisconnectInstance once on this object's SmoothMoves sprite component when the object
 * starts.
 */
using System;
[System.Serializable]
public class discInstance : UnityEngine.MonoBehaviour
{
    public discInstance() {
    }
    public virtual void Start()
    {
        ((SmoothMoves.Sprite)this.GetComponent(typeof(SmoothMoves.Sprite))).DisconnectInstance();
    }
}
