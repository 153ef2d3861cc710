/// <summary>
/// Start sets the Look clip on this object's Animation to a random speed of 1 to 5.
/// </summary>
[System.Serializable]
public class zombieEyes : UnityEngine.MonoBehaviour
{
	public int fps;
	public virtual void Start(  )
	{
		fps = UnityEngine.Random.Range( 1, 6 );
		( (SmoothMoves.BoneAnimation)GetComponent( typeof( SmoothMoves.BoneAnimation ) ) ).GetComponent<UnityEngine.Animation>(  )[ "Look" ].speed = fps;
	}
	public virtual void Main(  )
	{
	}
}
