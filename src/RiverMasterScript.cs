/*
 * On each unpaused frame, turns a pending net request on the game controller into one rivet bomb
 * fired from the camera toward the camera's look-out point. Objects tagged MainCamera and
 * GameController, with their controller components, are looked up once in Awake and must exist by
 * then.
 */
using UnityEngine;

public class RiverMasterScript : MonoBehaviour {

	public GameObject oneRivetBomb;
	private GameObject localGameControl, localCamera;
	private GameControllerMaster localGameControlMaster;
	private CameraControlScriptNew localCameraControl;
	public int sbCounter1, sbCounter2;

	private Vector3 
	batRoamMin = new Vector3(-50,30,-10),
	batRoamMax = new Vector3(50,60,10);
	private Vector3 cameraLookoutVector;

	void Awake () {
		sbCounter1 = 0;
		sbCounter2 = 0;
		localCamera = GameObject.FindGameObjectWithTag("MainCamera");
		localCameraControl = localCamera.GetComponent<CameraControlScriptNew>();
		localGameControl = GameObject.FindGameObjectWithTag("GameController");
		localGameControlMaster = localGameControl.GetComponent<GameControllerMaster>();
	}

	void Update () {
		if(!localGameControlMaster.IsGamePaused){
			if(localGameControlMaster.IsFishyNetRequested){
				cameraLookoutVector = localCameraControl.cameraLookOut;
				// The bomb spawns at the camera, and its direction is the unnormalised vector from
				// the camera to the look-out point, so a farther look-out point gives a faster
				// bomb.
				GameObject oneBomb =(GameObject) Instantiate(oneRivetBomb,localCamera.transform.position, Quaternion.identity);
				oneBomb.GetComponent<RivetBombScript>().rivetBombDirection = cameraLookoutVector - localCamera.transform.position;
				// Clearing the flag limits each request to a single bomb.
				localGameControlMaster.IsFishyNetRequested = false;
			}
		}
	}

	/// <summary>
	/// Returns a point drawn uniformly on each axis inside the box from batRoamMin to batRoamMax: x
	/// in -50..50, y in 30..60, z in -10..10.
	/// </summary>
	Vector3 GetARandomDestinationInRange(){
		float x,y,z;
		x = Random.Range(batRoamMin.x,batRoamMax.x);
		y = Random.Range(batRoamMin.y,batRoamMax.y);
		z = Random.Range(batRoamMin.z,batRoamMax.z);
		return new Vector3(x,y,z);
	}

}
