/*
 * Persists across scene loads and seeds PlayerPrefs with starting values on the first run, then
 * reads the two volume settings. A fresh install starts at level 1 with only gun 1, which has 5
 * clips. It has no nets and all twelve awards locked, with breathing and recoil on and both
 * volumes at 80.
 */
using UnityEngine;

public class FirstSetControlScript : MonoBehaviour {

	int bgMusicValue;
	int sfxValue;
	bool IsAwakeFirstTime;

	GUIStyle customStyle1;

	void Awake () {
		
		customStyle1 = new GUIStyle ();                    
		customStyle1.fontSize = 40;
		customStyle1.normal.textColor = Color.white;
		
		DontDestroyOnLoad (transform.gameObject);		

		// A fresh install has no saved game: the first-run values are written once.
		IsAwakeFirstTime = !PlayerPrefs.HasKey (HashIDs.CurrentTrackLevelStr);
		if (IsAwakeFirstTime) {
			PlayerPrefs.SetInt (HashIDs.CurrentTrackLevelStr, 1);
			PlayerPrefs.SetInt (HashIDs.LevelEndScoreStr, 0);
			// Flags are stored as strings from bool.ToString, giving "True" or "False".
			PlayerPrefs.SetString (HashIDs.IsGun1BoughtStr, true.ToString ());
			PlayerPrefs.SetString (HashIDs.IsGun2BoughtStr, false.ToString ());
			PlayerPrefs.SetString (HashIDs.IsGun3BoughtStr, false.ToString ());
			PlayerPrefs.SetInt (HashIDs.Gun1ClipsStr, 5);
			PlayerPrefs.SetInt (HashIDs.Gun2ClipsStr, 0);
			PlayerPrefs.SetInt (HashIDs.Gun3ClipsStr, 0);
			PlayerPrefs.SetInt (HashIDs.StickyNetsStr, 0);
			PlayerPrefs.SetInt (HashIDs.FishyNetsStr, 0);
			foreach (string awardKey in new string[] { HashIDs.IsAward1UnlockedStr, HashIDs.IsAward2UnlockedStr, HashIDs.IsAward3UnlockedStr,
				HashIDs.IsAward4UnlockedStr, HashIDs.IsAward5UnlockedStr, HashIDs.IsAward6UnlockedStr, HashIDs.IsAward7UnlockedStr, HashIDs.IsAward8UnlockedStr,
				HashIDs.IsAward9UnlockedStr, HashIDs.IsAward10UnlockedStr, HashIDs.IsAward11UnlockedStr, HashIDs.IsAward12UnlockedStr })
				PlayerPrefs.SetString (awardKey, false.ToString ());
			PlayerPrefs.SetString (HashIDs.IsBreathingEnabledStr, true.ToString ());
			PlayerPrefs.SetString (HashIDs.IsRecoilEnabledStr, true.ToString ());
			PlayerPrefs.SetInt (HashIDs.BgMusicLevelStr, 80);
			PlayerPrefs.SetInt (HashIDs.SFXVolumeLevelStr, 80);
			// Save writes the defaults to disk now rather than waiting for the application to
			// quit.
			PlayerPrefs.Save ();
		}
		// Both paths reach here, so these reads see either saved values or the defaults just
		// written.
		bgMusicValue = PlayerPrefs.GetInt (HashIDs.BgMusicLevelStr);
		sfxValue = PlayerPrefs.GetInt (HashIDs.SFXVolumeLevelStr);
	}
	
	void Update () {	
	}

	void onGUI () {
		GUI.Box (new Rect (0, 100, 150, 20), IsAwakeFirstTime.ToString (), customStyle1);
		GUI.Box (new Rect (0, 160, 150, 20), PlayerPrefs.GetInt (HashIDs.SFXVolumeLevelStr).ToString (), customStyle1);
	}
}
