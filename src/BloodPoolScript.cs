/*
 * Spawns a burning blood pool that lasts a fixed number of unpaused frames, plays a fire sound on
 * a regular beat and marks nearby living zombies as burned. Awake creates an explosion effect at
 * the pool's position and keeps a reference to it so both can be removed together. Update does all
 * its work only while the game controller reports no pause. Each unpaused frame it rebuilds the
 * list of tagged zombies and runs a distance test on each of them.
 */
using UnityEngine;
using System.Collections.Generic;

public class BloodPoolScript : MonoBehaviour {

    public GameObject explosionAtBase;

    public AudioClip birthSound;
    public AudioClip vanishSound;
    public AudioClip fireSound;

    private GameObject oneExplosionAtBase;

    private float sfxValue;


	private bool IsVanishSoundPlayed;

    private int counterForVanish;
    private int counterForFire;

    private GameObject localGameController;
    private GameControllerMaster localGameControllerMaster;

    List<GameObject> lstMyLocalVillians = new List<GameObject>();
    private Vector3 ext1subbomboffset = new Vector3(0f,3f,0f);
    private int DamageNumber;

    // Use this for initialization
    void Awake ()
    {
        IsVanishSoundPlayed = false;

        counterForVanish = 0;
        counterForFire = 0;

        // To blow off an explosion effect when this happens.
        oneExplosionAtBase = (GameObject)Instantiate(explosionAtBase, transform.position, Quaternion.identity);


		// Sound Effects
		
		sfxValue = (PlayerPrefs.GetInt(HashIDs.SFXVolumeLevelStr))/100f;



        localGameController = GameObject.FindGameObjectWithTag("GameController");
        localGameControllerMaster = localGameController.GetComponent<GameControllerMaster>();



	}
	


	// Update is called once per frame
	void Update ()
    {
        // Play with the counter.
        if (!localGameControllerMaster.IsGamePaused)
        {
            // Both counters advance only on unpaused frames, so a pause stretches the pool's life;
            // the 1001st unpaused frame ends it.
            counterForVanish++;

            if (counterForVanish % 1001 == 0)
            {

                if (!IsVanishSoundPlayed)
                {
                    // Vanish Sound
                    AudioSource.PlayClipAtPoint(vanishSound, transform.position, sfxValue / 3f);

                    IsVanishSoundPlayed = true;

                }


                // Unity destroys both objects at the end of the frame, so the fire sound check and
                // the burn check below still run once more this frame.
                Destroy(gameObject);
                Destroy(oneExplosionAtBase);
            }


            // Fire Sound
            counterForFire++;

            // The fire sound plays on every 101st unpaused frame, which gives nine plays (frames
            // 101 through 909) before the pool vanishes at frame 1001.
            if (counterForFire % 101 == 0)
            {
                AudioSource.PlayClipAtPoint(fireSound, transform.position, sfxValue / 3f);
            }


            // To check collision with vicinity animVillians
            CheckCollisionWithAnimVillians();
        }

	
	}
    // To check collision with vicinity animVillians
    void CheckCollisionWithAnimVillians()
    {

        FindOutTheActiveAnimVillians();

        // Dead villains are skipped. Any other villain within 4 units of the pool, measured to a
        // point 3 units above the villain's position, gets its burned flag set again on every
        // frame it stays in range.
        for (int i = 0; i < lstMyLocalVillians.Count; i++)
        {
            if (lstMyLocalVillians[i].GetComponent<VilControllerScript>().currentState != VilControllerScript.vilState.Die)
            {
                // Checking for collisions
                if (Vector3.Distance(transform.position, lstMyLocalVillians[i].transform.position + ext1subbomboffset) < 4f)
                {
                    DamageNumber = 100;
                    lstMyLocalVillians[i].GetComponent<VilControllerScript>().IsVillanBurned = true;
                    
                }
            }
            
        } // for (int i = 0; i < lstMyLocalVillians.Count; i++)

    } // void CheckCollisionWithAnimVillians()



    // Helper function for CheckCollisionWithAnimVillians() function
    void FindOutTheActiveAnimVillians()
    {

        // The list is cleared and refilled on every call, so zombies that were destroyed or newly
        // spawned since the last frame are reflected in the check.
        lstMyLocalVillians.Clear();



        GameObject[] objTeam = GameObject.FindGameObjectsWithTag("AnimMaleZombie");

        foreach (GameObject obj in objTeam)
        {
            if (obj != null)
            {
                lstMyLocalVillians.Add(obj);
            }

        } //  foreach(GameObject obj in objTeam)


    }


}
