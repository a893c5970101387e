/*
 * Runs a level-select map screen. Awake reads the saved score, sound level and current track level
 * from PlayerPrefs, then picks one of three map layouts from the level number. It fills fixed
 * bunker positions for every layout and flags the one bunker that matches the current level. Each
 * OnGUI pass scales drawing from a 1920x1080 reference to the screen, draws the background and
 * bunkers, puts a click area over the flagged bunker and pulses a highlight around it. A click
 * sets a selection that Update turns into a saved target scene number, a saved score and a load of
 * the chief scene.
 */
using UnityEngine;

public class GameController4Map : MonoBehaviour {
    /// <summary>
    /// Read from the "HighScore" key in Start. MakeGameOver compares Score against it before
    /// writing a new record.
    /// </summary>
    public int StoredHighScore;
    public int Score;
    public int Health;
    public bool IsLevelOver;
    public bool isGameOver;
    public bool isGameRestart;
    /// <summary>
    /// Taken from the clicked bunker's entry in the active layout's underground list and written to
    /// the "NextLevelToBeLoaded" key.
    /// </summary>
    private int NextLevelToBeLoaded;
    #region Vars
    public GameObject selectorBox1;

    private GameObject areaGameMaster;
    private AreaObjectScript areaGameMasterController;

    public Texture2D mapScreenBG1;
    public Texture2D mapScreenBG2;
    public Texture2D mapScreenBG3;
    public Texture2D eachBunkerTex;
    public Texture2D levelSelectorTex;

    public Texture2D splEffectTex;
    private Rect splEffectNormalRect;
    private Rect splEffectBigRect;
    private Rect splEffectRect;
    private bool IsSplEffectRectangleSetup;
    private bool IsShrinkSoundPlayed;
    private bool IsBlowSoundPlayed;

    public Texture2D pauseButton;
    public Texture2D resumeButton;
    public Texture2D backtoMenuButton;
    public Texture2D proceedButton;
    public Texture2D shopButton;

    public AudioClip buttonSelSound;
    public AudioClip shrinkSound;
    public AudioClip blowSound;

    /// <summary>
    /// Size of each bunker and selector rect in reference units. Positions in the bunker lists are
    /// centres, so drawing subtracts half of this, 100, to get the top-left corner.
    /// </summary>
    private float selWidth = 200.0f;
    private float selHeight = 200.0f;

    /// <summary>
    /// Sized for the largest layout, which has eight bunkers, so every layout's loop index fits.
    /// </summary>
    private Rect[] bunkersRect = new Rect[8];

    private float currentWidth;
    private float currentHeight;
    private Vector2 screenCenter;
    private Rect levelSelectorRect;
    private Rect pauseRect;
    private Rect resumeRect;
    private Rect backtomenuRect;
    public Rect fireButRect;
    public Rect moveButRect;
    private Rect proceedButRect;
    private Rect shopButRect;

    private int localBGMusicLevel;
    private int localSFXVolumelevel;

    public bool IsLevel1BunkerVectorsLoaded;

    #endregion

    /// <summary>
    /// The three lists of each level group run in parallel: index i of the vectors, selectors and
    /// underground numbers all describe the same bunker. The Level1, Level2 and Level3 groups
    /// belong to MapStyle1 values 0, 1 and 2.
    /// </summary>
    public System.Collections.Generic.List<Vector2> Level1NewBunkerVectors = new System.Collections.Generic.List<Vector2>();
    public System.Collections.Generic.List<bool> Level1NewBunkerSelectors = new System.Collections.Generic.List<bool>();
    public System.Collections.Generic.List<int> Level1NewBunkerUndergroundNumbers = new System.Collections.Generic.List<int>();
    public System.Collections.Generic.List<Vector2> Level2NewBunkerVectors = new System.Collections.Generic.List<Vector2>();
    public System.Collections.Generic.List<bool> Level2NewBunkerSelectors = new System.Collections.Generic.List<bool>();
    public System.Collections.Generic.List<int> Level2NewBunkerUndergroundNumbers = new System.Collections.Generic.List<int>();
    public System.Collections.Generic.List<Vector2> Level3NewBunkerVectors = new System.Collections.Generic.List<Vector2>();
    public System.Collections.Generic.List<bool> Level3NewBunkerSelectors = new System.Collections.Generic.List<bool>();
    public System.Collections.Generic.List<int> Level3NewBunkerUndergroundNumbers = new System.Collections.Generic.List<int>();

