/*
 * Checks the game's score against a five-entry top-score table in PlayerPrefs and, if it
 * qualifies, asks for a name and saves the updated table. Awake loads the table, and Update
 * compares GameControllerMaster.Score with the lowest stored score until it beats it. Once a high
 * score is flagged and the controller reports all level tasks done, OnGUI plays a sound once and
 * shows a panel whose button opens the touch keyboard. When the keyboard reports done, the name
 * and score are inserted and saved, and IsHighScoreFinallyStored hides the panel.
 */
using UnityEngine;

public class HighScoreDetectScript : MonoBehaviour {
	
	public Texture2D backGroundTex,enterNameTex,submitTex;
	public AudioClip highScoreSound;
	
	private float nativeWidth = 1920; // native width of the UI
	private float nativeHeight = 1080; // native height of the UI
	private Rect backGrndRect,yourNameRect,submitRect,textFieldRect;
	private float currentWidth,currentHeight;
	private Font oneFont;
	private GUIStyle customTextStyle1,textAreaStyle1;
	private Vector2 buttonPosition;
	
	string KeyString = "Killer"; // Variable to store touch input
	string NameString = "Killer"; // Variable to store visible name
	
	
	private bool HasGotAllTheStorageValues;
	private int LowStore;
	public bool IsHighScoreDetected;
	private int HighScoreDetected;
	public bool IsHighScoreFinallyStored;
	private GameObject localGameController;
	private GameControllerMaster localGameControllerMaster;
	private bool IsHighScoreSoundPlayed;
	private int LowestStoredScore;
	private TouchScreenKeyboard localKeyBoard;
	private bool IsBoardOpen;
	
	string[] Names = new string[5];
	int[] Scores = new int[5];
	
	void Awake(){
		oneFont = (Font)Resources.Load("AERO",typeof(Font));
		customTextStyle1 = new GUIStyle();
		customTextStyle1.font = oneFont;
		customTextStyle1.normal.textColor = Color.white;
		customTextStyle1.fontStyle = FontStyle.Italic;
		customTextStyle1.fontSize = 40 ;
		
		textAreaStyle1 = new GUIStyle();
		textAreaStyle1.normal.textColor = Color.yellow;
		textAreaStyle1.fontStyle = FontStyle.Italic;
		textAreaStyle1.fontSize = 100 ;
		
		localGameController = GameObject.FindGameObjectWithTag("GameController");
		localGameControllerMaster = localGameController.GetComponent<GameControllerMaster>();
		LowStore = 1000000;
		
		IsHighScoreDetected = false;
		HasGotAllTheStorageValues = false;
		IsHighScoreFinallyStored = false;
		IsHighScoreSoundPlayed = false;
		GetTheValues();
	}
	
	void GetTheValues(){
		// PlayerPrefs returns an empty string or 0 for a missing key, so with no saved table every
		// score is 0 and any positive score qualifies.
		Names[0] = PlayerPrefs.GetString(HashIDs.TopScoreNameStr1);
		Names[1] = PlayerPrefs.GetString(HashIDs.TopScoreNameStr2);
		Names[2] = PlayerPrefs.GetString(HashIDs.TopScoreNameStr3);
		Names[3] = PlayerPrefs.GetString(HashIDs.TopScoreNameStr4);
		Names[4] = PlayerPrefs.GetString(HashIDs.TopScoreNameStr5);
		
		
		Scores[0] = PlayerPrefs.GetInt(HashIDs.TopScoreStr1);
		Scores[1] = PlayerPrefs.GetInt(HashIDs.TopScoreStr2);
		Scores[2] = PlayerPrefs.GetInt(HashIDs.TopScoreStr3);
		Scores[3] = PlayerPrefs.GetInt(HashIDs.TopScoreStr4);
		Scores[4] = PlayerPrefs.GetInt(HashIDs.TopScoreStr5);	
		HasGotAllTheStorageValues = true;
	}
	
	void Update () {
		if(HasGotAllTheStorageValues && !IsHighScoreDetected){
			FindWhetherItIsAHighScore();	
		}
	}
	
	void FindWhetherItIsAHighScore(){
		// FindLowScore only ever lowers LowStore, so this start value must exceed every stored
		// score for the scan to return the true minimum.
		LowStore = 10000000;
		LowestStoredScore = FindLowScore();
		if(localGameControllerMaster.Score > LowestStoredScore){
			HighScoreDetected = localGameControllerMaster.Score;
			IsHighScoreDetected = true;
		}
		
	}
	
