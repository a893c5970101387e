using UnityEngine;

/// <summary>
/// Credits screen with a single button, and Escape, both returning to the start screen.
/// </summary>
public class CreditsScreenScript : MonoBehaviour {
	public Texture2D menuBackground;
	
	public Texture2D gotomenuButton;
	public Texture2D gameBoxArt;
	public AudioClip buttonSelSound;
	
 	private float currentWidth;
 	private float currentHeight;
 	
 	private Rect backtomenuRect;
 	private Rect gameBoxArtRect;
 	
 	
 	/// <summary>
 	/// Rectangles are laid out for 1920x1080 and scaled to the real screen through GUI.matrix.
 	/// </summary>
 	float nativeWidth = 1920f;
    float nativeHeight = 1080f;
		
	 
		void OnGUI () {
			
			CheckCurrentResolution();
			
		    // Compute a scaling value based on the current resolution (you could also do this only when the screen resolution changes)
     		float rx = Screen.width / nativeWidth;
    		float ry = Screen.height / nativeHeight;

	      	// Set the GUI matrix so that all of the following OnGUI calls 
     		// are scaled based on the current resolution
	      	GUI.matrix = Matrix4x4.TRS( Vector3.zero, Quaternion.identity, new Vector3( rx, ry, 1 ) );

		   GUI.DrawTexture(new Rect(0, 0,nativeWidth,nativeHeight), menuBackground,ScaleMode.StretchToFill);
		   
		   // The button and Escape both play the click sound and load the start screen.
		   if(GUIButtonNewStyle(backtomenuRect, gotomenuButton)){
		       AudioSource.PlayClipAtPoint(buttonSelSound, transform.position);
			   Application.LoadLevel(HashIDs.StartScreenSceneNumber);
			   
		   }
		   
		   if (Input.GetKeyDown(KeyCode.Escape) && Event.current.type == EventType.Repaint) {
			   AudioSource.PlayClipAtPoint(buttonSelSound, transform.position);
			   Application.LoadLevel(HashIDs.StartScreenSceneNumber);
		   }	   
		  
		
		}
		
		/// <summary>
		/// Image drawn first, then an invisible button over the same rect to catch the click.
		/// </summary>
		bool GUIButtonNewStyle (Rect localRect, Texture2D localTex) {
		   GUI.DrawTexture (localRect, localTex,ScaleMode.StretchToFill);
		   return GUI.Button(localRect, string.Empty, string.Empty);
		}
		
		///////////////////
		private void CheckCurrentResolution() {
				// Rectangles are rebuilt only when the screen size differs from the last recorded
				// one; the first call always rebuilds.
				if (currentWidth != Screen.width || currentHeight != Screen.height) {
					currentWidth = Screen.width;
					currentHeight = Screen.height;
						
				    CalculateVariousRectangles();			
					
				}
			}
			
		private void CalculateVariousRectangles(){

			backtomenuRect = new Rect(800, 900, 360, 90);
			gameBoxArtRect=new Rect(1100,160,512,512);
			
	      }
		
}
