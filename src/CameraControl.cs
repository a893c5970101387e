/*
 * Places the camera straight above playerPosition at cameraHeight and aims it there.
 * playerPosition is set to zero in Awake and nothing in this class changes it, so the camera
 * frames the world origin. Setting zoomOutOnce from outside starts a move toward height 60, where
 * the height then stays.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour
{
	private Transform player;
	private Vector3 relCameraPos;
	private float relCameraPosMag;
	public float smooth = 1.5f;
	private Vector3 newPos;
	private Vector3 cameraHeight;

	private Vector3 cameraInitialHeight=new Vector3(0f,250f,0f);
	private Vector3 cameraMiddleHeight=new Vector3(0f,60f,0f);
	private Vector3 cameraFinalHeight=new Vector3(0f,190f,0f);

	private Vector3 cameraHeightDropVec=new Vector3(0f,0.4f,0f);
	private Vector3 cameraHeightRiseVec=new Vector3(0f,0.2f,0f);

	public bool zoomOutOnce;
	public bool IsZoomCanStart;
	public bool IsZoomEnded;

	private Vector3 playerPosition;

	void Awake()
	{
		playerPosition=Vector3.zero;
		// Starting at 250 with IsZoomEnded true, the height drops 0.4 per frame to 190, about 150
		// frames, unless a zoom begins first.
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
			
		if(IsZoomCanStart)
		{
			// The height moves toward the middle height 60, rising 0.2 or dropping 0.4 a frame;
			// the zoom ends within 0.3 of 60.
			if(cameraHeight.y<cameraMiddleHeight.y)
			{
				cameraHeight+=cameraHeightRiseVec;
			}
			else
			{
				cameraHeight-=cameraHeightDropVec;
			}

			if(Mathf.Abs(cameraHeight.y-cameraMiddleHeight.y)<0.3f)
			{
				IsZoomCanStart=false;
				IsZoomEnded=true;
			}
		}

		// Once a zoom ends near 60 this never fires again, since 60 is below 190.
		if((IsZoomEnded==true) && (cameraHeight.y>cameraFinalHeight.y))
		{
			cameraHeight-=cameraHeightDropVec;
		}
		newPos =playerPosition+cameraHeight;

		transform.position=newPos;
		SmoothLookAt();
 
	}
			
	void SmoothLookAt ()
	{
		transform.LookAt(playerPosition);
	
	}

	void OnGUI()
	{
	
	}
}
