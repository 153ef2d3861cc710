/// <summary>
/// Eases this object's y toward the target's y plus offset each frame, leaving x and z untouched.
/// </summary>
[System.Serializable]
public class SmoothFollow2D : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform target;
	public float smoothTime = 0.3f;
	public virtual void Start(  )
	{
		thisTransform = transform;
	}
	private UnityEngine.Transform thisTransform;
	/// <summary>
	/// Holds SmoothDamp's running speed between frames; only y is used, and resetting it would
	/// restart the easing.
	/// </summary>
	private UnityEngine.Vector2 velocity;
	public float offset;
	public virtual void Update(  )
	{
		float new_y = UnityEngine.Mathf.SmoothDamp(
			thisTransform.position.y, 
			( target.position.y + offset), 
			ref velocity.y, 
			smoothTime);
		thisTransform.position = new UnityEngine.Vector3( thisTransform.position.x, new_y, thisTransform.position.z );
	}
	public virtual void Main(  )
	{
	}
}
