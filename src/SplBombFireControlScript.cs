/*
 * Plays the fire explosion sound at its spawn point from Awake and removes its object on the 51st
 * Update.
 */
using UnityEngine;

public class SplBombFireControlScript : MonoBehaviour
{
    public AudioClip fireExplosionSound;
    private int birthCounter;
	void Awake () 
    {
        birthCounter = 0;
        AudioSource.PlayClipAtPoint(fireExplosionSound, transform.position, 3.0f);
	}
	
	// Update is called once per frame
	void Update () 
    {
        birthCounter++;
        if(birthCounter > 50)
        {
            Destroy(gameObject);
        }
	}
}
