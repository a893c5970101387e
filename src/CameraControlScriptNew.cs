/*
 * Drives a scope camera whose aim is held in one field, the look target cameraLookOut. Awake picks
 * a start position from the saved level number and finds the game controller, player and main
 * camera by tag. Each frame, Update turns the camera toward the target and eases its position
 * toward a zoom point offset by that target. It then ages several frame-count flags and lets
 * breathing sway and recoil rewrite the target. OnGUI lays out the HUD in 1920x1080 units scaled
 * to the screen, cycles the zoom level on button presses, and on repaint turns clicks and touches
 * near the move pad into shifts of the target; every writer clamps the target to the same x and y
 * ranges.
 */
using UnityEngine;

public class CameraControlScriptNew : MonoBehaviour {

	public Texture2D sensitiveTex, sensitiveLineTex, sensitiveMarkTex;
	public Texture2D moveButton;
	public Texture2D zoomTopButton1, zoomTopButton2, zoomTopButton3, zoomTopButton4, zoomTopButton5;
	public Texture2D[] gunCHTex = new Texture2D[3];
	public Texture2D[] gunCHZTex = new Texture2D[3];
	
	private Rect crossHairsRect, moveButRect, zoomTopRect;
	private Rect sensitiveRect, sensitiveDummyRect, sensitiveLineRect, sensitiveMarkRect;

	
	public bool IsZoomButtonSelected;
	private bool IsScreenTouchSelected;
	/// <summary>
	/// Scale for the zoom fractions in AdjustZoom: zoom level 2 gives 0.17857143 * 75 ≈ 13.39 units
	/// of forward z offset.
	/// </summary>
	private float maxValue = 75f;
	/// <summary>
	/// Start positions for levels up to 8, 9 to 16, and above 16; later levels start farther back
	/// along z.
	/// </summary>
	private Vector3 cameraInitialPos1 = new Vector3(0f,40f,-100f);
	private Vector3 cameraInitialPos2 = new Vector3(0f,40f,-105f);
	private Vector3 cameraInitialPos3 = new Vector3(0f,40f,-110f);
	private Vector3 cameraInitLookOut = new Vector3(0f,40f,0f);
	private Vector3 cameraZoomInIncr = new Vector3 (0f,0f,0.2f);
	private Vector3 cameraZoomOutIncr = new Vector3 (0f,0f,0.2f);
	
	/// <summary>
	/// Every writer of cameraLookOut clamps x to [-camLRClamp, camLRClamp] and y to [camBClamp,
	/// camTClamp].
	/// </summary>
	private float camLRClamp = 50f;
	private float camTClamp = 80f;
	private float touchLeftRightLimit = 500f;
	private float touchLRCloseLimit = 200f;
	/// <summary>
	/// Divisors for touch drag distance, so a larger value means slower aim.
	/// AdjustSensitiveMarkRect overwrites both on each OnGUI call, which replaces these initial
	/// values before any touch is read.
	/// </summary>
	private float scalinFactor = 2500f;
	private float scalinSoftFactor = 3000f;
	 
	/// <summary>
	/// Vertical sway range of the breathing offset around the pivot target.
	/// </summary>
	private float yBreathMax = 1.5f;
	private float yBreathMin = -1.5f;
	/// <summary>
	/// Reference resolution of the HUD layout; rx and ry are the screen size divided by these.
	/// </summary>
	private float nativeWidth = 1920f;
	private float nativeHeight = 1080f;
	
	
	
	
	
	/// <summary>
	/// Current zoom level, from 1 up to ZoomMaxValue; level 1 is unzoomed and selects the plain
	/// crosshair.
	/// </summary>
	public int ZoomValue;
	private int ZoomMaxValue;
	
	
	
	
	private float tempZ;
	private Vector3 tempCameraZoomPos;
	private Vector3 tempCameraFinalZoomPos;
	
	
	
	
	private GameObject localGameController;
	private GameControllerMaster localGameControllerMaster;
	private GameObject localPlayer;
	private PlayerControllerNew localPlayerMaster;
	private GameObject gameCamera;
	
	private Vector3 cameraInitialPos;
	public Vector3 cameraLookOut;
	
	public Vector3 cameraPosition;
	
