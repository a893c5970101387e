/*
 * All drawing happens in OnGUI on a 1920 by 1080 layout scaled to the screen through GUI.matrix.
 * After a 50-call delay it stamps the start time and plays the first sound once. It then draws
 * frames 0 to 8 at ten per second and holds frame 8 until the phase reaches 22. It then marks the
 * cycle started, so the next call takes the branch that loads the start screen scene.
 */
using UnityEngine;

/// <summary>
/// Draws the animated title over the screen: nine frames play, the last frame holds, then the start
/// screen follows.
/// </summary>
public class AnimTitleScript : MonoBehaviour {
    public AudioClip firstEffectSound;
    public AudioClip secondEffectSound;

    public Texture2D[] textTextures = new Texture2D[9];
    private Rect textureRect;
    private Rect firstZombRect;
    private Rect secondZombRect;
    private GUIStyle customStyle1;
    private bool IsFullCycleStarted;
    private bool IsFirstPartFinished;
    private bool IsSecondPartFinished;
    private bool IsFirstSoundPlayed;
    private bool IsSecondSoundPlayed;
    private int delayCounter1;
    private float animStartTime;

    /// <summary>
    /// Design resolution: every Rect here is in these units, and OnGUI scales them to the real
    /// screen.
    /// </summary>
    private float nativeWidth = 1920f;
    private float nativeHeight = 1080f;
	
	void Awake () 
    {
        customStyle1 = new GUIStyle();
        customStyle1.fontSize = 40;
        customStyle1.normal.textColor = Color.white;
        textureRect = new Rect(0, 0, nativeWidth, nativeHeight);
        firstZombRect = new Rect(0, 0, nativeWidth,nativeHeight);
        secondZombRect = new Rect(1100, 300, 200, 80);
        IsFullCycleStarted = false;
        IsFirstPartFinished = false;
        IsSecondPartFinished = false;
        IsFirstSoundPlayed = false;
        IsSecondSoundPlayed = false;
        delayCounter1 = 0;
	}

    void OnGUI()
    {
        // On a 1280 by 720 screen both ratios are about 0.667, so the full 1920 by 1080 rect fills
        // it exactly; a different aspect stretches the art.
        float ratioX = Screen.width / nativeWidth;
        float ratioY = Screen.height / nativeHeight;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3 (ratioX, ratioY, 1f));

        // Counts OnGUI calls rather than frames; OnGUI can run several times a frame for layout
        // and repaint, so the 50-call delay spans fewer frames.
        delayCounter1++;
        // Equality stamps the start time exactly once, on the 51st call, which is also the first
        // call to pass the test below.
        if (delayCounter1 == 51)
        {
            animStartTime = Time.time;
        }
        if (delayCounter1 > 50)
        {
            // Phase steps ten times a second from the end of the delay and wraps every 36, e.g.
            // 3.4 seconds gives 34, so the animation always starts at its first frame.
            int animPhase = (int)((Time.time - animStartTime) * 10) % 36;
            
            if (!IsFullCycleStarted)
            {

                if (!IsFirstSoundPlayed)
                {
                    AudioSource.PlayClipAtPoint(firstEffectSound, Vector3.zero, 0.5f);
                    IsFirstSoundPlayed = true;
                }

                // Phases 0 to 8 index the nine textures directly; from phase 9 the last frame
                // stays up.
                if (animPhase < 9)
                {
                    GUI.DrawTexture(textureRect, textTextures[animPhase]);
                }
                else
                {
                    IsFirstPartFinished = true;
                    GUI.DrawTexture(textureRect, textTextures[8]);
                }

                // Phase 22 is 2.2 seconds after the start; setting IsFullCycleStarted sends every
                // later call to the else branch.
                if (animPhase >= 22)
                {
                    IsFullCycleStarted = true;
                    IsFirstPartFinished = false;
                    IsSecondPartFinished = false;
                    IsFirstSoundPlayed = false;
                    IsSecondSoundPlayed = false;
                }

            }
            else
            {
                 GUI.DrawTexture(textureRect, textTextures[8]);
                 // Loads the start screen by the scene number held in HashIDs; frame 8 is still
                 // drawn so the screen is not blank before the switch.
                 Application.LoadLevel(HashIDs.StartScreenSceneNumber);
            }

          
             

        }
    }
}
