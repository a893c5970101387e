using UnityEngine;

/// <summary>
/// Spawns parrots at this object's position once the controller has loaded its first info, one per
/// frame, until TotalNumberOfParrots exist.
/// </summary>
public class ParrotMasterScript : MonoBehaviour {
	
	public GameObject oneParrot;
	public bool IsParrotsGenerated;
	private int NoOfParrotsGenerated;
	private GameObject localGameController;
	private GameControllerMaster localGameControlMaster;
	
	void Awake () {
	   IsParrotsGenerated=false;
       NoOfParrotsGenerated=0;
		
	   localGameController=GameObject.FindGameObjectWithTag("GameController");
       localGameControlMaster=localGameController.GetComponent<GameControllerMaster>();
	}
	
	void Update () {
	 if(localGameControlMaster.IsFirstInfoGotLoaded &&  NoOfParrotsGenerated < localGameControlMaster.TotalNumberOfParrots){
		
	    Instantiate(oneParrot, this.transform.position, Quaternion.identity);
		NoOfParrotsGenerated++;
		// The controller counts the birds lost only once all of them are out.
		if(NoOfParrotsGenerated >= localGameControlMaster.TotalNumberOfParrots)
			IsParrotsGenerated=true;
	 }
	}
}
