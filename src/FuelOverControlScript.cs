/*
 * Shows a fuel-over popup once the game controller reports fuel completely over. Its sound plays
 * once and its image grows briefly from a screen-relative rect. Nothing here runs before that flag
 * is set, including the first rect layout.
 */
using UnityEngine;

public class FuelOverControlScript : MonoBehaviour {
	
	public Texture2D fuelOverButton;
	public AudioClip fuelOverSound;

	Rect foButtNormalRect;
	Rect foButtRect;

	int counterForEffect;
	float currentWidth;
	float currentHeight;

	bool IsPopupDone;
	bool IsFuelOverSoundPlayed;
	float sfxValue;
	GameObject localGameController;
	GameControllerMaster localGameControllerMaster;

	void Awake () {
		localGameController = GameObject.FindGameObjectWithTag ("GameController");
		localGameControllerMaster = localGameController.GetComponent <GameControllerMaster> ();
		IsFuelOverSoundPlayed = false;
		sfxValue = PlayerPrefs.GetInt (HashIDs.SFXVolumeLevelStr) / 100f;
		counterForEffect = 0;
		IsPopupDone = false;
	}

	void OnGUI () {	
		if(localGameControllerMaster.IsFuelCompletelyOver){
			CheckCurrentResolution ();
			if(!IsFuelOverSoundPlayed){
				AudioSource.PlayClipAtPoint(fuelOverSound, transform.position, sfxValue);
				IsFuelOverSoundPlayed = true;
			}
			// OnGUI can run several times per frame, so the growth counts GUI calls, not frames.
			ModifyTheRect ();
			GUI.Box (foButtRect, fuelOverButton, GUIStyle.none);
		}
	}
	
	void ModifyTheRect () {
		if(!IsPopupDone){
			counterForEffect++;
			float x = foButtRect.x;
			float y = foButtRect.y;
			float width = foButtRect.width;
			float height = foButtRect.height;
			// Each call moves the corner up-left by 1 and adds 1 to width and 0.5 to height, so 51
			// calls grow it by 51 by 25.5 pixels.
			foButtRect = new Rect (x - 1, y - 1, width + 1, height + 0.5f);
			if(counterForEffect > 50){
				IsPopupDone = true;
			}
		}
	}

	private void CheckCurrentResolution () {
		if (currentWidth != Screen.width || currentHeight != Screen.height) {
			currentWidth = Screen.width;
			currentHeight = Screen.height;
			// The size fields start at zero, so the first call lays out the rect; a later resize
			// resets it without replaying the growth.
			CalculateVariousRectangles ();
		}
	}

	private void CalculateVariousRectangles () {
		foButtNormalRect = new Rect (Screen.width * 0.45f, Screen.height * 0.52f,  Screen.width * 0.18f, Screen.height * 0.12f);
		foButtRect = foButtNormalRect;
	}
}