	/// <summary>
	/// Lower y clamp for the target; this class never assigns it, so it keeps the float default of
	/// 0.
	/// </summary>
	private float camBClamp;
	
	
	private GUIStyle customTextStyle1;
	private Font oneFont;
	
	public bool IsNVScopeOn;
	
	private float worldScreenWidth;
	private float worldScreenHeight;
	private int sensitiveValue;
	private bool IsLocalBreathEnabled, IsLocalRecoilEnabled;
	
	
	private int breatingStartCounter;
	private bool IsBreathingAdjustCanStart, IsBreathingAdjustmentReallyCanStart;
	
	
	
	private bool IsCameraLookOutChanged;
	private int cameraLookOutChangeCounter;
	
	
	private bool IsCameraNotMovingAtAll;
	
	
	private bool IsPlayerFiredReally;
	private int recoilOffCounter;
	
	private int localCurrentLevelNumber;
	
	
	private Vector3 storedCameraLookout1,storedCameraLookout2;
	private int counterForCameraLookoutChecking;
	private int zoomButtonOnCounter;
	private int screenTouchOnCounter;
	
	
	private Vector2 zoomInReferencePoint;
	private Vector2 zoomOutReferencePoint;
	private Vector2 fireReferencePoint;
	private Vector2 movementReferencePoint;
	
	/// <summary>
	/// Pointer position in 1920x1080 layout units, with y measured from the bottom as Input reports
	/// it.
	/// </summary>
	private Vector2 MouseTouchButton, MouseRelativeTouchButton;
	
	private float calcZoomInDistance,calcZoomOutDistance,xDistance,yDistance;
	private Vector2 sampPoint;
	private float movementReferenceDistance;
	private Vector3 WheretoLook;
	private Touch oneTouch;
	
	
	
	private float xRecoil, yRecoil;	
	
	
	private Vector3 pivotCameraLookOut;
	private float yBreath;
	private bool IsYBreathIncreasing;
	private float yValueHere;

	private float rx;
	private float ry;
	private float currentWidth, currentHeight;

	private float sensitiveXPos;
	private float indexFloat;
	
	
	
	
	
	
	
	private void Awake()
	{
		oneFont = (Font)Resources.Load("AERO", typeof(Font));
		
		customTextStyle1 = new GUIStyle();
		customTextStyle1.font = oneFont;
		customTextStyle1.normal.textColor = Color.white;
		customTextStyle1.fontSize = 40;
		
		
		// The tagged objects must exist when Awake runs; FindGameObjectWithTag returns null
		// otherwise, and the GetComponent calls would then throw.
		localGameController = GameObject.FindGameObjectWithTag ("GameController");
		localGameControllerMaster = localGameController.GetComponent<GameControllerMaster> ();
		localPlayer = GameObject.FindGameObjectWithTag ("Player");
		localPlayerMaster = localPlayer.GetComponent<PlayerControllerNew> ();
		gameCamera = GameObject.FindGameObjectWithTag ("MainCamera");
		
		localCurrentLevelNumber = PlayerPrefs.GetInt (HashIDs.CurrentTrackLevelStr);
		
		// Example: level 12 selects cameraInitialPos2, at z = -105.
		if (localCurrentLevelNumber <=8) {
			cameraInitialPos = cameraInitialPos1;
		}
		else if (localCurrentLevelNumber >8 && localCurrentLevelNumber <= 16) {
			cameraInitialPos = cameraInitialPos2;
		}
		else {
			cameraInitialPos = cameraInitialPos3;
		}
		
		
		// Then it does the initial setup
		transform.position = cameraInitialPos;
		cameraLookOut = cameraInitLookOut;
		
		
		IsNVScopeOn = false;
		ZoomValue = 1;
		// Seeds the zoom base so AdjustZoom has a position before the zoom button is first
		// pressed.
		tempCameraZoomPos = cameraInitialPos;
		
		
		IsScreenTouchSelected = false;
		IsZoomButtonSelected = false;
		// Middle of the 0 to 5 range; AdjustSensitiveMarkRect maps it to divisors 2250 and 2500.
		sensitiveValue = 3;
		
		// bool.Parse throws a FormatException unless the stored text is "True" or "False" in any
		// letter case.
		IsLocalBreathEnabled = bool.Parse (PlayerPrefs.GetString (HashIDs.IsBreathingEnabledStr));
		IsLocalRecoilEnabled = bool.Parse (PlayerPrefs.GetString (HashIDs.IsRecoilEnabledStr));
		
		
		
		breatingStartCounter = 0;
		IsBreathingAdjustCanStart = false;
		IsBreathingAdjustmentReallyCanStart = false;
		IsCameraLookOutChanged = false;
		
		IsCameraNotMovingAtAll = false;
		
		
		
	}
	
	
	
