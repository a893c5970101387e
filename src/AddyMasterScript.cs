/*
 * Keeps one persistent banner ad at the top of the screen across scenes and blinks it on a frame
 * counter. Awake uses the static keptAddyMaster to enforce a single surviving instance. Start
 * builds a smart banner, attaches empty handlers to its events and requests an ad through
 * RequestBanner. Update then hides and shows the banner by counting frames.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class AddyMasterScript : MonoBehaviour {

   
    private BannerView bannerView;
    private GUIStyle customStyle1;


    private string deviceID;
    private static string MY_AD_UNIT1 = "YOUR_BANNER_AD_UNIT_ID";
    private static string MY_AD_UNIT2 = "YOUR_INTERSTITIAL_AD_UNIT_ID";
    private GameObject localGameController;
    private GameControllerMaster localGameControllerMaster;
    private GameObject localShopMaster;
    private ShoppingScript localShopMasterController;

    private int counterForBannerShow;
    private bool IsBannerIsShowing;
    /// <summary>
    /// Static, so it outlives any one scene and marks the kept instance; it is set once and never
    /// cleared here.
    /// </summary>
    private static AddyMasterScript keptAddyMaster;

	void Awake () 
    {
        // Survives scene loads, so a single banner carries across scenes; the copy that a
        // reloaded title scene brings removes itself.
        if (keptAddyMaster != null)
        {
            Destroy(gameObject);
            return;
        }
        keptAddyMaster = this;
        DontDestroyOnLoad(transform.gameObject);        
	}
	

	void Start () 
    {
        counterForBannerShow = 0;
        IsBannerIsShowing = true;
        customStyle1 = new GUIStyle();
        customStyle1.fontSize = 30;
        customStyle1.normal.textColor = Color.white;


        string adID = "INSERT_YOUR_ANDROID_AD_UNIT_HERE";
        AdSize adSize = new AdSize(600, 150);
        
        // AdSize.SmartBanner lets the library size the banner to the device width, docked at the
        // top edge.
        bannerView = new BannerView(MY_AD_UNIT1, AdSize.SmartBanner, AdPosition.Top);

        bannerView.AdLoaded += delegate(object sender, System.EventArgs args)
        {   
        };

        bannerView.AdFailedToLoad += delegate(object sender, AdFailedToLoadEventArgs args)
        {
        };

        bannerView.AdOpened += delegate(object sender, System.EventArgs args)
        {
        };

        bannerView.AdClosing += delegate(object sender, System.EventArgs args)
        {
        };

        bannerView.AdClosed += delegate(object sender, System.EventArgs args)
        {
        };

        bannerView.AdLeftApplication += delegate(object sender, System.EventArgs args)
        {
        };

        RequestBanner();
	}

    /// <summary>
    /// Sends a plain request to the banner, so it must run after Start has created bannerView.
    /// </summary>
    void RequestBanner()
    {
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
    }

	void Update () 
    {
	
        // Counting frames, the banner hides at 501 and reappears at 701, where the count resets;
        // each cycle shows it for about 501 frames and hides it for 200, and since the count never
        // passes 701 the 501 test fires once a cycle.
        counterForBannerShow++;
        if(counterForBannerShow%501 == 0)
        {
            bannerView.Hide();
        }
        if (counterForBannerShow % 701 == 0)
        {
            bannerView.Show();
            counterForBannerShow = 0;
        }
	}

    void OnGUI()
    {
    }
}
