using UnityEngine;

public class Bloody2Script : MonoBehaviour {

    private int birthCounter;

	// Use this for initialization
	void Awake () {

        birthCounter = 0;
	
	}
	
	// Update is called once per frame
	void Update () {


        birthCounter++;


        // Removes the blood effect on its 51st frame.
        if (birthCounter % 51 == 0)
        {
            Destroy(gameObject);
        }
	
	}
}
