using UnityEngine;

/// <summary>
/// A zombie: loses health to hits and, at 0, dies and adds to the controller's kill count, which
/// the kill awards read. A black bomb pulls it toward its sucking point; a blood pool burns it dead.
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
	
	void Update () {
		if(currentState == vilState.SuckStart){
			// 40 units per second whatever the frame rate, as the nets drag bats.
			transform.position = Vector3.MoveTowards(transform.position, PlayerMovementMaster.BlackbombSuckingPoint, 40*(Time.deltaTime));
		}
		if(IsVillanBurned && currentState != vilState.Die){
			ReduceHealth(100, false);
		}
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
