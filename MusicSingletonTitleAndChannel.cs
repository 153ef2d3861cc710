using UnityEngine;

public class MusicSingletonTitleAndChannel : MonoBehaviour {
	//Start of singleton stuff
	
	private static MusicSingletonTitleAndChannel instance;
	
	public static MusicSingletonTitleAndChannel Instance{
		get {
			return instance;
		}
	}
	
	void Awake(){
		// A later copy only passes its clip and volume to the surviving instance, which keeps
		// playing uninterrupted when the clip is unchanged.
		if(instance != null && instance != this){//Check to see if instance is not null and not this instance
			GetComponent<AudioSource>().Stop();
			//I am replacing the old audio clip and volume with this one below
			if(instance.GetComponent<AudioSource>().clip != GetComponent<AudioSource>().clip){
				instance.GetComponent<AudioSource>().clip = GetComponent<AudioSource>().clip;
				instance.GetComponent<AudioSource>().volume = GetComponent<AudioSource>().volume;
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

	//Start of destroying audio if the scene is not in levelTitleAndChannelMusic game object
	void OnLevelWasLoaded(){
		// Only objects tagged titleAndChannelMusic remove themselves; the scene names must match
		// the list in MusicSingletonLevels.
		if(tag == "titleAndChannelMusic" && Application.loadedLevelName != "blocksTitle" && Application.loadedLevelName != "chan01" && Application.loadedLevelName != "chan02" && Application.loadedLevelName != "chan03" && Application.loadedLevelName != "chan04" && Application.loadedLevelName != "chan05" && Application.loadedLevelName != "chan06"){
			Destroy (gameObject);
		}
	}
	//End of destroying audio if the scene is not in levelTitleAndChannelMusic game object
}
