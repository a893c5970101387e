/*
 * Flies a helicopter from where it stands toward targetPosition and, once IsGoinToPickup is false,
 * back to originPosition, where it destroys itself and its main propeller. Nothing here clears
 * IsGoinToPickup, so the return leg starts only when that public flag is changed from outside.
 * Movement, rotation and the repeating rotor sound all halt while the game controller reports a
 * pause.
 */
using UnityEngine;

public class HeliControlScript : MonoBehaviour {

    public GameObject heliMainProp;
    public GameObject heliMiniProp;
    public AudioClip heliSound;

    private GameObject oneHeliMainProp;
    private GameObject oneHeliMiniProp;
    private int counterForHeliSound;
    private float sfxValue;
    private GameObject localGameController;
    private GameControllerMaster localGameControllerMaster;
    public Vector3 originPosition;
    public Vector3 targetPosition;


    private Vector3 rotationIncr = new Vector3(0, 0.1f, 0);
    private Vector3 localRotation;
    private bool IsPropellersStarted;
    public bool IsGoinToPickup;
    public bool IsReachedPickupPoint;
    public bool IsCivilianAssigned;
    public int RollNumber;

	void Awake () 
    {
        IsPropellersStarted = false;
        IsReachedPickupPoint = false;
        IsCivilianAssigned = false;
        IsGoinToPickup = true;

        // The saved SFX level is a whole number divided by 100, so 80 gives 0.8; with no saved
        // value GetInt returns 0 and the rotor is silent.
        sfxValue = PlayerPrefs.GetInt(HashIDs.SFXVolumeLevelStr) / 100.0f;
        localGameController = GameObject.FindGameObjectWithTag("GameController");
        localGameControllerMaster = localGameController.GetComponent<GameControllerMaster>();
        counterForHeliSound = 0;
	}
	

	void Update () 
    {
	    // The propeller is created on the first Update rather than in Awake, so it spawns at
	    // whatever originPosition holds by then; parenting makes it follow the body.
	    if(!IsPropellersStarted)
        {
            oneHeliMainProp = Instantiate(heliMainProp, originPosition, Quaternion.identity)as GameObject;
            oneHeliMainProp.transform.parent = transform;
            IsPropellersStarted = true;
        }

        if(!localGameControllerMaster.IsGamePaused)
        {
            counterForHeliSound++;
            // Plays the rotor clip every 201 unpaused frames, about 3.35 seconds at 60 frames a
            // second, and resets the count.
            if(counterForHeliSound%201 == 0)
            {
                AudioSource.PlayClipAtPoint(heliSound, transform.position, sfxValue);
                counterForHeliSound = 0;
            }

            if(IsGoinToPickup)
            {
                // Moves 5 units a second while turning 40 degrees a second about the vertical
                // axis.
                transform.position = Vector3.MoveTowards(transform.position, targetPosition, 5 * Time.deltaTime);
                transform.Rotate(Vector3.up * 40 * Time.deltaTime);
                // Arrival means within 0.5 units; the flag stays set while MoveTowards holds the
                // craft at the target.
                if(Vector3.Distance(transform.position,targetPosition) <= 0.5f)
                {
                    IsReachedPickupPoint = true;
                }


            }
            else
            {
                transform.position = Vector3.MoveTowards(transform.position, originPosition, 5 * Time.deltaTime);
                transform.Rotate(Vector3.up * 40 * Time.deltaTime);
                // The return ends within 0.2 units, a tighter test than the 0.5 used at pickup.
                if(Vector3.Distance(transform.position,originPosition) < 0.2f)
                {
                    Destroy(oneHeliMainProp);
                    Destroy(gameObject);
                }
            }
        }
	}

    void OnGUI()
    {

    }
}
