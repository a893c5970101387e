/*
 * Runs a special bomb that shrinks on x and z while spinning, then explodes. On the first unpaused
 * frame it plays the suck sound. Each unpaused frame it then shrinks and rotates. On the 101st
 * unpaused frame it destroys itself, spawns finalBlast in its place and plays the explosion.
 */
using UnityEngine;

public class SplBombControlScript : MonoBehaviour {

    public GameObject finalBlast;
    public AudioClip suckEffectSound;
    public AudioClip explosionEffectSound;



    private Vector3 rotationVecIncr = new Vector3(0, 0.5f, 0);
    private Vector3 startingScale = new Vector3(0.7f, 1.0f, 0.7f);
    /// <summary>
    /// Starting from 0.7 and shrinking 0.01 a frame, x takes about 70 frames to reach zero, inside
    /// the 101-frame fuse; after that the x test stops the shrink.
    /// </summary>
    private Vector3 scaleIncr = new Vector3(0.01f, 0.0f, 0.01f);
    private int birthCounter;
    private bool IssuckEffectSoundPlayed;
    private GameObject localGameController;
    private GameControllerMaster localGameControllerMaster;
    private float sfxValue;

	void Awake () 
    {
        birthCounter = 0;
        IssuckEffectSoundPlayed = false;
        sfxValue = PlayerPrefs.GetInt(HashIDs.SFXVolumeLevelStr) / 100.0f;
        transform.localScale = startingScale;
        localGameController = GameObject.FindGameObjectWithTag("GameController");
        localGameControllerMaster = localGameController.GetComponent<GameControllerMaster>();
	}
	

	void Update () 
    {
        if(!localGameControllerMaster.IsGamePaused)
        {
            if(!IssuckEffectSoundPlayed)
            {
                AudioSource.PlayClipAtPoint(suckEffectSound, transform.position, 3.0f);
                IssuckEffectSoundPlayed = true;
            }
            if(transform.localScale.x > 0.0f)
            {
                transform.localScale = transform.localScale - scaleIncr;
            }
            transform.Rotate(rotationVecIncr  * 50 * Time.deltaTime);

            birthCounter++;
            if( birthCounter > 100)
            {
                // Destroy takes effect at the end of the frame, so transform is still readable for
                // the blast and the sound below.
                Destroy(gameObject);
                Instantiate(finalBlast, transform.position, transform.rotation);
                AudioSource.PlayClipAtPoint(explosionEffectSound, transform.position, 3.0f);
            }
        }

	}
}
