/*
 * A pickup that plays a sound and removes itself once the player comes within 2 units. It also
 * adds 10 health through the game controller when one exists.
 */
using UnityEngine;

public class DiamondObjectScript : MonoBehaviour {

    private GameObject localPlayer;
	
	private GameObject localgameControllerObject;
	private GameControllerMaster localGameControllerMaster;
	
	public AudioClip diamCollectSound;
	
	
	void Awake () {
		
		localPlayer=GameObject.FindGameObjectWithTag("Player");
		SetTheGameController();
		
	}

	private void SetTheGameController(){
		localgameControllerObject=GameObject.FindGameObjectWithTag("GameController");
		
		if(localgameControllerObject!=null){
		     localGameControllerMaster=localgameControllerObject.GetComponent<GameControllerMaster>();		
		}
		
		
	}
	
	// Update is called once per frame
	void Update () {
	  if(Vector3.Distance(localPlayer.transform.position, this.transform.position)<=2)	{
	    
		 AudioSource.PlayClipAtPoint(diamCollectSound, transform.position);
		 // Destroy takes effect after the current frame, so the health call below still runs.
		 Destroy(this.gameObject);
		 
		 SetTheDiamondsVariable();
		}
	}
	
	private void SetTheDiamondsVariable(){
		
		// Without an object tagged GameController, the pickup still vanishes but grants nothing.
		if(localGameControllerMaster!=null)
			localGameControllerMaster.AddHealth(10);
	}
}
