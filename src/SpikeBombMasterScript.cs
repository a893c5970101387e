/*
 * Counts unpaused frames. Once sbCounter1 passes 201, sbCounter2 advances every frame and wraps
 * from 101 back to 0, so it cycles through 1 to 100. Both counters are public and reset in Awake,
 * and a GameController-tagged object with GameControllerMaster must exist by then.
 */
using UnityEngine;

public class SpikeBombMasterScript : MonoBehaviour {

	public GameObject oneSpikeBomb;
	private GameObject localGameControl;
	private GameControllerMaster localGameControlMaster;
	public int sbCounter1, sbCounter2;

	private Vector3 
	batRoamMin = new Vector3(-50,30,-10),
	batRoamMax = new Vector3(50,60,10);

	void Awake () {
		sbCounter1 = 0;
		sbCounter2 = 0;
		localGameControl = GameObject.FindGameObjectWithTag("GameController");
		localGameControlMaster = localGameControl.GetComponent<GameControllerMaster>();
	}

	void Update () {
		if(!localGameControlMaster.IsGamePaused){
			sbCounter1++;
			if(sbCounter1 > 201){
				sbCounter2++;
				if(sbCounter2%101 == 0){
					sbCounter2 = 0;
				}
			}
		}
	}

	Vector3 GetARandomDestinationInRange(){
		float x,y,z;
		x = Random.Range(batRoamMin.x,batRoamMax.x);
		y = Random.Range(batRoamMin.y,batRoamMax.y);
		z = Random.Range(batRoamMin.z,batRoamMax.z);
		return new Vector3(x,y,z);
	}

}
