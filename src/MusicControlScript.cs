/*
 * Plays this object's AudioSource clip once after a two-second delay at the saved background music
 * volume, then destroys itself once the clip has run its length. Each frame it also copies the
 * game controller's pause flag onto AudioListener.pause, but only if a GameController-tagged
 * object was found at Start.
 */
using UnityEngine;
using System.Collections;

public class MusicControlScript : MonoBehaviour {

    private float startTime;
    private float currentTime;
    private float maxTime;
    private float durationTime;

    private float bgMusicValue;
    private float sfxValue;
    private AudioSource localAudioSource;
    private AudioClip localAudioClip;
    private bool IsClipStarted;
    private GUIStyle customStyle1;
    private GameObject localGameController;
    private GameControllerMaster localGameControllerMaster;
   

	void Start () 
    {

        bgMusicValue = PlayerPrefs.GetInt(HashIDs.BgMusicLevelStr) / 100.0f;
        sfxValue = PlayerPrefs.GetInt(HashIDs.SFXVolumeLevelStr) / 100.0f;
        localAudioSource = GetComponent<AudioSource>();
        localAudioClip = localAudioSource.clip;
        localGameController = GameObject.FindGameObjectWithTag("GameController");
        // The controller is optional, so scenes without one still get music; Update checks this
        // same reference before reading the pause flag.
        if(localGameController != null)
            localGameControllerMaster = localGameController.GetComponent<GameControllerMaster>();

        IsClipStarted = false;
        customStyle1 = new GUIStyle();
        customStyle1.fontSize = 40;
        customStyle1.normal.textColor = Color.white;


        StartMusic();
	}


    void StartMusic()
    {
        StartCoroutine(WaitMethod());
    }

    IEnumerator WaitMethod()
    {
        yield return new WaitForSeconds(2.0f);
        audio.PlayOneShot(localAudioSource.clip, bgMusicValue);
        startTime = Time.time;
        IsClipStarted = true;
    }
	
	void Update () 
    {
        if(localGameController != null)
        {
            // AudioListener.pause is global, so this also pauses sound effects played by other
            // objects, and a pause set here stays set after this object is gone.
            if(localGameControllerMaster.IsGamePaused)
            {
                AudioListener.pause = true;
            }
            else
            {
                AudioListener.pause = false;
            }
        }

        if (IsClipStarted)
        {
            currentTime = Time.time;
            durationTime = currentTime - startTime;
            // Removal comes on the first frame after the clip length has elapsed since playback
            // began; a 60 second clip goes just after 60 seconds.
            if (durationTime > localAudioSource.clip.length)
            {

                Destroy(this.gameObject);


            }
        }
	}

    void OnGUI()
    {

    }

 

}
