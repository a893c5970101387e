/*
 * Reacts to the player coming within 10 units. If the key is collected, it sets
 * IsCageRemovedByKey, plays its sound and destroys itself. Without the key, it plays the sound and
 * spawns one warning at the cage. Another warning can spawn only after the player has moved 16 or
 * more units away, so the gap between the two radii stops repeats while the player lingers near
 * the edge.
 */
using UnityEngine;

public class CageControlScript : MonoBehaviour 
{

	public GameObject KeyWarningObject;

	public bool IsKeyWarningGenerated;
	public bool CanKeyWarningObjectTakeBirth;
	public AudioClip cageVanishSound;
	private Vector3 KeyWarningObjectPosition;

	private GameObject localPlayer;
	private GameObject localgameControllerObject;
	private GameControllerMaster localGameControllerMaster;

	void Awake () 
	{
		localPlayer = GameObject.FindGameObjectWithTag ("Player");
		SetTheGameController ();
	}

	void SetTheGameController()
	{
		localgameControllerObject = GameObject.FindGameObjectWithTag ("GameController");
		if(localgameControllerObject != null)
		{
			localGameControllerMaster = localgameControllerObject.GetComponent<GameControllerMaster> ();
		}
	}
	
	void Update ()
	{
		if(Vector3.Distance(localPlayer.transform.position,transform.position)<=10f)
		{
			if(localGameControllerMaster.IsKeyCollected)
			{
				localGameControllerMaster.IsCageRemovedByKey=true;
				// Destroy is deferred until the end of the frame, so transform.position is still
				// readable for the sound on the next line.
				Destroy(gameObject);
				AudioSource.PlayClipAtPoint(cageVanishSound, transform.position);
			} else if(CanKeyWarningObjectTakeBirth==false)
			{
				CanKeyWarningObjectTakeBirth=true;
				KeyWarningObjectPosition=transform.position;
				AudioSource.PlayClipAtPoint(cageVanishSound, transform.position);
			}
		}

		if(Vector3.Distance(localPlayer.transform.position,transform.position)>=16f && (CanKeyWarningObjectTakeBirth==true))
		{
			CanKeyWarningObjectTakeBirth=false;
			IsKeyWarningGenerated=false;
		}

		RegenerateAndUpdateKeyWarningObject ();
	}

	void RegenerateAndUpdateKeyWarningObject()
	{
		// IsKeyWarningGenerated allows only one warning per approach until the far-distance reset
		// clears it.
		if((CanKeyWarningObjectTakeBirth==true) && (IsKeyWarningGenerated==false))
		{
			Instantiate(KeyWarningObject,KeyWarningObjectPosition ,Quaternion.identity);
			IsKeyWarningGenerated=true;
		}
	}
}
