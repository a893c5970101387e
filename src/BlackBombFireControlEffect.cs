/*
 * An effect that spins about Y at 5 degrees per second (0.5 times 10) and destroys itself after
 * 101 frames, however long those take.
 */
using UnityEngine;

public class BlackBombFireControlEffect : MonoBehaviour {

	private int birthCounter;
	
	private Vector3 rotationVecIncr=new Vector3(0,0.5f,0);
	
	void Awake () {
		birthCounter=0;
	}
	
	void Update () {
		transform.Rotate(rotationVecIncr*10*Time.deltaTime);
		birthCounter++;
		
		if(birthCounter>100){
			Destroy(gameObject);
		}
	}
}
