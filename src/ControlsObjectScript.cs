/*
 * Shows the controls screen: a full-screen background and a back-to-menu button, both laid out in
 * a fixed 1920x1080 space that a GUI matrix stretches to the current screen. Clicking the button
 * or pressing Escape plays a click sound and loads the start scene.
 */
using UnityEngine;

public class ControlsObjectScript : MonoBehaviour
{
    public Texture2D controlsBackground;
    public Texture2D gotomenuButton;


    public AudioClip buttonSelSound;



    // For the adaptation to any resolution
    // Define the standard resolution the game is developed on
    private float nativeWidth = 1920f;
    private float nativeHeight = 1080f;

    private float currentWidth;
    private float currentHeight;
    // For the adaptation to any resolution.


    private Rect backtomenuRect;


    void OnGUI()
    {
        CheckCurrentResolution();
        float rx = Screen.width / nativeWidth;
        float ry = Screen.height / nativeHeight;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(rx, ry, 1));



        GUI.DrawTexture(new Rect(0f, 0f, nativeWidth, nativeHeight), controlsBackground);

        if (GUIButtonNewStyle(backtomenuRect, gotomenuButton))
        {
            // Button Press Sound
            AudioSource.PlayClipAtPoint(buttonSelSound, transform.position);

            Application.LoadLevel(HashIDs.StartScreenSceneNumber);
        }



        // OnGUI runs several times per frame for different events, while GetKeyDown stays true for
        // the whole frame, so limiting this to Repaint plays the sound and loads the scene once.
        if (Input.GetKeyDown(KeyCode.Escape) && Event.current.type == EventType.Repaint)
        {
            AudioSource.PlayClipAtPoint(buttonSelSound, transform.position);

            Application.LoadLevel(HashIDs.StartScreenSceneNumber);

        }


    } // void OnGUI()


    // New way of handling a button-like thing in OnGUI.
    bool GUIButtonNewStyle(Rect localRect, Texture2D localTex)
    {
        // The texture is drawn first, and a button with empty text and an empty style name sits on
        // top of it to catch the click.
        GUI.DrawTexture(localRect, localTex);
        return GUI.Button(localRect, "", "");
    }


    void CheckCurrentResolution()
    {
        // The first call always passes this test because the stored sizes start at zero.
        if ((currentWidth != Screen.width) || (currentHeight != Screen.height))
        {
            currentWidth = Screen.width;
            currentHeight = Screen.height;

            CalculateVariousRectangles();

        }
    }

    void CalculateVariousRectangles()
    {
        backtomenuRect = new Rect(800f, 900f, 360f, 90f);

    }




}
