/*
 * Plays this object's AudioSource clip once, two seconds after Start, at the saved background
 * music volume, then destroys the object after the clip's length has passed. Start reads the
 * volumes and starts the WaitMethod coroutine. IsClipStarted keeps Update from timing anything
 * until playback begins. Unlike MusicControlScript, it looks up no game controller and never
 * pauses audio.
 */
using UnityEngine;
using System.Collections;

public class MusicControlNoGCScript : MonoBehaviour {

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
   

	void Start () 
    {

        bgMusicValue = PlayerPrefs.GetInt(HashIDs.BgMusicLevelStr) / 100.0f;
        sfxValue = PlayerPrefs.GetInt(HashIDs.SFXVolumeLevelStr) / 100.0f;
        localAudioSource = GetComponent<AudioSource>();
        localAudioClip = localAudioSource.clip;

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
        // audio is the component shortcut to this object's AudioSource; PlayOneShot plays the clip
        // without changing the source's own clip setting.
        audio.PlayOneShot(localAudioSource.clip, bgMusicValue);
        startTime = Time.time;
        IsClipStarted = true;
    }
	
	void Update () 
    {
        if (IsClipStarted)
        {
            currentTime = Time.time;
            durationTime = currentTime - startTime;
            // The object goes once the time since playback began exceeds the clip length; a 90
            // second clip lives about 92 seconds from Start.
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
