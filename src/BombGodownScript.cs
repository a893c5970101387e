/*
 * Holds a Health value that Awake sets to 100, and does nothing per frame.
 */
using UnityEngine;

public class BombGodownScript : MonoBehaviour {
	
	public GameObject smallExplosion,mediumExplosion,highExplosion;
	
	public int Health;
	
	void Awake () {
		Health=100;
	}
	
	void Update () {
		
		
		
	}

}
