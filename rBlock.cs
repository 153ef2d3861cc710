/// <summary>
/// Releasing a mouse click on the object starts a boost that burns fuel each frame, caps the 2D
/// body's velocity to between -2 and 3 on each axis and pushes along the object's up direction.
/// Update also picks the animation on the child "Ani": Flying while boosting, NoFuel once fuel is
/// spent, Still otherwise. Hitting an object named rocketWall destroys this one.
/// </summary>
[System.Serializable]
public class rBlock : UnityEngine.MonoBehaviour
{
	public bool boosting;
	public float initialForce = 15, fuel = 10, fuelBurnSpeed = 1.1f;
	public bool flying;
	public virtual void Start(  )
	{
		// Refills fuel to 10 on start, overriding any value set in the inspector.
		fuel = 10;
	}
	public virtual void Update(  )
	{
		if ( boosting )
		{
			( (SmoothMoves.BoneAnimation)transform.FindChild( "Ani" ).GetComponent( typeof( SmoothMoves.BoneAnimation ) ) ).GetComponent<UnityEngine.Animation>(  ).CrossFade( "Flying" );
			fuel -= UnityEngine.Time.deltaTime * fuelBurnSpeed;
			// At the default burn rate of 1.1, 10 fuel lasts about 9.1 seconds of boosting.
			if ( !( fuel > 0 ) ) boosting = false;
			// Clamping first limits the speed the force builds on each frame.
			float new_y = UnityEngine.Mathf.Clamp( GetComponent<UnityEngine.Rigidbody2D>(  ).velocity.y, -2, 3 );
			GetComponent<UnityEngine.Rigidbody2D>(  ).velocity = new UnityEngine.Vector2( GetComponent<UnityEngine.Rigidbody2D>(  ).velocity.x, new_y );
			float new_x = UnityEngine.Mathf.Clamp( GetComponent<UnityEngine.Rigidbody2D>(  ).velocity.x, -2, 3 );
			GetComponent<UnityEngine.Rigidbody2D>(  ).velocity = new UnityEngine.Vector2( new_x, GetComponent<UnityEngine.Rigidbody2D>(  ).velocity.y );
			GetComponent<UnityEngine.Rigidbody2D>(  ).AddForce( transform.up * initialForce );
		}
		else
		if ( !boosting && !( fuel > 0 ) )
			( (SmoothMoves.BoneAnimation)transform.FindChild( "Ani" ).GetComponent( typeof( SmoothMoves.BoneAnimation ) ) ).GetComponent<UnityEngine.Animation>(  ).CrossFade( "NoFuel" );
		else
			( (SmoothMoves.BoneAnimation)transform.FindChild( "Ani" ).GetComponent( typeof( SmoothMoves.BoneAnimation ) ) ).GetComponent<UnityEngine.Animation>(  ).CrossFade( "Still" );
	}
	public virtual void OnMouseUp(  )
	{
		if ( !boosting && !( fuel <= 0 ) )
		{
			// Stops the body and locks its rotation before the boost, so transform.up and the
			// thrust direction stay fixed.
			GetComponent<UnityEngine.Rigidbody2D>(  ).velocity = new UnityEngine.Vector2( GetComponent<UnityEngine.Rigidbody2D>(  ).velocity.x, 0 );
			GetComponent<UnityEngine.Rigidbody2D>(  ).velocity = new UnityEngine.Vector2( 0, GetComponent<UnityEngine.Rigidbody2D>(  ).velocity.y );
			GetComponent<UnityEngine.Rigidbody2D>(  ).fixedAngle = true;
			boosting = true;
		}
	}
	public virtual void OnCollisionEnter2D( UnityEngine.Collision2D collider )
	{
		if ( collider.gameObject.name == "rocketWall" ) UnityEngine.Object.Destroy( gameObject );
	}
	public virtual void Main(  )
	{
	}
}
