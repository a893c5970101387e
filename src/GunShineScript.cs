/*
 * Destroys its own game object on the 51st Update after Awake.
 */
using UnityEngine;

public class GunShineScript : MonoBehaviour {
	private int birthCounter;
	
	void Awake(){
		birthCounter = 0;
	}
	
	void Update () {
		birthCounter ++;
		if(birthCounter % 51 == 0){ //After it reaches close
			Destroy (gameObject);
		}
	}
}
