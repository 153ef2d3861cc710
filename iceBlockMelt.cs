/*
 * Waits timeTillMelt seconds, then shrinks the object evenly on all axes until it is small enough
 * to destroy.
 */
using System;
[System.Serializable]
public class iceBlockMelt : UnityEngine.MonoBehaviour
{
    public float speed;
    public float timeTillMelt;
    public float timer;
    public bool melting;
    public iceBlockMelt() {
        this.speed = 0.5f;
        this.timeTillMelt = 2;
    }
    public virtual void Update()
    {
        this.timer += UnityEngine.Time.deltaTime;
        if (!(this.timer <= this.timeTillMelt) && !this.melting) {
            this.melting = true;
        }
        if (this.melting) {
            // Example at the default speed of 0.5: from scale 1, x reaches 0.1 after 1.8 seconds,
            // so the block lasts about 3.8 seconds in total. Only x is checked.
            this.transform.localScale = this.transform.localScale - UnityEngine.Vector3.one * this.speed * UnityEngine.Time.deltaTime;
            if (!(this.transform.localScale.x > 0.1f)) {
                UnityEngine.Object.Destroy(this.gameObject);
            }
        }
    }
}
