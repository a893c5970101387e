/*
 * Plays a looping 2.4-second GUI sequence driven by game time: six text frames, then six animation
 * frames, then the last frame held. Two sounds each play once for the component's lifetime, and
 * drawing goes through a matrix that scales 1920×1080 design units to the screen.
 */
using UnityEngine;

public class TestControlScript : MonoBehaviour {

	public Texture2D [] textTextures = new Texture2D[6];
	public Texture2D [] firstZombTexs = new Texture2D[6];
	public AudioClip firstEffectSound, secondEffectSound;

	private Rect textureRect;
	private Rect firstZombRect, secondZombRect;
	private GUIStyle customStyle1;
	private const float nativeWidth = 1920;
	private const float nativeHeight = 1080;
	
	bool IsFullCycleStarted, IsFirstPartFinished, IsSecondPartFinished;
	bool IsFirstSoundPlayed, IsSecondSoundPlayed;

	void Awake () {
		customStyle1 = new GUIStyle ();
		customStyle1.fontSize = 40;
		customStyle1.normal.textColor = Color.white;
		textureRect = new Rect (0, 0, nativeWidth, nativeHeight);
		firstZombRect = new Rect (0, 0, nativeWidth, nativeHeight);
		secondZombRect = new Rect (1100, 300, 200, 80);
		IsFullCycleStarted = false;
		IsFirstPartFinished = false;
		IsSecondPartFinished = false;
		IsFirstSoundPlayed = false;
		IsSecondSoundPlayed = false;
		}

	void OnGUI () {
		float rx = Screen.width / nativeWidth;
		float ry = Screen.height / nativeHeight;
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (rx, ry, 1.0f));
		// This is time in tenths of a second, modulo 24; at Time.time 3.47, count is 34 % 24 = 10,
		// which shows firstZombTexs[4].
		int count = (int)(Time.time * 10.0f) % 24;
		if(IsFullCycleStarted == false){
			if(count < 6){
				// Both texture arrays need six entries, because count indexes 0 to 5 here and
				// count-6 does the same below.
				GUI.DrawTexture (textureRect, textTextures[count]);
			}
			else{
				// count < 7 limits the first sound to the tenth of a second right after the text
				// frames, and the flag stops OnGUI's several calls per frame from repeating it.
				if(count < 7 && IsFirstSoundPlayed == false){
					AudioSource.PlayClipAtPoint(firstEffectSound,Vector3.zero,0.5f);
					IsFirstSoundPlayed = true;
				}
				IsFirstPartFinished = true;
			}

			if(IsFirstPartFinished && count >= 6){
				// Counts 6 to 11 step through firstZombTexs, and counts 12 to 23 hold its sixth
				// frame.
				if(count < 12){
					if(IsSecondSoundPlayed == false){
						AudioSource.PlayClipAtPoint(secondEffectSound,Vector3.zero,0.5f);
						IsSecondSoundPlayed = true;
					}
					GUI.DrawTexture (firstZombRect, firstZombTexs[count-6]);
				}else{
					IsSecondPartFinished = true;
					GUI.DrawTexture (firstZombRect, firstZombTexs[5]);
				}
			}
			if(count >= 22)
				IsFullCycleStarted = false;
		}
	}
}
