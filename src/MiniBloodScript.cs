/*
 * Destroys this object on the 51st Update after Awake, regardless of any game pause.
 */
using UnityEngine;

public class MiniBloodScript : MonoBehaviour {

    private int birthCounter;

	void Awake () 
    {
        birthCounter = 0;
	}
	
	
	void Update () 
    {
        birthCounter++;
        if(birthCounter > 50)
        {
            Destroy(gameObject);
        }
	}
}
