/*
 * Shows an honor-unlocked badge that grows briefly and then disappears. OnGUI plays the pop-up
 * sound once at the stored SFX volume and draws the badge, enlarging its rectangle on each call
 * until 51 steps are done. Update destroys the object on its 101st frame.
 */
using UnityEngine;

public class HonorPopupScript : MonoBehaviour {
	public Texture2D HonorUnlockedButton;
	public AudioClip popUpSound;
	private Rect huButtNormalRect,huButtRect;
	
	private int counterForEffect;
	private float currentWidth,currentHeight;
	private bool IsPopupDone;
	private int birthCounter;
	private float sfxValue;
	private bool IsAwardSoundPlayed;
	
	void Awake(){
		birthCounter = 0;
		counterForEffect = 0;
		IsPopupDone = false;
		IsAwardSoundPlayed = false;
		// The volume is stored as a whole number, so 80 becomes 0.8.
		sfxValue = PlayerPrefs.GetInt(HashIDs.SFXVolumeLevelStr)/100.0f;
	}
	
	void Update () {
		birthCounter ++;
		if(birthCounter % 101 == 0){
			Destroy(gameObject);
		}	
	}
	
	void OnGUI()
	{
		CheckCurrentResolution();
		if(!IsAwardSoundPlayed){
			AudioSource.PlayClipAtPoint(popUpSound,transform.position,sfxValue);
			IsAwardSoundPlayed = true;
		}
		ModifyTheRect();
		GUI.Box(huButtRect,HonorUnlockedButton,GUIStyle.none);
	}
	
	private void ModifyTheRect(){
		if(!IsPopupDone){
			counterForEffect ++;
			float x = huButtRect.x;
			float y = huButtRect.y;
			float w = huButtRect.width;
			float h = huButtRect.height;
			// Width grows by exactly what x moves left, so the right edge stays fixed while the
			// left edge spreads outward; the bottom edge rises by 0.5 per step.
			huButtRect = new Rect(x-1.0f,y-1.0f,w+1.0f,h+0.5f);
			if(counterForEffect > 50){
				IsPopupDone = true;
			}
		}
	}
	
	
	private void CheckCurrentResolution(){
		if ( currentWidth != Screen.width || currentHeight != Screen.height )
		{
			currentWidth = Screen.width;
			currentHeight = Screen.height;
			CalculateVariousRectangles();
		}
	}
	
	private void CalculateVariousRectangles(){
		huButtNormalRect = new Rect((Screen.width * 0.45f),(Screen.height * 0.52f),(Screen.width * 0.18f), (Screen.height * 0.12f));
		huButtRect = huButtNormalRect;
	}
}
