/*
 * Same flag-driven prop as the school bus, but without fire or rotation. With the key collected
 * and the player within 12 units, it reports the prop found and is removed on the 11th frame. Once
 * the time limit expires, it rises at 0.1 units per second and is removed after 21 frames.
 */
using UnityEngine;

public class BusShieldingScript : MonoBehaviour {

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
		if (Vector3.Distance (localPlayer.transform.position, transform.position) <= 12f) {

			if (localGameControllerMaster.IsKeyCollected && (canDiffuseOff==false)) {
				canDiffuseOff = true;
				counterAfterDiffuse = 0;
				localGameControllerMaster.IsPropWasFound=true;
			}
		}
		if (localGameControllerMaster.IsTimeLimitExpired && (canBlastOff==false)) {
			canBlastOff = true;
			counterAfterBlast = 0;
		}

		BlastOff ();
		ShutOff ();
	}

	void ShutOff()
	{
		if(canDiffuseOff)
		{
			counterAfterDiffuse++;
			if(counterAfterDiffuse>10)
			{
				Destroy(gameObject);
			}
		}
	}

	void BlastOff()
	{
		if (canBlastOff) {
			// Because the target is rebuilt from the current position each frame, the rise stays
			// steady and never settles at 5 units.
			transform.position = Vector3.MoveTowards (transform.position, transform.position + targetPosOffset, 0.1f * Time.deltaTime);
			counterAfterBlast++;

			if (counterAfterBlast > 20) {
				Destroy(gameObject);
			}
		}
	}
}
