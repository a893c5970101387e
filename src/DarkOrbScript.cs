/*
 * Checks whether a collider tagged Player enters its trigger; a match does nothing.
 */
using UnityEngine;

public class DarkOrbScript : MonoBehaviour {

	void Upate () {
	
	}
	
	void OnTriggerEnter (Collider other) {
        if (other.tag == "Player"){
		 
       }
    }
}
