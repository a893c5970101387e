using UnityEngine;

/// <summary>
/// Draws popup banners for double headshots and time bonuses and awards their score once the
/// banner's frame window ends.
/// </summary>
public class BonusControlObject : MonoBehaviour
{
    public Texture2D doubleHeadButton;
    public Texture2D comboBonusButton;
    public Texture2D timeBonusButton;

    public AudioClip doubleHeadBonusSound;
    public AudioClip timeBonusSound;

    

    /// <summary>
    /// Set from outside; this script clears it after 151 frames.
    /// </summary>
    public bool IsHeadShotHappened;  // TO check whether there was a headShot happened very recently.
    public int NoOfHeadShots;        // TO check how many headshots happened in a small time window.

    private bool IsDoubleHeadShotHappened;
    private bool IsSingleHeadShotEffectCanStart;
    private bool IsDoubleHeadShotEffectCanStart;

    public bool IsTimeBonusHappened;
    public int TimeBonusValue;
    private bool IsTimerBonusEffectCanStart;
    private int timerBonusCounter;


    // For the adaptation to any resolution
    // Define the standard resolution the game is developed on
    private float nativeWidth = 1920f;
    private float nativeHeight = 1080f;

    private Rect bbButtNormalRect;
    private Rect bbButtRect;
    private int counterForEffect;

    private float currentWidth;
    private float currentHeight;

    /// <summary>
    /// Never reset once set, so the grow effect happens only once for this object's lifetime.
    /// </summary>
    private bool IsPopupDone;

    private GameObject localGameController;
    private GameControllerMaster localGameControllerMaster;

    private bool IsEffectSoundPlayed;
    private float sfxValue;


    // GUIStyle for the sample font
    private GUIStyle customStyle1;

    private int headShotCounter;
    private int doubleShotCounter;
    


    // Use this for initialization
    void Awake()
    {
        sfxValue = (PlayerPrefs.GetInt(HashIDs.SFXVolumeLevelStr)) / 100f;
        IsEffectSoundPlayed = false;


        localGameController = GameObject.FindGameObjectWithTag("GameController");
        localGameControllerMaster = localGameController.GetComponent<GameControllerMaster>();


        customStyle1 = new GUIStyle();
		
		customStyle1.fontSize = 40;

        customStyle1.fontStyle = FontStyle.Bold;
		
		customStyle1.normal.textColor = Color.white;

		
        IsHeadShotHappened = false;
        NoOfHeadShots = 0;
        IsSingleHeadShotEffectCanStart = false;
        IsDoubleHeadShotEffectCanStart = false;
        IsDoubleHeadShotHappened = false;

        counterForEffect = 0;

        IsPopupDone = false;


    }

    // To check whether there was a scope for effects for bonus stuff.
    // If yes generate it accordingly.
    void Update()
    {

        // IsTimeBonusHappened
        if ((IsTimeBonusHappened == true) && (IsTimerBonusEffectCanStart == false))
        {
            timerBonusCounter = 0;

            // Resetting rect to orig one.
            bbButtRect = bbButtNormalRect;


            IsTimerBonusEffectCanStart = true;
            IsEffectSoundPlayed = false;
        }



        // IsHeadShotHappened
        if (IsHeadShotHappened == true)
        {

            // Two or more headshots inside the 151-frame window count as a double; the flag stops
            // it retriggering each frame.
            if ((NoOfHeadShots >= 2) && (IsDoubleHeadShotHappened == false))
            {
                IsDoubleHeadShotHappened = true;
                IsEffectSoundPlayed = false;
            }


            if (IsSingleHeadShotEffectCanStart == false)
            {
               

                headShotCounter = 0;

                IsSingleHeadShotEffectCanStart = true;
            }
        }

		MakeHeadShotButtonOff();

        MakeTimerBonusButtonOff();

    } // void Update()

    private void DoWhenDoubleHeadShotHappens()
    {
        if ((IsDoubleHeadShotHappened == true) && (IsDoubleHeadShotEffectCanStart == false))
        {
            doubleShotCounter = 0;
            IsEffectSoundPlayed = false;

            // Till the bonus is on, we will keep the button where it was intended.
            bbButtRect = bbButtNormalRect;


            IsDoubleHeadShotEffectCanStart = true;
        }
        
    }

