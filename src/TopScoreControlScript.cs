/*
 * Shows the five saved top scores over a background and saves a screenshot on the first frame. A
 * back button or Escape returns to the start scene, and a share button opens a mail message
 * listing the scores with that screenshot's path as an attachment. Names and scores are read once
 * in Start from PlayerPrefs. Layout rectangles are built in OnGUI whenever the screen size changes
 * and are drawn through a matrix that scales 1920×1080 design units to the screen.
 */
using UnityEngine;

public class TopScoreControlScript : MonoBehaviour {

	public Texture2D backGround, backToMenuButton, shareScoreButton;
	public AudioClip buttonSelSound;
	private Rect [] NamesRect = new Rect[5];
	private Rect [] ScoreRect = new Rect[5];
	private Rect backToMenuRect, shareButtonRect;

	private float currentWidth, currentHeight;
	/// <summary>
	/// One row of the table: a player name and its score.
	/// </summary>
	struct OneSet{
		public string Name;
		public int Score;
	}
	Font oneFont;
	GUIStyle customTextStyle1;
	OneSet[] ScoreSets = new OneSet[5];

	private const float nativeWidth = 1920;
	private const float nativeHeight = 1080;

	public bool IsScreenShotTaken;

	void Awake () {
		IsScreenShotTaken = false;
	}

	void Start () {
		oneFont = (Font) Resources.Load ("AERO", typeof(Font));
		customTextStyle1 = new GUIStyle();
		customTextStyle1.font = oneFont;
		customTextStyle1.normal.textColor = Color.white;
		customTextStyle1.fontStyle = FontStyle.Bold;
		customTextStyle1.fontSize = 60;
		GetTheValues();
	}

	void GetTheValues(){
		// PlayerPrefs returns an empty string and 0 for missing keys, so an unset slot shows a
		// blank name with a score of 0.
		ScoreSets[0].Name = PlayerPrefs.GetString(HashIDs.TopScoreNameStr1);
		ScoreSets[0].Score = PlayerPrefs.GetInt(HashIDs.TopScoreStr1);
		ScoreSets[1].Name = PlayerPrefs.GetString(HashIDs.TopScoreNameStr2);
		ScoreSets[1].Score = PlayerPrefs.GetInt(HashIDs.TopScoreStr2);
		ScoreSets[2].Name = PlayerPrefs.GetString(HashIDs.TopScoreNameStr3);
		ScoreSets[2].Score = PlayerPrefs.GetInt(HashIDs.TopScoreStr3);
		ScoreSets[3].Name = PlayerPrefs.GetString(HashIDs.TopScoreNameStr4);
		ScoreSets[3].Score = PlayerPrefs.GetInt(HashIDs.TopScoreStr4);
		ScoreSets[4].Name = PlayerPrefs.GetString(HashIDs.TopScoreNameStr5);
		ScoreSets[4].Score = PlayerPrefs.GetInt(HashIDs.TopScoreStr5);
	}

	void Update () {
		// The flag limits the capture to the first Update; the share button points the mail
		// attachment at this same file path.
		if(IsScreenShotTaken == false){
			Application.CaptureScreenshot(Application.persistentDataPath + "/snapshot1.png");
			IsScreenShotTaken = true;
		}
	}
	
	void OnGUI () {
		CheckCurrentResolution();
		float rx = Screen.width / nativeWidth;
		float ry = Screen.height / nativeHeight;
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (rx, ry, 1.0f));
		GUI.DrawTexture(new Rect(0,0,nativeWidth,nativeHeight),backGround,ScaleMode.StretchToFill);
		DrawAllScoreValues();
		if(GUIButtonNewStyle(backToMenuRect,backToMenuButton)){
			AudioSource.PlayClipAtPoint(buttonSelSound,transform.position);
			Application.LoadLevel(HashIDs.StartScreenSceneNumber);
		}
		// GetKeyDown stays true for the whole frame while OnGUI runs once per event, so checking
		// only Repaint loads the scene once per press.
		if(Input.GetKeyDown (KeyCode.Escape) && Event.current.type == EventType.Repaint){
			AudioSource.PlayClipAtPoint(buttonSelSound,transform.position);
			Application.LoadLevel(HashIDs.StartScreenSceneNumber);
		}
		if(GUIButtonNewStyle(shareButtonRect,shareScoreButton)){
			AudioSource.PlayClipAtPoint(buttonSelSound,transform.position);
			string subjectStr = "Devil Bats Game";
			string bodyStart = "My Score\n\n\n";
			string line1 = ScoreSets[0].Name + " " + ScoreSets[0].Score.ToString() + "\n";
			string line2 = ScoreSets[1].Name + " " + ScoreSets[1].Score.ToString() + "\n";
			string line3 = ScoreSets[2].Name + " " + ScoreSets[2].Score.ToString() + "\n";
			string line4 = ScoreSets[3].Name + " " + ScoreSets[3].Score.ToString() + "\n";
			string line5 = ScoreSets[4].Name + " " + ScoreSets[4].Score.ToString() + "\n";
			string bodyStr = bodyStart + line1 + line2 + line3 + line4 + line5;
			// Subject and body are URL encoded, so spaces, newlines and an ampersand in a name
			// reach the mail app intact.
			Application.OpenURL("mailto:?subject="+System.Uri.EscapeDataString(subjectStr)+"&body="+System.Uri.EscapeDataString(bodyStr)+"&attachment="+Application.persistentDataPath + "/snapshot1.png");
		}
	}

	void DrawAllScoreValues(){
		for(int i=0; i<5; i++){
			// Rows i = 0..4 sit 100 design units apart, from y 300 to 700.
			GUI.Box(NamesRect[i],ScoreSets[i].Name.ToString(),customTextStyle1);
			GUI.Box(ScoreRect[i],ScoreSets[i].Score.ToString(),customTextStyle1);
		}
	}

	/// <summary>
	/// Draws the texture, then places an empty button over the same rect so the image is clickable;
	/// returns the button's click result.
	/// </summary>
	bool GUIButtonNewStyle(Rect localRect, Texture2D localTex){
		GUI.DrawTexture(localRect,localTex,ScaleMode.StretchToFill);
		return GUI.Button(localRect,string.Empty,string.Empty);
	}

	void CheckCurrentResolution(){
		// Both stored sizes start at 0, so the first OnGUI builds the rectangles before anything
		// is drawn with them.
		if(currentWidth != Screen.width || currentHeight != Screen.height ){
			currentWidth = Screen.width;
			currentHeight = Screen.height;
			CalculateVariousRectangles();
		}
	}
	
	void CalculateVariousRectangles(){
		// These coordinates are in design units, and the GUI matrix in OnGUI does the scaling, so
		// the values do not depend on screen size.
		backToMenuRect = new Rect(1400,200,360,90);
		shareButtonRect = new Rect(1400,600,360,90);
		for(int i=0; i<5; i++){
			NamesRect[i] = new Rect(500,300+i*100,200,50);
			ScoreRect[i] = new Rect(1000,300+i*100,100,50);
		}
	}
}
