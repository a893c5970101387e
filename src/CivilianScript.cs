using UnityEngine;

/// <summary>
/// A civilian: at 0 health it counts as lost for the controller and removes itself.
/// </summary>
public class CivilianScript : MonoBehaviour {
	
	public int Health = 100;
	private GameObject localGameController;
	private GameControllerMaster localGameControllerMaster;
	
	void Awake () {
		localGameController = GameObject.FindGameObjectWithTag("GameController");
		localGameControllerMaster = localGameController.GetComponent<GameControllerMaster>();
	}
	
	void Update () {
		if(Health <= 0){
			localGameControllerMaster.NoOfCiviliansDiedInThisLevel++;
			localGameControllerMaster.IsOneCivilianLost = true;
			localGameControllerMaster.oneCivilianLostCounter = 0;
			Destroy(gameObject);
		}
	}
}
