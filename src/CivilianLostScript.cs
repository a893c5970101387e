/*
 * Shows a popup once the game controller reports that all civilians are lost. On each OnGUI call
 * it plays the loss sound the first time, enlarges the popup rectangle until the pop-in effect
 * finishes, and then draws it.
 */
using UnityEngine;

public class CivilianLostScript : MonoBehaviour {
	
	 public Texture2D civilLostButton;
	 public AudioClip civilLostSound;
	
	 private Rect clButtNormalRect ;
	 private Rect clButtRect;
	 private int counterForEffect;
	 private float currentWidth;
	 private float currentHeight;
	 
	 private bool IsPopupDone;
	 
	 private GameObject localGameController;
	 private GameControllerMaster localGameControllerMaster;
	 
	 //audioSources
	 private bool IsCvlLostSoundPlayed;
	 private float sfxValue;
	 
	 void Awake(){
		 // The stored volume is divided by 100, so 80 gives 0.8, and the loss sound plays at half
		 // of that.
		 sfxValue=PlayerPrefs.GetInt(HashIDs.SFXVolumeLevelStr)/100.0f;
		 
		 IsCvlLostSoundPlayed=false;
		 localGameController=GameObject.FindGameObjectWithTag("GameController");
	     localGameControllerMaster=localGameController.GetComponent<GameControllerMaster>();
	     counterForEffect=0;
		 IsPopupDone=false;
	 }
	 
	 void OnGUI () {
		 if(localGameControllerMaster.IsAllCiviliansLost){
			CheckCurrentResolution();	
			 
			if(!IsCvlLostSoundPlayed){
			   AudioSource.PlayClipAtPoint(civilLostSound, transform.position,sfxValue/2.0f);
			   IsCvlLostSoundPlayed=true;
			}		
			 
		 	ModifyTheRect();	 
        	GUI.Box(clButtRect, civilLostButton,GUIStyle.none );		 
		 }
	 }
	 
	private void ModifyTheRect() {
	
	     if(!IsPopupDone){
		   counterForEffect++;
		   float x=clButtRect.x;
		   float y=clButtRect.y;
		   float w=clButtRect.width;
		   float h=clButtRect.height;
		 	
		   // x and width change by the same amount, so the right edge stays put. The counter
		   // advances once per GUI event, and over 51 calls the box gains 51 width and 25.5 height
		   // while its bottom edge rises 25.5.
		   clButtRect=new Rect(x-1, y-1, w+1, h+0.50f);  
		   if(counterForEffect>50)	
		       IsPopupDone=true;
	     }
	}
	 
	
///////////////////
	private void CheckCurrentResolution() {
				if (currentWidth != Screen.width || currentHeight != Screen.height) {
					currentWidth = Screen.width;
					currentHeight = Screen.height;
						
				    CalculateVariousRectangles();			
					
				}
			}
			
	private void CalculateVariousRectangles(){

			 // Sizes are fractions of the screen; on 1920x1080 the box starts at 864,432 and is
			 // 345.6 by 129.6. A resize restores this base rectangle even after the effect has
			 // finished.
			 clButtNormalRect = new Rect(Screen.width*0.45f,Screen.height*0.4f, Screen.width*0.18f, Screen.height*0.12f);
			 clButtRect=clButtNormalRect;
	     
		}

}
