/*
 * Spawns bats at this object's position once the game controller reports its first info loaded,
 * one per frame, until TotalNumberOfBats have been made; a total of 5 takes five frames.
 */
using UnityEngine;

public class EvilBatMasterScript : MonoBehaviour {
	
	public GameObject oneEvilBat;
	private bool IsEvilBatsGenerated;
	private int NoOfBatsGenerated;
	private GameObject localGameController;
	private GameControllerMaster localGameControlMaster;
	
	void Awake () {
	   IsEvilBatsGenerated=false;
       NoOfBatsGenerated=0;
		
	   localGameController=GameObject.FindGameObjectWithTag("GameController");
       localGameControlMaster=localGameController.GetComponent<GameControllerMaster>();
	}
	
	
	void Update () {
	 if(localGameControlMaster.IsFirstInfoGotLoaded &&  NoOfBatsGenerated < localGameControlMaster.TotalNumberOfBats){
		
	    Instantiate(oneEvilBat, this.transform.position, Quaternion.identity);
		NoOfBatsGenerated++; 
	 }
	  
	}
}
