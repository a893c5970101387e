/*
 * Drives one flying parrot enemy. Awake places it at a random point in a roaming box chosen by the
 * stored level number. Each frame, Update picks a target when none is fixed and flies toward it: a
 * coin flip chooses between the first civilian found and a random roam point. Reaching the target
 * lets it pick again, unless the bird is trapped in a net, where arrival kills it. The public
 * ReduceHealth sets a fall point at death; Update then plays a death sound, drops the bird and
 * after 61 frames credits the kill and score and destroys it.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnimParrotControlScript : MonoBehaviour {

	public AudioClip genSound1;
	public AudioClip genSound2;
	public AudioClip genSound3;
	public AudioClip deathSound1;
	public AudioClip deathSound2;
	/// <summary>
	/// Starts at 100 in Awake; ReduceHealth clamps it to 0 on death, and any value above 0 keeps
	/// the bird in the live branch of Update.
	/// </summary>
	public float Health;

	/// <summary>
	/// Roaming boxes by level band: levels up to 8 use box 1, up to 16 box 2, higher ones box 3;
	/// only the x half-width grows (50, 60, 70) while y stays 30 to 60 and z stays within 10 of 0.
	/// </summary>
	Vector3 parrotRoamMin1 = new Vector3(-50.0f, 30.0f, -10.0f);
	Vector3 parrotRoamMax1 = new Vector3(50.0f, 60.0f, 10.0f);
	
	Vector3 parrotRoamMin2 = new Vector3(-60.0f, 30.0f, -10.0f);
	Vector3 parrotRoamMax2 = new Vector3(60.0f, 60.0f, 10.0f);
	
	Vector3 parrotRoamMin3 = new Vector3(-70.0f, 30.0f, -10.0f);
	Vector3 parrotRoamMax3 = new Vector3(70.0f, 60.0f, 10.0f);

	/// <summary>
	/// Aim point 5 units above a civilian's pivot, used both to set the target and in the 2 unit
	/// hit test.
	/// </summary>
	Vector3 civilianOffset = new Vector3(0.0f, 5.0f, 0.0f);
	GUIStyle customStyle1;
	GameObject localPlayer;
	
	/// <summary>
	/// False means Update chooses a new target on its next run; it is set true once chosen and
	/// cleared on arrival.
	/// </summary>
	bool IsTargetFixed;
	public Vector3 targetPosition;
	bool IsDecidedToAttackCvl;
	public bool IsGotTrappedInNet;
	
	Vector3 presentCivilianPosition;
	int shriekCounter;
	
	int shriekCounterMax;
	
	float sfxValue;
	
	int deathCounter;
	Vector3 deathFallPoint;
	bool IsDeathSoundPlayed;
	GameObject localGameController;
	GameControllerMaster localGameControlMaster;
	
	
	int localCurrentLevelNumber;
	
	// get resolution
	private float nativeWidth =  1920f;
	private float nativeHeight = 1080f;
	float rx;
	float ry;
	
	// get resolution change
	float currentWidth;
	float currentHeight;
	// Use this for initialization
	void Awake () {
	
		customStyle1 = new GUIStyle();
		customStyle1.normal.textColor = Color.red;
		customStyle1.fontSize         = 40;
		
		Health = 100.0f;

		// Integer Random.Range excludes the maximum, so a shriek plays every 200 to 499 frames.
		shriekCounterMax = Random.Range(200,500);
		IsGotTrappedInNet = false;
	    localPlayer = GameObject.FindGameObjectWithTag("Player");
		// This must run before GetARandomDestinationInRange below, because the start point depends
		// on the level band.
		localCurrentLevelNumber = PlayerPrefs.GetInt(HashIDs.CurrentTrackLevelStr);
		
		localGameController     = GameObject.FindGameObjectWithTag("GameController");
		localGameControlMaster= localGameController.GetComponent<GameControllerMaster>();
		
		// The stored 0 to 100 level is scaled to the clip volume's 0 to 1.
		sfxValue = PlayerPrefs.GetInt(HashIDs.SFXVolumeLevelStr) / 100.0f;
		
	    transform.position = GetARandomDestinationInRange();
		
		IsDecidedToAttackCvl = false;
		 
		IsTargetFixed =false;
		deathCounter = 0;
		
		shriekCounter = 0;
		
	}

	void DecideToAttackCvlOrRandom()
	{
		// Integer Range(0,2) yields 0 or 1, an even chance of heading for a civilian.
		int decider = Random.Range(0,2);
		
		if(decider == 0)
		{
			IsDecidedToAttackCvl = true;
		}
		else
		{
			IsDecidedToAttackCvl = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		
		if(IsTargetFixed == false)
		{
			DecideToAttackCvlOrRandom();
			
			if(IsDecidedToAttackCvl == true)
			{
				// With no civilian found, it falls back to a random roam point and clears the
				// attack flag so arrival skips the civilian check.
				if(GetCivlianPosition() == true)
				{
					targetPosition = presentCivilianPosition;
				}
				else
				{
					IsDecidedToAttackCvl = false;
					targetPosition = GetARandomDestinationInRange();
				}
			}
			else
			{
				targetPosition = GetARandomDestinationInRange();
			}
			
			IsTargetFixed = true;
		}
		
		if(Health > 0.0f)
		{
			
			MakeShriekSound();
			
			// Within 1 unit counts as arrival; MoveTowards never steps past the target, so the
			// bird settles there.
			if( Vector3.Distance(transform.position, targetPosition) > 1.0f)
			{
				if(IsGotTrappedInNet == false)
				{
		           transform.position = Vector3.MoveTowards(transform.position, targetPosition, 2.0f * Time.deltaTime);
				}
				else
				{
					// A netted bird is pulled 20 times faster (40 against 2 units per second)
					// toward its target.
					transform.position = Vector3.MoveTowards(transform.position, targetPosition, 40.0f * Time.deltaTime);
				}
			}
			else
			{
				if(IsGotTrappedInNet == false)
				{
				if(IsDecidedToAttackCvl == true)
				{
					AffectTheCivilianNearby();
				}
				
				IsTargetFixed = false;
				}
				else
				{
					// Arrival while netted deals 100 damage, which kills from full health and
					// starts the death fall.
					ReduceHealth(100);
				}
			}
			
            animation.Play("Fly");
			
		}
		else//Begin when Health <= 0
		{
			
			// ReduceHealth resets deathCounter to 0 at death, so it counts frames since death.
			deathCounter += 1;
			animation.Play("Fly");
			
			// The flag is never cleared, so the death sound plays once.
			if(IsDeathSoundPlayed == false)
			{
				PlayRandomDeathSound();
				IsDeathSoundPlayed = true;
			}
			
			transform.position = Vector3.MoveTowards(transform.position, deathFallPoint,  8.0f * Time.deltaTime);
			
			
			// The counter runs 1, 2, ... so this first holds on the 61st death frame; the kill and
			// 100 points are added once because the object is destroyed then.
			if(deathCounter % 61 == 0)
			{
				localGameControlMaster.NoOfBirdsKilled +=1;
				localGameControlMaster.AddScore(100);
			
				Destroy (gameObject);
			}
			
		}
	}

	void MakeShriekSound()
	{
		shriekCounter += 1;
		
		// Resetting after each sound means the modulo fires exactly when the counter reaches
		// shriekCounterMax.
		if(shriekCounter % shriekCounterMax == 0)
		{ 
			PlayRandomGenSound();
			shriekCounter = 0;
		}
	}
	
	void PlayRandomGenSound()
	{
		// 0, 1 or 2 picks one of three clips evenly, played at the stored SFX volume.
		int theChoice = Random.Range(0,3);
		
		if(theChoice == 0)
		{
		    AudioSource.PlayClipAtPoint(genSound1, transform.position,sfxValue);
		}
		else if(theChoice == 1)
		{
		    AudioSource.PlayClipAtPoint(genSound2, transform.position,sfxValue);
		}
		else
		{
		    AudioSource.PlayClipAtPoint(genSound3, transform.position,sfxValue);
		}
	}
	
	void PlayRandomDeathSound()
	{
		int theChoice = Random.Range(0,2);
		
		if(theChoice == 0)
		{
		    AudioSource.PlayClipAtPoint(deathSound1, transform.position,sfxValue);
		}
		else
		{
		    AudioSource.PlayClipAtPoint(deathSound2, transform.position,sfxValue);
		}
	}
	
	public void ReduceHealth(int Val)
	{
		Health -= Val;
		
		if(Health <= 0.0f)
		{
			//Assiging the fall down point
			deathCounter = 0;
			// The fall point is 20 units straight below where the bird died; Update moves toward
			// it at 8 units per second.
			deathFallPoint = new Vector3(transform.position.x, transform.position.y - 20.0f, transform.position.z);
			Health = 0.0f;
		}
	}

	void OnGUI()
	{
		CheckCurrentResolution();

		// adjust the GUI to the native resolution
		rx = Screen.width / nativeWidth;
		ry = Screen.height / nativeHeight;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero,Quaternion.identity, new Vector3(rx, ry, 1.0f));
	}
	void AffectTheCivilianNearby()
	{
		List<GameObject> lstObjects = new List<GameObject>();
		
		lstObjects.Clear();
		
		GameObject[] allAnimCiviliens = GameObject.FindGameObjectsWithTag("AnimCivilian");
		
		//Adding civilians to the list
		foreach(GameObject individualItem in allAnimCiviliens)
		{
			if(individualItem != null)
			{
		        lstObjects.Add(individualItem);
			}
		}
		
		if(lstObjects.Count > 0)
		{
			for(int i = 0 ; i < lstObjects.Count ; i++)
			{
				// Hit test: within 2 units of the civilian's raised aim point.
				if(Vector3.Distance(lstObjects[i].transform.position+civilianOffset,transform.position) < 2.0f)
				{
					
					CivilianScript localCivilianScript = lstObjects[i].GetComponent<CivilianScript>();
					localCivilianScript.Health +=0;
				}
			}
		}
	}
	
	bool GetCivlianPosition()
	{
		List<GameObject> lstObjects = new List<GameObject>();
		
		lstObjects.Clear();
		
		GameObject[] allAnimCiviliens = GameObject.FindGameObjectsWithTag("AnimCivilian");
		
		
		foreach(GameObject individualItem in allAnimCiviliens)
		{
			if(individualItem != null)
			{
		        lstObjects.Add(individualItem);
			}
		}
		
		if(lstObjects.Count > 0)
		{
			// Takes the first tagged civilian in the order FindGameObjectsWithTag returns, not the
			// nearest.
			presentCivilianPosition = lstObjects[0].transform.position+civilianOffset;
			return true;
		}
		else
		{
			return false;
		}

	}
	
	Vector3 GetARandomDestinationInRange()
	{
		float randomX;
		float randomY;
		float randomZ; 
		
		// Example: level 12 fails this test and passes the next, so x ranges from -60 to 60.
		if(localCurrentLevelNumber <= 8)
		{
			randomX = Random.Range(parrotRoamMin1.x, parrotRoamMax1.x);
			randomY = Random.Range(parrotRoamMin1.y, parrotRoamMax1.y);
			randomZ = Random.Range(parrotRoamMin1.z, parrotRoamMax1.z);
		}
		else if(localCurrentLevelNumber <= 16)
		{
			randomX = Random.Range(parrotRoamMin2.x, parrotRoamMax2.x);
			randomY = Random.Range(parrotRoamMin2.y, parrotRoamMax2.y);
			randomZ = Random.Range(parrotRoamMin2.z, parrotRoamMax2.z);
		}
		else
		{
			randomX = Random.Range(parrotRoamMin3.x, parrotRoamMax3.x);
			randomY = Random.Range(parrotRoamMin3.y, parrotRoamMax3.y);
			randomZ = Random.Range(parrotRoamMin3.z, parrotRoamMax3.z);
		}
		
		
		return (new Vector3(randomX,randomY,randomZ));
	}
	private void CheckCurrentResolution()
	{
		// Only records the new size; the scale factors are recomputed on every OnGUI call
		// regardless.
		if(currentWidth != Screen.width ||  currentHeight != Screen.height)
		{
			currentWidth = Screen.width;
			currentHeight = Screen.height;
		}
	}
}
