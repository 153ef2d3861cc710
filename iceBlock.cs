/// <summary>
/// Waits until waitToMelt exceeds 3 seconds, then shrinks the object's x and y scale by speed per
/// second and destroys it once x falls below 0.1.
/// </summary>
[System.Serializable]
public class iceBlock : UnityEngine.MonoBehaviour
{
	public float speed, waitToMelt;
	public bool melting;
	public virtual void Update(  )
	{
		waitToMelt += UnityEngine.Time.deltaTime;
		if ( !melting && !( waitToMelt <= 3 ) ) melting = true;
		if ( melting )
		{
			float new_x = transform.localScale.x - speed * UnityEngine.Time.deltaTime;
			transform.localScale = new UnityEngine.Vector3( new_x, transform.localScale.y, transform.localScale.z );
			float new_y = transform.localScale.y - speed * UnityEngine.Time.deltaTime;
			transform.localScale = new UnityEngine.Vector3( transform.localScale.x, new_y, transform.localScale.z );
			// With speed 0.5 and scale 1, this fires about 1.8 seconds after melting starts.
			if ( !( transform.localScale.x >= 0.1f ) ) UnityEngine.Object.Destroy( gameObject );
		}
	}
	public virtual void Main(  )
	{
	}
}
