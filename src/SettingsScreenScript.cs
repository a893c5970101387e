using UnityEngine;

/// <summary>
/// Settings screen: the music and SFX levels, 0 to 100, lowered and raised in steps of 10 and
/// saved at once; the menu button and Escape return to the start screen.
/// </summary>
public class SettingsScreenScript : MonoBehaviour
{
    public Texture2D settingsBackground;
    public Texture2D gotomenuButton;
    public Texture2D musicLevelTex;
    public Texture2D sfxLevelTex;
    public Texture2D decreaseButton;
    public Texture2D increaseButton;

    public AudioClip buttonSelSound;

    private float nativeWidth = 1920f;
    private float nativeHeight = 1080f;

    private Rect backtomenuRect = new Rect(800f, 900f, 360f, 90f);
    private int bgMusicValue;
    private int sfxValue;
    private GUIStyle customStyle1;

    void Awake()
    {
        bgMusicValue = PlayerPrefs.GetInt(HashIDs.BgMusicLevelStr);
        sfxValue = PlayerPrefs.GetInt(HashIDs.SFXVolumeLevelStr);

        customStyle1 = new GUIStyle();
        customStyle1.fontSize = 50;
        customStyle1.normal.textColor = Color.white;
    }

    void OnGUI()
    {
        float rx = Screen.width / nativeWidth;
        float ry = Screen.height / nativeHeight;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(rx, ry, 1));

        GUI.DrawTexture(new Rect(0f, 0f, nativeWidth, nativeHeight), settingsBackground);

        bgMusicValue = DrawLevelRow(300f, musicLevelTex, HashIDs.BgMusicLevelStr, bgMusicValue);
        sfxValue = DrawLevelRow(500f, sfxLevelTex, HashIDs.SFXVolumeLevelStr, sfxValue);

        if (GUIButtonNewStyle(backtomenuRect, gotomenuButton) || (Input.GetKeyDown(KeyCode.Escape) && Event.current.type == EventType.Repaint))
        {
            AudioSource.PlayClipAtPoint(buttonSelSound, transform.position);
            Application.LoadLevel(HashIDs.StartScreenSceneNumber);
        }
    }

    /// <summary>
    /// One row at height y: the label, the lower button, the value and the raise button. Returns
    /// the level after any press.
    /// </summary>
    int DrawLevelRow(float y, Texture2D labelTex, string key, int level)
    {
        GUI.DrawTexture(new Rect(400f, y, 500f, 100f), labelTex);
        if (GUIButtonNewStyle(new Rect(950f, y, 100f, 100f), decreaseButton))
        {
            level = SaveTheLevel(key, level - 10);
        }
        GUI.Box(new Rect(1100f, y + 20f, 150f, 60f), level.ToString(), customStyle1);
        if (GUIButtonNewStyle(new Rect(1250f, y, 100f, 100f), increaseButton))
        {
            level = SaveTheLevel(key, level + 10);
        }
        return level;
    }

    /// <summary>
    /// Keeps the level within 0 to 100, saves it under the key and returns it.
    /// </summary>
    int SaveTheLevel(string key, int level)
    {
        level = (int)Mathf.Clamp(level, 0, 100);
        AudioSource.PlayClipAtPoint(buttonSelSound, transform.position);
        PlayerPrefs.SetInt(key, level);
        PlayerPrefs.Save();
        return level;
    }

    bool GUIButtonNewStyle(Rect localRect, Texture2D localTex)
    {
        GUI.DrawTexture(localRect, localTex);
        return GUI.Button(localRect, "", "");
    }
}
