/*
 * Spawns big bats at this object's position once the game controller reports its first info
 * loaded, one per frame, until TotalNumberOfBigBats have been made; a total of 3 takes three
 * frames.
 */
using UnityEngine;

public class EvilBigBatMasterScript : MonoBehaviour {
	
	public GameObject oneBigEvilBat;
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
	 if(localGameControlMaster.IsFirstInfoGotLoaded &&  NoOfBatsGenerated < localGameControlMaster.TotalNumberOfBigBats){
		
	    Instantiate(oneBigEvilBat, this.transform.position, Quaternion.identity);
		NoOfBatsGenerated++; 
	 }
	  
	}
}
