/*
 * Flashes a head-shot texture laid out in 1920x1080 design units scaled to the screen, then
 * removes itself. The draw rectangle is rebuilt only when the screen size changes. The object is
 * destroyed on the 101st OnGUI call, which can come before 101 frames because OnGUI may run
 * several times per frame.
 */
using UnityEngine;

public class HeadyShotDisplay : MonoBehaviour {
	public Texture2D headShotTex;
	private Rect headShotRect;
	private Vector2 screenCenterRefPoint;
	private float nativeWidth = 1920; // native width of the UI
	private float nativeHeight = 1080; // native height of the UI
	private int wakeUpCounter;
	private Font oneFont;
	private GUIStyle customTextStyle1;
	private float rx, ry, currentWidth, currentHeight;
	
	void Awake(){
		oneFont = (Font)Resources.Load("AERO",typeof(Font));
		customTextStyle1 = new GUIStyle();
		customTextStyle1.font = oneFont;
		customTextStyle1.normal.textColor = Color.white;
		customTextStyle1.fontSize = 40 ;
		
		
		wakeUpCounter = 0;
	}
	
	void OnGUI() {
		CalculateVariousRectangles();
		

		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3(rx,ry,1));
		GUI.DrawTexture(headShotRect,headShotTex,ScaleMode.StretchToFill);
		
		wakeUpCounter ++;
		if(wakeUpCounter % 101 == 0){
			Destroy(gameObject);
		}
	}
	
	private void CalculateVariousRectangles(){
		// Check if width or height changed
		// & if yes, relativate it
		if ( currentWidth != Screen.width || currentHeight != Screen.height )
		{
			currentWidth = Screen.width;
			currentHeight = Screen.height;
			rx = Screen.width / nativeWidth;
			ry = Screen.height / nativeHeight;
			// Dividing by the scale brings the centre back into design units, (960,540) on any
			// screen, so the rectangle below spans x 780 to 1140.
			screenCenterRefPoint = new Vector2((Screen.width * 0.5f)/rx,(Screen.height * 0.5f)/ry);
			
			headShotRect = new Rect(screenCenterRefPoint.x - 180.0f,400.0f,360.0f,80.0f);
		}
	}
}
