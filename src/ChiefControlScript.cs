/*
 * Runs a briefing screen that shows a background and lets the player toggle breathing and recoil
 * before the level loads. Awake reads the level number and both flags from PlayerPrefs and picks
 * the background. OnGUI then draws everything in a fixed 1920x1080 layout scaled to the real
 * screen, rebuilding the rectangles only when the screen size changes, and writes both flags back
 * to PlayerPrefs. The continue button loads the loading scene and Escape returns to the map scene.
 */
using UnityEngine;

public class ChiefControlScript : MonoBehaviour
{
		
		public Texture2D continueButton;
		public Texture2D enableBreathButton;
		public Texture2D enableRecoilButton;
		public Texture2D checkEmptyBox;
		public Texture2D checkBox;
		/// <summary>
		/// Index 0 is used for levels up to 1 and indices 1 to 3 are picked at random for later
		/// levels, so the array needs at least four entries.
		/// </summary>
		public Texture2D[] chiefBackgrounds = new Texture2D[4];
		public AudioClip buttonSelSound;
		
	 	private float currentWidth;
	 	private float currentHeight;
	 	
		private Rect continueButRect;
	    private Rect enableBreathRect;
		private Rect enableRecoilRect;
		private Rect checkBoxRect1;
		private Rect checkBoxRect2;
		
		private int chiefScreenIndex;		
		private int  currentLevelNumber;
	    private bool IsLocBreathEnabled;
		private bool IsLocRecoilEnabled;
		
		
		/// <summary>
		/// All rectangles are written in this layout size and OnGUI scales it to the screen; on
		/// 1280x720, for example, both factors are about 0.667.
		/// </summary>
		float nativeWidth = 1920f;
    	float nativeHeight = 1080f;
		
		
		void Awake(){
			currentLevelNumber=PlayerPrefs.GetInt(HashIDs.CurrentTrackLevelStr); 
			// bool.Parse needs the stored text to be a boolean literal, such as the ToString
			// output that OnGUI writes, and throws on any other text.
			IsLocBreathEnabled= bool.Parse(PlayerPrefs.GetString(HashIDs.IsBreathingEnabledStr));
			IsLocRecoilEnabled= bool.Parse(PlayerPrefs.GetString(HashIDs.IsRecoilEnabledStr));
			
			
			if(currentLevelNumber<=1) 
			   chiefScreenIndex=0;
			else	
     		   chiefScreenIndex=Random.Range(1, 4);	        
		
		}
	     
		void OnGUI () {
			
			// currentWidth starts at 0, so the first call builds the rectangles before anything is
			// drawn with them.
			CheckCurrentResolution();
			
		    // Compute a scaling value based on the current resolution (you could also do this only when the screen resolution changes)
     		float rx = Screen.width / nativeWidth;
    		float ry = Screen.height / nativeHeight;

	      	// Set the GUI matrix so that all of the following OnGUI calls 
     		// are scaled based on the current resolution
	      	GUI.matrix = Matrix4x4.TRS( Vector3.zero, Quaternion.identity, new Vector3( rx, ry, 1 ) );

		   GUI.DrawTexture(new Rect(0, 0,nativeWidth,nativeHeight), chiefBackgrounds[chiefScreenIndex],ScaleMode.StretchToFill);
		   
		   if(IsLocBreathEnabled){
				// The tick texture is drawn over the empty box, so a checked box shows both
				// layers.
				GUI.DrawTexture(checkBoxRect1, checkEmptyBox);
				GUI.DrawTexture(checkBoxRect1, checkBox);
				
			}
			else {
				GUI.DrawTexture(checkBoxRect1, checkEmptyBox);
				
			}
		   // A click flips the flag; the new state is drawn on the next GUI pass and saved at the
		   // end of this one.
		   if(GUIButtonNewStyle(enableBreathRect, enableBreathButton)){
		      if(IsLocBreathEnabled)
			     IsLocBreathEnabled=false;
			  else
			     IsLocBreathEnabled=true; 
			
			} 
			
			if(IsLocRecoilEnabled){
				GUI.DrawTexture(checkBoxRect2, checkEmptyBox);
				GUI.DrawTexture(checkBoxRect2, checkBox);
				
			}
			else {
				GUI.DrawTexture(checkBoxRect2, checkEmptyBox);
				
			}
		   if(GUIButtonNewStyle(enableRecoilRect, enableRecoilButton)){
		      if(IsLocRecoilEnabled)
			     IsLocRecoilEnabled=false;
			  else
			     IsLocRecoilEnabled=true; 
			
			} 
		   
		   if(GUIButtonNewStyle(continueButRect, continueButton)){
			   AudioSource.PlayClipAtPoint(buttonSelSound, transform.position);
			   Application.LoadLevel(HashIDs.LoadingSceneNumber);			   
		   }
		   // OnGUI runs several times per frame, and limiting the key check to the Repaint event
		   // acts on a press once rather than once per event.
		   if (Input.GetKeyDown(KeyCode.Escape) && Event.current.type == EventType.Repaint) {
			    AudioSource.PlayClipAtPoint(buttonSelSound, transform.position);
			   Application.LoadLevel(HashIDs.MapLevelSceneNumber);		
			}	
		   
		   
		   // The flags are written on every GUI event, so the chosen values persist however the
		   // screen is left.
		   PlayerPrefs.SetString(HashIDs.IsRecoilEnabledStr, IsLocRecoilEnabled.ToString());
    	   PlayerPrefs.SetString(HashIDs.IsBreathingEnabledStr, IsLocBreathEnabled.ToString());
		   PlayerPrefs.Save();
		  
		
		}
		
		bool GUIButtonNewStyle (Rect localRect, Texture2D localTex) {
		   GUI.DrawTexture (localRect, localTex,ScaleMode.StretchToFill);
		   // The button gets no label, so it only supplies the click area over the texture drawn
		   // beneath it.
		   return GUI.Button(localRect, string.Empty, string.Empty);
		}
		
		///////////////////
		private void CheckCurrentResolution() {
				if (currentWidth != Screen.width || currentHeight != Screen.height) {
					currentWidth = Screen.width;
					currentHeight = Screen.height;
						
				    CalculateVariousRectangles();			
					
				}
			}
			
		/// <summary>
		/// These are layout coordinates, so they are the same for every resolution and the GUI
		/// matrix does the scaling.
		/// </summary>
		private void CalculateVariousRectangles(){

			enableBreathRect = new Rect(600, 450, 360, 58);
			enableRecoilRect = new Rect(600, 600, 360, 58);
			checkBoxRect1 = new Rect(1000, 440, 80, 80);
			checkBoxRect2=new Rect(1000,590,80,80);
			continueButRect=new Rect(1400,200,360,90);			
	      }
		
	       
}
