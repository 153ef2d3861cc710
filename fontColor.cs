/*
 * Sets the GUIText material colour to bi once, when the object starts.
 */
using System;
[System.Serializable]
public class fontColor : UnityEngine.MonoBehaviour
{
    public UnityEngine.Color bi;
    public fontColor() {
    }
    public virtual void Start()
    {
        this.GetComponent<UnityEngine.GUIText>().material.color = this.bi;
    }
}
