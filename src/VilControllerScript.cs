using UnityEngine;

/// <summary>
/// A zombie: loses health to hits and, at 0, dies and adds to the controller's kill count, which
/// the kill awards read.
/// </summary>
public class VilControllerScript : MonoBehaviour {
	
	public enum vilState { Walk, SuckStart, Die }
	
	public vilState currentState = vilState.Walk;
	public bool IsVillanBurned;
	public int Health = 100;
	private GameObject localGameController;
	private GameControllerMaster localGameControllerMaster;
	
	void Awake () {
		localGameController = GameObject.FindGameObjectWithTag("GameController");
		localGameControllerMaster = localGameController.GetComponent<GameControllerMaster>();
	}
	
	public void ReduceHealth (int damage, bool isHeadShot) {
		Health -= damage;
		if(Health <= 0){
			Health = 0;
			currentState = vilState.Die;
			localGameControllerMaster.TotalZombiesKilled++;
		}
	}
}
