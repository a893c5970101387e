/*
 * Follows the Player-tagged object from directly above at cameraHeight and aims at it. The height
 * first settles from 48 to 40 at 0.4 per frame, which takes 20 frames. Setting zoomOutOnce starts
 * a climb to 60, after which the height drops back to 40. Position updates stop while
 * GameControllerMaster reports the game paused, but the camera still turns toward the player.
 */
using UnityEngine;

public class CameraControlLevel2 : MonoBehaviour
{
	private Transform player;
	private Vector3 relCameraPos;
	private float relCameraPosMag;
	public float smooth = 1.5f;
	private Vector3 newPos;
	private GameObject localGameController;
	private GameControllerMaster localGameControllerMaster;


	private Vector3 cameraHeight;

	private Vector3 cameraInitialHeight=new Vector3(0f,48f,0f);
	private Vector3 cameraMiddleHeight=new Vector3(0f,60f,0f);
	private Vector3 cameraFinalHeight=new Vector3(0f,40f,0f);

	private Vector3 cameraHeightDropVec=new Vector3(0f,0.4f,0f);
	private Vector3 cameraHeightRiseVec=new Vector3(0f,0.2f,0f);

	public bool zoomOutOnce;
	public bool IsZoomCanStart;
	public bool IsZoomEnded;

	void Awake()
	{
		// Requires objects tagged Player and GameController to exist at Awake, since both are read
		// without null checks.
		player = GameObject.FindGameObjectWithTag ("Player").transform;
		localGameController=GameObject.FindGameObjectWithTag("GameController");
		localGameControllerMaster=localGameController.GetComponent<GameControllerMaster>();
		relCameraPos = transform.position - player.position;
		relCameraPosMag = relCameraPos.magnitude - 0.5f;
		cameraHeight = cameraInitialHeight;
		zoomOutOnce = false;
		IsZoomEnded = true;
		IsZoomCanStart = false;
	}

	void Update()
	{
		if((zoomOutOnce==true) && (IsZoomCanStart==false))
		{
			IsZoomCanStart=true;
			IsZoomEnded=false;
			zoomOutOnce=false;
		}

		if(IsZoomCanStart==true)
		{
			// Heights only rise here: from 40, reaching within 0.3 of 60 takes about 99 frames at
			// 0.2 per frame.
			if(cameraHeight.y<cameraMiddleHeight.y)
			{
				cameraHeight+=cameraHeightRiseVec;
			}

			if(Mathf.Abs(cameraHeight.y-cameraMiddleHeight.y)<0.3f)
			{
				IsZoomCanStart=false;
				IsZoomEnded=true;
			}
		}

		// After a zoom ends near 60, this drop brings the height back to 40 in about 50 frames.
		if((IsZoomEnded==true) && (cameraHeight.y>cameraFinalHeight.y))
		{
			cameraHeight-=cameraHeightDropVec;
		}

		newPos = player.position + cameraHeight;

		if(localGameControllerMaster.IsGamePaused==false)
		{
			transform.position=newPos;
		}

		SmoothLookAt();

	}

	void SmoothLookAt ()
	{
		transform.LookAt(player.position);

	}

	void OnGUI()
	{

	}
}
