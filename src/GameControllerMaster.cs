/*
 * Runs one level: Awake restores saved score and settings from PlayerPrefs and finds the tagged
 * helper objects, then Update waits until the XML loader reports level data before doing a
 * one-time setup. That setup places the player, stores the free-space boxes, sets bat and parrot
 * totals, chooses the timer and fills the building bounds. After it, every frame recomputes
 * kill-based task flags. Each end condition (tasks done, health gone, all birds lost, timer
 * expired) starts its own frame counter, and that counter calls MakeLevelOver, which saves
 * progress; the next Update then sees IsLevelOver and loads the map or start scene. OnGUI draws a
 * HUD laid out for 1920x1080 and scaled to the screen, and handles the net, pause, resume and menu
 * buttons. The public Is... flags and kill counters are the shared state; this class only resets
 * NoofEvilBatsKilled and the other kill counters, and reads them.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime;


public class GameControllerMaster : MonoBehaviour 
{
	/// <summary>
	/// Not assigned in this class; MakeGameOver compares Score against it.
	/// </summary>
	public int StoredHighScore;
	public int Score=0;
	/// <summary>
	/// Used as the full-scale value of the health bar: DrawHealthTexture multiplies it by 3, so 100
	/// gives a 300-unit-wide background bar.
	/// </summary>
	private int maxHealth = 100;
	public int Health=0;
	public float healthBarLength;
	/// <summary>
	/// These starting widths are overwritten by DrawHealthTexture each time it runs.
	/// </summary>
	private float HealthBBWidth=120*3;
	private float HealthBBHeight=50;
	private float HealthBWidth=120*3;
	private float HealthBHeight=50;
	
	public Texture2D HealthBGBar;
	public Texture2D HealthBar;
	
	/// <summary>
	/// The two candidate spawn points, filled from the XML data in Update. Until then both hold
	/// Vector3.zero, so the placement done in Awake puts the player at the origin.
	/// </summary>
	private Vector3[] PlayerPositions =new Vector3[2];
	
	public bool IsHealthDeclinedFully = false;
	public bool IsLevelOver=false;
	public bool IsLevelFailed = false;
	public bool IsGameOver=false;

	/// <summary>
	/// The XML loader's component is the source of spawn points, arena limits and free spaces, and
	/// it signals readiness through IsLevelDataBeenLoaded.
	/// </summary>
	private GameObject localXmlBoss=null;
	private XmlBossScript localXmlBossScript=null;

	
	/// <summary>
	/// These lists are rebuilt from scene tags by the FindOutThe... methods; each call clears its
	/// list first.
	/// </summary>
	private List<GameObject> lstMyLocalStaticVillians=new List<GameObject>();
	private List<GameObject> lstMyLocalStaticMainVillians=new List<GameObject>();
	private List<GameObject> lstMyLocalVillians=new List<GameObject>();
	
	private List<GameObject> lstLocalHeliMains=new List<GameObject>();

	/// <summary>
	/// Set once per level in Update: bats equal the level number and parrots are 4 plus one per
	/// level after the first. Level 3 therefore gives 3 bats and 6 parrots.
	/// </summary>
	public int TotalNumberOfVillians=0;
	public int TotalNumberOfBats = 0;
	public int TotalNumberOfBigBats = 0;
	public int TotalNumberOfParrots = 0;

	/// <summary>
	/// Hand-placed boxes for three buildings, rebuilt during the one-time level setup.
	/// </summary>
	public List<Bounds> lstBuilding1Bounds =new List<Bounds>();
	public List<Bounds> lstBuilding2Bounds = new List<Bounds>();
	public List<Bounds> lstBuilding3Bounds = new List<Bounds>();
	public List<GameObject> lstLoclBirds = new List<GameObject>();
	
	public Texture2D civilLostTex;
	public Texture2D scoreTex;
	public Texture2D levelTex;
	public Texture2D pauseButton;
	public Texture2D resumeButton;
	public Texture2D backtoMenuButton;
	public Texture2D proceedButton;
	public Texture2D stickyNetTex;
	public Texture2D fishyNetTex;

	public AudioClip buttonSelSound;

	private float currentWidth;
	private float currentHeight;

	/// <summary>
	/// The HUD rectangles are authored at this reference size, and OnGUI scales the GUI matrix from
	/// it to the real screen.
	/// </summary>
	private float nativeWidth = 1920f;
	private float nativeHeight = 1080f;

	private Rect civilLostRect;
	private Rect scoreRect;
	/// <summary>
	/// These initial rectangles are replaced by CalculateVariousRectangles on the first OnGUI call,
	/// because currentWidth starts at 0 and never matches the screen.
	/// </summary>
	private Rect scoreTxtRect = new Rect (0,0,75,100);
	private Rect levelRect;
	private Rect levelTxtRect =new Rect(0,150,100,100);
	private Rect pauseRect;
	private Rect resumeRect;
	private Rect backtomenuRect;
	private Rect proceedRect;
	private Rect stickyNetTexRect;
	private Rect stickyNetTexInfoRect;
	private Rect fishyNetTexRect;
	private Rect fishyNetTexInfoRect;
	
	/// <summary>
	/// The vectors below are passed as the size argument of Bounds, so they are full widths and
	/// heights, not half-extents.
	/// </summary>
	private Vector3 fullWindow = new Vector3 (4, 5, 4);
	private Vector3 halfWindow = new Vector3 (2, 5, 4);
	private Vector3 fullDoor = new Vector3 (5, 8, 4);
	
	private Vector3 secondFloorHeigh = new Vector3 (0, 11, 0);
	private Vector3 columnSize1 = new Vector3 (3, 64, 4);
	private Vector3 columnSize2 = new Vector3 (4, 56, 4);
	private Vector3 columnSize3 = new Vector3 (4.4f, 45, 4);
	private Vector3 columnSize4 = new Vector3 (4, 15, 4);
	private Vector3 rowSize1 = new Vector3 (16.6f, 5, 4);
	private Vector3 rowSize2 = new Vector3 (53, 4, 4);
	private Vector3 rowSize3 = new Vector3 (53, 3, 4);
	private Vector3 windowSize1 = new Vector3 (2, 6, 4);
	private Vector3 windowSize2 = new Vector3 (4, 6, 4);
	
	private Vector3 pillarSize1 = new Vector3 (1, 15, 1);
	private Vector3 longWindowSize = new Vector3 (7, 60, 2);
	
	
	private GameObject localPlayer = null;
	private PlayerControllerNew localPlayerController=null;
	
	private  GameObject localBonusBoss = null;
	private BonusControlObject localBonusBossControl=null;
	private GameObject localTimerBoss = null;
	private TimerObjectScript localTimerBossControl=null;
	
	private GameObject localScoreDetective=null;
	private HighScoreDetectScript localScoreDetectControl=null;
	
	private GameObject localParrotMaster=null;
	private ParrotMasterScript localParrotMasterControl=null;
	
	public bool IsKeyCollected=false;
	
	private int bgMusicValue=0;
	private int sfxValue=0;

	/// <summary>
	/// Index into PlayerPositions; Random.Range(0,2) with ints yields only 0 or 1.
	/// </summary>
	private int PlayerPositionSelect=0;
	
	private Vector3 TopExitPosition;
	private Vector3 LevelCagePosition;
	private Vector3 LevelProp1Position;
	private Vector3 LevelProp2Position;
	private Vector3 LevelProp3Position;

	public int TotalNumberOfDiamondsCollected=0;

	private int NoOfDiamondsToBeGenerated=0;
	private int NoOfDiamondsBorn=0;
	
	/// <summary>
	/// Corner pairs of three rectangular free areas; GetARandomVectorFromFreeSpaces reads only
	/// their x and z.
	/// </summary>
	private Vector3 freeSpace1Min;
	private Vector3 freeSpace1Max;
	
	private Vector3 freeSpace2Min;
	private Vector3 freeSpace2Max;
	
	private Vector3 freeSpace3Min;
	private Vector3 freeSpace3Max;
	
	/// <summary>
	/// Gates the one-time setup in Update and the ad bookkeeping, and is reset by Start.
	/// </summary>
	public bool IsFirstInfoGotLoaded=false;
	private bool IsCageGotGenerated=false;
	private bool IsPropGotGenerated=false;

	public int currentlevelNumber = 1;
	public bool IsCivilianPresentForThisLevel = false;
	public int NoOfCivilianPresent = 0;
	public bool IsTimerPresentForThisLevel = false;
	public bool IsTimeLimitExpired = false;
	/// <summary>
	/// Internal latch so the timer-expired counter is reset only on the first frame
	/// IsTimeLimitExpired is seen true.
	/// </summary>
	private bool IsTimerLimitExpiredInternal=false;
	public float TimerMaxLimit = 0.0f;

	public bool IsPropWasFound=false;
	public bool IsCageRemovedByKey = false;

	public bool IsAllStaticVilliansKilled = false;
	public bool IsAllEvilBatsKilled=false;
	public bool IsAllEvilBigBatsKilled = false;
	public bool IsMainBossVillianKilled = false;

	public bool IsAllCiviliansLifted = false;
	public bool IsAllBirdsDied = false;
	
	public bool IsLevelTask1Done = false;
	public bool IsLevelTask2Done = false;
	public bool IsTestingLevelTaskDone = false;

	public bool IsAllLevelTasksAreDone=false;
	public bool IsLevelReallyDone=false;
	public bool IsAllLevelsAreCompleted =false;
	

	/// <summary>
	/// Kill and loss counters are public; this class reads them and resets them in Start.
	/// </summary>
	public int NoOfStaticVilliansKilled=0;
	public int NOOfStaticMainVilliansKilled =0;

	public bool IsStickyNetRequested = false;
	public bool IsFishyNetRequested = false;

	public int NoOfCiviliansDiedInThisLevel=0;
	public int NoofEvilBatsKilled=0;
	public int NoofEvilBigBatsKilled=0;
	public int NoOfBirdsKilled=0;

	public bool IsAllBirdsLost=false;
	public bool IsAllCiviliansLost=false;
	public bool IsFuelCompletelyOver=false;
	public bool IsOneCivilianLost=false;
	/// <summary>
	/// Counts OnGUI calls while the lost-civilian picture is shown, and hides it after 200.
	/// </summary>
	public int oneCivilianLostCounter;
	
	/// <summary>
	/// Frame counters for the delayed endings; each is reset to 0 at the moment its condition first
	/// latches true.
	/// </summary>
	private int LevelOverCounter=0;
	private int LevelFailedCounter=0;
	private int CivilianDiedCounter = 0;
	private int TimerExpiredCounter = 0;
	private int FuelOverCounter = 0;
	private int BirdsLostCounter = 0;

	public bool IsGamePaused=false;

	public int TotalZombiesKilled;
	
	private Font oneFont;

	public CapsuleCollider building2Collider;
	
	public int NoOfStickyNets;
	public int NoOfFishNets;

	//AD COMPONENT
	public bool IsTimeForAd=false;
	/// <summary>
	/// This class clears IsTheAdGotInvoked and IsTheAdAppeared, and sets IsTimeForAd and
	/// IsTimeForDestroyCaddy; it never sets the first two.
	/// </summary>
	public bool IsTheAdGotInvoked = false;
	public bool IsTimeForDestroyCaddy = false;
	public bool IsTheAdAppeared = false;

	private int loopCounter = 0;



	private int adCounter1 = 0;

	/// <summary>
	/// Bold yellow 50-point text style, built in Awake and used for every GUI.Box label in OnGUI.
	/// </summary>
	private GUIStyle customStyle;


	/// <summary>
	/// Returns a random ground point (y = 0) inside the XML player-position rectangle. Its Y limits
	/// are used as the z range. The XML component must already be found, because it is dereferenced
	/// without a check.
	/// </summary>
	private Vector3 GetARandomVectorInArena()
	{
		float rX = UnityEngine.Random.Range(localXmlBossScript.PlayerPosMinX, localXmlBossScript.PlayerPosMaxX);
		float rZ = UnityEngine.Random.Range(localXmlBossScript.PlayerPosMinY, localXmlBossScript.PlayerPosMaxY);
		return (new Vector3(rX,0,rZ));
	}

	private Vector3 GetARandomVectorFromFreeSpaces()
	{
		  // Integer Range excludes its maximum, so st is 0, 1 or 2 with equal chance.
		  int st = UnityEngine.Random.Range(0,3);
		  Vector3 v1 =new Vector3();
		  switch(st)
		 {
			case 0:
		  			// Corners are truncated to ints before the integer Range, whose maximum is
		  			// exclusive; an area from -3.7 to 12.9 gives x from -3 up to 11.
		  			int v1x = UnityEngine.Random.Range((int)freeSpace1Min.x,(int)freeSpace1Max.x);
		  			int v1z = UnityEngine.Random.Range((int)freeSpace1Min.z,(int)freeSpace1Max.z);
		  			v1 = new Vector3(v1x,0,v1z);
			        break;
			case 1:
			  		int v2x = UnityEngine.Random.Range((int)freeSpace2Min.x,(int)freeSpace2Max.x);
		  			int v2z = UnityEngine.Random.Range((int)freeSpace2Min.z,(int)freeSpace2Max.z);
		  			v1 = new Vector3(v2x,0,v2z);
					break;
			
			case 2:
			 		int v3x = UnityEngine.Random.Range((int)freeSpace3Min.x,(int)freeSpace3Max.x);
		  			int v3z = UnityEngine.Random.Range((int)freeSpace3Min.z,(int)freeSpace3Max.z);
		  			v1 = new Vector3(v3x,0,v3z);
					break;
			 default:
			 		int v4x = UnityEngine.Random.Range((int)freeSpace1Min.x,(int)freeSpace1Max.x);
		  			int v4z = UnityEngine.Random.Range((int)freeSpace1Min.z,(int)freeSpace1Max.z);
		  			v1 = new Vector3(v4x,0,v4z);
			 		break;
		 }
		 return v1;
	}


	/// <summary>
	/// Unity calls Start after Awake, so these resets overwrite per-level state for a fresh level.
	/// Health is set again here even though Awake already set it.
	/// </summary>
	void Start()
	{
		IsGameOver = false;
		IsLevelOver = false;
		IsLevelFailed = false;
		IsGamePaused = false;
		IsHealthDeclinedFully = false;

		Health = 100;

		// PlayerPrefs.GetInt returns 0 for a missing key, so a first run starts at level 0. The
		// timer table then treats 0 as divisible by 4: no timer, limit 600.
		currentlevelNumber=PlayerPrefs.GetInt (HashIDs.CurrentTrackLevelStr);
		NoOfStickyNets = PlayerPrefs.GetInt(HashIDs.StickyNetsStr);
		NoOfFishNets = PlayerPrefs.GetInt (HashIDs.FishyNetsStr);

		IsFirstInfoGotLoaded = false;

		IsCageGotGenerated = false;
		IsPropGotGenerated = false;
		IsCageRemovedByKey = false;
		IsPropWasFound = false;

		IsLevelTask1Done = false;
		IsLevelTask2Done = false;
		IsTestingLevelTaskDone = false;
		IsAllLevelTasksAreDone = false;

		IsLevelReallyDone = false;
		IsAllLevelsAreCompleted = false;
		IsAllCiviliansLost = false;
		IsAllBirdsLost = false;

		IsFuelCompletelyOver = false;
		IsTimeLimitExpired = false;
		IsTimerLimitExpiredInternal = false;

		NoOfStaticVilliansKilled = 0;
		NOOfStaticMainVilliansKilled = 0;
		NoofEvilBatsKilled = 0;
		NoofEvilBigBatsKilled = 0;
		NoOfBirdsKilled = 0;

		IsStickyNetRequested = false;
		IsFishyNetRequested = false;
		loopCounter = 0;
	}

	/// <summary>
	/// Restores saved score, zombie kills and audio levels, then finds the tagged helper objects.
	/// Only the XML object is null-checked; the bonus, timer, score and parrot objects, and the
	/// player, are dereferenced directly, so each tag must exist in the scene.
	/// </summary>
	void Awake () 
	{
		Health = 100;
		Score = PlayerPrefs.GetInt (HashIDs.LevelEndScoreStr);
		TotalZombiesKilled = PlayerPrefs.GetInt (HashIDs.TotalZombiesKilledStr);
		bgMusicValue = PlayerPrefs.GetInt (HashIDs.BgMusicLevelStr);
		sfxValue = PlayerPrefs.GetInt (HashIDs.SFXVolumeLevelStr);

		localPlayer = GameObject.FindGameObjectWithTag ("Player");
		if (localPlayer != null) 
		{
			localPlayerController = localPlayer.GetComponent<PlayerControllerNew> ();
		}
		if (localPlayerController == null) 
		{
			Debug.Log("Could not find game controller");
		}


		
		localXmlBoss = GameObject.FindGameObjectWithTag ("XMLBossy");
		if (localXmlBoss != null) 
		{
			localXmlBossScript=localXmlBoss.GetComponent<XmlBossScript>();
		}

	
		
		localBonusBoss = GameObject.FindGameObjectWithTag ("BonusBoss");
		localBonusBossControl = localBonusBoss.GetComponent<BonusControlObject>();
		
		localTimerBoss = GameObject.FindGameObjectWithTag ("TimerHero");
		localTimerBossControl = localTimerBoss.GetComponent<TimerObjectScript>();
		
		localScoreDetective = GameObject.FindGameObjectWithTag ("ScoreDetective");
		localScoreDetectControl = localScoreDetective.GetComponent<HighScoreDetectScript>();
		
		localParrotMaster = GameObject.FindGameObjectWithTag ("ParrotMaster");
		localParrotMasterControl = localParrotMaster.GetComponent<ParrotMasterScript>();

		// Time.timeScale is global and survives scene loads, so a pause left at 0 by the menu
		// button is undone here.
		if (Time.timeScale == 0)
			UnpauseGame ();

		PlayerPositionSelect =  UnityEngine.Random.Range (0,2);
		// At this point PlayerPositions still holds zeros; Update moves the player again once the
		// XML data arrives, using the same chosen index.
		localPlayer.transform.position = PlayerPositions [PlayerPositionSelect];

		customStyle = new GUIStyle();
		customStyle.fontStyle=  FontStyle.Bold;
		customStyle.normal.textColor = Color.yellow;
		customStyle.fontSize = 50;

	}
	/// <summary>
	/// Clears the list before adding, so repeated calls leave 33 boxes for the first building:
	/// columns, floor rows and window openings.
	/// </summary>
	private void LoadBuilding1Bounds()
	{
		lstBuilding1Bounds.Clear();
		lstBuilding1Bounds.Add(new Bounds(new Vector3(-24.5f, 32f, 1), columnSize1));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(-16f, 28f, 1), columnSize2));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(-8f, 28f, 1), columnSize2));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(10f, 28f, 1), columnSize2));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(18f, 28f, 1), columnSize2));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(25.5f, 32f, 1), columnSize1));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(0.8f, 32.5f, 1), columnSize3));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(-4f, 7.5f, 1), columnSize4));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(6.5f, 7.5f, 1), columnSize4));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(-17.7f, 2.5f, 1), rowSize1));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(19.7f, 2.5f, 1), rowSize1));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(0.5f, 13, 1), rowSize2));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(0.5f, 24, 1), rowSize2));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(0.5f, 34.2f, 1), rowSize2));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(0.5f, 45.2f, 1), rowSize2));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(0.5f, 54.5f, 1), rowSize2));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(-22, 8, 1), windowSize1));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(-22, 18, 1), windowSize1));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(-22, 50, 1), windowSize1));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(-21, 59, 1), windowSize2));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(-11, 18, 1), windowSize1));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(-11, 39, 1), windowSize1));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(-3, 29, 1), windowSize1));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(-3, 50, 1), windowSize1));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(6.4f, 39, 1), windowSize1));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(15, 8, 1), windowSize1));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(15, 18, 1), windowSize1));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(15, 29, 1), windowSize1));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(13, 39, 1), windowSize1));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(15, 50, 1), windowSize1));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(23, 18, 1), windowSize1));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(23, 29, 1), windowSize1));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(23, 59, 1), windowSize2));
	}
	
	/// <summary>
	/// Six pillars at each of four heights (7.5, 24.5, 41.5, 57.5), each with its own depth, giving
	/// 24 boxes in all.
	/// </summary>
	private void LoadBuilding2Bounds()
	{
		lstBuilding2Bounds.Clear();
		lstBuilding2Bounds.Add(new Bounds(new Vector3(-32.7f, 7.5f, 14.5f), pillarSize1));
		lstBuilding2Bounds.Add(new Bounds(new Vector3(-23, 7.5f, 2), pillarSize1));
		lstBuilding2Bounds.Add(new Bounds(new Vector3(-12.7f, 7.5f, -6.5f), pillarSize1));
		lstBuilding2Bounds.Add(new Bounds(new Vector3(2.7f, 7.5f, -6.5f), pillarSize1));
		lstBuilding2Bounds.Add(new Bounds(new Vector3(16.2f, 7.5f, -2), pillarSize1));
		lstBuilding2Bounds.Add(new Bounds(new Vector3(28.2f, 7.5f, 7.5f), pillarSize1));
		lstBuilding2Bounds.Add(new Bounds(new Vector3(-31, 24.5f, 7.5f), pillarSize1));
		lstBuilding2Bounds.Add(new Bounds(new Vector3(-19, 24.5f, -0.5f), pillarSize1));
		lstBuilding2Bounds.Add(new Bounds(new Vector3(-4.5f, 24.5f, -5.5f), pillarSize1));
		lstBuilding2Bounds.Add(new Bounds(new Vector3(10.2f, 24.5f, -4.5f), pillarSize1));
		lstBuilding2Bounds.Add(new Bounds(new Vector3(23.4f, 24.5f, 2.5f), pillarSize1));
		lstBuilding2Bounds.Add(new Bounds(new Vector3(32.4f, 24.5f, 13 ), pillarSize1));
		lstBuilding2Bounds.Add(new Bounds(new Vector3(-31, 41.5f, 7.5f), pillarSize1));
		lstBuilding2Bounds.Add(new Bounds(new Vector3(-24, 41.5f, 0.5f), pillarSize1));
		lstBuilding2Bounds.Add(new Bounds(new Vector3(-11.9f, 41.5f, -8.5f), pillarSize1));
		lstBuilding2Bounds.Add(new Bounds(new Vector3(2.7f, 41.5f, -8), pillarSize1));
		lstBuilding2Bounds.Add(new Bounds(new Vector3(17, 41.5f, -2.5f), pillarSize1));
		lstBuilding2Bounds.Add(new Bounds(new Vector3(28, 41.5f, 7.5f), pillarSize1));
		lstBuilding2Bounds.Add(new Bounds(new Vector3(-29.4f, 57.5f, 9), pillarSize1));
		lstBuilding2Bounds.Add(new Bounds(new Vector3(-18.6f, 57.5f, -0.5f), pillarSize1));
		lstBuilding2Bounds.Add(new Bounds(new Vector3(-4.5f, 57.5f, -5.5f), pillarSize1));
		lstBuilding2Bounds.Add(new Bounds(new Vector3(10.5f, 57.5f, -4), pillarSize1));
		lstBuilding2Bounds.Add(new Bounds(new Vector3(23.7f, 57.5f, 3), pillarSize1));
		lstBuilding2Bounds.Add(new Bounds(new Vector3(32.4f, 57.5f, 15 ), pillarSize1));
	}
	
	/// <summary>
	/// Appends without clearing. It runs once per scene only because Update guards the setup with
	/// IsFirstInfoGotLoaded.
	/// </summary>
	private void LoadBuilding3Bounds()
	{
		lstBuilding3Bounds.Add(new Bounds(new Vector3(15.5f, 30, 5), longWindowSize));
		lstBuilding3Bounds.Add(new Bounds(new Vector3(23.5f, 30, 7.5f), longWindowSize));
	}



	/// <summary>
	/// Every listed level sets civilians off and the count to 0. Other level numbers keep the
	/// current values, which are false and 0 by default.
	/// </summary>
	private void SetTheCiviliansAccordingToLevel()
	{
		switch(currentlevelNumber)
		{
			case 1:
					IsCivilianPresentForThisLevel= false;
					NoOfCivilianPresent =0;
					break;
			case 3:
			case 4:
					IsCivilianPresentForThisLevel= false;
					NoOfCivilianPresent =0;
					break;
			case 2:
			case 5:
			case 6:	IsCivilianPresentForThisLevel= false;
					NoOfCivilianPresent =0;
					break;
			
			default:
					break;
		}
	}

	/// <summary>
	/// Levels 1 to 10 use the fixed table; note that level 1 stores a 30-second limit but no timer.
	/// Beyond 10 the limit is 600 + 10 × level, with the timer off only when the level is divisible
	/// by 4. So level 12 gives off and 720, level 13 on and 730, level 14 on and 740.
	/// </summary>
	private void SetTheTimerAccordingToLevel()
	{
		switch(currentlevelNumber)
		{
		case 1:	IsTimerPresentForThisLevel = false;
				TimerMaxLimit = 30;
				break;
		case 2: IsTimerPresentForThisLevel = true;
				TimerMaxLimit = 300;
				break;
		case 3: IsTimerPresentForThisLevel = false;
				TimerMaxLimit = 300;
				break;
		case 4: IsTimerPresentForThisLevel = true;
				TimerMaxLimit = 360;
				break;
		case 5: IsTimerPresentForThisLevel = false;
				TimerMaxLimit = 300;
				break;
		case 6:	IsTimerPresentForThisLevel = false;
				TimerMaxLimit = 300;
				break;
		case 7:	IsTimerPresentForThisLevel = true;
				TimerMaxLimit = 420;
				break;
		case 8:	IsTimerPresentForThisLevel = false;
				TimerMaxLimit = 300;
				break;
		case 9:	IsTimerPresentForThisLevel = true;
				TimerMaxLimit = 600;
				break;
		case 10: IsTimerPresentForThisLevel = true;
				TimerMaxLimit = 600;
				break;
		default:if ((currentlevelNumber % 2)==0)
				{
					if ((currentlevelNumber % 4)==0)
					{
						IsTimerPresentForThisLevel = false;
						TimerMaxLimit = 600 + (10 * currentlevelNumber);
					}
					else
					{
						IsTimerPresentForThisLevel = true;
						TimerMaxLimit = 600 + (10 * currentlevelNumber);
					}
				}
				else
				{
					IsTimerPresentForThisLevel = true;
					TimerMaxLimit = 600 + (10 * currentlevelNumber);
				}
				break;
		
		}
	}

	/// <summary>
	/// Sets the referenced flag with a 50% chance, using the same coin as GiveRandomBirthFlag.
	/// </summary>
	private void DecideBirthFlag(ref bool SetThisFlag)
	{
		int x = UnityEngine.Random.Range (0, 2);
		if (x == 0)
			SetThisFlag = true;
		else
			SetThisFlag = false;
	}

	private bool GiveRandomBirthFlag()
	{
		int x = UnityEngine.Random.Range (0, 2);
		if (x == 0)
			return true;
		else
			return false;
	}


	
	void Update () 
	{
		// Runs exactly once, on the first frame the XML loader reports data, and then the flag
		// keeps it from running again.
		if (localXmlBossScript.IsLevelDataBeenLoaded && (!IsFirstInfoGotLoaded))
		{
			PlayerPositions [0] = localXmlBossScript.PlayerStartPosition1;
			PlayerPositions [1] = localXmlBossScript.PlayerStartPosition2;
			localPlayer.transform.position = PlayerPositions [PlayerPositionSelect];
			freeSpace1Min = localXmlBossScript.ArenaFreeSpace1Min;
			freeSpace1Max = localXmlBossScript.ArenaFreeSpace1Max;
			freeSpace2Min = localXmlBossScript.ArenaFreeSpace2Min;
			freeSpace2Max= localXmlBossScript.ArenaFreeSpace2Max;
			freeSpace3Min = localXmlBossScript.ArenaFreeSpace3Min;
			freeSpace3Max = localXmlBossScript.ArenaFreeSpace3Max;

			TotalNumberOfVillians = 0;
			TotalNumberOfBats = currentlevelNumber;
			TotalNumberOfBigBats = 0;

			TotalNumberOfParrots = 4 + (1 * (currentlevelNumber-1));

			// These calls read currentlevelNumber, which Start has already loaded from
			// PlayerPrefs.
			SetTheTimerAccordingToLevel();
			SetTheCiviliansAccordingToLevel();
			LoadBuilding1Bounds();
			LoadBuilding2Bounds();
			LoadBuilding3Bounds();

			loopCounter = 501;


	
			IsFirstInfoGotLoaded = true;
			
		}

		// Scene switches happen here, one frame after MakeGameOver or MakeLevelOver sets the flag.
		if (IsGameOver) 
		{
			Application.LoadLevel(HashIDs.StartScreenSceneNumber);
		}
		if (IsLevelOver) 
		{
			// IsAllLevelsAreCompleted is set only when level 30 is finished, and that sends the
			// player to the start screen instead of the map.
			if (!IsAllLevelsAreCompleted)
			{
				Application.LoadLevel (HashIDs.MapLevelSceneNumber);
			}
			else
			{
				Application.LoadLevel(HashIDs.StartScreenSceneNumber);
			}
		}
		
		// The kill flags are refreshed before AssigntheTasksDoneToVariables copies them, so a kill
		// counted this frame can complete the level in the same frame. Before setup both totals
		// are 0, and the >= tests then already return true.
		IsAllEvilBigBatsKilled = CheckWhetherAllEvilBigBatsKilled ();
		IsAllEvilBatsKilled = CheckWhetherAllEvilBatsKilled ();

		IsAllBirdsDied = IsAllBirdsAreLost ();

		// Latches the birds-lost ending once and starts its 201-frame delay from zero.
		if ((IsAllBirdsDied == true) && (IsAllBirdsLost == false))
		{
			IsAllBirdsLost = true;
			BirdsLostCounter =0;
		}

		if (IsFirstInfoGotLoaded)
		{
			// Ad bookkeeping waits for level setup so it works from the loaded bat count.
			MakeTheAdControlAdjustment();
		}

		AssigntheTasksDoneToVariables ();
		CheckAllTheTasksAreDone ();

		// The latch and counter-reset steps run before the four delayed-ending methods that count
		// frames from those resets.
		CheckTimerExpiredWarnings ();

		DoTheLastFewTasksBeforeLevelOver ();

		DoTheLastFewTasksBeforeLevelFailed ();

		DoTheLastFewTasksAfterBirdsLost ();

		DoTheLastFewTasksBeforeTimerExpiredOver ();

	}
	/// <summary>
	/// With NoofEvilBatsKilled at 2, (2+1)%3 is 0, so an ad is due; at 3 kills, 4%4 is 0, so the ad
	/// flags clear and IsTimeForDestroyCaddy is set. At 11 kills, 12 passes both tests in the same
	/// call, so the ad is requested and cleared at once. IsTimeForDestroyCaddy is never cleared
	/// here.
	/// </summary>
	private void MakeTheAdControlAdjustment()
	{
		if ((((NoofEvilBatsKilled+1) % 3)==0) && (IsTimeForAd==false))
		{
			IsTimeForAd = true;
		}

		if (IsTimeForAd == true)
		{
			if ((IsTheAdGotInvoked == true) && (IsTheAdAppeared == true))
			{
				IsTimeForAd = false;
				IsTheAdGotInvoked = false;
				IsTheAdAppeared = false;
			}

			if (((NoofEvilBatsKilled+1) % 4)==0)
			{
				IsTimeForAd = false;
				IsTheAdGotInvoked = false;
				IsTheAdAppeared = false;
				IsTimeForDestroyCaddy = true;
			}
		}
	}

	/// <summary>
	/// Decrements, but never below zero. OnGUI does its own decrement when a net button is pressed.
	/// </summary>
	private void ReleaseOneStickyNet()
	{
		if (NoOfStickyNets > 0)
		{
			NoOfStickyNets--;
		}
	}

	private void ReleaseOneFishyNet()
	{
		if (NoOfFishNets > 0)
		{
			NoOfFishNets--;
		}
	}


	/// <summary>
	/// Raises the zombie target by 5 while civilians remain un-lifted and most zombies are dead:
	/// 80% below level 10, 90% from level 10 up. With integer division a total of 20 triggers at 16
	/// kills and becomes 25. A total of 0 triggers on every call.
	/// </summary>
	private void IncreaseZombiesIfCiviliansAreNotPickedUp()
	{
		if (IsAllCiviliansLifted == false)
		{
			if (currentlevelNumber < 10)
			{
				if (NoOfStaticVilliansKilled >= ((TotalNumberOfVillians*4)/5 ))
				{
					TotalNumberOfVillians = TotalNumberOfVillians + 5;
				}
			}
			else
			{
				if (NoOfStaticVilliansKilled >=((TotalNumberOfVillians*9)/10 ))
				{
					TotalNumberOfVillians = TotalNumberOfVillians + 5;
				}
			}
		}
	}

	/// <summary>
	/// FindGameObjectsWithTag returns only active objects, so the list holds the helicopters
	/// present right now.
	/// </summary>
	private void FindOutTheActiveHeliMains()
	{
		lstLocalHeliMains.Clear ();
		GameObject[] temp = GameObject.FindGameObjectsWithTag ("HeliMain");
		foreach (GameObject tp in temp) 
		{
			if (tp != null)
			{
				lstLocalHeliMains.Add(tp);
			}
		}
	}
	
	private void SetTheTimerInitialSettingsPerLevel()
	{



	}





	/// <summary>
	/// Task 1 tracks the bats. Task 2 is assigned only in the scene whose build index equals
	/// FirstLevelSceneNumber; in any other scene it keeps the false set by Start. Because
	/// TotalNumberOfBigBats is set to 0, task 2 is true there from the first frame.
	/// </summary>
	private void AssigntheTasksDoneToVariables()
	{
		
			IsLevelTask1Done = IsAllEvilBatsKilled;
		
	

		int levelno=Application.loadedLevel;
		switch (levelno) 
		{
			case HashIDs.FirstLevelSceneNumber:	IsLevelTask2Done = IsAllEvilBigBatsKilled;
						break;
		}

	}

	private void CheckTimerExpiredWarnings()
	{
		if ((IsTimeLimitExpired == true) && (IsTimerLimitExpiredInternal==false))
		{
			TimerExpiredCounter = 0;
			IsTimerLimitExpiredInternal=true;
		}
	}

	/// <summary>
	/// Reports loss only after the parrot master says parrots were generated, so the empty scene
	/// before spawning does not count. After that it returns true once no active AnimParrot objects
	/// remain. It rebuilds lstLoclBirds as a side effect.
	/// </summary>
	private bool IsAllBirdsAreLost()
	{
		if (localParrotMasterControl.IsParrotsGenerated == true)
		{
			lstLoclBirds.Clear();
		
			GameObject[] temp = GameObject.FindGameObjectsWithTag ("AnimParrot");
			foreach (GameObject tp in temp) 
			{
				if (tp != null)
				{
					lstLoclBirds.Add(tp);
				}
			}
		
			if (lstLoclBirds.Count <= 0)
			{
				return true;
			}
		}
		return false;

	}
	
	/// <summary>
	/// Latches once, and only on levels flagged as having civilians; it also restarts the civilian
	/// ending counter.
	/// </summary>
	private void CheckAllCiviliansAreKilled()
	{
		if ((NoOfCiviliansDiedInThisLevel >= NoOfCivilianPresent) && (IsAllCiviliansLost == false) && (IsCivilianPresentForThisLevel == true)) 
		{
			IsAllCiviliansLost = true;
			CivilianDiedCounter = 0;
		}
	}
	
	
	
	
	
	/// <summary>
	/// Runs once when both tasks are true. It advances currentlevelNumber so that MakeLevelOver
	/// saves the next level, and past level 29 it wraps to 1 and marks the whole game complete.
	/// </summary>
	private void CheckAllTheTasksAreDone()
	{

		if ((IsLevelTask1Done == true) && (IsLevelTask2Done == true) && (IsAllLevelTasksAreDone == false)) 
		{
			IsAllLevelTasksAreDone = true;

			if (currentlevelNumber < 30)
			{
				currentlevelNumber = currentlevelNumber + 1;
				if ((IsTimerPresentForThisLevel == true) && (localTimerBossControl.guiTime > 0))
				{
					localBonusBossControl.IsTimeBonusHappened = true;
					// The bonus uses only the last two digits of the remaining whole seconds. A
					// guiTime of 245.7 becomes 245, then 45, then a bonus of 4500.
					localBonusBossControl.TimeBonusValue = 100*(((int)(localTimerBossControl.guiTime)) % 100);
				}

			}
			else
			{
				currentlevelNumber =1;
				IsAllLevelsAreCompleted =true;
			}

			LevelOverCounter = 0;
		}
		
	}

	/// <summary>
	/// Counts frames after the birds-lost latch and ends the level when the counter reaches 201.
	/// </summary>
	private void DoTheLastFewTasksAfterBirdsLost()
	{
		if (IsAllBirdsLost == true)
		{
			BirdsLostCounter++;
			if ((BirdsLostCounter % 201) == 0)
			{
				MakeLevelOver();
			}
		}
	}

	private void DoTheLastFewTasksAfterCiviliansDied()
	{
		if (IsAllCiviliansLost == true)
		{
			CivilianDiedCounter++;
			if ((CivilianDiedCounter % 201) == 0)
			{
				MakeLevelOver();
			}
		}

	}

	private void DoTheLastFewTasksAfterFuelIsOver()
	{
		if (IsFuelCompletelyOver == true)
		{
			FuelOverCounter++;
			if ((FuelOverCounter % 201) == 0)
			{
				MakeLevelOver();
			}
		}
		
	}
	
	/// <summary>
	/// Without a new high score, IsLevelReallyDone is set at frame 201 and the level ends at frame
	/// 401. With a high score, counting waits until the score detector reports it stored, and then
	/// uses 101 and 201.
	/// </summary>
	private void DoTheLastFewTasksBeforeLevelOver()
	{
		if (IsAllLevelTasksAreDone == true)
		{
			if (localScoreDetectControl.IsHighScoreDetected==false)
			{
				LevelOverCounter ++;
				if ((LevelOverCounter % 201)==0)
				{
					IsLevelReallyDone = true;
				}
				if ((LevelOverCounter % 401) == 0)
				{
					MakeLevelOver ();
				}
			}
			else
			{
				if (localScoreDetectControl.IsHighScoreFinallyStored == true)
				{
					LevelOverCounter ++;
					if ((LevelOverCounter % 101)==0)
					{
						IsLevelReallyDone = true;
					}
					if ((LevelOverCounter % 201) == 0)
					{
						MakeLevelOver ();
					}
				}
			}
		}
	}


	/// <summary>
	/// Unlike the modulo checks, this test stays true every frame once the counter passes 200, so
	/// MakeLevelOver repeats until the scene changes.
	/// </summary>
	private void DoTheLastFewTasksBeforeTimerExpiredOver()
	{
		if (IsTimerLimitExpiredInternal == true)
		{
			TimerExpiredCounter ++;
			if (TimerExpiredCounter > 200)
			{
				MakeLevelOver();
			}
		}
		  
	}

	/// <summary>
	/// LevelFailedCounter is reset by ReduceHealth when health first reaches zero; the level ends
	/// 201 frames later.
	/// </summary>
	private void DoTheLastFewTasksBeforeLevelFailed()
	{
		
		if (IsHealthDeclinedFully == true)
		{
			LevelFailedCounter ++;
			if ((LevelFailedCounter % 201) == 0)
			{
				MakeLevelOver();
			}
		}
	}
	
	/// <summary>
	/// Negative amounts subtract, but the total floors at 0; 30 plus -50 gives 0.
	/// </summary>
	public void AddScore(int newScore)
	{
		Score += newScore;
		if (Score < 0) 
		{
			Score = 0;		
		}
	}
	
	/// <summary>
	/// Caps at 100 only; there is no lower clamp here.
	/// </summary>
	public void AddHealth(int newHealth)
	{
		Health += newHealth;
		if (Health > 100) 
		{
			Health = 100;
		}
	}

	/// <summary>
	/// Clamps to 0 and latches failure only the first time. Later damage skips this branch, so
	/// Health can then go negative; for example 0 minus 10 gives -10.
	/// </summary>
	public void ReduceHealth(int newHealthDecr)
	{
		Health -= newHealthDecr;
		if ((Health <= 0) && (IsHealthDeclinedFully == false)) 
		{
			Health = 0;		
			IsHealthDeclinedFully = true;
			LevelFailedCounter = 0;
			
		}
	}
	
	void UpdateScore()
	{
		
	}
	
	void UpdateHealth()
	{
		
	}
	
	/// <summary>
	/// Saves under a literal "HighScore" key, not through HashIDs, and only when Score beats
	/// StoredHighScore.
	/// </summary>
	public void MakeGameOver()
	{
		IsGameOver = true;
		if (Score > StoredHighScore)
		{
			PlayerPrefs.SetInt("HighScore", Score);
			PlayerPrefs.Save();
		}
	}
	
	/// <summary>
	/// Saves progress now; Update performs the scene change on its next run.
	/// </summary>
	public void MakeLevelOver()
	{
		IsLevelOver = true;
		SetThePlayerParametersToStorage ();
	}

	/// <summary>
	/// Persists progress for the next scene. Gun ownership is stored as bool ToString text ("True"
	/// or "False"). The player controller's three arrays must each hold at least three entries.
	/// PlayerPrefs.Save writes the values to disk immediately.
	/// </summary>
	private void SetThePlayerParametersToStorage()
	{

		PlayerPrefs.SetInt (HashIDs.CurrentTrackLevelStr, currentlevelNumber);
		PlayerPrefs.SetInt (HashIDs.LevelEndScoreStr, Score);
		PlayerPrefs.SetInt (HashIDs.TotalZombiesKilledStr, TotalZombiesKilled);

		PlayerPrefs.SetString (HashIDs.IsGun1BoughtStr,localPlayerController.IsBoughtGuns [0].ToString());
		PlayerPrefs.SetString (HashIDs.IsGun2BoughtStr,localPlayerController.IsBoughtGuns [1].ToString());
		PlayerPrefs.SetString (HashIDs.IsGun3BoughtStr,localPlayerController.IsBoughtGuns [2].ToString());
		
		PlayerPrefs.SetInt(HashIDs.Gun1ClipsStr, localPlayerController.Catridges [0]);
		PlayerPrefs.SetInt(HashIDs.Gun2ClipsStr, localPlayerController.Catridges [1]);
		PlayerPrefs.SetInt(HashIDs.Gun3ClipsStr, localPlayerController.Catridges [2]);
		
		PlayerPrefs.SetInt(HashIDs.Gun1LeftBulletsStr, localPlayerController.CurrentBullets [0]);
		PlayerPrefs.SetInt(HashIDs.Gun2LeftBulletsStr, localPlayerController.CurrentBullets [1]);
		PlayerPrefs.SetInt(HashIDs.Gun3LeftBulletsStr, localPlayerController.CurrentBullets [2]);

		PlayerPrefs.SetInt (HashIDs.StickyNetsStr, NoOfStickyNets);
		PlayerPrefs.SetInt (HashIDs.FishyNetsStr, NoOfFishNets);

		
		PlayerPrefs.Save ();
	}
	
	public void MakeLevelFailed()
	{
		IsLevelFailed = true;
	}
	
	/// <summary>
	/// Returns true when no active AnimCivilian objects are found; the list is local and rebuilt on
	/// each call.
	/// </summary>
	private bool CheckAllCiviliansAreLifted()
	{

		List<GameObject> lstLocalCivilians = new List<GameObject> ();

		lstLocalCivilians.Clear ();
		GameObject[] temp = GameObject.FindGameObjectsWithTag ("AnimCivilian");
		foreach (GameObject tp in temp) 
		{
			if (tp != null)
			{
				lstLocalCivilians.Add(tp);
			}
		}

		if (lstLocalCivilians.Count<=0)
		{
			return true;
		}


		return false;
	}
	
	
	/// <summary>
	/// Uses &gt;=, so a total of 0 counts as all killed.
	/// </summary>
	private bool CheckWhetherAllEvilBatsKilled()
	{
		if (NoofEvilBatsKilled >= TotalNumberOfBats)
		{
			return true;
		}
		return false;
	}
	
	private bool CheckWhetherAllEvilBigBatsKilled()
	{
		if (NoofEvilBigBatsKilled >= TotalNumberOfBigBats)
		{
			return true;
		}
		return false;
	}
	
	private void CheckWhetherAllBirdsAreDied()
	{
		lstLoclBirds.Clear();
		GameObject[] temp = GameObject.FindGameObjectsWithTag ("AnimParrot");
		foreach (GameObject tp in temp) 
		{
			if (tp != null)
			{
				lstLoclBirds.Add(tp);
			}
		}
	}
	
	private bool CheckWhetherStaticVilliansKilled()
	{
		if (NoOfStaticVilliansKilled >= TotalNumberOfVillians)
		{
			return true;
		}
		return false;
	}
	
	private bool CheckWhetherStaticMainVilliansKilled()
	{
		if (NOOfStaticMainVilliansKilled >= 1)
		{
			return true;
		}
		return false;
	}
	
	
	/// <summary>
	/// Fills the list with active objects tagged StaticMalezombie.
	/// </summary>
	private void FindOutTheActiveStaticVillians()
	{
		lstMyLocalStaticVillians.Clear ();
		GameObject[] temp = GameObject.FindGameObjectsWithTag ("StaticMalezombie");
		
		foreach (GameObject tp in temp) 
		{
			if (tp != null)
			{
				lstMyLocalStaticVillians.Add(tp);
			}
		}
	}
	
	/// <summary>
	/// Reads the same StaticMalezombie tag as FindOutTheActiveStaticVillians, so both lists end up
	/// with the same objects.
	/// </summary>
	private void FindOutTheActiveStaticMainVillians()
	{
		lstMyLocalStaticMainVillians.Clear ();
		GameObject[] temp = GameObject.FindGameObjectsWithTag ("StaticMalezombie");
		
		foreach (GameObject tp in temp) 
		{
			if (tp != null)
			{
				lstMyLocalStaticMainVillians.Add(tp);
			}
		}
	}
	
	private void FindOutTheActiveAnimVillians()
	{
		lstMyLocalVillians.Clear ();
		GameObject[] temp = GameObject.FindGameObjectsWithTag ("AnimMaleZombie");
		
		foreach (GameObject tp in temp) 
		{
			if (tp != null)
			{
				lstMyLocalVillians.Add(tp);
			}
		}
	}
	
	/// <summary>
	/// Decides from the global Time.timeScale, not from IsGamePaused, so a pause set elsewhere is
	/// also seen here.
	/// </summary>
	private void DoTogglePauseUnPause()
	{
		if (Time.timeScale > 0)
		{
			 PauseGame ();
		}
		else
		{
			 UnpauseGame ();
		}
	}
	
	private void PauseGame()
	{
		Time.timeScale = 0;
		IsGamePaused = true;
	}
	
	private void UnpauseGame()
	{
		Time.timeScale = 1;
		IsGamePaused = false;
	}

	
	/// <summary>
	/// OnGUI can run several times per frame for layout and repaint events, so the 200-count limit
	/// is reached in fewer than 200 frames.
	/// </summary>
	private void MakeTheOneCivilLostTextureOff()
	{
		if (IsOneCivilianLost == true)
		{
			oneCivilianLostCounter++;
			if (oneCivilianLostCounter > 200)
			{
				IsOneCivilianLost = false;
			}
		}
	}
	
	private void DrawCivilLostTexture()
	{
		if (IsOneCivilianLost)
		{
			GUI.DrawTexture (civilLostRect, civilLostTex);	
		}
	}
	
	/// <summary>
	/// Draws the texture stretched over the rectangle, then an invisible button on top of it. The
	/// empty style removes the default button look while keeping the click detection.
	/// </summary>
	private bool GUIButtonNewStyle(Rect localRect , Texture2D localTex)
	{
		GUI.DrawTexture (localRect, localTex,ScaleMode.StretchToFill);
		return GUI.Button (localRect, string.Empty, string.Empty);
	}



	/// <summary>
	/// Lays out everything in 1920x1080 units and scales them through GUI.matrix. On a 1280x720
	/// screen both ratios are about 0.667, so a rectangle at x 1450 appears near x 967.
	/// </summary>
	void OnGUI()
	{
		CheckCurrentResolution ();


		float rx = Screen.width / nativeWidth;
		float ry = Screen.height / nativeHeight;
		
		GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.identity, new Vector3 (rx, ry, 1));

		GUI.DrawTexture (scoreRect, scoreTex);	
		GUI.Box (scoreTxtRect, Score.ToString(), customStyle);
			
		GUI.DrawTexture (levelRect, levelTex);	
		
		// After the tasks complete, currentlevelNumber has already advanced, so subtracting 1
		// keeps showing the level just finished.
		if (IsAllLevelTasksAreDone == false)
		{
			GUI.Box (levelTxtRect, currentlevelNumber.ToString(), customStyle);
		}
		else
		{
			GUI.Box (levelTxtRect, (currentlevelNumber-1).ToString(), customStyle);
		}
			
		if (GUIButtonNewStyle (stickyNetTexRect, stickyNetTex)==true)
		{
			// Only one net request can be pending at a time; the count drops on the click, and
			// IsStickyNetRequested is never cleared in this class.
			if (IsStickyNetRequested == false)
			{
				if (NoOfStickyNets > 0)
				{
					IsStickyNetRequested = true;
					NoOfStickyNets--;
				}
			}
		}
			
		GUI.Box (stickyNetTexInfoRect, NoOfStickyNets.ToString(), customStyle);
		
		if (GUIButtonNewStyle (fishyNetTexRect, fishyNetTex)==true)
		{
			if (IsFishyNetRequested == false)
			{
				if (NoOfFishNets > 0)
				{
					IsFishyNetRequested = true;
					NoOfFishNets--;
				}
			}
		}
		
		GUI.Box (fishyNetTexInfoRect, NoOfFishNets.ToString(), customStyle);
		
		DrawCivilLostTexture ();
		MakeTheOneCivilLostTextureOff ();

		// While paused, resume and back-to-menu are shown in place of pause. The menu button saves
		// progress and loads the map without resetting timeScale, which Awake restores on the next
		// level load.
		if (Time.timeScale == 0) 
		{
			if (GUIButtonNewStyle(resumeRect, resumeButton) == true)
			{
				AudioSource.PlayClipAtPoint(buttonSelSound,transform.position);
				DoTogglePauseUnPause();
			}
			if (GUIButtonNewStyle(backtomenuRect, backtoMenuButton) == true)
			{
				AudioSource.PlayClipAtPoint(buttonSelSound,transform.position);
				SetThePlayerParametersToStorage();
				Application.LoadLevel(HashIDs.MapLevelSceneNumber);
			}

		} 
		else 
		{
			if (GUIButtonNewStyle(pauseRect, pauseButton) == true)
			{
				AudioSource.PlayClipAtPoint(buttonSelSound,transform.position);
				DoTogglePauseUnPause();
			}
		}
		
	}




	void DrawHealthTexture()
	{
		// Three units per health point: Health 40 gives a 120-wide bar over a 300-wide background
		// at the same position.
		HealthBBWidth =maxHealth * 3;
		HealthBWidth = Health * 3;
			
			GUI.DrawTexture(new Rect(10,120,HealthBBWidth,HealthBBHeight),HealthBGBar);
			GUI.DrawTexture(new Rect(10,120,HealthBWidth,HealthBHeight),HealthBar);
	}
	
	/// <summary>
	/// Clamps Health to between 0 and maxHealth. Screen.width / 2 is integer division, so a
	/// 1081-wide screen gives 540; at Health 50 on a 1920-wide screen the bar length is 960 × 0.5 =
	/// 480.
	/// </summary>
	public void AddjustCurrentHealth(int adj)
	{
		Health += adj;
		if(Health < 0)
			Health = 0;
		
		if(Health > maxHealth )
			Health = maxHealth;
		
		if (maxHealth < 1)
			maxHealth = 1;
		
		healthBarLength = (Screen.width / 2) * ((float)Health / maxHealth);
		
	}

	/// <summary>
	/// Recomputes the layout only when the screen size changes, plus once on the first call because
	/// the stored size starts at 0.
	/// </summary>
	void CheckCurrentResolution()
	{
		if((currentWidth != Screen.width) || (currentHeight != Screen.height))
		{
			currentWidth = Screen.width;
			currentHeight = Screen.height;
			CalculateVariousRectangles();
		}
	}
	
	/// <summary>
	/// Values are in reference-resolution units. The pause and resume buttons share one rectangle
	/// because only one of them is drawn at a time.
	/// </summary>
	void CalculateVariousRectangles()
	{
		proceedRect = new Rect (1450, 600, 360, 90);
		scoreRect = new Rect (-20,120,360,90);
		scoreTxtRect = new Rect (275,145,100,60);
		levelRect = new Rect (-20,210,360,90);
		levelTxtRect = new Rect (275,230,100,60);
		stickyNetTexRect = new Rect(50,300,100,100);
		stickyNetTexInfoRect = new Rect(170,320,100,60);
		fishyNetTexRect = new Rect (50,425,100,100);
		fishyNetTexInfoRect = new Rect (170,460,100,60);
			
		pauseRect = new Rect (1450,100, 360, 90);
		resumeRect = new Rect(1450,100,360,90);
		backtomenuRect = new Rect (1450,250,360,90);
		
		civilLostRect = new Rect(1300,75,150,150);
	}




}
