/*
 * Drives a prop that reacts to two GameControllerMaster flags, each reaction starting once behind
 * its own flag. With the key collected and the player within 4 units, it reports the prop found
 * and turns slowly. When the time limit expires, it spawns fire 8 units above itself, rises, and
 * is removed together with the fire.
 */
using UnityEngine;

public class BusSchoolScript : MonoBehaviour {

	private Vector3 fireOffset=new Vector3(0f,8f,0f);
	public GameObject bussFire;
	private GameObject bussFireOne;
	private GameObject localPlayer;
	private GameObject localgameControllerObject;
	private GameControllerMaster localGameControllerMaster;
	private bool canDiffuseOff;
	private bool canBlastOff;
	private int counterAfterBlast;
	private int counterAfterDiffuse;
	private Vector3 targetPosOffset;

	void Awake () 
	{
		localPlayer = GameObject.FindGameObjectWithTag ("Player");
		SetTheGameController ();
		canDiffuseOff = false;
		canBlastOff = false;
		targetPosOffset = new Vector3 (0f, 5f, 0f);

	}

	void SetTheGameController()
	{
		localgameControllerObject = GameObject.FindGameObjectWithTag ("GameController");
		if(localgameControllerObject != null)
		{
			localGameControllerMaster = localgameControllerObject.GetComponent<GameControllerMaster> ();
		}
	}

	void Update () 
	{
		// This test runs every frame but acts only the first time the key is held, because
		// canDiffuseOff then stays true.
		if (Vector3.Distance (localPlayer.transform.position, transform.position) <= 4f) {

			if (localGameControllerMaster.IsKeyCollected && (canDiffuseOff==false)) {
				canDiffuseOff = true;
				counterAfterDiffuse = 0;
				localGameControllerMaster.IsPropWasFound = true;
			}
		}
		if (localGameControllerMaster.IsTimeLimitExpired && (canBlastOff==false)) {
			canBlastOff = true;
			counterAfterBlast = 0;
			bussFireOne=(GameObject)Instantiate (bussFire, transform.position+fireOffset, Quaternion.identity);
		}

		BlastOff ();
		ShutOff ();
	}

	void ShutOff()
	{
		if(canDiffuseOff)
		{
			counterAfterDiffuse++;
			if(counterAfterDiffuse<100)
			{
				// Turns 0.2 degrees per frame for 99 frames, about 19.8 degrees in all.
				transform.Rotate(new Vector3(0f,0.2f,0f));
			}
		}
	}

	void BlastOff()
	{
		if (canBlastOff) {
			// The target is rebuilt from the current position each frame, so the prop keeps rising
			// at 0.1 units per second. Destroy runs on the 121st counted frame.
			transform.position = Vector3.MoveTowards (transform.position, transform.position + targetPosOffset, 0.1f * Time.deltaTime);
			counterAfterBlast++;

			if (counterAfterBlast > 120) {
				Destroy(gameObject);
				Destroy(bussFireOne);
			}
		}
	}

	void OnGUI()
	{
	}
}
