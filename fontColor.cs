using System;
[System.Serializable]
public class fontColor : UnityEngine.MonoBehaviour
{
    public UnityEngine.Color bi;
    public fontColor() {
    }
    public virtual void Start()
    {
        ((UnityEngine.GUIText)((UnityEngine.GUIText)this.GetComponent<UnityEngine.GUIText>())).material.color = this.bi;
    }
}