    private int CounterForBunkerVecLoop;

    private int currentLevelNumber;

    private bool IsAnyArenaGotSelected;
    private int ArenaNumberThatGotSelected;

    /// <summary>
    /// Holds 0, 1 or 2 and chooses the background texture, the bunker lists and the highlight size
    /// used everywhere else.
    /// </summary>
    private int MapStyle1;

    private float selectorRectx;
    private float selectorRecty;

    private bool IsSplRectBlowingUp;
    private float splx;
    private float sply;
    private float splwidth;
    private float splheigh;

    private GUIStyle customStyle1;

    #region startscreen
    void Start() {
        isGameOver = false;
        isGameRestart = false;
        IsLevelOver = false;
        StoredHighScore = PlayerPrefs.GetInt("HighScore");
    }
    #endregion

    /// <summary>
    /// Step in reference units applied once per UpdateSplEffectRect call. Unity calls OnGUI once
    /// per GUI event, so the pulse advances with the event count, not with elapsed time.
    /// </summary>
    float IncrDecr = 0.25f;

    /// <summary>
    /// Reference resolution. Every GUI rect in this class is written in these units and scaled by
    /// the GUI matrix.
    /// </summary>
    float nativeWidth = 1920f;
    float nativeHeight = 1080f;

    /// <summary>
    /// The order matters. FixTheMapStyle and the selector step both need currentLevelNumber.
    /// GenerateSelectivesPerAccordingToLevel indexes the selector lists, so they must be filled
    /// first. The time scale is reset in case an earlier scene left the game paused at zero.
    /// </summary>
    void Awake() {
        Score = PlayerPrefs.GetInt(HashIDs.LevelEndScoreStr);
        localBGMusicLevel = PlayerPrefs.GetInt(HashIDs.BgMusicLevelStr);
        localSFXVolumelevel = PlayerPrefs.GetInt(HashIDs.SFXVolumeLevelStr);
        currentLevelNumber = PlayerPrefs.GetInt(HashIDs.CurrentTrackLevelStr);

        IsSplEffectRectangleSetup = false;
        IsShrinkSoundPlayed = false;
        IsBlowSoundPlayed = false;

        FixTheMapStyle();

        if (Time.timeScale == 0.0f) {
            UnpauseGame();
        }

        GenerateBunkerVectorPoints();

        FixTheBunkerUndergroundLevels();
        GenerateSelectivesPerAccordingToLevel();
    }

    /// <summary>
    /// Maps level bands to layouts: 1–6 gives 0, 7–14 gives 1, 15–22 gives 2, 23–30 gives 1, 31–38
    /// gives 2, 39–44 gives 0, 45–52 gives 1, 53–60 gives 2, and anything else gives 0. Levels of
    /// zero or below fall into the first band. For example, level 27 lands in 23–30 and gives
    /// layout 1.
    /// </summary>
    private void FixTheMapStyle() {
        #region mapstyleflags
        if (currentLevelNumber <= 6) {
            MapStyle1 = 0;
        }
        else if (currentLevelNumber <= 14) {
            MapStyle1 = 1;
        }
        else if (currentLevelNumber <= 22) {
            MapStyle1 = 2;
        }
        else if (currentLevelNumber <= 30) {
            MapStyle1 = 1;
        }
        else if (currentLevelNumber <= 38) {
            MapStyle1 = 2;
        }
        else if (currentLevelNumber <= 44) {
            MapStyle1 = 0;
        }
        else if (currentLevelNumber <= 52) {
            MapStyle1 = 1;
        }
        else if (currentLevelNumber <= 60) {
            MapStyle1 = 2;
        }
        else {
            MapStyle1 = 0;
        }
        #endregion
    }