	// Update is called once per frame
	private void Update ()
	{
		
		// LookAt runs first, so it uses the target left by the previous frame's OnGUI input,
		// breathing and recoil; changes made later in this frame show next frame.
		SmoothLookAt ();
		AdjustZoom ();

		
		
		// The flag timers age before CheckForCameraStableOrNot reads IsCameraLookOutChanged. After
		// the last aim input the flag stays set for 101 frames, and the stability check then needs
		// 102 more, so breathing begins about 200 frames after aiming stops.
		MakeCameraLookOutChangeOff ();
		MakeScreenTouchOff ();
		MakeZoomButtonOff ();
		SetZoomMaxValue ();
		
		CheckForCameraStableOrNot ();
		
		
		
		
		
		
		AdjustForBreathing ();
		AdjustForRecoil ();
		
		
		
		
	}
	
	
	
	
	
	
	/// <summary>
	/// Counts the frames during which the look target has not been changed. Every 102 frames it
	/// compares the current target with the one saved at frame 101. If they match, or the only
	/// motion is the breathing sway itself, the camera counts as still and breathing may start or
	/// go on.
	/// </summary>
	void CheckForCameraStableOrNot()
	{
		if (!IsCameraLookOutChanged)
		{
			counterForCameraLookoutChecking ++;
			// Every count is divisible by 1, so this copy is taken on each counted frame and, at
			// frame 102, holds that frame's target.
			if (counterForCameraLookoutChecking % 1 == 0)
			{
				storedCameraLookout1 = cameraLookOut;
			}
			if (counterForCameraLookoutChecking % 101 == 0)
			{
				storedCameraLookout2 = cameraLookOut;
			}
			if (counterForCameraLookoutChecking % 102 == 0)
			{
				if (storedCameraLookout1 == storedCameraLookout2 || IsBreathingAdjustmentReallyCanStart)
				{
					IsCameraNotMovingAtAll = true;
					counterForCameraLookoutChecking = 0;
					
					// If breathing is already running, this re-arm changes nothing, because
					// AdjustForBreathing captures a new pivot only while
					// IsBreathingAdjustmentReallyCanStart is false.
					IsBreathingAdjustCanStart = true;
					breatingStartCounter = 0;
					
				}
				else
				{
					IsCameraNotMovingAtAll = false;
					counterForCameraLookoutChecking = 0;
				}
			}
		}
		else
		{
			// Any recent aim input restarts the 102-frame window from zero.
			IsCameraNotMovingAtAll = false;
			counterForCameraLookoutChecking = 0;
		}
	}
	
	
	private void SetZoomMaxValue()
	{
		// Gun 0 allows three zoom levels, gun 1 four and gun 2 five; any other number falls back
		// to three. If the gun changes while ZoomValue is above the new maximum, the next zoom
		// press resets it to 1.
		switch (localPlayerMaster.currentGunNumber)
		{
		case 0:
			ZoomMaxValue = 3;
			break;
		case 1:
			ZoomMaxValue = 4;
			break;
		case 2:
			ZoomMaxValue = 5;
			break;
			
		default:
			ZoomMaxValue = 3;
			break;
		}
	}
	
	private void MakeZoomButtonOff()
	{
		if (IsZoomButtonSelected)
		{
			// Holds the button flag for 25 frames after a press. This ignores repeat clicks in
			// OnGUI, and it is also the only window in which AdjustZoom recomputes the zoom base.
			zoomButtonOnCounter ++;
			if (zoomButtonOnCounter % 25 == 0)
			{
				zoomButtonOnCounter = 0;
				IsZoomButtonSelected = false;
			}
		}
		
	}
	
	private void MakeScreenTouchOff()
	{
		if (IsScreenTouchSelected)
		{
			// Same 25-frame timeout, applied to the touch flag.
			screenTouchOnCounter ++;
			if (screenTouchOnCounter % 25 == 0)
			{
				screenTouchOnCounter = 0;
				IsScreenTouchSelected = false;
			}
		}
		
	}
	
