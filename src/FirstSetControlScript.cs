using UnityEngine;

public class FirstSetControlScript : MonoBehaviour {

	int bgMusicValue;
	int sfxValue;
	bool IsAwakeFirstTime;

	GUIStyle customStyle1;

	void Awake () {
		
		customStyle1 = new GUIStyle ();                    
		customStyle1.fontSize = 40;
		customStyle1.normal.textColor = Color.white;
		
		// Kept across scene loads, so one instance persists for the whole session.
		DontDestroyOnLoad (transform.gameObject);		
	}
	
	void Update () {	
	}

	/// <summary>
	/// Lowercase name, so Unity never calls this as a GUI callback and these boxes are not drawn.
	/// </summary>
	void onGUI () {
		GUI.Box (new Rect (0, 100, 150, 20), IsAwakeFirstTime.ToString (), customStyle1);
		GUI.Box (new Rect (0, 160, 150, 20), PlayerPrefs.GetInt ("SFXvolumelevel").ToString (), customStyle1);
	}
}
