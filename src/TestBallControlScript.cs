/*
 * Lets the arrow keys nudge this object in small steps and prints its position on screen in a
 * loaded font. The layout uses a 1920×1080 design space that is scaled to the real screen.
 */
using UnityEngine;

public class TestBallControlScript : MonoBehaviour {

	Font oneFont;
	GUIStyle customTextStyle1;
	
	float rx, ry, currentWidth, currentHeight;
	
	private const float nativeWidth = 1920;
	private const float nativeHeight = 1080;


	void Start () {
		oneFont = (Font) Resources.Load ("AERO", typeof(Font));
		customTextStyle1 = new GUIStyle();
		customTextStyle1.font = oneFont;
		customTextStyle1.normal.textColor = Color.white;
		customTextStyle1.fontSize = 40;
		transform.position = new Vector3(0,2,0);
	}

	void Update () {
		// GetKeyDown fires once per press, so holding a key moves the object only one step: 0.3 on
		// x or 0.5 on z.
		if(Input.GetKeyDown(KeyCode.LeftArrow))
			transform.position -= new Vector3(0.3f,0,0);
		if(Input.GetKeyDown(KeyCode.RightArrow))
			transform.position += new Vector3(0.3f,0,0);
		if(Input.GetKeyDown(KeyCode.UpArrow))
			transform.position += new Vector3(0,0,0.5f);
		if(Input.GetKeyDown(KeyCode.DownArrow))
			transform.position -= new Vector3(0,0,0.5f);
	}

	void OnGUI(){
		CalculateVariousRectangles();
		GUI.matrix = Matrix4x4.TRS( Vector3.zero, Quaternion.identity, new Vector3(rx, ry, 1.0f));
		// The label sits at design y 520, which is about 347 pixels down on a 720-pixel-high
		// screen.
		GUI.Box (new Rect(0,520,100,40), transform.position.ToString(),customTextStyle1);
	}

	void CalculateVariousRectangles(){
		// currentWidth starts at 0, so the first OnGUI call always computes the scale, and later
		// calls recompute it only after a resize; for 1280×720, rx = ry ≈ 0.667.
		if(currentWidth != Screen.width || currentHeight != Screen.height ){
			currentWidth = Screen.width;
			currentHeight = Screen.height;
			rx = Screen.width / nativeWidth;
			ry = Screen.height / nativeHeight;
		}
	}

}