	private void MakeCameraLookOutChangeOff()
	{
		if (IsCameraLookOutChanged)
		{
			cameraLookOutChangeCounter ++;
			// The counter is not reset here; it stays at 101 until the next aim input sets it to
			// 0.
			if (cameraLookOutChangeCounter % 101 == 0)
			{
				IsCameraLookOutChanged = false;
			}
		}
		
	}
	
	
	private void SmoothLookAt()
	{
		
		// Turns instantly each frame, so any smoothness comes only from how gradually
		// cameraLookOut itself moves.
		transform.LookAt(cameraLookOut);
		
	}
	
	
	
	
	
	private void AdjustZoom()
	{
		if(IsZoomButtonSelected)
		{
			// Fractions of maxValue for levels 1 to 5; any other value acts as level 1.
			switch (ZoomValue)
			{
			case 1:
				tempZ = 0f;
				break;
			case 2:
				tempZ = 0.17857143f;
				break;
			case 3:
				tempZ = 0.26785714285714285714285714285714f;
				break;
			case 4:
				tempZ = 0.48214285714285714285714285714286f;
				break;
			case 5:
				tempZ = 0.53571428571428571428571428571429f;
				break;
				
			default:
				tempZ = 0f;
				break;
			}
			
			// Example: a start of (0,40,-100) at level 2 gives a base of about (0,40,-86.61).
			tempCameraZoomPos = cameraInitialPos + new Vector3(0f, 0f, tempZ*maxValue);
		}
		
		
		// The position follows the target sideways and vertically, 30 units below the target's y.
		// With target (0,40,0) and the base above, the goal is (0,10,-86.61).
		tempCameraFinalZoomPos = tempCameraZoomPos + new Vector3(cameraLookOut.x, cameraLookOut.y - 30f, 0f);
		
		
		
		
		// Moves at 10 units per second and stops once within 1 unit, so the camera settles near
		// the goal without jittering around it.
		if ( Vector3.Distance(transform.position, tempCameraFinalZoomPos) > 1f )
			transform.position = Vector3.MoveTowards(transform.position, tempCameraFinalZoomPos, 10*Time.deltaTime);

		
		
	}
	
	
	
	
	private void MoveByMouseNew()
	{
		
		// GetMouseButtonDown is true only on the press frame, so each click nudges the aim once
		// and holding the button adds nothing.
		if (Input.GetMouseButtonDown (0)) {
			
			// Dividing by rx and ry puts the pointer in the same layout units as
			// movementReferencePoint.
			MouseTouchButton = new Vector2(Input.mousePosition.x / rx, Input.mousePosition.y / ry);
			movementReferenceDistance = Vector2.Distance(MouseTouchButton,movementReferencePoint);
			
			Ray theRay = gameCamera.camera.ScreenPointToRay(Input.mousePosition);
			// The plane through the origin with normal -z is the z = 0 plane; the shift is applied
			// only when the click ray hits it.
			Plane normalPlane = new Plane(Vector3.back, new Vector3(0, 0, 0));
			float rayDistance;
			if (normalPlane.Raycast(theRay, out rayDistance))
			{
				WheretoLook = theRay.GetPoint(rayDistance);
				
				xDistance = MouseTouchButton.x - movementReferencePoint.x;
				yDistance = MouseTouchButton.y - movementReferencePoint.y;
				
				// Only clicks within 220 units left or right of the pad centre count; vertical
				// distance is not limited.
				if (Mathf.Abs (xDistance) < 220f )
				{
					// Example: a click 150 right of and 50 above the pad centre moves the target
					// by (+1.5, +0.5) before clamping.
					sampPoint = new Vector2 ( (xDistance/ 100f), ( yDistance/ 100f));
					xDistance = cameraLookOut.x + sampPoint.x;
					yDistance = cameraLookOut.y + sampPoint.y;
					cameraLookOut = new Vector3(Mathf.Clamp (xDistance,-camLRClamp, camLRClamp), Mathf.Clamp (yDistance,camBClamp, camTClamp),0);
					IsCameraLookOutChanged = true;
					cameraLookOutChangeCounter = 0;
				}
			}
		}
		
	}
	
	
	
	
	private void MoveByTouchNew()
	{
		if ( Input.touches.Length > 0 )
		{
			// Unlike the mouse path, each held touch is applied on every repaint, so a finger kept
			// off-centre keeps panning, and two touches add their shifts.
			for (int i = 0; i < Input.touches.Length; i++) 
			{
				oneTouch = Input.GetTouch (i);
				
				MouseTouchButton = new Vector2(oneTouch.position.x / rx, oneTouch.position.y / ry);
				movementReferenceDistance = Vector2.Distance(MouseTouchButton,movementReferencePoint);
				
				// While IsScreenTouchSelected is set, touches do not aim. Nothing sets it to true,
				// so this guard does not block anything.
				if (!IsScreenTouchSelected)
				{
					Ray theRay = gameCamera.camera.ScreenPointToRay(oneTouch.position);
					// This is also the z = 0 plane; the point (0,40,0) merely lies on it.
					Plane normalPlane = new Plane(Vector3.back, new Vector3(0, 40, 0));
					float rayDistance;
					if (normalPlane.Raycast(theRay, out rayDistance))
					{
						WheretoLook = theRay.GetPoint(rayDistance);
						
						
						
						xDistance = MouseTouchButton.x - movementReferencePoint.x;
						yDistance = MouseTouchButton.y - movementReferencePoint.y;
						
						if (Mathf.Abs (xDistance) < 220f )
						{
							// Near the centre, x uses the larger soft divisor for finer control,
							// while y always uses scalinFactor. Example at sensitivity 3: dx 80
							// gives 80/2500 = 0.032 per repaint, and dx 150 gives 150/2250 ≈
							// 0.067.
							if (Mathf.Abs (xDistance) < 100f)
							{
								sampPoint = new Vector2 ( (xDistance/ scalinSoftFactor), ( yDistance/ scalinFactor));
							}
							else
							{
								sampPoint = new Vector2 ( (xDistance/ scalinFactor), ( yDistance/ scalinFactor));
							}
							xDistance = cameraLookOut.x + sampPoint.x;
							yDistance = cameraLookOut.y + sampPoint.y;
							cameraLookOut = new Vector3(Mathf.Clamp (xDistance,-camLRClamp, camLRClamp), Mathf.Clamp (yDistance,camBClamp, camTClamp),0);
							IsCameraLookOutChanged = true;
							cameraLookOutChangeCounter = 0;
						}
					}
				}
			}
		}
	}
	
	
	
	
	
