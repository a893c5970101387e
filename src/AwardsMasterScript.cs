using UnityEngine;

public class AwardsMasterScript : MonoBehaviour {

	public Texture2D     awardsButton;
	public AudioClip     buttonSelSound;
	
	// get resolution change
	private float currentWidth;
	private float currentHeight;
	
	private Rect  awardsButtNormalRect;
	private Rect  awardsButtPopupRect;
	private Rect  awardsButtRect;
	
	bool IsPopUpCanBeDone;
	bool IsPopUpStarted;
	
	bool IsAwardsButtonsOn;
	
	// Use this for initialization
	void Awake () {
		
		IsPopUpStarted = false;
		IsPopUpCanBeDone = false;
		IsAwardsButtonsOn = false;
		
	}
	
	void OnGUI()
	{
		// Get resolution change
		CheckCurrentResolution();
		
		// Corrects the rectangle Size When POP Up Sequence is initiated
		CorrectRectangleSizeForPopUp();
		
		// If awards button Should appear in the screen
		if(IsAwardsButtonsOn)
		{
			// if Awards button got pressed
		    if(GUI.Button(awardsButtRect, awardsButton))
		    {
				// Presses are ignored while a pop-up is still running.
				if(IsPopUpCanBeDone == false)
				{
					AudioSource.PlayClipAtPoint(buttonSelSound,transform.position);
					IsPopUpCanBeDone = true;
					IsPopUpStarted = false;
				}
			
		    }
		}
		
	}
		
	void CorrectRectangleSizeForPopUp()
	{
		if(IsPopUpCanBeDone == true)
		{
			//Starting Pop Up
			if(IsPopUpStarted == false)
			{
				// The pop-up starts from the larger rectangle and shrinks 1 pixel per OnGUI call,
				// which can run several times a frame.
				awardsButtRect = awardsButtPopupRect;
				IsPopUpStarted = true;
			}
			
			//Modifications for Pop Up
			float tempX = awardsButtRect.x;
			float tempY = awardsButtRect.y;
			float tempWidth = awardsButtRect.width;
			float tempHeight = awardsButtRect.height;
			
			awardsButtRect = new Rect(tempX + 1.0f , tempY + 1.0f , tempWidth - 1.0f , tempHeight - 1.0f);
			
			//Pop up movement - Move until Rectangles X matches with Normal Size Rects X
			if(awardsButtRect.x >= awardsButtNormalRect.x)
			{
				//Turn off pop up value
			    IsPopUpCanBeDone = false;
				IsPopUpStarted = false;
				
				awardsButtRect = awardsButtNormalRect;
			}
		}
		else
		{
			awardsButtRect = awardsButtNormalRect;
		}
	}
	
	private void CheckCurrentResolution()
	{
		if(currentWidth != Screen.width ||  currentHeight != Screen.height)
		{
			currentWidth = Screen.width;
			currentHeight = Screen.height;
			
			// Because currentWidth starts at 0, the first OnGUI always builds the rectangles.
			CalculateVariousRectangles();
		}
	}
	
	private void CalculateVariousRectangles()
	{
        // The normal button is 10% of the screen with its top at 7.5% of the height. The pop-up is
        // 20% with its top at 2.5%.
        awardsButtNormalRect = new Rect(Screen.width*0.7f, Screen.height*0.5f - Screen.height*0.425f, Screen.width*0.1f, Screen.height*0.1f);
	    awardsButtPopupRect  = new Rect(Screen.width*0.65f, Screen.height*0.5f - Screen.height*0.475f, Screen.width*0.2f, Screen.height*0.2f);

	}
}
