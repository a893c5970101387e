using UnityEngine;

/// <summary>
/// Countdown of a timed level: guiTime starts at the controller's TimerMaxLimit, runs down while
/// the game is not paused, is shown in seconds, and at 0 marks the time limit expired.
/// </summary>
public class TimerObjectScript : MonoBehaviour {
	
	public Texture2D timerTex;
	public float guiTime;
	private bool IsTimerStarted;
	private GameObject localGameController;
	private GameControllerMaster localGameControllerMaster;
	private GUIStyle customStyle1;
	
	private float nativeWidth = 1920f;
	private float nativeHeight = 1080f;
	private Rect timerRect = new Rect(760, 20, 400, 90);
	private Rect timerTxtRect = new Rect(1050, 40, 100, 60);
	
	void Awake () {
		IsTimerStarted = false;
		localGameController = GameObject.FindGameObjectWithTag("GameController");
		localGameControllerMaster = localGameController.GetComponent<GameControllerMaster>();
		
		customStyle1 = new GUIStyle();
		customStyle1.fontStyle = FontStyle.Bold;
		customStyle1.normal.textColor = Color.yellow;
		customStyle1.fontSize = 50;
	}
	
	void Update () {
		if(!IsTimerStarted && localGameControllerMaster.IsFirstInfoGotLoaded){
			guiTime = localGameControllerMaster.TimerMaxLimit;
			IsTimerStarted = true;
		}
		// The clock stops once the level's tasks are done, so the time bonus keeps its value.
		if(IsTimerStarted && localGameControllerMaster.IsTimerPresentForThisLevel && !localGameControllerMaster.IsGamePaused
		   && !localGameControllerMaster.IsAllLevelTasksAreDone && !localGameControllerMaster.IsTimeLimitExpired){
			guiTime -= Time.deltaTime;
			if(guiTime <= 0){
				guiTime = 0;
				localGameControllerMaster.IsTimeLimitExpired = true;
			}
		}
	}
	
	void OnGUI () {
		float rx = Screen.width / nativeWidth;
		float ry = Screen.height / nativeHeight;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(rx, ry, 1));
		
		if(IsTimerStarted && localGameControllerMaster.IsTimerPresentForThisLevel){
			GUI.DrawTexture(timerRect, timerTex);
			GUI.Box(timerTxtRect, ((int)guiTime).ToString(), customStyle1);
		}
	}
}