	private void AdjustForRecoil()
	{
		if (IsLocalRecoilEnabled)
		{
			
			// While the player can fire, the counter is held at 0, so the kick lasts as long as
			// that holds, plus ten more frames.
			if (localPlayerMaster.IsPlayerCanFire)
			{
				IsPlayerFiredReally = true;
				recoilOffCounter = 0;
			}
			
			if (IsPlayerFiredReally)
			{
				recoilOffCounter ++;
				
				// Each recoil frame moves the target 0.05 left and 0.05 up; one 11-frame burst
				// adds (-0.55, +0.55) before clamping. Recoil does not set IsCameraLookOutChanged.
				// While breathing is active, breathing rebuilds the target from its pivot each
				// frame, so only a single frame's 0.05 kick shows at a time.
				xRecoil = cameraLookOut.x - 0.05f;
				yRecoil = cameraLookOut.y + 0.05f;
				
				cameraLookOut = new Vector3(Mathf.Clamp (xRecoil,-camLRClamp, camLRClamp), Mathf.Clamp (yRecoil, camBClamp, camTClamp),0f);
				
				if (recoilOffCounter % 11 == 0)
				{
					IsPlayerFiredReally = false;
				}
			}
		}
	}
	
	
	
	
	
	
	private void AdjustForBreathing()
	{
		if(IsLocalBreathEnabled)
		{
			
			if (IsCameraNotMovingAtAll)
			{
				
				// Runs once per stable period: it stores the current target as the pivot and
				// starts the sway at 0, rising.
				if (IsBreathingAdjustCanStart && !IsBreathingAdjustmentReallyCanStart)
				{
					pivotCameraLookOut = cameraLookOut;
					yBreath = 0f;
					IsBreathingAdjustCanStart = false;
					IsYBreathIncreasing = true;
					IsBreathingAdjustmentReallyCanStart = true;
				}
				
				
				if (IsBreathingAdjustmentReallyCanStart)
				{
					// A triangle wave in steps of 0.04: from 0 it takes 38 frames to reach 1.5,
					// then about 76 frames to fall past -1.5, so a full cycle lasts about 150
					// frames.
					if (IsYBreathIncreasing)
					{
						yBreath = yBreath + 0.04f;
					}
					else
					{
						yBreath = yBreath - 0.04f;
					}
					
					if (yBreath >= yBreathMax)
					{
						IsYBreathIncreasing = false;
					}
					
					if (yBreath <= yBreathMin)
					{
						IsYBreathIncreasing = true;
					}
					
					
					
					yValueHere = pivotCameraLookOut.y + yBreath;
					// The x value stays at the pivot, so only the height moves, and the target is
					// rebuilt from the pivot each frame rather than accumulated.
					cameraLookOut = new Vector3(Mathf.Clamp (pivotCameraLookOut.x,-camLRClamp, camLRClamp), Mathf.Clamp (yValueHere, camBClamp, camTClamp),0f);
					
				}
				
			}
			
			else
			{
				// Any movement cancels the sway, and the next stable period captures a fresh
				// pivot.
				IsBreathingAdjustCanStart = false;
				IsBreathingAdjustmentReallyCanStart = false;
				breatingStartCounter = 0;
			}
			
		}
	}
	
	
	
	
	
	
	
	
	private void CalculateScreenSizeInWorldCoords()
	{
		// Takes viewport corners on the near clip plane; converting them to Vector2 drops z, and
		// the edge lengths are scaled by 1000.
		Vector2 bottomLeft = gameCamera.camera.ViewportToWorldPoint(new Vector3(0, 0, gameCamera.camera.nearClipPlane));
		Vector2 bottomRight = gameCamera.camera.ViewportToWorldPoint(new Vector3(1, 0, gameCamera.camera.nearClipPlane));
		Vector2 topRight = gameCamera.camera.ViewportToWorldPoint(new Vector3(1, 1, gameCamera.camera.nearClipPlane));
		worldScreenWidth = (bottomRight - bottomLeft).magnitude * 1000;
		worldScreenHeight = (topRight - bottomRight).magnitude * 1000;
	}
	
	
	
