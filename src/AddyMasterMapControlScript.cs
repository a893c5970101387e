/*
 * Loads one interstitial ad when the scene starts and shows it on the first frame it reports
 * loaded. Start finds the tagged game controller, clears every status flag, builds the
 * interstitial, hooks each ad event to a flag, and then sends the request. Update polls IsLoaded
 * and shows the ad through a one-way latch. OnDestroy releases the native ad with the object. The
 * event handlers only record the ad's lifecycle in these private fields and do not change what
 * Update does.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class AddyMasterMapControlScript : MonoBehaviour {

    InterstitialAd interstitial1;
    private GameObject localGameController;
    private GameControllerMaster localGameControllerMaster;
    private GUIStyle customStyle1;


    private string deviceID = "YOUR_TEST_DEVICE_ID";
    private static string MY_AD_UNIT1 = "YOUR_BANNER_AD_UNIT_ID";
    private static string MY_AD_UNIT2 = "YOUR_INTERSTITIAL_AD_UNIT_ID";

    private int counter1;
    private bool IsIntLoaded;
    private bool IsIntOpened;
    private bool IsIntClosing;
    private bool IsIntClosed;
    private bool IsIntLeft;
    private bool IsInterstitialShown;
    private bool IsItFailedToLoad;
    private string failedMsg;

	void Start () 
    {
        customStyle1 = new GUIStyle();
        customStyle1.fontSize = 30;
        customStyle1.normal.textColor = Color.white;

        // FindGameObjectWithTag returns null when nothing carries the GameController tag, and
        // GetComponent on the next line would then throw, so the scene needs one.
        localGameController = GameObject.FindGameObjectWithTag("GameController");
        localGameControllerMaster = localGameController.GetComponent<GameControllerMaster>();
        counter1 = 0;
        IsIntLoaded = false;
        IsIntOpened = false;
        IsIntClosing = false;
        IsIntClosed = false;
        IsIntLeft = false;
        IsInterstitialShown = false;
        IsItFailedToLoad = false;
        failedMsg = string.Empty;

        // Handlers are attached before LoadAd below so that no event raised by that load is
        // missed.
        interstitial1 = new InterstitialAd(MY_AD_UNIT2);
        interstitial1.AdLoaded += delegate(object sender, System.EventArgs args)
        {
            IsIntLoaded = true;
        };

        interstitial1.AdFailedToLoad += delegate(object sender, AdFailedToLoadEventArgs args)
            {
            IsItFailedToLoad = true;
            // failedMsg keeps the error text from the failed load alongside the flag.
            failedMsg = args.Message;
        };

        interstitial1.AdOpened += delegate(object sender, System.EventArgs args)
        {
            IsIntOpened = true;
        };

        interstitial1.AdClosing += delegate(object sender, System.EventArgs args)
        {
            IsIntClosing = true;
        };

        interstitial1.AdClosed += delegate(object sender, System.EventArgs args)
        {
            IsIntClosed = true;
        };


        interstitial1.AdLeftApplication += delegate(object sender, System.EventArgs args)
        {
            IsIntLeft = true;
        };

        // A plain request with no extra settings; since Start runs once per instance, each scene
        // visit loads one ad.
        AdRequest request = new AdRequest.Builder().Build();
        interstitial1.LoadAd(request);

	}
	
	// Update is called once per frame
	void Update () 
    {
        // IsInterstitialShown latches after the first show, so the ad is shown once even though
        // IsLoaded stays true.
        if (interstitial1.IsLoaded() && !IsInterstitialShown)
        {
            IsInterstitialShown = true;
            interstitial1.Show();
        }
       
	}

    void OnGUI()
    {


    }

    // The native interstitial goes with this object, so no scene visit leaves one behind.
    void OnDestroy()
    {
        // Guards the case where Start never ran and interstitial1 was never built.
        if (interstitial1 != null)
            interstitial1.Destroy();
    }
}
