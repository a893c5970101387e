using UnityEngine;

/// <summary>
/// Loading screen between the chief and the level: loads the scene the map saved under
/// "NextLevelToBeLoaded".
/// </summary>
public class LoadingScreenScript : MonoBehaviour {
	
	public Texture2D loadingBackground;
	
	private float nativeWidth = 1920f;
	private float nativeHeight = 1080f;
	
	void Update () {
		Application.LoadLevel(PlayerPrefs.GetInt("NextLevelToBeLoaded"));
	}
	
	void OnGUI () {
		float rx = Screen.width / nativeWidth;
		float ry = Screen.height / nativeHeight;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(rx, ry, 1));
		GUI.DrawTexture(new Rect(0f, 0f, nativeWidth, nativeHeight), loadingBackground);
	}
}