	void DrawPlane(Vector3 position, Vector3 normal) {
		
		Vector3 v3;
		
		// Crossing the normal with forward gives a vector lying in the plane; when the normal is
		// forward that product would be zero, so up is used instead.
		if (normal.normalized != Vector3.forward) {
			v3 = Vector3.Cross(normal, Vector3.forward).normalized * normal.magnitude;
		} else {
			v3 = Vector3.Cross(normal, Vector3.up).normalized * normal.magnitude;
		}
		
		// Corners come in opposite pairs around the position, and the second pair is the first
		// offset rotated about the normal. The lines appear only in the Scene view, with the red
		// ray showing the normal.
		var corner0 = position + v3;
		var corner2 = position - v3;
		var q = Quaternion.AngleAxis(1.57f, normal);
		v3 = q * v3;
		var corner1 = position + v3;
		var corner3 = position - v3;
		
		Debug.DrawLine(corner0, corner2, Color.green);
		Debug.DrawLine(corner1, corner3, Color.green);
		Debug.DrawLine(corner0, corner1, Color.green);
		Debug.DrawLine(corner1, corner2, Color.green);
		Debug.DrawLine(corner2, corner3, Color.green);
		Debug.DrawLine(corner3, corner0, Color.green);
		Debug.DrawRay(position, normal, Color.red);
	}
	
	
	
	
	
	
	private void AdjustSensitiveMarkRect()
	{
		
		
		// A higher sensitivity picks smaller divisors and so faster aiming, and the mark moves
		// about 44 units per step along the slider. Values outside 0 to 5 get the level-3
		// divisors, with the mark at the level-0 spot.
		switch (sensitiveValue)
		{
		case 0:
			sensitiveXPos = 15f;
			indexFloat = 0f;
			scalinFactor = 2800f;
			scalinSoftFactor = 3000f;
			break;
		case 1:
			scalinFactor = 2600f;
			scalinSoftFactor = 2800f;
			sensitiveXPos = 59f;
			indexFloat = 1f;
			break;
		case 2:
			scalinFactor = 2400f;
			scalinSoftFactor = 2650f;
			sensitiveXPos = 104f;
			indexFloat = 2f;
			break;
		case 3:
			scalinFactor = 2250f;
			scalinSoftFactor = 2500f;
			sensitiveXPos = 148f;
			indexFloat = 3f;
			break;
		case 4:
			scalinFactor = 2100f;
			scalinSoftFactor = 2300f;
			sensitiveXPos = 192f;
			indexFloat = 4f;
			break;
		case 5:
			scalinFactor = 2000f;
			scalinSoftFactor = 2150f;
			sensitiveXPos = 235f;
			indexFloat = 5f;
			break;
			
		default:
			scalinFactor = 2250f;
			scalinSoftFactor = 2500f;
			sensitiveXPos = 15f;
			indexFloat = 0f;
			break;
		}
		
		
		// The line grows with the level: at level 3 its width is 10 + 3*44 = 142.
		sensitiveMarkRect = new Rect( sensitiveXPos, 500f,50f, 50f);
		sensitiveLineRect = new Rect( 30, 450, 10 + (indexFloat * 44), 80f);
		
		
	}
	
	
	private void AdjustSensitiveMarkRectOld()
	{
		
		
		// Same table, but each divisor rises by 200 per gun number; level 3 with gun 2 gives 2650
		// and 2900.
		switch (sensitiveValue)
		{
		case 0:
			sensitiveXPos = 15f;
			indexFloat = 0f;
			scalinFactor = 2800f + 200*localPlayerMaster.currentGunNumber;
			scalinSoftFactor = 3000f + 200*localPlayerMaster.currentGunNumber;
			break;
		case 1:
			scalinFactor = 2600f + 200*localPlayerMaster.currentGunNumber;
			scalinSoftFactor = 2800f + 200*localPlayerMaster.currentGunNumber;
			sensitiveXPos = 59f;
			indexFloat = 1f;
			break;
		case 2:
			scalinFactor = 2400f + 200*localPlayerMaster.currentGunNumber;
			scalinSoftFactor = 2650f + 200*localPlayerMaster.currentGunNumber;
			sensitiveXPos = 104f;
			indexFloat = 2f;
			break;
		case 3:
			scalinFactor = 2250f + 200*localPlayerMaster.currentGunNumber;
			scalinSoftFactor = 2500f + 200*localPlayerMaster.currentGunNumber;
			sensitiveXPos = 148f;
			indexFloat = 3f;
			break;
		case 4:
			scalinFactor = 2100f + 200*localPlayerMaster.currentGunNumber;
			scalinSoftFactor = 2300f + 200*localPlayerMaster.currentGunNumber;
			sensitiveXPos = 192f;
			indexFloat = 4f;
			break;
		case 5:
			scalinFactor = 2000f + 200*localPlayerMaster.currentGunNumber;
			scalinSoftFactor = 2150f + 200*localPlayerMaster.currentGunNumber;
			sensitiveXPos = 235f;
			indexFloat = 5f;
			break;
			
		default:
			scalinFactor = 2250f + 200*localPlayerMaster.currentGunNumber;
			scalinSoftFactor = 2500f + 200*localPlayerMaster.currentGunNumber;
			sensitiveXPos = 15f;
			indexFloat = 0f;
			break;
		}
		
		
		sensitiveMarkRect = new Rect( sensitiveXPos, 500f,50f, 50f);
		sensitiveLineRect = new Rect( 30, 450, 10 + (indexFloat * 44), 80f);
		
		
	}
	
	
	
	
	
	
	private void OnGUI ()
	{
		// The rectangles and rx, ry must exist before the scale matrix is built from them; after
		// that, all rects are in 1920x1080 units.
		CalculateVariousRectangles ();
		GUI.matrix = Matrix4x4.TRS(Vector3.zero,Quaternion.identity,new Vector3(rx,ry,1f));
		CalculateScreenSizeInWorldCoords ();
		AdjustSensitiveMarkRect ();
		if (ZoomValue == 1)
		{
			// Each crosshair array holds three textures, so currentGunNumber must be 0 to 2 here.
			GUI.DrawTexture(crossHairsRect, gunCHTex[localPlayerMaster.currentGunNumber]);
		}
		else
		{
			GUI.DrawTexture(crossHairsRect, gunCHZTex[localPlayerMaster.currentGunNumber]);
		}
		GUI.DrawTexture (moveButRect, moveButton);
		
		// The button is tested before the flag, so it is drawn on every event; the flag then
		// ignores further clicks for 25 frames. Zoom counts up to the gun's maximum and wraps back
		// to 1.
		if (GUIButtonNewStyle(zoomTopRect, RightZoomButtonON())&& !IsZoomButtonSelected)
		{
			IsZoomButtonSelected = true;
			
			if (ZoomValue < ZoomMaxValue)
			{
				ZoomValue ++;
			}
			else
			{
				ZoomValue = 1;
			}
			zoomButtonOnCounter = 0;
			
			
		}
		
		
		// Aiming input is read inside OnGUI, which runs for several events per frame; only the
		// frame's repaint applies it, so one click or touch moves the aim once per frame.
		if (!localGameControllerMaster.IsGamePaused && Event.current.type == EventType.Repaint)
		{
			
			MoveByMouseNew ();
			MoveByTouchNew ();
			
		}
		
		
		
		
		
	}
	
	
	private Texture2D RightZoomButtonON()
	{
		// Picks the button face for the current level; a level above the gun's range shows
		// zoomTopButton1.
		switch (localPlayerMaster.currentGunNumber)
		{
		case 0:
			switch (ZoomValue)
			{
			case 1:
				return zoomTopButton1;
			case 2:
				return zoomTopButton2;
			case 3:
				return zoomTopButton3;
				
			default:
				return zoomTopButton1;
			}
			
		case 1:
			switch (ZoomValue)
			{
			case 1:
				return zoomTopButton1;
			case 2:
				return zoomTopButton2;
			case 3:
				return zoomTopButton3;
			case 4:
				return zoomTopButton4;
				
			default:
				return zoomTopButton1;
			}
			
		case 2:
			switch (ZoomValue)
			{
			case 1:
				return zoomTopButton1;
			case 2:
				return zoomTopButton2;
			case 3:
				return zoomTopButton3;
			case 4:
				return zoomTopButton4;
			case 5:
				return zoomTopButton5;
				
			default:
				return zoomTopButton1;
			}
			
		default:
			switch (ZoomValue)
			{
			case 1:
				return zoomTopButton1;
			case 2:
				return zoomTopButton2;
			case 3:
				return zoomTopButton3;
				
			default:
				return zoomTopButton1;
			}
		}
	}
	
	
	private bool GUIButtonNoButtonStyle(Rect localRect, Texture2D localTex)
	{
		// Invisible button; localTex is not drawn.
		return GUI.Button (localRect, "", "");
	}
	
