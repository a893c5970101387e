/*
 * Maps clicks or touches on a map screen to bunker slots. BuildTheBoundingBoxes turns each bunker
 * point held by the map game controller into a 20 by 20 rectangle, and the input methods store a
 * point with a top-left origin. CheckForMatchingBunkerNumber returns the index of the first
 * rectangle that contains a point and has its selector flag set. OnGUI keeps the scale factors
 * from the 1920x1080 layout current, and Update does nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class AreaObjectScript : MonoBehaviour {
	
	GameObject localgameControllerObject;
	GameController4Map localGameController;

	GameObject gameCamera;

	Vector2 onMapClickPoint;
	
	public bool IsABunkerGotSelected;
	public int BunkerNumberSelected;
	
	List<Rect> lstBunkerBounds = new List<Rect>();
	
	Rect testRectangle = new Rect(100, 100, 50, 50);
	bool IsBuildingBoundsAssembled = false;
	
	Vector2 boundBoxOffset = new Vector2(20.0f,20.0f);

	int testCounter;
	public Texture2D testTexture;
	
	// get resolution
	private float nativeWidth =  1920f;
	private float nativeHeight = 1080f;
	float rx;
	float ry;
	
	// get resolution change
	float currentWidth;
	float currentHeight;
	
	float ScreenWidth;
	float ScreenHeight;
	
	void Awake () {

		
	    gameCamera = GameObject.FindGameObjectWithTag("MainCamera");
		
		 localgameControllerObject = GameObject.FindGameObjectWithTag("GameController");
		
		if(localgameControllerObject != null)
		{
			localGameController = localgameControllerObject.GetComponent<GameController4Map>();
		}
		
		if(localGameController == null)
		{
			Debug.Log("Could not find game controller");
		}
		
		ScreenWidth = Screen.width;
		ScreenHeight = Screen.height;
	}

	void BuildTheBoundingBoxes()
	{
		// Rectangle i matches bunker i, so CheckForMatchingBunkerNumber can index
		// Level1NewBunkerSelectors with the same i.
		for (int i = 0; i < localGameController.Level1NewBunkerVectors.Count; i++)
		{
			Vector2 localData = localGameController.Level1NewBunkerVectors[i];
			
			lstBunkerBounds.Add(new Rect(localData.x - 10.0f, localData.y - 10.0f, 20.0f,20.0f));
			
		}
	}
	
	
	// Update is called once per frame
	void Update () {
	}
	void MoveByMouse()
	{
		// First check if mouse has been left-clicked
        if (Input.GetMouseButtonDown(0)) 
       	{
		 	// Obtain the mouse's position in screen coordinates
        	onMapClickPoint = new Vector2(Input.mousePosition.x/rx,(ScreenHeight - Input.mousePosition.y) / ry); 
         }
	}
	void MoveByTouch()
	{
		if(Input.touchCount > 0)//Check if Touch started
    	{
			if(Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				// Stores the flipped touch position without dividing by the scale factors.
				onMapClickPoint = new Vector2(Input.GetTouch(0).position.x,ScreenHeight - Input.GetTouch(0).position.y);
			}
			
		}
	}
	
	bool CheckForMatchingBunkerNumber(Vector3 PositionToCheck)
	{
		for(int i = 0; i < lstBunkerBounds.Count; i++)
		{
			// Rect.Contains reads only the x and y of the Vector3, and the first match wins.
			if(lstBunkerBounds[i].Contains(PositionToCheck) && localGameController.Level1NewBunkerSelectors[i] == true)
			{
				BunkerNumberSelected = i;
				return true;
			}
		}
		
		return false;
	}
	
	void OnGUI()
	{
		CheckCurrentResolution();

		rx = Screen.width / nativeWidth;
		ry = Screen.height / nativeHeight;
	}
	private void CheckCurrentResolution()
	{
		if(currentWidth != Screen.width ||  currentHeight != Screen.height)
		{
			currentWidth = Screen.width;
			currentHeight = Screen.height;
		}
	}
}
