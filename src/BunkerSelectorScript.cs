using UnityEngine;

public class BunkerSelectorScript : MonoBehaviour {

	private int counterScaleIncr;
	// Use this for initialization
	void Awake () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Grows 0.1 in x and z per frame, then snaps back to 2 wide after 40 frames, a repeating
		// pulse.
		counterScaleIncr++;
		transform.localScale +=new Vector3 (0.1f, 0, 0.1f);
		if(counterScaleIncr>=40)
		{
			transform.localScale=new Vector3(2f,0.5f,2f);
			counterScaleIncr=0;
		}
	}
}
