using UnityEngine;

public class BloodBaloonScript : MonoBehaviour {

    public GameObject minBloodPool;      // The min blood pool that gets stored when it is blasted

    public AudioClip birthSound;
    public AudioClip blastSound;
    public AudioClip vanishSound;

    public bool IsBloodBaloonBlasted;      // A Flag to start when an animal din Vicinity
									    // of the BloodBaloon.
	// The following ones are those to handle the logic of BloodBaloon generation 
	// and disappear.
	private int NoOfBloodBaloons;               // No of BloodBaloon gets generated during the level.
	private int NoOfBloodBaloonsThatGenerated;  // No of BloodBaloon Generated.


	// GUIStyle for the sample font
	private GUIStyle customStyle1;
	
	private float sfxValue;

    private int birthCounter;

    private GameObject localGameController;
    private GameControllerMaster localGameControllerMaster;



    // Use this for initialization
    void Awake ()
    {
        IsBloodBaloonBlasted = false;

        // Random.Range with ints excludes the upper bound, so this picks 3 to 7.
        NoOfBloodBaloons = Random.Range(3, 8);
        NoOfBloodBaloonsThatGenerated = 0;

        birthCounter = 0;


		customStyle1 = new GUIStyle();
		
		customStyle1.fontSize = 40;
		
		customStyle1.normal.textColor = Color.white;


        // The stored SFX level is an int percentage; dividing by 100f maps it to the 0..1 volume
        // PlayClipAtPoint expects, e.g. 80 gives 0.8.
        sfxValue = (PlayerPrefs.GetInt(HashIDs.SFXVolumeLevelStr)) / 100f;

        // Requires an object tagged GameController with a GameControllerMaster in the scene;
        // without one, the GetComponent call throws.
        localGameController = GameObject.FindGameObjectWithTag("GameController");
        localGameControllerMaster = localGameController.GetComponent<GameControllerMaster>();


        AudioSource.PlayClipAtPoint(birthSound, transform.position, sfxValue);


    }




    // To get a random Vector which is at some range from the character's current position.
    private Vector3 GetAVecInCircularDistance(Vector3 centerPoint, float distance)
    {
        Vector2 v1 = new Vector2(centerPoint.x, centerPoint.z);
        
        Vector2 v2 = Random.insideUnitCircle * distance + v1;
       
        return new Vector3(v2.x, 3f, v2.y);
    }


	
	// Update is called once per frame
	void Update ()
    {
        // Play with the counter.
        if (IsBloodBaloonBlasted)
        {
            Instantiate(minBloodPool, transform.position, Quaternion.identity);

            AudioSource.PlayClipAtPoint(blastSound, transform.position, sfxValue / 3f);

            Destroy(gameObject);
        }


        // The lifetime counter only advances while unpaused, so pausing never ages the balloon.
        if (!localGameControllerMaster.IsGamePaused)
        {
            birthCounter++;

            // Counted in frames, not seconds: the balloon vanishes on its 1001st unpaused frame,
            // so real lifetime depends on frame rate.
            if (birthCounter % 1001 == 0)
            {

                // Vanish Sound
                AudioSource.PlayClipAtPoint(vanishSound, transform.position, sfxValue / 3f);


                Destroy(gameObject);
            }

        }



	
	}


    void OnGUI()
    {
    }

}
