/*
 * Shows a smoothed frame time and rate: Update moves an average 10% toward each new frame time,
 * and OnGUI draws it, e.g. 0.02 s as "20.0 ms (50 fps)".
 */
using UnityEngine;
public class FPSController : MonoBehaviour
{
	float deltaTime = 0.0f;
	
	void Update()
	{
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
	}
	
	void OnGUI()
	{
		int w = Screen.width;
		int h = Screen.height;
		GUIStyle style = new GUIStyle();
		Rect rect = new Rect(0, 0, w, h * 2 / 100);
		style.alignment = TextAnchor.UpperLeft;
		style.fontSize = 20;
		
		style.normal.textColor = Color.white;
		float msec = deltaTime * 1000.0f;
		float fps = 1.0f / deltaTime;
		string text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
		GUI.Box(new Rect(0,200,80,40),text, style);
	}
}
