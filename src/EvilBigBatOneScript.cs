/*
 * Drives one flying enemy bat. Each frame it keeps flying toward a fixed target, which is either a
 * point above the first tagged civilian or a random point in a roam box sized by the saved level.
 * On arrival it picks a new target, or dies if netted. Other scripts act on it through the public
 * net flags and ReduceHealth. Once health is zero, Update drops it for a death phase that pays
 * score to the game controller and then destroys the bat.
 */
using UnityEngine;
using System.Collections.Generic;

public class EvilBigBatOneScript : MonoBehaviour {

	public GameObject oneSplEffect;
	public AudioClip genSound;
	public AudioClip attackSound;
	public AudioClip deathSound;
	public float Health;
	GUIStyle customStyle1;
	
	/// <summary>
	/// Roam boxes for GetARandomDestinationInRange: box 1 covers levels up to 8, box 2 up to 16,
	/// and box 3 the rest. Only the x span widens, from ±50 to ±70.
	/// </summary>
	Vector3 batRoamMin1 = new Vector3 (-50, 30, -40);
	Vector3 batRoamMax1 = new Vector3 (50, 60, 40);

	Vector3 batRoamMin2 = new Vector3 (-60, 30, -40);
	Vector3 batRoamMax2 = new Vector3 (60, 60, 40);

	Vector3 batRoamMin3 = new Vector3 (-70, 30, -40);
	Vector3 batRoamMax3 = new Vector3 (70, 60, 40);

	GameObject localPlayer;
	float sfxValue;
	/// <summary>
	/// Stays true while a chosen target is being flown to; Update clears it on arrival so the next
	/// frame picks a new target.
	/// </summary>
	bool IsTargetFixed; 
	bool IsDecidedToAttackCvl;
	public Vector3 targetPosition;
	public bool IsGotTrappedInNet;
	public bool IsGotPausedByNet;
	Vector3 presentCivilianPosition;

	private int shriekCounter;
	private int deathCounter;
	private Vector3 deathFallPoint;
	private bool IsDeathSoundPlayed;

	Vector3 civilianOffset = new Vector3 (0, 5, 0);
	GameObject localGameController;
	GameControllerMaster localGameControlMaster;
	int localCurrentLevelNumber;

	void Awake () {

		customStyle1 = new GUIStyle ();                    
		customStyle1.normal.textColor = Color.red;                
		customStyle1.fontSize = 40;

		Health = 100;

		IsGotTrappedInNet = false;
		IsGotPausedByNet = false;

		localPlayer = GameObject.FindGameObjectWithTag ("Player");
		// The level must be read before the spawn point is drawn below, since
		// GetARandomDestinationInRange picks its box from it.
		localCurrentLevelNumber = PlayerPrefs.GetInt (HashIDs.CurrentTrackLevelStr);

		localGameController = GameObject.FindGameObjectWithTag ("GameController");
		localGameControlMaster = localGameController.GetComponent<GameControllerMaster> ();

		// Stored as a 0–100 integer and scaled to a clip volume, e.g. 80 becomes 0.8.
		sfxValue = PlayerPrefs.GetInt (HashIDs.SFXVolumeLevelStr) / 100.0f;
		transform.position = GetARandomDestinationInRange ();
		IsDecidedToAttackCvl = false;
		IsTargetFixed = false;
		deathCounter = 0;
		shriekCounter = 0;
	}

	void DecideToAttackCvlOrRandom() {
		// Integer Random.Range excludes its upper bound, so this yields 0 or 1, an even chance of
		// chasing a civilian.
		int getCode = Random.Range (0, 2);
		if (getCode == 0) {
			IsDecidedToAttackCvl = true;	
		} else {
			IsDecidedToAttackCvl = false;	
		}
	}
	

	void Update () {

		if (!IsTargetFixed) {
			DecideToAttackCvlOrRandom ();
			if (IsDecidedToAttackCvl) {
				if (GetCivlianPosition ()) {
					targetPosition = presentCivilianPosition;
				} else {
					IsDecidedToAttackCvl = false;
					targetPosition = GetARandomDestinationInRange ();
				}
			} else {
				targetPosition = GetARandomDestinationInRange ();
			}	
			IsTargetFixed = true;		
		}
		
		if (Health > 0) {
			MakeShriekSound();		
			// Within 1 unit counts as arrived. Movement stops while paused by a net, and runs at
			// 40 instead of 5 units per second while trapped.
			if (Vector3.Distance (transform.position, targetPosition) > 1) {
				
				if (!IsGotPausedByNet) { 
					if (!IsGotTrappedInNet) {
					transform.position = Vector3.MoveTowards (transform.position, targetPosition, 5 * Time.deltaTime);
						} else {
					transform.position = Vector3.MoveTowards (transform.position, targetPosition, 40 * Time.deltaTime);
						}
				}
				
			} else {

				if (!IsGotTrappedInNet) {
					if (IsDecidedToAttackCvl)
						AffectTheCivilianNearby ();
					IsTargetFixed = false;
				} else {
					// From the starting 100 health this takes Health to zero, so a trapped bat
					// dies on reaching its target.
					ReduceHealth(100);
				}
				
			}
			animation.Play ("Fly");

		} else {
			deathCounter++;
			animation.Play("Idle");

			if(!IsDeathSoundPlayed){
				AudioSource.PlayClipAtPoint(deathSound, transform.position, sfxValue);
				IsDeathSoundPlayed = true;
			}

			transform.position = Vector3.MoveTowards (transform.position, deathFallPoint, 8 * Time.deltaTime);

			// ReduceHealth resets deathCounter to 0 and it is incremented before this check, so
			// reward and destruction happen on the 61st dead frame.
			if(deathCounter % 61 == 0){
				localGameControlMaster.NoofEvilBigBatsKilled++;
				localGameControlMaster.AddScore(200);
			    Destroy(gameObject);
			}	
			
		}
	}
	
