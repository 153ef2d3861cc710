using UnityEngine;

public class MusicSingletonLevels : MonoBehaviour {
	public AudioClip track1;
	public AudioClip track2;
	public AudioClip track3;
	public AudioClip track4;
	public AudioClip track5;

	public int trackNum;

	//Start of singleton stuff
	
	private static MusicSingletonLevels instance;
	
	public static MusicSingletonLevels Instance
	{
		get {
			return instance;
		}
	}
	
	void Awake(){
		// Polls every 2 seconds after a 20 second delay; a track only advances once the current
		// one has stopped.
		InvokeRepeating("cycleTracks", 20f, 2f);
		// Integer Random.Range excludes the upper bound, so the starting track is 1 to 5.
		trackNum = Random.Range(1, 6);
		playTracks();
		// By this point a duplicate has already picked and started a random track, and that clip
		// and its track number are handed to the surviving instance when it differs.
		if(instance != null && instance != this){//Check to see if instance is not null and not this instance
			GetComponent<AudioSource>().Stop();
			//I am replacing the old audio clip and volume with this one below
			if(instance.GetComponent<AudioSource>().clip != GetComponent<AudioSource>().clip){
				instance.GetComponent<AudioSource>().clip = GetComponent<AudioSource>().clip;
				instance.GetComponent<AudioSource>().volume = GetComponent<AudioSource>().volume;
				instance.trackNum = trackNum;
				instance.GetComponent<AudioSource>().Play();
			}
			Destroy (gameObject);
			return;
		}
		instance = this;
		GetComponent<AudioSource>().Play();
		DontDestroyOnLoad(gameObject);
	}
	//End of singleton stuff

	//Start of destroying audio if the scene is a title or channel scene
	void OnLevelWasLoaded(){
		// These scene names must match the list in MusicSingletonTitleAndChannel so that exactly
		// one player survives each scene change.
		if(Application.loadedLevelName == "blocksTitle" || Application.loadedLevelName == "chan01" || Application.loadedLevelName == "chan02" || Application.loadedLevelName == "chan03" || Application.loadedLevelName == "chan04" || Application.loadedLevelName == "chan05" || Application.loadedLevelName == "chan06"){
			Destroy (gameObject);
		}
	}
	//End of destroying audio if the scene is a title or channel scene
	
	void cycleTracks(){
		if(!GetComponent<AudioSource>().isPlaying){
			// Wraps 5 back to 1.
			if(trackNum < 5){
				trackNum++;
			}
			else{
				trackNum = 1;
			}
			playTracks();
		}
	}
	
	void playTracks(){
		if(trackNum == 1)
			GetComponent<AudioSource>().clip = track1;
		else if(trackNum == 2)
			GetComponent<AudioSource>().clip = track2;
		else if(trackNum == 3)
			GetComponent<AudioSource>().clip = track3;
		else if(trackNum == 4)
			GetComponent<AudioSource>().clip = track4;
		else if(trackNum == 5)
			GetComponent<AudioSource>().clip = track5;
		else
			GetComponent<AudioSource>().clip = track1;
			
		GetComponent<AudioSource>().Play();
	}
}
