/// <summary>
/// Pins this object to a target each frame by copying its world position and, when faceForward is
/// set, its forward direction.
/// </summary>
[System.Serializable]
public class FollowTransform : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform targetTransform;
	public virtual void Start(  )
	{
		thisTransform = transform;
	}
	private UnityEngine.Transform thisTransform;
	public bool faceForward;
	public virtual void Update(  )
	{
		thisTransform.position = targetTransform.position;
		if ( faceForward ) thisTransform.forward = targetTransform.forward;
	}
	public virtual void Main(  )
	{
	}
}