	private void MakeShriekSound () {
		shriekCounter++;
		// Fires on the 301st living frame and restarts the count, so the shriek repeats every 301
		// frames.
		if (shriekCounter % 301 == 0) {
		AudioSource.PlayClipAtPoint(genSound, transform.position, sfxValue);
			shriekCounter = 0;
		}
	}
	
	public void ReduceHealth (int Val) {
		Health = Health - Val;	
		if (Health <= 0) {
			deathCounter = 0;
			// Update's death phase drops the bat toward this point, 20 units below where it was
			// killed. Health is clamped at zero.
			deathFallPoint = new Vector3 (transform.position.x, transform.position.y - 20, transform.position.z);
			Health = 0;
		}
	}
	
	private void AffectTheCivilianNearby () {
		
		List<GameObject> localCivilianObjects = new List<GameObject>();
		localCivilianObjects.Clear ();
		
		foreach (GameObject civiObj in GameObject.FindGameObjectsWithTag("AnimCivilian")) {
			if (civiObj != null)
				localCivilianObjects.Add (civiObj);
		}
		
		if (localCivilianObjects.Count > 0) {
			for (int i = 0; i < localCivilianObjects.Count; i++) {
				if(Vector3.Distance (localCivilianObjects[i].transform.position + civilianOffset, transform.position) < 2){
					CivilianScript civiScript = localCivilianObjects[i].GetComponent<CivilianScript> ();
					civiScript.Health = civiScript.Health - 0;
				}
			}
		}
	}

	private bool GetCivlianPosition () {
		List<GameObject> localCivilianObjects = new List<GameObject>();
		localCivilianObjects.Clear ();
		
		foreach (GameObject civiObj in GameObject.FindGameObjectsWithTag("AnimCivilian")) {
			if (civiObj != null)
				localCivilianObjects.Add (civiObj);
		}
		
		if (localCivilianObjects.Count > 0) {
			// Takes the first object the tag search returns, raised by civilianOffset so the bat
			// aims above it.
			presentCivilianPosition = localCivilianObjects [0].transform.position + civilianOffset;
			return true;
		}
		return false;
	}
	
	Vector3 GetARandomDestinationInRange () {
		float xVal, yVal, zVal;
		if (localCurrentLevelNumber <= 8) {
			xVal = Random.Range (batRoamMin1.x, batRoamMax1.x);
			yVal = Random.Range (batRoamMin1.y, batRoamMax1.y);
			zVal = Random.Range (batRoamMin1.z, batRoamMax1.z);
		} else if (localCurrentLevelNumber <= 16) {
			xVal = Random.Range (batRoamMin2.x, batRoamMax2.x);
			yVal = Random.Range (batRoamMin2.y, batRoamMax2.y);
			zVal = Random.Range (batRoamMin2.z, batRoamMax2.z);
		} else {
			xVal = Random.Range (batRoamMin3.x, batRoamMax3.x);
			yVal = Random.Range (batRoamMin3.y, batRoamMax3.y);
			zVal = Random.Range (batRoamMin3.z, batRoamMax3.z);
		}
		return new Vector3 (xVal, yVal, zVal);
	}
	
	private float nativeWidth = 1920;
	private float nativeHeight = 1080;
	float rx;
	float ry;
	void OnGUI () {
		CheckCurrentResolution ();
		// Scales GUI drawing from a 1920 by 1080 layout to the real screen; at 1280 by 720 both
		// factors are about 0.667.
		rx = Screen.width / nativeWidth;
		ry = Screen.height / nativeHeight;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(rx, ry, 1));
	}
	float currentWidth;
	float currentHeight;
	void CheckCurrentResolution () {
		if (currentWidth != Screen.width || currentHeight != Screen.height) {
			currentWidth = Screen.width;
			currentHeight = Screen.height;
		}
	}

}
