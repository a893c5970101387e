/*
 * Draws the level map screen in a 1920x1080 layout scaled to the screen, choosing the background
 * by the stored current level. Three texture buttons play a click and load the game, shop or
 * start-menu scene, and Escape also returns to the start menu.
 */
using UnityEngine;

public class MapObjectControl : MonoBehaviour {
	
	public Texture2D mapBackGround1,mapBackGround2,continueButton,shopButton,backtoMenuButton;
	private Rect continueRect,shopButRect,backtoMenuRect;
	public AudioClip buttonSelSound;
	
	private float nativeWidth = 1920; // native width of the UI
	private float nativeHeight = 1080; // native height of the UI
	private float currentWidth,currentHeight;
	private int localCurrentLevel;
	
	void Awake(){
		// GetInt yields 0 for a missing key, which falls into the first-background branch below.
		localCurrentLevel = PlayerPrefs.GetInt(HashIDs.CurrentTrackLevelStr);
	}
	
	void OnGUI()
	{
		CheckCurrentResolution();
		// On 1280x720 the scale is about 0.667, so continueRect's x of 1400 lands near pixel 933.
		float rx = Screen.width / nativeWidth;
        float ry = Screen.height / nativeHeight;
        GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3(rx,ry,1));
		if(localCurrentLevel <= 1){
			GUI.DrawTexture(new Rect(0.0f,0.0f,nativeWidth,nativeHeight),mapBackGround1,ScaleMode.StretchToFill);
		}else{
			GUI.DrawTexture(new Rect(0.0f,0.0f,nativeWidth,nativeHeight),mapBackGround2,ScaleMode.StretchToFill);
		}
		
		if(GUIButtonNewStyle(continueRect,continueButton)){
			AudioSource.PlayClipAtPoint(buttonSelSound,transform.position);
			Application.LoadLevel(HashIDs.ChiefSceneNumber);
		}
		
		if(GUIButtonNewStyle(shopButRect,shopButton)){
			AudioSource.PlayClipAtPoint(buttonSelSound,transform.position);
			Application.LoadLevel(HashIDs.ShoppingSceneNumber);
		}
		
		if(GUIButtonNewStyle(backtoMenuRect,backtoMenuButton)){
			AudioSource.PlayClipAtPoint(buttonSelSound,transform.position);
			Application.LoadLevel(HashIDs.StartScreenSceneNumber);
		}
		
		// Escape is checked inside OnGUI, which can run more than once per frame; GetKeyDown stays
		// true for that whole frame, so only the frame's repaint acts on it.
		if(Input.GetKeyDown(KeyCode.Escape) && Event.current.type == EventType.Repaint){
			AudioSource.PlayClipAtPoint(buttonSelSound,transform.position);
			Application.LoadLevel(HashIDs.StartScreenSceneNumber);
		}
	}
	
	/// <summary>
	/// An empty-styled button is invisible and covers the same rectangle as the texture, so clicks
	/// on the picture register.
	/// </summary>
	private bool GUIButtonNewStyle(Rect localRect,Texture2D localTex) {
		GUI.DrawTexture(localRect,localTex,ScaleMode.StretchToFill);
        return GUI.Button(localRect,string.Empty,string.Empty);
    }
	
	/// <summary>
	/// currentWidth starts at 0, so the first OnGUI call builds the rectangles; after that they are
	/// rebuilt only when the screen size changes.
	/// </summary>
	private void CheckCurrentResolution(){
		if ( currentWidth != Screen.width || currentHeight != Screen.height )
		{
			currentWidth = Screen.width;
			currentHeight = Screen.height;
			CalculateVariousRectangles();
		}
	}
	
	private void CalculateVariousRectangles(){
		continueRect = new Rect(1400.0f,200.0f,360.0f,90.0f);
		shopButRect = new Rect(150.0f,800.0f,360.0f,90.0f);
		backtoMenuRect = new Rect(1400.0f,800.0f,360.0f,90.0f);
	}
}