	private bool GUIButtonNewStyle(Rect localRect, Texture2D localTex)
	{
		// Draws the face stretched to the rect, then places an empty-styled button over it to
		// catch the click.
		GUI.DrawTexture (localRect, localTex, ScaleMode.StretchToFill);
		return GUI.Button (localRect, "", "");
	}
	
	
	
	
	
	
	private void CalculateVariousRectangles ()
	{
		
		// Runs only when the screen size changes; the first call always runs because the cached
		// size starts at 0. Example: a 1280x720 screen gives rx = ry ≈ 0.667.
		if(currentWidth != Screen.width || currentHeight != Screen.height)
		{
			currentWidth = Screen.width;
			currentHeight = Screen.height;
			rx = Screen.width / nativeWidth;
			ry = Screen.height / nativeHeight;
			
			// Screen centre in layout units, which is (960, 540) at any resolution.
			zoomInReferencePoint = new Vector2 ( ( Screen.width*0.5f /rx) , ( Screen.height*0.5f /ry));
			sensitiveRect = new Rect ( 30, 450, 240f, 80f);
			sensitiveDummyRect = new Rect ( 30, 450, 240f, 120f);
			zoomTopRect = new Rect ( 600, 750, 180f, 180f);
			moveButRect = new Rect ( 60, 550, 500f, 500f);
			
			crossHairsRect = new Rect ( 0, 0, nativeWidth, nativeHeight);
			// GUI rects measure y from the top and pointer input from the bottom, so the pad
			// centre (310, 800) becomes (310, 280) to match MouseTouchButton.
			movementReferencePoint = new Vector2 (moveButRect.center.x, (nativeHeight - moveButRect.center.y));
			
		}
		
		
	}
	
	
	
	
}
