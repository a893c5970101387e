/*
 * Turns a sticky-net request from GameControllerMaster into a thrown glue bomb. Each unpaused
 * frame with the request flag set spawns one bomb at the camera and aims it from the camera toward
 * the camera's look-out point. It then clears the flag, so one request yields one bomb. Awake
 * looks up the camera and controller by tag, and Update depends on them.
 */
using UnityEngine;

public class GlueMasterScript : MonoBehaviour {
	public GameObject oneGlueBomb;
	private GameObject localCamera;
	private CameraControlScriptNew localCameraControl;
	private GameObject localGameControl;
	private GameControllerMaster localGameControlMaster;
	public int sbCounter1, sbCounter2;
	private Vector3 cameraLookoutVector;
	private Vector3 batRoamMin = new Vector3(-50.0f,30.0f,-10.0f);
	private Vector3 batRoamMax = new Vector3(50.0f,60.0f,10.0f);
	
	void Awake(){
		sbCounter1 = 0;
		sbCounter2 = 0;
		localCamera = GameObject.FindGameObjectWithTag("MainCamera");
		localCameraControl = localCamera.GetComponent<CameraControlScriptNew>();
		localGameControl = GameObject.FindGameObjectWithTag("GameController");
		localGameControlMaster = localGameControl.GetComponent<GameControllerMaster>();
	}
	
	void Update () {
		if(!localGameControlMaster.IsGamePaused && localGameControlMaster.IsStickyNetRequested){
			cameraLookoutVector = localCameraControl.cameraLookOut;
			GameObject gb1 = (GameObject)Instantiate(oneGlueBomb,localCamera.transform.position,Quaternion.identity);
			// The direction is not normalized; its length equals the camera-to-look-out distance.
			gb1.GetComponent<GlueBombControlScript>().glueBombDirection = cameraLookoutVector - localCamera.transform.position;
			localGameControlMaster.IsStickyNetRequested = false;
		}
	}
	
	Vector3 GetARandomDestinationInRange(){
		float random1 = Random.Range(batRoamMin.x,batRoamMax.x);
		float random2 = Random.Range(batRoamMin.y,batRoamMax.y);
		float random3 = Random.Range(batRoamMin.z,batRoamMax.z);
		return new Vector3(random1,random2,random3);
	}
}
