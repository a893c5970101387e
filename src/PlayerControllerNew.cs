using UnityEngine;

/// <summary>
/// The sniper: three guns with their cartridges and loaded bullets, read from the keys the game
/// controller saves. The fire button shoots a bullet from the camera toward its look-out point; the
/// gun button steps to the next bought gun.
/// </summary>
public class PlayerControllerNew : MonoBehaviour {
	
	public GameObject oneBullet;
	public Texture2D fireButton;
	public Texture2D gunButton;
	public AudioClip fireSound;
	
	public bool[] IsBoughtGuns = new bool[3];
	public int[] Catridges = new int[3];
	public int[] CurrentBullets = new int[3];
	public int currentGunNumber;
	
	/// <summary>
	/// True for the frame a shot is fired; the camera's recoil reads it.
	/// </summary>
	public bool IsPlayerCanFire;
	private bool IsFireRequested;
	private int BulletsPerCatridge = 10;
	
	private GameObject localCamera;
	private CameraControlScriptNew localCameraControl;
	private GameObject localGameController;
	private GameControllerMaster localGameControllerMaster;
	private GUIStyle customStyle1;
	
	private float nativeWidth = 1920f;
	private float nativeHeight = 1080f;
	private Rect fireButRect = new Rect(1500, 650, 300, 300);
	private Rect gunButRect = new Rect(1200, 850, 200, 150);
	private Rect bulletsTxtRect = new Rect(1550, 960, 200, 60);
	
	void Awake () {
		IsBoughtGuns[0] = bool.Parse(PlayerPrefs.GetString(HashIDs.IsGun1BoughtStr));
		IsBoughtGuns[1] = bool.Parse(PlayerPrefs.GetString(HashIDs.IsGun2BoughtStr));
		IsBoughtGuns[2] = bool.Parse(PlayerPrefs.GetString(HashIDs.IsGun3BoughtStr));
		
		Catridges[0] = PlayerPrefs.GetInt(HashIDs.Gun1ClipsStr);
		Catridges[1] = PlayerPrefs.GetInt(HashIDs.Gun2ClipsStr);
		Catridges[2] = PlayerPrefs.GetInt(HashIDs.Gun3ClipsStr);
		
		CurrentBullets[0] = PlayerPrefs.GetInt(HashIDs.Gun1LeftBulletsStr);
		CurrentBullets[1] = PlayerPrefs.GetInt(HashIDs.Gun2LeftBulletsStr);
		CurrentBullets[2] = PlayerPrefs.GetInt(HashIDs.Gun3LeftBulletsStr);
		
		currentGunNumber = 0;
		IsPlayerCanFire = false;
		IsFireRequested = false;
		
		localCamera = GameObject.FindGameObjectWithTag("MainCamera");
		localCameraControl = localCamera.GetComponent<CameraControlScriptNew>();
		localGameController = GameObject.FindGameObjectWithTag("GameController");
		localGameControllerMaster = localGameController.GetComponent<GameControllerMaster>();
		
		customStyle1 = new GUIStyle();
		customStyle1.fontSize = 40;
		customStyle1.normal.textColor = Color.white;
	}
	
	void Update () {
		IsPlayerCanFire = false;
		if(IsFireRequested){
			IsFireRequested = false;
			FireOneBullet();
		}
	}
	
	/// <summary>
	/// An empty gun first loads a cartridge, if one is left; a loaded gun fires one bullet.
	/// </summary>
	void FireOneBullet () {
		if(CurrentBullets[currentGunNumber] <= 0 && Catridges[currentGunNumber] > 0){
			Catridges[currentGunNumber]--;
			CurrentBullets[currentGunNumber] = BulletsPerCatridge;
		}
		if(CurrentBullets[currentGunNumber] > 0){
			GameObject bullet = (GameObject)Instantiate(oneBullet, localCamera.transform.position, Quaternion.identity);
			BulletMovement bulletControl = bullet.GetComponent<BulletMovement>();
			// Not normalised, as the nets are fired: the bullet's speed grows with the aim distance.
			bulletControl.bulletDirection = localCameraControl.cameraLookOut - localCamera.transform.position;
			bulletControl.GunType = currentGunNumber;
			bulletControl.targetPosition = localCameraControl.cameraLookOut;
			CurrentBullets[currentGunNumber]--;
			IsPlayerCanFire = true;
			AudioSource.PlayClipAtPoint(fireSound, transform.position);
		}
	}
	
	void ChangeToNextBoughtGun () {
		for(int i = 1; i <= 3; i++){
			int gunNumber = (currentGunNumber + i) % 3;
			if(IsBoughtGuns[gunNumber]){
				currentGunNumber = gunNumber;
				return;
			}
		}
	}
	
	void OnGUI () {
		float rx = Screen.width / nativeWidth;
		float ry = Screen.height / nativeHeight;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(rx, ry, 1));
		
		if(GUIButtonNewStyle(fireButRect, fireButton) && !localGameControllerMaster.IsGamePaused){
			IsFireRequested = true;
		}
		if(GUIButtonNewStyle(gunButRect, gunButton) && !localGameControllerMaster.IsGamePaused){
			ChangeToNextBoughtGun();
		}
		GUI.Box(bulletsTxtRect, CurrentBullets[currentGunNumber].ToString() + " / " + Catridges[currentGunNumber].ToString(), customStyle1);
	}
	
	bool GUIButtonNewStyle(Rect localRect, Texture2D localTex) {
		GUI.DrawTexture(localRect, localTex, ScaleMode.StretchToFill);
		return GUI.Button(localRect, string.Empty, string.Empty);
	}
}
