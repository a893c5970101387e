/*
 * Makes a shield follow the Player-tagged object while turning 20 degrees a second, then plays a
 * vanish sound and removes itself on its 500th frame.
 */
using UnityEngine;

public class ShieldControlScript : MonoBehaviour {

    public AudioClip shieldVanishSound;

    private int birthCounter;
    private Vector3 rotationOfShield;
    private Vector3 rotationVecIncr = new Vector3(0, 0.1f, 0);
    private GameObject localPlayer;

	void Awake () 
    {
        // Needs a Player-tagged object when the shield is created, because Update reads its
        // position every frame.
        localPlayer = GameObject.FindGameObjectWithTag("Player");
        birthCounter = 0;
	}
	
	void Update () 
    {
        transform.position = localPlayer.transform.position;
        transform.Rotate(0, Time.deltaTime * 20, 0);
        birthCounter++;
        if(birthCounter%500 == 0)
        {
            AudioSource.PlayClipAtPoint(shieldVanishSound, transform.position);
               
             Destroy(gameObject);
            
        }
	}
}
