/*
 * Drives one bat enemy from spawn to removal. Awake moves it to a random point in a box that
 * widens with the level number. Each Update then heads either for the first parrot found, with a
 * 50% chance, or for a random point, and chooses again on arrival. While alive, the bat shrieks
 * periodically and hurts parrots within 2 units, and the public net flags either pause it or speed
 * it up. Once Health reaches zero it drops, then credits a kill and 100 score to the game
 * controller and destroys itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class EvilBatOneScript : MonoBehaviour {
	
    public GameObject oneSplEffect;
	public AudioClip genSound;
	public AudioClip attackSound;
	public AudioClip deathSound;
	
	 
	//Font Settings
	GUIStyle customStyle1;
	
	/// <summary>
	/// Starts at 100; ReduceHealth clamps it at zero and sets the fall point that the death branch
	/// in Update relies on.
	/// </summary>
	public float Health;
	
	private GameObject localPlayer;
	
	//AudioSources
	private float sfxValue;
	
	////  DEFINE RANGE OF POIT IN TE WORLD///
	Vector3 batRoamMin1=new Vector3(-50,30,-40);
	/// <summary>
	/// These are the roam boxes for levels up to 8, 9 to 16, and above; only x widens, from ±50 to
	/// ±70, while y stays 30 to 60 and z stays -40 to 40.
	/// </summary>
	Vector3 batRoamMax1=new Vector3(50, 60, 40);
	
	Vector3 batRoamMin2=new Vector3(-60,30,-40);
	Vector3 batRoamMax2=new Vector3(60, 60, 40);
	
	Vector3 batRoamMin3=new Vector3(-70,30,-40);
	Vector3 batRoamMax3=new Vector3(70, 60, 40);
	
	
	/// <summary>
	/// While this is false, the next Update picks a new target.
	/// </summary>
	private bool IsTargetFixed;
	private bool IsDecidedToAttackCvl;
	private bool IsDecidedToAttackParrot;
	
	/// <summary>
	/// Update reads these flags: paused stops all movement, and trapped raises the speed from 6 to
	/// 40 units per second.
	/// </summary>
	public bool IsGotTrappedInNet;
	public bool IsGotPausedByNet;

	/// <summary>
	/// The target is copied once when it is fixed, so a chosen parrot's later movement is not
	/// followed.
	/// </summary>
	public  Vector3 targetPosition;
	
	private Vector3 presentCivilianPosition;
	private Vector3 oneParrotPosition;
	
	private Vector3 civilianOffset=new Vector3(0,5,0);
	 
	//For Calculating timing for Shriek
	private  int shriekCounter;
	
	
	/// <summary>
	/// Counts Update calls after death; the bat is removed when the count reaches 61.
	/// </summary>
	private int deathCounter;
	private Vector3 deathFallPoint;
	private bool IsDeathSoundPlayed;
	
	
	//for inflicting damage
	
	private GameObject localGameController;
	private GameControllerMaster localGameControlMaster;
	
	private int localCurrentLevelNumber;
	
	float nativeWidth = 1920f;
    float nativeHeight = 1080f;
	
	float rx;
    float ry;
	
    private float currentWidth;
 	private float currentHeight;


	
	void Awake () {
		
		customStyle1=new GUIStyle();
	    customStyle1.normal.textColor=Color.red;
		customStyle1.fontSize=40;

		Health=100f;
		IsGotTrappedInNet=false;
		IsGotPausedByNet=false;
		
		localPlayer=GameObject.FindGameObjectWithTag("Player");
		
		// Must be read before the start point is chosen below, because the roam box depends on the
		// level.
		localCurrentLevelNumber=PlayerPrefs.GetInt(HashIDs.CurrentTrackLevelStr);
		
		localGameController=GameObject.FindGameObjectWithTag("GameController");
        // The scene needs an object tagged GameController, or GetComponent is called on null and
        // throws.
        localGameControlMaster=localGameController.GetComponent<GameControllerMaster>();		
				
		sfxValue=PlayerPrefs.GetInt(HashIDs.SFXVolumeLevelStr)/100.0f;
		
		//Set a initial destination to fly
		transform.position = GetARandomDestinationInRange();
		
		IsDecidedToAttackParrot=false;
	    IsDecidedToAttackCvl=false;
	    IsTargetFixed=false;
		
		deathCounter=0;
		
		shriekCounter=0;
		

    }
	
	private void DecideToAttackParrotOrRandom(){
	  
	  // Integer Random.Range excludes 2, so this is 0 or 1 with equal chance.
	  int decideVal=Random.Range(0,2);
	  if(decideVal==0){
	    IsDecidedToAttackParrot=true;
	  }	
	  else{
	   IsDecidedToAttackParrot=false;
	  }
	
	}
	
	
		
	// Update is called once per frame
	void Update ()
	{
	   //Decide to Attack Parrot or Not
	   if(!IsTargetFixed){
		 DecideToAttackParrotOrRandom();
		
		  if(IsDecidedToAttackParrot){
			 // With no parrot in the scene, the bat falls back to a random point.
			 if(GetParrotPosition()){
			     targetPosition=oneParrotPosition;
			 }
			 else{
			    IsDecidedToAttackCvl=false;
			    targetPosition=GetARandomDestinationInRange();
			 }
		  }				
		  else{
		    targetPosition =GetARandomDestinationInRange();
		  }
		  
		 IsTargetFixed=true; 
	   }
		
	  if(Health>0){
	      MakeShriekSound();
	      AffectTheParrotNearby();
		  
		  // MoveTowards never overshoots, so the bat settles inside the 1-unit arrival distance;
		  // at 60 fps it moves 0.1 units a frame normally and about 0.67 when trapped.
		  if(Vector3.Distance(transform.position,targetPosition) > 1){
		     if(!IsGotPausedByNet){
		        if(!IsGotTrappedInNet)
			      transform.position = Vector3.MoveTowards(transform.position, targetPosition, 6*(Time.deltaTime));
		        else
			      transform.position = Vector3.MoveTowards(transform.position, targetPosition, 40*(Time.deltaTime));
		     }
		   }
		  else {
		     // Reaching the target while trapped takes all its health, so the bat dies and falls there.
		     if(!IsGotTrappedInNet) {
			    if(IsDecidedToAttackParrot){
			    }	

			    // Clearing the flag makes the next Update choose a new target, so the bat keeps
			    // roaming.
			    IsTargetFixed=false;
		      }
			 else
			   ReduceHealth(100);
		  }
		 
		 
		 animation.Play("Fly");
	  }
	  else{
	     deathCounter++;
		 animation.Play("Idle");
		 
		  if(!IsDeathSoundPlayed){
	         AudioSource.PlayClipAtPoint(deathSound, transform.position,sfxValue);
			 IsDeathSoundPlayed=true;
	      }
	     // The bat falls at 8 units per second, so at 60 fps the 61 frames before removal cover
	     // about 8 of the 20 units.
	     transform.position=Vector3.MoveTowards(transform.position, deathFallPoint, 8*(Time.deltaTime));
		 
		 // This is first true when the counter reaches 61, so the kill credit, the score and
		 // Destroy happen once.
		 if(deathCounter%(61)==0){
		     localGameControlMaster.NoofEvilBatsKilled++;
		     localGameControlMaster.AddScore(100);
		     Destroy(gameObject);	
		  }
		}
	}
	
	////For Making Shriek sound////
	private void MakeShriekSound(){
	   shriekCounter++;
	   // Plays every 301 Update calls, about five seconds at 60 fps.
	   if(shriekCounter%301 ==0){
	        AudioSource.PlayClipAtPoint(genSound, transform.position,sfxValue);
	        shriekCounter=0;
	     }
	  }
	
	/// <summary>
	/// Each call that leaves Health at or below zero restarts the death countdown and resets the
	/// fall point; for example, Health 30 minus 50 becomes 0, with the point 20 units lower.
	/// </summary>
	public void  ReduceHealth(int Val){
	    Health-=Val;
		
		//For the time dying Bat falls in a random direction so aplying gravity-like effect 
		if(Health<=0){
		    deathCounter=0;
			deathFallPoint=new Vector3(transform.position.x, transform.position.y-20, transform.position.z);

            Health=0;
		 }
	}
	
	void AffectTheParrotNearby(){
	   List<GameObject> listOfParrots = new List<GameObject>();
       listOfParrots.Clear();

	   // The list is rebuilt on every Update, so parrots that appear or vanish are seen at once.
	   foreach (GameObject g in GameObject.FindGameObjectsWithTag("AnimParrot")) {
  	     if(g!=null){
	         listOfParrots.Add(g);
	     }
        }

        if (listOfParrots.Count > 0)
        {
            for (int i = 0; i < listOfParrots.Count; ++i)
            {
                // Only parrots with positive Health are hit, for 100 on each Update while within 2
                // units, and the attack sound plays on every hit.
                if (Vector3.Distance(listOfParrots[i].transform.position, transform.position) < 2.0f && listOfParrots[i].GetComponent<AnimParrotControlScript>().Health>0)
                {
                    listOfParrots[i].GetComponent<AnimParrotControlScript>().Health-=100; 
                	AudioSource.PlayClipAtPoint(attackSound, transform.position,sfxValue);
                	   
                }
            }
        }
	
	}
	
	/// <summary>
	/// Checks every civilian tagged AnimCivilian against a point 5 units above its pivot, using a
	/// 2-unit radius.
	/// </summary>
	void AffectTheCivilianNearby(){
	   List<GameObject> listOfCivilians = new List<GameObject>();
       listOfCivilians.Clear();

	   foreach (GameObject g in GameObject.FindGameObjectsWithTag("AnimCivilian")) {
  	     if(g!=null){
	         listOfCivilians.Add(g);
	     }
        }

        if (listOfCivilians.Count > 0)
        {
            for (int i = 0; i < listOfCivilians.Count; ++i)
            {
                if (Vector3.Distance(listOfCivilians[i].transform.position+civilianOffset, transform.position) < 2.0f)
                {
                    CivilianScript localCivilScript;
                    
					localCivilScript=listOfCivilians[i].GetComponent<CivilianScript>();
					localCivilScript.Health=localCivilScript.Health;
                    
                }
            }
        }
	
	}
	
	/// <summary>
	/// Takes the first parrot the tag search returns, not the nearest one, and reports whether any
	/// parrot exists.
	/// </summary>
	private bool GetParrotPosition(){
	   List<GameObject> listOfParrots = new List<GameObject>();
       listOfParrots.Clear();

	   foreach (GameObject g in GameObject.FindGameObjectsWithTag("AnimParrot")) {
  	     if(g!=null){
	         listOfParrots.Add(g);
	     }
        }

        if (listOfParrots.Count > 0)
        {
			oneParrotPosition=listOfParrots[0].transform.position;		
		    return true;
		}
        else	
		   return false;
	}
	
	private bool GetCivlianPosition(){
	   List<GameObject> listOfCivilians = new List<GameObject>();
       listOfCivilians.Clear();

	   foreach (GameObject g in GameObject.FindGameObjectsWithTag("AnimCivilian")) {
  	     if(g!=null){
	         listOfCivilians.Add(g);
	     }
        }

        if (listOfCivilians.Count > 0)
        {
			presentCivilianPosition=listOfCivilians[0].transform.position+civilianOffset;		
		    return true;
		}
        else	
		   return false;
	}
	
	/// <summary>
	/// For example, level 12 fails the first test and uses the second box, so x falls between -60
	/// and 60.
	/// </summary>
	private Vector3 GetARandomDestinationInRange(){
	   float localX;
	   float localY;
	   float localZ;
	   
	   if(localCurrentLevelNumber<=8){
          localX=Random.Range(batRoamMin1.x, batRoamMax1.x);
	      localY=Random.Range(batRoamMin1.y, batRoamMax1.y);
	      localZ=Random.Range(batRoamMin1.z, batRoamMax1.z);
	    }
	   else  if(localCurrentLevelNumber<=16){
          localX=Random.Range(batRoamMin2.x, batRoamMax2.x);
	      localY=Random.Range(batRoamMin2.y, batRoamMax2.y);
	      localZ=Random.Range(batRoamMin2.z, batRoamMax2.z);
	    }
	   else {
          localX=Random.Range(batRoamMin3.x, batRoamMax3.x);
	      localY=Random.Range(batRoamMin3.y, batRoamMax3.y);
	      localZ=Random.Range(batRoamMin3.z, batRoamMax3.z);
	    }
	   
	   return new Vector3(localX,localY,localZ);
	  
	}
	
	/// <summary>
	/// Only sets the GUI scale from the 1920x1080 layout; nothing is drawn here.
	/// </summary>
	void OnGUI () {
    
		CheckCurrentResolution();
		
        // Compute a scaling value based on the current resolution (you could also do this only when the screen resolution changes)
     		rx = Screen.width / nativeWidth;
    		ry = Screen.height / nativeHeight;

	      	// Set the GUI matrix so that all of the following OnGUI calls 
     		// are scaled based on the current resolution
	      	GUI.matrix = Matrix4x4.TRS( Vector3.zero, Quaternion.identity, new Vector3( rx, ry, 1 ) );

    }
	
	
	////changing resolution function   ////
	private void CheckCurrentResolution() {
				if (currentWidth != Screen.width || currentHeight != Screen.height) {
					currentWidth = Screen.width;
					currentHeight = Screen.height;
					}
	}
}
