/*
 * Shows the main menu: a background and five texture buttons, each of which plays the click sound
 * and loads a different scene by a scene number from HashIDs. The layout is written at 1920x1080
 * and scaled to the window on every OnGUI call. The button rectangles are rebuilt only when the
 * window size changes. Escape loads the title scene.
 */
using UnityEngine;

public class StartScreenScript : MonoBehaviour {
	public Texture2D menuBackgroundLand;
	public Texture2D playButton;
	public Texture2D settingsButton;
	public Texture2D controlsButton;
	public Texture2D creditsButton;
	public Texture2D awardsButton;
	
	public AudioClip buttonSelSound;
	
	
private float nativeWidth = 1920f;
private float nativeHeight = 1080f;
	
	
	private float currentWidth;
	private float currentHeight;		
	private Rect playButRect;
	private Rect settingButRect;
	private Rect controlsButRect;
	private Rect creditsButRect;
	private Rect awardsButRect;

	private int SavedHighScore;

	private int LevelEndScore;
	
	private int ZeroStringValue;
	
	private GUIStyle customStyle1;
	private int currentLevelNumber;
	private bool IsValueStoringHappened;
	private int storeValueCounter;
	void Awake () {
		customStyle1 = new GUIStyle();
		customStyle1.fontSize = 40;
		customStyle1.normal.textColor = Color.white;
		// Reads the saved track level once when the menu loads; GetInt gives 0 if the key is
		// missing.
		currentLevelNumber = PlayerPrefs.GetInt(HashIDs.CurrentTrackLevelStr);
	}
	
	void SetInit () {
		
		enabled = true;
	}
	
	void GetTheScoreValues () {
		
	}
	void Update () {
		
	}
	
	bool IsAllScoreValuesRetrieved () {
		
		return true;
	}
	
	void SaveTheValues () {
		

	}
	
	void OnGUI () {
		
		// This must come before the drawing so the button rectangles exist. The first call
		// rebuilds them for any nonzero screen size, because currentWidth and currentHeight start
		// at 0.
		CheckCurrentResolution ();

		
		// Each layout coordinate is multiplied by the ratio of the window size to 1920x1080.
		float rx = Screen.width / nativeWidth;
   		float ry = Screen.height / nativeHeight;
   		
   		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(rx, ry, 1));
   		
   		
		GUI.DrawTexture(new Rect(0,0,nativeWidth,nativeHeight),menuBackgroundLand,ScaleMode.ScaleToFit);

//Play Button
		if (GUIButtonNewStyle(playButRect,playButton)) {
			AudioSource.PlayClipAtPoint(buttonSelSound,transform.position);
			Application.LoadLevel(HashIDs.MapLevelSceneNumber);
		}
//Options Button		
		if (GUIButtonNewStyle(settingButRect,settingsButton)) {
			AudioSource.PlayClipAtPoint(buttonSelSound,transform.position);
			Application.LoadLevel(HashIDs.SettingsScreenSceneNumber);
		}
//Controls Button		
		if (GUIButtonNewStyle(controlsButRect,controlsButton)) {
			AudioSource.PlayClipAtPoint(buttonSelSound,transform.position);
			Application.LoadLevel(HashIDs.ControlsScreenNumber);
		}
//Honours Button		
		if (GUIButtonNewStyle(awardsButRect,awardsButton)) {
			AudioSource.PlayClipAtPoint(buttonSelSound,transform.position);
			Application.LoadLevel(HashIDs.HonorsScreenNumber);
		}

//Credits Button		
		if (GUIButtonNewStyle(creditsButRect,creditsButton)) {
			AudioSource.PlayClipAtPoint(buttonSelSound,transform.position);
			Application.LoadLevel(HashIDs.CreditsScreenSceneNumber);
		}

		//Escape to the previous screen
		if (Input.GetKeyDown (KeyCode.Escape) && Event.current.type == EventType.Repaint) {
			AudioSource.PlayClipAtPoint(buttonSelSound,transform.position);
			Application.LoadLevel(HashIDs.TitleScreenNumber);
		}
	}
	
	/// <summary>
	/// Always draws the texture, but returns a click only when IsValueStoringHappened is true;
	/// otherwise the button shows but does nothing.
	/// </summary>
	bool GUIButtonNewStyleConditional(Rect localRect,Texture2D localTex){
		GUI.DrawTexture(localRect,localTex,ScaleMode.ScaleToFit);
		if(IsValueStoringHappened) {
			return GUI.Button(localRect,"","");
		}
		return false;
	}
	
	
	/// <summary>
	/// Draws the texture, then lays a button with empty text and an empty style name over it, so
	/// the texture is what shows and the button supplies the click.
	/// </summary>
	bool GUIButtonNewStyle(Rect localRect,Texture2D localTex){
		GUI.DrawTexture(localRect,localTex,ScaleMode.ScaleToFit);
		return GUI.Button(localRect,"","");
	}
	
	private void CheckCurrentResolution (){
		if(currentWidth != Screen.width || currentHeight != Screen.height) {
			currentWidth = Screen.width;
			currentHeight = Screen.height;
			CalculateVariousRectangles ();
		}
	}
	
	/// <summary>
	/// Five buttons in one centred column, each 400 wide at x=760 so centred on 960, with tops 160
	/// apart from y=120 to y=760.
	/// </summary>
	void CalculateVariousRectangles ()
	{
		
		playButRect = new Rect(760,120,400,100);
			
		settingButRect = new Rect(760,280,400,100);
			
		controlsButRect = new Rect(760,440,400,100);
			
		awardsButRect = new Rect(760,600,400,100);
		
		creditsButRect = new Rect(760,760,400,100);
		
	}
}
