/*
 * Defines empty trigger-exit and GUI callbacks and two position fields.
 */
using UnityEngine;

public class StopByBoundary : MonoBehaviour {
	
	private Vector3 oldPosition;
	private Vector3 newPosition;
	
	
	
	void OnTriggerExit(Collider other) {
	
	}
				
	void OnGUI () {
		
	}
}
