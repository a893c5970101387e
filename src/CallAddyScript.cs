using UnityEngine;

public class CallAddyScript : MonoBehaviour {

    public GameObject AddyObject;

    private GameObject localGameController;
    private GameControllerMaster localGameControllerMaster;

    private GameObject localAddy;

    // GUIStyle for the sample font
    private GUIStyle customStyle1;

    private int callAddyCounter1;



    // For the adaptation to any resolution
    // Define the standard resolution the game is developed on
    private float nativeWidth = 1920f;
    private float nativeHeight = 1080f;

    // Use this for initialization
    void Awake()
    {
        callAddyCounter1 = 0;

        customStyle1 = new GUIStyle();

        customStyle1.fontSize = 50;

		customStyle1.fontStyle = FontStyle.Bold;

        customStyle1.normal.textColor = Color.white;


        localGameController = GameObject.FindGameObjectWithTag("GameController");
        localGameControllerMaster = localGameController.GetComponent<GameControllerMaster>();
    }

    // Update is called once per frame
    void Update()
    {
        // Spawns at most one ad object per request: IsTheAdGotInvoked is set right after, so it
        // stays false only until this frame.
        if ((localGameControllerMaster.IsTimeForAd == true) && (localAddy == null) && (localGameControllerMaster.IsTheAdGotInvoked == false))
        {
            localAddy = (GameObject)Instantiate(AddyObject, transform.position, Quaternion.identity);


            localGameControllerMaster.IsTheAdGotInvoked = true;

            callAddyCounter1++;
        }


        // The destroy request is consumed here and cleared even when no ad object exists.
        if (localGameControllerMaster.IsTimeForDestroyCaddy)
        {
            if (localAddy != null)
            {
                Destroy(localAddy);
            }

            localGameControllerMaster.IsTimeForDestroyCaddy = false;
        }


    } // void Update ()


    void OnGUI()
    {
    }
}
