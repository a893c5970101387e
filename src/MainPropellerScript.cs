/*
 * Spins a propeller at high speed about its vertical axis and eases it toward its parent's
 * position; both stop while the game controller reports a pause.
 */
using UnityEngine;

public class MainPropellerScript : MonoBehaviour {

    private Vector3 rotationIncr = new Vector3(0, 15, 0);
    private Vector3 localRotation;
    private GameObject localGameController;
    private GameControllerMaster localGameControllerMaster;
    private Vector3 tempCalcPosition;
	
	void Awake () 
    {
        localGameController = GameObject.FindGameObjectWithTag("GameController");
        localGameControllerMaster = localGameController.GetComponent<GameControllerMaster>();
	}
	
	void Update () 
    {

        if(!localGameControllerMaster.IsGamePaused)
        {
            // Requires a parent: with none, transform.parent is null and this line throws.
            tempCalcPosition = transform.parent.transform.position;

            transform.position = Vector3.MoveTowards(transform.position, tempCalcPosition, 5 * Time.deltaTime);
            // 1600 degrees a second is about 4.4 turns a second.
            transform.Rotate(Vector3.up * 1600 * Time.deltaTime);
        }

	}

    void OnGUI()
    {

    }

}
