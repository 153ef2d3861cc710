using UnityEngine;
using SmoothMoves;

[System.Serializable]
public class titleCamera : MonoBehaviour {
    //we want our camera to zoom these values
    public Vector3 toPositionLL;
    public float fromOrthoSize;
    public float toOrthoSize;
    public float toOrthoSizeLL;
    public bool zooming;
    public bool zoomingToTV;
    
    //how long Lerping the Orthographic Size should take
    public float startTime;
    public float duration;
    

    public virtual void  Start (){
    	titleLoaded();}
    	
    public virtual void Update () {
    	if(zooming){
    		// t grows with time, so the lerp speeds up as the zoom goes on.
    		float t = (Time.time - startTime)/duration;
    		//lerp between one value and another, speed of lerp determined by t
    		GetComponent<Camera>().orthographicSize = Mathf.Lerp(GetComponent<Camera>().orthographicSize, toOrthoSize,t*Time.deltaTime);
    		
    		// Zooming stops once the size is within 0.001 of the target, a check that only ends
    		// when zooming outward to a larger size.
    		if(!(GetComponent<Camera>().orthographicSize <= toOrthoSize-0.001f)){
    			zooming = false;
     		}
    	}
    	
    	// This zoom never clears its flag, so it runs until the scene changes.
    	if(zoomingToTV){
    		// Twice the duration makes this zoom ramp up half as fast as the title zoom.
    		float t = (Time.time - startTime)/(duration*2);
    		//lerp between one value and another, speed of lerp determined by t
    		GetComponent<Camera>().orthographicSize = Mathf.Lerp(GetComponent<Camera>().orthographicSize, toOrthoSizeLL,t*Time.deltaTime);
    		transform.localPosition = Vector3.Lerp(transform.localPosition, toPositionLL, t*Time.deltaTime);
    	}
}

	//start the zoom function
	public virtual void titleLoaded(){
    	startTime = Time.time;
    	zooming = true;}
    	
    public virtual void loadingLevel(){
		startTime = Time.time;
    	zoomingToTV = true;}
    public virtual void  Main (){}
}
