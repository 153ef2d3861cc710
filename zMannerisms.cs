/// <summary>
/// Drives idle behaviour for a bone-animated character: Start sets a random playback speed on the
/// zAnimate clip and picks a first mouth, checkTimers swaps mouth textures and triggers blinks when
/// their timers pass thresholds, and aniExplode switches to the Explode clip. The popping flag set
/// by aniExplode stops later mouth and blink changes. twoHeads adds a second mouth and the BlinkTwo
/// blink in place of the single-head blink.
/// </summary>
[System.Serializable]
public class zMannerisms : UnityEngine.MonoBehaviour
{
	public int fps = 2;
	public float mouthTimer, mouthTimer2, eyelidsTimer, eyelidsTimer2;
	public bool popping, twoHeads;
	public virtual void Start(  )
	{
		// Range excludes its upper bound, so fps is 2 to 5.
		fps = UnityEngine.Random.Range( 2, 6 );
		( (SmoothMoves.BoneAnimation)GetComponent( typeof( SmoothMoves.BoneAnimation ) ) ).GetComponent<UnityEngine.Animation>(  )[ "zAnimate" ].speed = fps;
		newMouth(  );
		if ( twoHeads ) newMouthTwo(  );
	}
	public virtual void Update(  )
	{
		mouthTimer += UnityEngine.Time.deltaTime;
		mouthTimer2 += UnityEngine.Time.deltaTime;
		eyelidsTimer += UnityEngine.Time.deltaTime;
		eyelidsTimer2 += UnityEngine.Time.deltaTime * 1.33f;
		// Returns to the zAnimate loop whenever none of the blink or explode clips is playing.
		if ( !GetComponent<UnityEngine.Animation>(  ).IsPlaying( "Blink" ) && !GetComponent<UnityEngine.Animation>(  ).IsPlaying( "BlinkTwo" ) && !GetComponent<UnityEngine.Animation>(  ).IsPlaying( "Explode" ) ) ( (SmoothMoves.BoneAnimation)GetComponent( typeof( SmoothMoves.BoneAnimation ) ) ).CrossFade( "zAnimate" );
	}
	public virtual void checkTimers(  )
	{
		// With fps 3 a new mouth comes once mouthTimer passes 13 seconds.
		if ( !( mouthTimer <= 10 + fps ) )
		{
			mouthTimer = 0;
			newMouth(  );
		}
		if ( twoHeads && !( mouthTimer2 <= 15 + fps ) )
		{
			mouthTimer2 = 0;
			newMouthTwo(  );
		}
		if ( !( eyelidsTimer <= 2 ) && !twoHeads )
		{
			eyelidsTimer = 0;
			blink(  );
		}
		// eyelidsTimer2 grows 1.33 times faster, so this passes 3 after about 2.26 seconds.
		if ( twoHeads && !( eyelidsTimer2 <= 3 ) )
		{
			eyelidsTimer2 = 0;
			blinkTwo(  );
		}
	}
	public virtual void newMouth(  )
	{
		// x is 1 to 4; 1 restores the default mouth, 2 and 3 swap in another texture after
		// restoring, and 4 leaves the mouth as it is.
		int x = UnityEngine.Random.Range( 1, 5 );
		if ( !popping && tag != "fatSquareAni" )
			if ( x == 1 )
			{
				( (SmoothMoves.BoneAnimation)GetComponent( typeof( SmoothMoves.BoneAnimation ) ) ).RestoreBoneTexture( "Mouth" );
			}
			else if ( x == 2 )
			{
				( (SmoothMoves.BoneAnimation)GetComponent( typeof( SmoothMoves.BoneAnimation ) ) ).RestoreBoneTexture( "Mouth" );
				( (SmoothMoves.BoneAnimation)GetComponent( typeof( SmoothMoves.BoneAnimation ) ) ).SwapTexture( "blockGame", "mouthOpen", "blockGame", "mouthStitched" );
			}
			else if ( x == 3 )
			{
				( (SmoothMoves.BoneAnimation)GetComponent( typeof( SmoothMoves.BoneAnimation ) ) ).RestoreBoneTexture( "Mouth" );
				( (SmoothMoves.BoneAnimation)GetComponent( typeof( SmoothMoves.BoneAnimation ) ) ).SwapTexture( "blockGame", "mouthOpen", "blockGame", "mouthTeeth" );
			}
	}
	public virtual void newMouthTwo(  )
	{
		int x = UnityEngine.Random.Range( 1, 5 );
		if ( !popping && tag != "fatSquareAni" )
			if ( x == 1 )
			{
				( (SmoothMoves.BoneAnimation)GetComponent( typeof( SmoothMoves.BoneAnimation ) ) ).RestoreBoneTexture( "Mouth2" );
			}
			else if ( x == 2 )
			{
				( (SmoothMoves.BoneAnimation)GetComponent( typeof( SmoothMoves.BoneAnimation ) ) ).RestoreBoneTexture( "Mouth2" );
				( (SmoothMoves.BoneAnimation)GetComponent( typeof( SmoothMoves.BoneAnimation ) ) ).SwapTexture( "blockGame", "mouthOpen", "blockGame", "mouthTeeth" );
			}
			else if ( x == 3 )
			{
				( (SmoothMoves.BoneAnimation)GetComponent( typeof( SmoothMoves.BoneAnimation ) ) ).RestoreBoneTexture( "Mouth2" );
				( (SmoothMoves.BoneAnimation)GetComponent( typeof( SmoothMoves.BoneAnimation ) ) ).SwapTexture( "blockGame", "mouthOpen", "blockGame", "mouthStitched" );
			}
	}
	public virtual void blink(  )
	{
		// Only a 4 out of 1 to 7 blinks, so each due check blinks with a one in seven chance.
		int x = UnityEngine.Random.Range( 1, 8 );
		if ( !popping && x == 4 ) ( (SmoothMoves.BoneAnimation)GetComponent( typeof( SmoothMoves.BoneAnimation ) ) ).CrossFade( "Blink" );
	}
	public virtual void blinkTwo(  )
	{
		int x = UnityEngine.Random.Range( 1, 8 );
		if ( !popping && x == 6 ) ( (SmoothMoves.BoneAnimation)GetComponent( typeof( SmoothMoves.BoneAnimation ) ) ).CrossFade( "BlinkTwo" );
	}
	public virtual void aniExplode(  )
	{
		// Set first so newMouth, newMouthTwo, blink and blinkTwo do nothing from now on.
		popping = true;
		if ( tag != "fatSquareAni" )
		{
			( (SmoothMoves.BoneAnimation)GetComponent( typeof( SmoothMoves.BoneAnimation ) ) ).RestoreBoneTexture( "Mouth" );
			if ( twoHeads ) ( (SmoothMoves.BoneAnimation)GetComponent( typeof( SmoothMoves.BoneAnimation ) ) ).RestoreBoneTexture( "Mouth2" );
		}
		( (SmoothMoves.BoneAnimation)GetComponent( typeof( SmoothMoves.BoneAnimation ) ) ).Play(  "Explode" );
	}
	public virtual void Main(  )
	{
		// Schedules checkTimers to run immediately and then every second.
		InvokeRepeating( "checkTimers", 0, 1 );
	}
}