    #region bunkerrelatedpoints
    /// <summary>
    /// Coordinates are bunker centres in 1920x1080 space. Each layout gets one false selector per
    /// position, so the selector count always equals the vector count. If the public flag is
    /// already true, nothing is added and the lists keep whatever they already hold.
    /// </summary>
    private void GenerateBunkerVectorPoints() {
        if (!IsLevel1BunkerVectorsLoaded) {
            Level1NewBunkerVectors.Add(new Vector2(710, 530));
            Level1NewBunkerVectors.Add(new Vector2(1195, 727));
            Level1NewBunkerVectors.Add(new Vector2(1141, 535));
            Level1NewBunkerVectors.Add(new Vector2(696, 725));
            Level1NewBunkerVectors.Add(new Vector2(945, 382));
            Level1NewBunkerVectors.Add(new Vector2(938, 616));
            for (int counter = 0; counter < Level1NewBunkerVectors.Count; counter++) {
                Level1NewBunkerSelectors.Add(false);
            }

            Level2NewBunkerVectors.Add(new Vector2(680, 360));
            Level2NewBunkerVectors.Add(new Vector2(1250, 400));
            Level2NewBunkerVectors.Add(new Vector2(980, 770));
            Level2NewBunkerVectors.Add(new Vector2(612, 760));
            Level2NewBunkerVectors.Add(new Vector2(1370, 740));
            Level2NewBunkerVectors.Add(new Vector2(980, 270));
            Level2NewBunkerVectors.Add(new Vector2(870, 540));
            Level2NewBunkerVectors.Add(new Vector2(1100, 540));
            for (int counter = 0; counter < Level2NewBunkerVectors.Count; counter++) {
                Level2NewBunkerSelectors.Add(false);
            }

            Level3NewBunkerVectors.Add(new Vector2(500, 620));
            Level3NewBunkerVectors.Add(new Vector2(810, 770));
            Level3NewBunkerVectors.Add(new Vector2(1460, 380));
            Level3NewBunkerVectors.Add(new Vector2(1070, 430));
            Level3NewBunkerVectors.Add(new Vector2(444, 380));
            Level3NewBunkerVectors.Add(new Vector2(835, 440));
            Level3NewBunkerVectors.Add(new Vector2(1424, 620));
            Level3NewBunkerVectors.Add(new Vector2(1100, 780));
            for (int counter = 0; counter < Level3NewBunkerVectors.Count; counter++) {
                Level3NewBunkerSelectors.Add(false);
            }
            CounterForBunkerVecLoop++;
            IsLevel1BunkerVectorsLoaded = true;
        }
    }

    /// <summary>
    /// The counts 6, 8 and 8 match the bunker counts of the three layouts. Every entry holds the
    /// same scene number, so any bunker click stores that one value.
    /// </summary>
    private void FixTheBunkerUndergroundLevels() {
        for (int counter = 0; counter < 6; counter++) {
            Level1NewBunkerUndergroundNumbers.Add(HashIDs.FirstLevelSceneNumber);
        }
        for (int counter = 0; counter < 8; counter++) {
            Level2NewBunkerUndergroundNumbers.Add(HashIDs.FirstLevelSceneNumber);
        }
        for (int counter = 0; counter < 8; counter++) {
            Level3NewBunkerUndergroundNumbers.Add(HashIDs.FirstLevelSceneNumber);
        }

    }

    /// <summary>
    /// Uses the same bands as FixTheMapStyle and subtracts the band's starting level so the index
    /// falls inside the chosen list. For example, level 27 sets Level2 index 27-22-1 = 4, and level
    /// 63 sets Level1 index 2. Levels 61–66 reach indices 0–5. A level above 66 or below 1 gives an
    /// index outside the list, and the indexer throws.
    /// </summary>
    private void GenerateSelectivesPerAccordingToLevel() {
        #region levelselectivesgeneration
        if (currentLevelNumber <= 6) {
            Level1NewBunkerSelectors[currentLevelNumber - 1] = true;
        }
        else if (currentLevelNumber <= 14) {
            Level2NewBunkerSelectors[currentLevelNumber - 6 - 1] = true;
        }
        else if (currentLevelNumber <= 22) {
            Level3NewBunkerSelectors[currentLevelNumber - 14 - 1] = true;
        }
        else if (currentLevelNumber <= 30) {
            Level2NewBunkerSelectors[currentLevelNumber - 22 - 1] = true;
        }
        else if (currentLevelNumber <= 38) {
            Level3NewBunkerSelectors[currentLevelNumber - 30 - 1] = true;
        }
        else if (currentLevelNumber <= 44) {
            Level1NewBunkerSelectors[currentLevelNumber - 38 - 1] = true;
        }
        else if (currentLevelNumber <= 52) {
            Level2NewBunkerSelectors[currentLevelNumber - 44 - 1] = true;
        }
        else if (currentLevelNumber <= 60) {
            Level3NewBunkerSelectors[currentLevelNumber - 52 - 1] = true;
        }
        else {
            Level1NewBunkerSelectors[currentLevelNumber - 60 - 1] = true;
        }
        #endregion
    }