	void NowStoreHighScoreAndName(){
		// The score is read again here, so points gained after detection are the ones saved.
		HighScoreDetected = localGameControllerMaster.Score;
		int ScoreRecordNo = FindTheRightRecord();
		// FindTheRightRecord returns -10 when no slot is beaten; the table is then saved
		// unchanged.
		if(ScoreRecordNo >= 0 && ScoreRecordNo <= 4){
			// Moves the entries from that slot down one place; the fifth falls off.
			// Example: scores 50,40,30,20,10 and a new 45 give 50,45,40,30,20.
			for(int i1 = 4 ; i1 > ScoreRecordNo; i1 --){
				Scores[i1] = Scores[i1 - 1];
				Names[i1] = Names[i1 - 1];
			}
			Scores[ScoreRecordNo] = HighScoreDetected;
			Names[ScoreRecordNo] = NameString;
		}
		StoreTheValuesInStorage();
	}
	
	/// <summary>
	/// Expects Scores in descending order and returns the first slot holding a strictly lower
	/// score. For 50,40,30,20,10, a new 45 gives slot 1, and a new 40 gives slot 2, below the equal
	/// entry.
	/// </summary>
	int FindTheRightRecord(){
		for(int i1 = 0 ; i1 < 5; i1 ++){
			if(HighScoreDetected > Scores[i1]){
				return i1;
			}
		}
		return -10;
	}
	
	void StoreTheValuesInStorage(){
		PlayerPrefs.SetInt(HashIDs.TopScoreStr1,Scores[0]);
		PlayerPrefs.SetInt(HashIDs.TopScoreStr2,Scores[1]);
		PlayerPrefs.SetInt(HashIDs.TopScoreStr3,Scores[2]);
		PlayerPrefs.SetInt(HashIDs.TopScoreStr4,Scores[3]);
		PlayerPrefs.SetInt(HashIDs.TopScoreStr5,Scores[4]);
		
		PlayerPrefs.SetString(HashIDs.TopScoreNameStr1,Names[0]);
		PlayerPrefs.SetString(HashIDs.TopScoreNameStr2,Names[1]);
		PlayerPrefs.SetString(HashIDs.TopScoreNameStr3,Names[2]);
		PlayerPrefs.SetString(HashIDs.TopScoreNameStr4,Names[3]);
		PlayerPrefs.SetString(HashIDs.TopScoreNameStr5,Names[4]);
		// Save writes the keys to disk now rather than when the application quits.
		PlayerPrefs.Save();
	}
	
	int FindLowScore(){
		for (int i1 = 4 ; i1 >= 0; i1 --){
			if(LowStore > Scores[i1]){
				LowStore = Scores[i1];
			}
		}
		return LowStore;
	}
	
	void OnGUI()
	{
		CheckCurrentResolution();
		
		// Every rectangle is in 1920x1080 units; this matrix scales them to the screen, for
		// example by 0.5 on 960x540.
		float rx = Screen.width / nativeWidth;
        float ry = Screen.height / nativeHeight;
        GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3(rx,ry,1));
		
		if(!IsHighScoreFinallyStored && IsHighScoreDetected && localGameControllerMaster.IsAllLevelTasksAreDone){
			if(!IsHighScoreSoundPlayed){
				AudioSource.PlayClipAtPoint(highScoreSound,transform.position);
				IsHighScoreSoundPlayed = true;
			}
			GUI.DrawTexture(backGrndRect,backGroundTex,ScaleMode.StretchToFill);
			// Each press reopens the keyboard seeded with KeyString, and the text is read right
			// after opening.
			if(GUIButtonNewStyle(yourNameRect,enterNameTex)){
				localKeyBoard = TouchScreenKeyboard.Open(KeyString);
				if(localKeyBoard.active)
            		KeyString = localKeyBoard.text; // Assign new Text
			}
			if(localKeyBoard != null){
				// Checked on every OnGUI call while the panel shows, so the name is taken as soon
				// as the keyboard closes with done; IsHighScoreFinallyStored then stops both the
				// panel and this check.
				if(localKeyBoard.done){
					NameString = localKeyBoard.text;
					NowStoreHighScoreAndName();
					IsHighScoreFinallyStored = true;
				}
			}
		}
	}
	
	/// <summary>
	/// An empty-styled button is invisible and covers the same rectangle as the texture, so the
	/// picture acts as the button.
	/// </summary>
	private bool GUIButtonNewStyle(Rect localRect,Texture2D localTex) {
		GUI.DrawTexture(localRect,localTex,ScaleMode.StretchToFill);
        return GUI.Button(localRect,string.Empty,string.Empty);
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
		
		backGrndRect = new Rect(760.0f,200.0f,400.0f,400.0f);
		yourNameRect = new Rect(810.0f,550.0f,300.0f,100.0f);
		submitRect = new Rect(810.0f,520.0f,300.0f,100.0f);
	}
}
