/*
 * Counts the frames since Awake in birthCounter and tests the count for every 31st frame.
 */
using UnityEngine;

public class AnimNetControlScript : MonoBehaviour {

    private bool IsItOpened;
    private int birthCounter;
	
	void Awake () 
    {
        IsItOpened = false;
        birthCounter = 0;
	}
	
	void Update () 
    {
        birthCounter++;
        if(birthCounter%31 == 0)
        {
        }
	}
}