    /// <summary>
    /// Chooses the list from MapStyle1 instead of from the level bands. It then subtracts 22 or 6
    /// for layout 1, or 14 for layout 2, depending on how large the level is.
    /// </summary>
    private void GenerateSelectivesPerAccordingToLevelOld() {
        #region levelselectivesgeneration
        if (MapStyle1 == 0) {
            Level1NewBunkerSelectors[currentLevelNumber - 1] = true;
        }
        else if (MapStyle1 == 1) {
            if (currentLevelNumber > 22) {
                Level2NewBunkerSelectors[currentLevelNumber - 22 - 1] = true;
            }
            else if (currentLevelNumber > 6) {
                Level2NewBunkerSelectors[currentLevelNumber - 6 - 1] = true;
            }
            else {
                Level2NewBunkerSelectors[currentLevelNumber - 1] = true;
            }
        }
        else {
            if (currentLevelNumber > 14) {
                Level3NewBunkerSelectors[currentLevelNumber - 14 - 1] = true;
            }
            else {
                Level3NewBunkerSelectors[currentLevelNumber - 1] = true;
            }
        }
        #endregion
    }

    /// <summary>
    /// Runs at the start of every Update. ArenaNumberThatGotSelected is an index into the active
    /// layout's lists, so the lookup must use the same MapStyle1 branch that
    /// DrawLevelSelectorAccordingly used.
    /// </summary>
    void CheckWhetherAnyBunkerClicked() {
        #region checkwhetheranybunkerclicked
        if (IsAnyArenaGotSelected) {
            if (MapStyle1 == 0) {
                NextLevelToBeLoaded = Level1NewBunkerUndergroundNumbers[ArenaNumberThatGotSelected];
            }
            else if (MapStyle1 == 1) {
                NextLevelToBeLoaded = Level2NewBunkerUndergroundNumbers[ArenaNumberThatGotSelected];
            }
            else {
                NextLevelToBeLoaded = Level3NewBunkerUndergroundNumbers[ArenaNumberThatGotSelected];
            }
            PlayerPrefs.SetInt("NextLevelToBeLoaded", NextLevelToBeLoaded);
            MakeLevelOver();
        }

        #endregion 
    }
    #endregion

    /// <summary>
    /// Because CheckWhetherAnyBunkerClicked runs first, a selection made in OnGUI sets IsLevelOver
    /// and loads the chief scene within this same Update call.
    /// </summary>
    void Update() {
        CheckWhetherAnyBunkerClicked();

        if (isGameOver) {
            Application.LoadLevel(HashIDs.ChiefSceneNumber);
        }
        if (IsLevelOver) {
            Application.LoadLevel(HashIDs.ChiefSceneNumber);
        }
    }

