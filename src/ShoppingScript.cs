/*
 * Runs a five-page shop screen drawn with Unity's immediate-mode GUI. Awake loads money, gun
 * ownership, clip counts and net counts from PlayerPrefs into arrays and counters. Each OnGUI pass
 * does the same steps in order: it rebuilds the layout rectangles when the window size changes,
 * scales a 1920x1080 layout to the window, draws the current page, handles the navigation and
 * purchase buttons, and then writes the whole state back to PlayerPrefs. Pages 0 to 2 sell guns
 * and their ammo, page 3 sells sticky nets and page 4 sells fish nets, and the net pages open only
 * past a set track level. A button or Escape loads the map scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShoppingScript : MonoBehaviour {
		public Texture2D gameBackGroundFirst;
	public Texture2D gameBackGround;
	public Texture2D leftButton;
	public Texture2D rightButton;
	
	public Texture2D shoppingScreen1;
	public Texture2D shoppingScreen2;
	public Texture2D shoppingScreen3;
	public Texture2D shoppingScreen4;
	public Texture2D shoppingScreen5;
	
	public Texture2D buyButton;
	public Texture2D rentButton;
	public Texture2D buyAmmoButton;
	public Texture2D buyFuelButton;
	public Texture2D backToMapButton;
	public Texture2D lockedButton;
	
	public AudioClip buttonSelSound;
	
	private Rect leftButtonRect;
	private Rect rightButtonRect;
	
	public bool IsBackToMapCalled = false;
	
	private Rect buyButtonRect;
	private Rect backToMapButRect;
	private Rect clipInfoRect;
	private Rect gameMoneyRect;
	private Rect gunCostRect;
	private Rect gunAmmoCostRect;
	
	private Rect costTexRect;
	private Rect costInfoRect;
	private Rect lockButtonRect;
	
	/// <summary>
	/// Counts of each net type the player owns. They are loaded in Awake and saved on every OnGUI
	/// pass, and purchases stop at MaxStickyNets and MaxFishyNets.
	/// </summary>
	int NoOfStickyNetsPresent;
	int NoOfFishNetsPresent;
	
	int MaxStickyNets = 10;
	int MaxFishyNets = 10;

	int StickyNetCost = 300;
	int FishyNetCost = 500;
	int NoOfShoppingScreens = 5;
	
	/// <summary>
	/// One flag per page. Awake fills it with NoOfShoppingScreens false entries and then sets only
	/// the first page's flag.
	/// </summary>
	List<bool> lstShoppingScreensAlive = new List<bool>();
	
	/// <summary>
	/// Holds one draw rectangle per page, indexed by shoppingScreenIndex.
	/// CalculateVariousRectangles fills it, and the slide methods shift its entries 20 units per
	/// call.
	/// </summary>
	List<Rect> lstshoppingScreenRect = new List<Rect>();
	
	/// <summary>
	/// Parallel arrays indexed by gun pages 0 to 2: owned flag, clips held, clip cap, purchase
	/// price and price per ammo purchase. Awake replaces the owned flags and clip counts set here
	/// with saved values.
	/// </summary>
	bool[] IsBoughtGuns = {true,false,false};
	int[] gunCatridges = {5,0,0};
	int[] gunMaxCatridges = {20,20,20};
	int[] gunCosts = {0,25000,40000};
	int[] gunAmmoCosts = {100,300,400};
	int StickyNettCost = 300;
	int FishNetCost = 500;
	/// <summary>
	/// The net pages (3 and 4) accept purchases only when the saved track level is greater than
	/// this value, so they are still locked at level 5 and open at level 6.
	/// </summary>
	private int LockingLevelNumber = 5;
	
/// <summary>
/// Reference resolution the whole layout is written in; OnGUI scales it to the real screen.
/// </summary>
private float nativeWidth = 1920f;
private float nativeHeight = 1080f;	
	
	/// <summary>
	/// Last screen size seen. CheckCurrentResolution compares against it so the rectangles are
	/// rebuilt only on a size change. Both start at 0, so the first call rebuilds for any nonzero
	/// screen size.
	/// </summary>
	private float currentWidth;
	private float currentHeight;
	private float SlidingDistance;
	private int shoppingScreenIndex;
	
	/// <summary>
	/// Slide flags set by the arrow buttons. The slide methods clear them once a full screen width
	/// has been covered.
	/// </summary>
	private bool IsShoppingScreensToMoveLeft;
	private bool IsShoppingScreensToMoveRight;
	
	/// <summary>
	/// Distance covered so far in the current left or right slide, reset to 0 when a slide starts.
	/// </summary>
	private int ScrDecrValue;
	private int ScrIncrValue;
	private int GameMoney;
	private int NoOfScopeCellsPurchased;
	private int MaxFuelsByHelis;
	private bool IsScopePurchasedStr;

	GUIStyle customTextStyle;
	private Font oneFont;
	private int NoOfCivilianPerLevel;
	
	void Awake () {
		for (int i = 0; i < NoOfShoppingScreens; i++) {
			lstShoppingScreensAlive.Add(false);
		}
		shoppingScreenIndex = 0;
		IsBackToMapCalled = false;
		lstShoppingScreensAlive[shoppingScreenIndex] = true;
		
		IsShoppingScreensToMoveLeft = false;
		IsShoppingScreensToMoveRight = false;
		// Spendable money comes from the saved end-of-level score; PlayerPrefs.GetInt returns 0
		// when the key is absent.
		GameMoney = PlayerPrefs.GetInt(HashIDs.LevelEndScoreStr);
		
		
		// Loads the font asset from a Resources folder. The style built from it draws every text
		// label on this screen.
		oneFont = (Font)Resources.Load ("AERO", typeof(Font));

		
		customTextStyle = new GUIStyle();
		customTextStyle.font = oneFont;
		customTextStyle.fontStyle = FontStyle.Normal;		
		customTextStyle.normal.textColor = Color.white;
		customTextStyle.fontSize = 80;
		
		//Loading from the Pref
		IsBoughtGuns[0] = bool.Parse(PlayerPrefs.GetString(HashIDs.IsGun1BoughtStr));
		IsBoughtGuns[1] = bool.Parse(PlayerPrefs.GetString(HashIDs.IsGun2BoughtStr));
		IsBoughtGuns[2] = bool.Parse(PlayerPrefs.GetString(HashIDs.IsGun3BoughtStr));
		
		gunCatridges[0] = PlayerPrefs.GetInt(HashIDs.Gun1ClipsStr);
		gunCatridges[1] = PlayerPrefs.GetInt(HashIDs.Gun2ClipsStr);
		gunCatridges[2] = PlayerPrefs.GetInt(HashIDs.Gun3ClipsStr);
		
		NoOfStickyNetsPresent = PlayerPrefs.GetInt(HashIDs.StickyNetsStr);
		NoOfFishNetsPresent = PlayerPrefs.GetInt(HashIDs.FishyNetsStr);
		// Sets NoOfCivilianPerLevel from the saved track level.
		FixTheNumberOfCivilians();
	}
	
	private void FixTheNumberOfCiviliansTest(){
		int currLevel = PlayerPrefs.GetInt(HashIDs.CurrentTrackLevelStr);
		NoOfCivilianPerLevel = 1;
	}

	
	/// <summary>
	/// Maps the saved track level to a civilian count that rises in bands: 1-2 give 1, 3-7 give 2,
	/// 8-15 give 3, and so on up to 46-50 giving 8, so level 12 gets 3. Any other value, including
	/// 0 from a missing key or any level above 50, falls to the default of 10.
	/// </summary>
	private void FixTheNumberOfCivilians() {
switch(PlayerPrefs.GetInt(HashIDs.CurrentTrackLevelStr))
{
  case 1: 
  case 2: 
    NoOfCivilianPerLevel = 1; 
    break;

  case 3: 
  case 4: 
  case 5: 
  case 6: 
  case 7: 
    NoOfCivilianPerLevel = 2; 
    break;

  case 8: 
  case 9: 
  case 10: 
  case 11: 
  case 12: 
  case 13: 
  case 14: 
  case 15: 
    NoOfCivilianPerLevel = 3; 
    break;

  case 16: 
  case 17: 
  case 18: 
  case 19: 
  case 20: 
  case 21: 
    NoOfCivilianPerLevel = 4; 
    break;

  case 22: 
  case 23: 
  case 24: 
  case 25: 
  case 26: 
  case 27: 
  case 28: 
  case 29: 
  case 30: 
    NoOfCivilianPerLevel = 5; 
    break;

  case 31: 
  case 32: 
  case 33: 
  case 34: 
  case 35: 
  case 36: 
  case 37: 
    NoOfCivilianPerLevel = 6; 
    break;

  case 38: 
  case 39: 
  case 40: 
  case 41: 
  case 42: 
  case 43: 
  case 44: 
  case 45: 
    NoOfCivilianPerLevel = 7; 
    break;

  case 46: 
  case 47: 
  case 48: 
  case 49: 
  case 50: 
    NoOfCivilianPerLevel = 8; 
    break;

  default:
    NoOfCivilianPerLevel = 10;
    break;
}


	
	}
	void Update () {
		
	}
	
	/// <summary>
	/// Unity calls OnGUI several times per frame, once per GUI event, so everything here runs on
	/// each of those calls, saving included.
	/// </summary>
	void OnGUI () {
		
		// This must run first because it builds the rectangle list that
		// DrawTheSelectedShoppingScreen indexes; indexing an empty list there would throw.
		CheckCurrentResolution ();
		// Set a background scaling matrix to blow up the menu, so it will look in  1920 by 1080(Native Resolution).
		
		float rx = Screen.width / nativeWidth;
   		float ry = Screen.height / nativeHeight;
   		
   		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(rx, ry, 1));
   		
		
		// Two full-screen layers are drawn in order, the second over the first, and the page and
		// buttons then go on top.
		GUI.DrawTexture(new Rect(0,0,nativeWidth,nativeHeight),gameBackGroundFirst,ScaleMode.ScaleToFit);
		GUI.DrawTexture(new Rect(0,0,nativeWidth,nativeHeight),gameBackGround,ScaleMode.ScaleToFit);
		DrawTheSelectedShoppingScreen ();
		DrawLeftAndRightButtons ();
		// Saving after the buttons means a purchase made in this call is written to PlayerPrefs in
		// the same call.
		SetTheStorageParameters ();
		
		// Input.GetKeyDown stays true for the whole frame. Checking only during the Repaint event
		// makes Escape act once, rather than on each OnGUI call of that frame.
		if (Input.GetKeyDown (KeyCode.Escape) && Event.current.type == EventType.Repaint) {
				AudioSource.PlayClipAtPoint(buttonSelSound,transform.position);
				Application.LoadLevel(HashIDs.MapLevelSceneNumber);
		}
	}
	
	/// <summary>
	/// Writes money, gun flags, clip counts and net counts under the same keys Awake reads, so the
	/// next Awake here gets the updated values.
	/// </summary>
	void SetTheStorageParameters () {
		//Saving to Prefs
		PlayerPrefs.SetInt(HashIDs.LevelEndScoreStr,GameMoney);
		PlayerPrefs.SetString(HashIDs.IsGun1BoughtStr,IsBoughtGuns[0].ToString());
		PlayerPrefs.SetString(HashIDs.IsGun2BoughtStr,IsBoughtGuns[1].ToString());
		PlayerPrefs.SetString(HashIDs.IsGun3BoughtStr,IsBoughtGuns[2].ToString());
		
		PlayerPrefs.SetInt(HashIDs.Gun1ClipsStr,gunCatridges[0]);
		PlayerPrefs.SetInt(HashIDs.Gun2ClipsStr,gunCatridges[1]);
		PlayerPrefs.SetInt(HashIDs.Gun3ClipsStr,gunCatridges[2]);	
		
		PlayerPrefs.SetInt(HashIDs.StickyNetsStr,NoOfStickyNetsPresent);	
		PlayerPrefs.SetInt(HashIDs.FishyNetsStr,NoOfFishNetsPresent);			
	}
	
	/// <summary>
	/// Handles page navigation, the back button and the buy button for the current page, then shows
	/// the money total. Every purchase checks the price first and a cap or owned flag second, and
	/// money is deducted only when both pass.
	/// </summary>
	void DrawLeftAndRightButtons () {
		switch (shoppingScreenIndex) {
		// All valid page indices share one case, so the arrows appear on all five pages.
		case 0: case 1: case 2: case 3: case 4:
			if (GUIButtonNewStyle(leftButtonRect,leftButton)) {
				AudioSource.PlayClipAtPoint(buttonSelSound,transform.position);
				// Stepping left from page 0 wraps straight to page 4 without starting a slide. Any
				// other left step sets the left slide flag and resets its distance.
				if(shoppingScreenIndex > 0){
					shoppingScreenIndex--;
					IsShoppingScreensToMoveLeft = true;
					ScrDecrValue = 0;
				}else {
					shoppingScreenIndex = 4;
				}
			
			}
			if (GUIButtonNewStyle(rightButtonRect,rightButton)) {
					AudioSource.PlayClipAtPoint(buttonSelSound,transform.position);
					// Stepping right from the last page wraps to page 0, again without a slide.
					if(shoppingScreenIndex < NoOfShoppingScreens - 1){
						shoppingScreenIndex++;
						IsShoppingScreensToMoveRight = true;
						ScrIncrValue = 0;
					}else {
						shoppingScreenIndex = 0;
					}
			}
			break;
		}
		
//Game Specific Back to map button		
		if(GUIButtonNewStyle(backToMapButRect,backToMapButton))
		{
				AudioSource.PlayClipAtPoint(buttonSelSound,transform.position);
				Application.LoadLevel(HashIDs.MapLevelSceneNumber);
		}
		
		
		
		// Pages 0 to 2 map directly onto the gun arrays, so shoppingScreenIndex also serves as the
		// gun index.
		if(shoppingScreenIndex <= 2) {
																		if (IsBoughtGuns[shoppingScreenIndex]) {
																			// An owned gun offers ammo instead. Each purchase
																			// adds 5 clips, clamped to the cap: for gun 0, 18
																			// clips becomes 23, clamps to 20, and still costs
																			// the full 100.
																			if (GUIButtonNewStyle(buyButtonRect,buyAmmoButton)) {
																				AudioSource.PlayClipAtPoint(buttonSelSound,transform.position);
																				if(GameMoney >= gunAmmoCosts[shoppingScreenIndex]){
																					if(gunCatridges[shoppingScreenIndex] < gunMaxCatridges[shoppingScreenIndex]){
																						
																						gunCatridges[shoppingScreenIndex] += 5;
																						if(gunCatridges[shoppingScreenIndex] > gunMaxCatridges[shoppingScreenIndex]){
																							gunCatridges[shoppingScreenIndex] = gunMaxCatridges[shoppingScreenIndex];						
																						}
																						GameMoney -= gunAmmoCosts[shoppingScreenIndex];
																						
																					}
																				}else {
																					// When money is short, the click sound plays a
																					// second time; this is the only feedback given.
																					AudioSource.PlayClipAtPoint(buttonSelSound,transform.position);
																				}
																				
																			}
																			GUI.Box(costTexRect,"Ammo:",customTextStyle);
																			GUI.Box(costInfoRect,gunAmmoCosts[shoppingScreenIndex].ToString(),customTextStyle);
																			GUI.Box (clipInfoRect," "+gunCatridges[shoppingScreenIndex].ToString(),customTextStyle);
																		}else {
																			// An unowned gun shows the buy button and its price.
																			// Buying sets the owned flag, so from the next GUI
																			// call this page shows the ammo view.
																			if (GUIButtonNewStyle(buyButtonRect,buyButton)) {
																				AudioSource.PlayClipAtPoint(buttonSelSound,transform.position);
																			if(GameMoney >= gunCosts[shoppingScreenIndex]){
																					if(!IsBoughtGuns[shoppingScreenIndex]) {
																						IsBoughtGuns[shoppingScreenIndex] = true;
																						GameMoney -= gunCosts[shoppingScreenIndex];
																					}
																				}else {
																					AudioSource.PlayClipAtPoint(buttonSelSound,transform.position);		
																				}
																			}
																			GUI.Box (costTexRect,"Cost :",customTextStyle);
																			GUI.Box (costInfoRect,gunCosts[shoppingScreenIndex].ToString(),customTextStyle);
																		}
																		
																	}else if(shoppingScreenIndex == 3) { 																			
																		// The sticky net page is buyable only above
																		// LockingLevelNumber. Otherwise the lock texture
																		// replaces the buy button, but the cost and count
																		// below are still drawn.
																		if(PlayerPrefs.GetInt(HashIDs.CurrentTrackLevelStr) > LockingLevelNumber) {																			
																				if (GUIButtonNewStyle(buyButtonRect,buyButton)) {
																							AudioSource.PlayClipAtPoint(buttonSelSound,transform.position);
																							if(GameMoney >= StickyNetCost){
																								// Nets are bought one at a time up to MaxStickyNets;
																								// at the cap a click does nothing and no money is
																								// taken.
																								if(NoOfStickyNetsPresent < MaxStickyNets) {
																									NoOfStickyNetsPresent++;
																									GameMoney -= StickyNetCost;
																								}																								
																							}else {
																								AudioSource.PlayClipAtPoint(buttonSelSound,transform.position);	
																							}
																				}
																		}else {
																				GUI.DrawTexture(lockButtonRect,lockedButton,ScaleMode.ScaleToFit);
																				
																		}
																		
																		GUI.Box (costTexRect,"Cost :",customTextStyle);
																		GUI.Box (costInfoRect,StickyNetCost.ToString(),customTextStyle);
																		GUI.Box (clipInfoRect," "+NoOfStickyNetsPresent.ToString(),customTextStyle);
																	}else { 																	
																		// Same lock rule and one-at-a-time purchase as the
																		// sticky net page, using the fish net price and cap.
																		if(PlayerPrefs.GetInt(HashIDs.CurrentTrackLevelStr) > LockingLevelNumber) {
																					if (GUIButtonNewStyle(buyButtonRect,buyButton)) {
																						AudioSource.PlayClipAtPoint(buttonSelSound,transform.position);
																						if(GameMoney >= FishyNetCost){
																							if(NoOfFishNetsPresent < MaxFishyNets) {
																								NoOfFishNetsPresent++;
																								GameMoney -= FishyNetCost;
																							}																								
																						}else {
																							AudioSource.PlayClipAtPoint(buttonSelSound,transform.position);	
																						}
																		
																		}
																	}
																		else {
																				GUI.DrawTexture(lockButtonRect,lockedButton,ScaleMode.ScaleToFit);
																				
																		}
																		
																		GUI.Box (costTexRect,"Cost :",customTextStyle);
																		GUI.Box (costInfoRect,FishyNetCost.ToString(),customTextStyle);
																		GUI.Box (clipInfoRect," "+NoOfFishNetsPresent.ToString(),customTextStyle);
																	}
	
	
		
		
		// Drawn on every page after the page controls, so it reflects a purchase made in this same
		// call.
		GUI.Box(gameMoneyRect,"$"+GameMoney.ToString(),customTextStyle);
	}
	
	/// <summary>
	/// Shifts every page rectangle 20 units right per call while the left flag is set. It stops
	/// once the total reaches the native width, so a full slide takes 1920 / 20 = 96 calls.
	/// </summary>
	void MoveTheScreenRectanglesLeft () {
		if(IsShoppingScreensToMoveLeft){
			ScrDecrValue += 20;
			for (int i = 0; i < NoOfShoppingScreens; i++) {
				Rect oldRect = lstshoppingScreenRect[i];
				lstshoppingScreenRect[i] = new Rect(oldRect.x + 20,0,nativeWidth,nativeHeight);
			}
			if(ScrDecrValue >= nativeWidth) {
				IsShoppingScreensToMoveLeft = false;
			}
		}
	}
	
	/// <summary>
	/// Mirror of the left slide: it moves every page rectangle 20 units left per call until a full
	/// native width has been covered.
	/// </summary>
	void MoveTheScreenRectanglesRight () {
		if(IsShoppingScreensToMoveRight){
			ScrIncrValue += 20;
			for (int i = 0; i < NoOfShoppingScreens; i++) {
				Rect oldRect = lstshoppingScreenRect[i];
				lstshoppingScreenRect[i] = new Rect(oldRect.x - 20,0,nativeWidth,nativeHeight);
			}
			
			if(ScrIncrValue >= nativeWidth) {
				IsShoppingScreensToMoveRight = false;
			}
		}
	}
	/// <summary>
	/// Draws only the current page's texture in its rectangle from lstshoppingScreenRect; an index
	/// outside 0 to 4 draws nothing.
	/// </summary>
	void DrawTheSelectedShoppingScreen () {
		 switch(shoppingScreenIndex) 
		 {
		 case 0: GUI.DrawTexture(lstshoppingScreenRect[shoppingScreenIndex],shoppingScreen1,ScaleMode.ScaleToFit); break;
		 case 1: GUI.DrawTexture(lstshoppingScreenRect[shoppingScreenIndex],shoppingScreen2,ScaleMode.ScaleToFit); break;
		 case 2: GUI.DrawTexture(lstshoppingScreenRect[shoppingScreenIndex],shoppingScreen3,ScaleMode.ScaleToFit); break;
		 case 3: GUI.DrawTexture(lstshoppingScreenRect[shoppingScreenIndex],shoppingScreen4,ScaleMode.ScaleToFit); break;
		 case 4: GUI.DrawTexture(lstshoppingScreenRect[shoppingScreenIndex],shoppingScreen5,ScaleMode.ScaleToFit); break;
		 }
	}
	
	/// <summary>
	/// Draws all five page textures, each at its own rectangle, so pages shifted by the slide
	/// methods would appear side by side.
	/// </summary>
	void DrawAllShoppingScreens(){
		for (int i = 0; i < NoOfShoppingScreens; i++) {
			switch(i) {
				case 0: GUI.DrawTexture(lstshoppingScreenRect[i],shoppingScreen1,ScaleMode.ScaleToFit); break;
		 		case 1: GUI.DrawTexture(lstshoppingScreenRect[i],shoppingScreen2,ScaleMode.ScaleToFit); break;
		 		case 2: GUI.DrawTexture(lstshoppingScreenRect[i],shoppingScreen3,ScaleMode.ScaleToFit); break;
		 		case 3: GUI.DrawTexture(lstshoppingScreenRect[i],shoppingScreen4,ScaleMode.ScaleToFit); break;
		 		case 4: GUI.DrawTexture(lstshoppingScreenRect[i],shoppingScreen5,ScaleMode.ScaleToFit); break;
			}
		}
	}
	
	/// <summary>
	/// Rebuilds the layout only when the window size differs from the last size seen.
	/// </summary>
	private void CheckCurrentResolution (){
		if(currentWidth != Screen.width || currentHeight != Screen.height) {
			currentWidth = Screen.width;
			currentHeight = Screen.height;
			CalculateVariousRectangles ();
		}
	}
	
	/// <summary>
	/// Draws the texture first, then a button with empty text and an empty style name over the same
	/// rectangle. The texture is what the player sees, and GUI.Button reports the click.
	/// </summary>
	private bool GUIButtonNewStyle(Rect localRect,Texture2D localTex){
		GUI.DrawTexture(localRect,localTex,ScaleMode.ScaleToFit);
		return GUI.Button(localRect,"","");
	}
	
	/// <summary>
	/// Positions are given in the 1920x1080 layout space, not in screen pixels, because the matrix
	/// set in OnGUI does the scaling; the same values therefore serve every window size.
	/// </summary>
	void CalculateVariousRectangles ()
	{
		leftButtonRect = new Rect(185,410,150,100);
		rightButtonRect = new Rect(1580,410,150,100);
		
		buyButtonRect = new Rect(1150,400,360,90);
		backToMapButRect = new Rect(1450,600,360,90);
		
		clipInfoRect = new Rect(780,760,200,90);
		gameMoneyRect = new Rect(1350,750,150,90);
		gunCostRect = new Rect(350,450,200,90);
		gunAmmoCostRect = new Rect(350,500,200,90);
		
		costTexRect = new Rect(550,660,200,90);
		costInfoRect = new Rect(800,660,200,90);
		
		lockButtonRect = new Rect(1400,100,250,250);
		
		// Appends five full-screen rectangles, one per page, all starting at the origin; pages are
		// told apart only by list index.
		lstshoppingScreenRect.Add(new Rect(0,0,nativeWidth,nativeHeight));
		lstshoppingScreenRect.Add(new Rect(0,0,nativeWidth,nativeHeight));
		lstshoppingScreenRect.Add(new Rect(0,0,nativeWidth,nativeHeight));
		lstshoppingScreenRect.Add(new Rect(0,0,nativeWidth,nativeHeight));
		lstshoppingScreenRect.Add(new Rect(0,0,nativeWidth,nativeHeight));
	}
}