    private void MakeTimerBonusButtonOff()
    {

        if (IsTimeBonusHappened == true)
        {
            timerBonusCounter++;

            // The time bonus banner lasts 101 frames, then TimeBonusValue is added to the score
            // once.
            if (timerBonusCounter % 101 == 0)
            {

                IsTimeBonusHappened = false;

                IsTimerBonusEffectCanStart = false;

                IsEffectSoundPlayed = false;

                // Give a bonus score and increase the points also.
                localGameControllerMaster.AddScore(TimeBonusValue);
            }
        }
    }


	// To control the headShotBonus Load off.
	private void MakeHeadShotButtonOff()
	{
		if (IsHeadShotHappened == true)
		{
			headShotCounter++;
			
			// The headshot window closes at frame 151 and clears the count, so a double must be
			// reached before then; a double still waiting to pay keeps its count.
			if (headShotCounter % 151 == 0)
			{
				IsHeadShotHappened = false;
                if (IsDoubleHeadShotHappened == false)
                    NoOfHeadShots = 0;

                IsSingleHeadShotEffectCanStart = false;
            }
        }
        if (IsDoubleHeadShotHappened == true)
        {
            doubleShotCounter++;

            // After 101 frames the double bonus pays 400 per headshot counted, e.g. 2 headshots
            // give 800, then the count is cleared.
            if (doubleShotCounter % 101 == 0)
            {
                IsDoubleHeadShotHappened = false;
                IsDoubleHeadShotEffectCanStart = false;

                //Give bonus
                localGameControllerMaster.AddScore(NoOfHeadShots * 400);


                NoOfHeadShots = 0;

                IsEffectSoundPlayed = false;
            }


        }
	}

    void OnGUI()
    {
        CheckCurrentResolution();
        // The scale factors map native units to the screen, e.g. a 1280x720 screen gives rx = ry =
        // 0.667.
        float rx = Screen.width / nativeWidth;
        float ry = Screen.height / nativeHeight;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(rx, ry, 1));


        // To show the Button for the Case of Double_headed BonusScore.

        if (IsDoubleHeadShotHappened == true)
        {
            DrawRightButtonForEvent(doubleHeadButton, doubleHeadBonusSound);
        }


        // To show the Button for the Case of TimeBonus.
        if (IsTimeBonusHappened)
        {
            DrawRightButtonForEvent(timeBonusButton, timeBonusSound);
        }
        

    }


    void DrawRightButtonForEvent(Texture2D localEventButTex, AudioClip localSound)
    {



        // Playing Sound
        if (!IsEffectSoundPlayed)
        {
            // SFX for the event
            AudioSource.PlayClipAtPoint(localSound, transform.position, sfxValue / 2f);

            IsEffectSoundPlayed = true;
        }


        ModifyTheRect();

        GUI.DrawTexture(bbButtRect, localEventButTex);
    }

    // Modifies the rect size a little bit  only once. i.e it will expand from 
    // some point of origin for some frames.
    void ModifyTheRect()
    {
        if (IsPopupDone == false)
        {
            counterForEffect++;

            float newX = bbButtRect.x;
            float newY = bbButtRect.y;
            float newW = bbButtRect.width;
            float newH = bbButtRect.height;

            // Each step moves the origin 1 unit up-left while growing width by 1 and height by
            // 0.5, so after 51 steps the rect is about 451x425.5.
            bbButtRect = new Rect(newX - 1f, newY - 1f, newW + 1f, newH + 0.5f);



            if (counterForEffect > 50)
            {
                IsPopupDone = true;
            }
        }
    }



    void CheckCurrentResolution()
    {
        // Rects are rebuilt only when the screen size changes; the first OnGUI always rebuilds
        // since the stored sizes start at 0.
        if ((currentWidth != Screen.width) || (currentHeight != Screen.height))
        {
            currentWidth = Screen.width;
            currentHeight = Screen.height;

            CalculateVariousRectangles();

        }
    }


    void CalculateVariousRectangles()
    {
        bbButtNormalRect = new Rect(400f, 200f, 400f, 400f);

        // Resets the drawn rect, which undoes any popup growth.
        bbButtRect = bbButtNormalRect;

    }



}