    #region gameoverfuncs
    /// <summary>
    /// Writes the high score only when Score is strictly greater than the value read in Start. An
    /// equal score leaves the stored record as it is.
    /// </summary>
    public void MakeGameOver() {
        isGameOver = true;
        if (Score > StoredHighScore) {
            PlayerPrefs.SetInt("HighScore", Score);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Saves Score under the same key that Awake reads, so the score carries into the next scene
    /// that reads it.
    /// </summary>
    public void MakeLevelOver() {
        IsLevelOver = true;
        PlayerPrefs.SetInt(HashIDs.LevelEndScoreStr, Score);
        PlayerPrefs.Save();
    }
    #endregion

    /// <summary>
    /// Any positive time scale counts as running, so a slowed game also pauses. Unpausing always
    /// restores exactly 1.
    /// </summary>
    private void DoTogglePauseUnPause() {
        if (Time.timeScale > 0.0f) {
            PauseGame();
        }
        else {
            UnpauseGame();
        }
    }

    private void PauseGame() {
        Time.timeScale = 0.0f;
    }

    private void UnpauseGame() {
        Time.timeScale = 1.0f;
    }

    #region oncheckinteriorhelper
    /// <summary>
    /// Loops over the selector count, which equals the vector count. For example, centre (710, 530)
    /// becomes rect (610, 430, 200, 200). The rects are rebuilt on every OnGUI call, not cached.
    /// </summary>
    private void DrawAllBunkers() {
        if (MapStyle1 == 0) {
            for (int counter = 0; counter < Level1NewBunkerSelectors.Count; counter++) {
                selectorRectx = Level1NewBunkerVectors[counter].x - 100.0f;
                selectorRecty = Level1NewBunkerVectors[counter].y - 100.0f;
                bunkersRect[counter] = new Rect(selectorRectx, selectorRecty, selWidth, selHeight);
                GUI.DrawTexture(bunkersRect[counter], eachBunkerTex);
            }
        }
        else if (MapStyle1 == 1) {
            for (int counter = 0; counter < Level2NewBunkerSelectors.Count; counter++) {
                selectorRectx = Level2NewBunkerVectors[counter].x - 100.0f;
                selectorRecty = Level2NewBunkerVectors[counter].y - 100.0f;
                bunkersRect[counter] = new Rect(selectorRectx, selectorRecty, selWidth, selHeight);
                GUI.DrawTexture(bunkersRect[counter], eachBunkerTex);
            }
        }
        else {
            for (int counter = 0; counter < Level3NewBunkerSelectors.Count; counter++) {
                selectorRectx = Level3NewBunkerVectors[counter].x - 100.0f;
                selectorRecty = Level3NewBunkerVectors[counter].y - 100.0f;
                bunkersRect[counter] = new Rect(selectorRectx, selectorRecty, selWidth, selHeight);
                GUI.DrawTexture(bunkersRect[counter], eachBunkerTex);
            }
        }
    }

    /// <summary>
    /// Only flagged entries get a click area, and after Awake exactly one entry is flagged. The
    /// highlight rects are built once, on the first pass, from that bunker's position. Layout 0
    /// gets (x-5, y-5, 212.5, 212.5). Layout 1 gets (x-20, y-20, 250, 250). Layout 2 gets (x-25,
    /// y-25, 250, 250). A click records the loop index for CheckWhetherAnyBunkerClicked to use.
    /// </summary>
    private void DrawLevelSelectorAccordingly() {
        if (MapStyle1 == 0) {
            for (int counter = 0; counter < Level1NewBunkerSelectors.Count; counter++) {
                if (Level1NewBunkerSelectors[counter]) {
                    selectorRectx = Level1NewBunkerVectors[counter].x - 100.0f;
                    selectorRecty = Level1NewBunkerVectors[counter].y - 100.0f;
                    levelSelectorRect = new Rect(selectorRectx, selectorRecty, selWidth, selHeight);
                    if (!IsSplEffectRectangleSetup) {
                        splEffectBigRect = new Rect(selectorRectx - 5.0f, selectorRecty - 5.0f, selWidth * 1.0625f, selHeight * 1.0625f);
                        splEffectNormalRect = levelSelectorRect;
                        splEffectRect = splEffectBigRect;
                        IsSplRectBlowingUp = false;
                        IsSplEffectRectangleSetup = true;
                    }
                    if (GUIButtonNewStyleNoTexture(levelSelectorRect)) {
                        IsAnyArenaGotSelected = true;
                        ArenaNumberThatGotSelected = counter;
                    }
                }
            }
        }
        else if (MapStyle1 == 1) {
            for (int counter = 0; counter < Level2NewBunkerSelectors.Count; counter++) {
                if (Level2NewBunkerSelectors[counter]) {
                    selectorRectx = Level2NewBunkerVectors[counter].x - 100.0f;
                    selectorRecty = Level2NewBunkerVectors[counter].y - 100.0f;
                    levelSelectorRect = new Rect(selectorRectx, selectorRecty, selWidth, selHeight);
                    if (!IsSplEffectRectangleSetup) {
                        splEffectBigRect = new Rect(selectorRectx - 20.0f, selectorRecty - 20.0f, selWidth * 1.25f, selHeight * 1.25f);
                        splEffectNormalRect = levelSelectorRect;
                        splEffectRect = splEffectBigRect;
                        IsSplRectBlowingUp = false;
                        IsSplEffectRectangleSetup = true;
                    }
                    if (GUIButtonNewStyleNoTexture(levelSelectorRect)) {
                        IsAnyArenaGotSelected = true;
                        ArenaNumberThatGotSelected = counter;
                    }
                }
            }
        }
        else {
            for (int counter = 0; counter < Level3NewBunkerSelectors.Count; counter++) {
                if (Level3NewBunkerSelectors[counter]) {
                    selectorRectx = Level3NewBunkerVectors[counter].x - 100.0f;
                    selectorRecty = Level3NewBunkerVectors[counter].y - 100.0f;
                    levelSelectorRect = new Rect(selectorRectx, selectorRecty, selWidth, selHeight);
                    if (!IsSplEffectRectangleSetup) {
                        splEffectBigRect = new Rect(selectorRectx - 25.0f, selectorRecty - 25.0f, selWidth * 1.25f, selHeight * 1.25f);
                        splEffectNormalRect = levelSelectorRect;
                        splEffectRect = splEffectBigRect;
                        IsSplRectBlowingUp = false;
                        IsSplEffectRectangleSetup = true;
                    }
                    if (GUIButtonNewStyleNoTexture(levelSelectorRect)) {
                        IsAnyArenaGotSelected = true;
                        ArenaNumberThatGotSelected = counter;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Alternates between two phases. Shrinking moves x and y in by 0.25 and cuts width and height
    /// by 0.5 per call until the width reaches the normal 200, then snaps to the normal rect.
    /// Growing reverses this until the big width, then snaps to the big rect. For example, layout 1
    /// goes from 250 to 200 in 100 calls, and layout 0 goes from 212.5 in 25 calls. Each switch
    /// clears the other phase's sound flag, so each sound plays once per cycle.
    /// </summary>
    void UpdateSplEffectRect() {
        #region performsplacanimationofselectionlayer
        if (IsSplEffectRectangleSetup) {
            if (!IsSplRectBlowingUp) {
                if (!IsShrinkSoundPlayed) {
                    // The stored SFX level runs 0 to 100 and is scaled to the clip volume's 0 to 1.
                    AudioSource.PlayClipAtPoint(shrinkSound, Vector3.zero, localSFXVolumelevel / 100f);
                    IsShrinkSoundPlayed = true;
                }
                splx = splEffectRect.x + IncrDecr;
                sply = splEffectRect.y + IncrDecr;
                splwidth = splEffectRect.width - (IncrDecr * 2);
                splheigh = splEffectRect.height - (IncrDecr * 2);
                splEffectRect = new Rect(splx, sply, splwidth, splheigh);
                if (splwidth <= splEffectNormalRect.width) {
                    IsSplRectBlowingUp = true;
                    splEffectRect = splEffectNormalRect;
                    IsBlowSoundPlayed = false;
                }
            }
            else {
                if (!IsBlowSoundPlayed) {
                    AudioSource.PlayClipAtPoint(blowSound, Vector3.zero, localSFXVolumelevel / 100f);
                    IsBlowSoundPlayed = true;
                }
                splx = splEffectRect.x - IncrDecr;
                sply = splEffectRect.y - IncrDecr;
                splwidth = splEffectRect.width + (IncrDecr * 2);
                splheigh = splEffectRect.height + (IncrDecr * 2);
                splEffectRect = new Rect(splx, sply, splwidth, splheigh);
                if (splwidth >= splEffectBigRect.width) {
                    IsSplRectBlowingUp = false;
                    splEffectRect = splEffectBigRect;
                    IsShrinkSoundPlayed = false;
                }
            }
        }
        #endregion
    }

    #endregion

    #region onGUI
    /// <summary>
    /// Drawing order sets the layering: background first, then bunkers, then the selector click
    /// area, then the highlight on top. Until the highlight rects are set up, splEffectRect is the
    /// default zero-size rect.
    /// </summary>
    void OnGUI() {
        //screen resolution variables 
        CheckCurrentResolution();

        // compute a scale matrix based on the user set reference resolution and the actual screen size
        float rx = Screen.width / nativeWidth;
        float ry = Screen.height / nativeHeight;
        // For example, on a 1280x720 screen rx and ry are both 0.6667, so backtomenuRect at (1500,
        // 200) appears at about (1000, 133) in pixels.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(rx, ry, 1));

        if (MapStyle1 == 0) {
            GUI.DrawTexture(new Rect(0, 0, nativeWidth, nativeHeight), mapScreenBG1, ScaleMode.StretchToFill);
        }
        else if (MapStyle1 == 1) {
            GUI.DrawTexture(new Rect(0, 0, nativeWidth, nativeHeight), mapScreenBG2, ScaleMode.StretchToFill);
        }
        else {
            GUI.DrawTexture(new Rect(0, 0, nativeWidth, nativeHeight), mapScreenBG3, ScaleMode.StretchToFill);
        }

        DrawAllBunkers();

        DrawLevelSelectorAccordingly();

        UpdateSplEffectRect();

        GUI.DrawTexture(splEffectRect, splEffectTex);

        // Both buttons leave the map scene at once. They do not save the score or a next level.
        if (GUIButtonNewStyle(backtomenuRect, backtoMenuButton)) {
            AudioSource.PlayClipAtPoint(buttonSelSound, transform.position);
            Application.LoadLevel(HashIDs.StartScreenSceneNumber);
        }
        if (GUIButtonNewStyle(shopButRect, shopButton)) {
            AudioSource.PlayClipAtPoint(buttonSelSound, transform.position);
            Application.LoadLevel(HashIDs.ShoppingSceneNumber);
        }

        // GetKeyDown stays true for the whole frame, and OnGUI can run several times per frame.
        // Limiting the check to the Repaint event makes it act once.
        if (Input.GetKeyDown(KeyCode.Escape) && Event.current.type == EventType.Repaint) {
            AudioSource.PlayClipAtPoint(buttonSelSound, transform.position);
            Application.LoadLevel(HashIDs.StartScreenSceneNumber);
        }

        customStyle1 = new GUIStyle();
        customStyle1.fontSize = 50;
        customStyle1.normal.textColor = Color.white;
    }

    /// <summary>
    /// Draws the texture stretched to the rect, then places a button with empty text over the same
    /// rect. It returns true on the call that registers the click.
    /// </summary>
    bool GUIButtonNewStyle(Rect localRect, Texture2D localTex) {
        GUI.DrawTexture(localRect, localTex, ScaleMode.StretchToFill);
        return GUI.Button(localRect, string.Empty, string.Empty);
    }

    /// <summary>
    /// Same click handling as GUIButtonNewStyle, but no texture is drawn. What shows under it comes
    /// from the bunker and highlight drawing.
    /// </summary>
    bool GUIButtonNewStyleNoTexture(Rect localRect) {
        return GUI.Button(localRect, string.Empty, string.Empty);
    }

    /// <summary>
    /// The pause button toggles in either state. The resume button exists only while the time scale
    /// is exactly zero and toggles back to 1.
    /// </summary>
    void PauseAndUnPauseButtons() {
        if (GUI.Button(pauseRect, pauseButton, GUIStyle.none)) {
            AudioSource.PlayClipAtPoint(buttonSelSound, transform.position);
            DoTogglePauseUnPause();
        }

        if (Time.timeScale == 0.0f) {
            if (GUI.Button(resumeRect, resumeButton, GUIStyle.none)) {
                AudioSource.PlayClipAtPoint(buttonSelSound, transform.position);
                DoTogglePauseUnPause();
            }
        }
    }
    #endregion

    /// <summary>
    /// The stored size starts at zero, so the first OnGUI call always builds the rects. Later calls
    /// rebuild them only when the screen size changes. screenCenter is in real pixels, not
    /// reference units.
    /// </summary>
    private void CheckCurrentResolution() {
        if (currentWidth != Screen.width || currentHeight != Screen.height) {
            currentWidth = Screen.width;
            currentHeight = Screen.height;
            screenCenter = new Vector2(currentWidth / 2, currentHeight / 2);
            CalculateVariousRectangles();
        }
    }

    /// <summary>
    /// The menu and shop rects are fixed reference-unit values, so they do not depend on the screen
    /// size. levelSelectorRect here uses real screen pixels, but DrawLevelSelectorAccordingly
    /// replaces it on any pass where a bunker is flagged.
    /// </summary>
    private void CalculateVariousRectangles() {
        backtomenuRect = new Rect(1500.0f, 200.0f, 360.0f, 90.0f);
        shopButRect = new Rect(200.0f, 850.0f, 360.0f, 90.0f);
        levelSelectorRect = new Rect(Screen.width * 0.2f, Screen.height * 0.2f, Screen.width * 0.12f, Screen.height * 0.18f);
    }

}
