/*
 * Moves touchyObject to the last clicked or touched point, converted from screen pixels into
 * 1920×1080 design units; until the first click it stays at the origin.
 */
using UnityEngine;

public class TouchyScript : MonoBehaviour {

	public GameObject touchyObject;
	private Vector2 MouseTouchButton;

	float rx, ry, currentWidth, currentHeight;

	private const float nativeWidth = 1920;
	private const float nativeHeight = 1080;

	void Update () {
		if(Input.GetMouseButtonDown(0))
			MouseTouchButton = new Vector2(Input.mousePosition.x / rx, Input.mousePosition.y / ry);
		touchyObject.transform.position = MouseTouchButton;
	}

	void OnGUI(){
		CalculateVariousRectangles();
	}

	void CalculateVariousRectangles(){
		// rx and ry are set here, in OnGUI, and only when the screen size differs from the stored
		// one.
		if(currentWidth != Screen.width || currentHeight != Screen.height ){
			currentWidth = Screen.width;
			currentHeight = Screen.height;
			rx = Screen.width / nativeWidth;
			ry = Screen.height / nativeHeight;
		}
	}

}
