/*
 * Gathers the PlayerPrefs key names and scene numbers that the scripts read as constants, such as
 * HashIDs.IsGun1BoughtStr in the player or HashIDs.StartScreenSceneNumber in the settings screen.
 * Every member is a const, so the component that the level scene adds to its game controller holds
 * no data of its own.
 */
using UnityEngine;

/// <summary>
/// PlayerPrefs keys and scene numbers shared by the scripts. The scene numbers are the build order:
/// the title is scene 0 and holds the objects kept across scenes.
/// </summary>
public class HashIDs : MonoBehaviour
{
	public const string CurrentTrackLevelStr = "CurrentTrackLevel";
	public const string LevelEndScoreStr = "LevelEndScore";
	public const string TotalZombiesKilledStr = "TotalZombiesKilled";
	/// <summary>
	/// The settings screen stores both levels from 0 to 100, in steps of 10.
	/// </summary>
	public const string BgMusicLevelStr = "Bgmusiclevel";
	public const string SFXVolumeLevelStr = "SFXvolumelevel";
	public const string IsBreathingEnabledStr = "IsBreathingEnabled";
	public const string IsRecoilEnabledStr = "IsRecoilEnabled";
	
	/// <summary>
	/// The bought flags are kept as strings. The player reads them with bool.Parse, so each must
	/// already hold text that bool.Parse accepts, such as "True" or "False", when a level starts.
	/// </summary>
	public const string IsGun1BoughtStr = "IsGun1Bought";
	public const string IsGun2BoughtStr = "IsGun2Bought";
	public const string IsGun3BoughtStr = "IsGun3Bought";
	/// <summary>
	/// Clips count the spare cartridges per gun, and LeftBullets the bullets loaded in it. When a
	/// shot is tried on an empty gun, one cartridge becomes 10 loaded bullets.
	/// </summary>
	public const string Gun1ClipsStr = "Gun1Clips";
	public const string Gun2ClipsStr = "Gun2Clips";
	public const string Gun3ClipsStr = "Gun3Clips";
	public const string Gun1LeftBulletsStr = "Gun1LeftBullets";
	public const string Gun2LeftBulletsStr = "Gun2LeftBullets";
	public const string Gun3LeftBulletsStr = "Gun3LeftBullets";
	public const string StickyNetsStr = "StickyNets";
	public const string FishyNetsStr = "FishyNets";
	
	/// <summary>
	/// Names and scores pair by number, 1 to 5.
	/// </summary>
	public const string TopScoreNameStr1 = "TopScoreName1";
	public const string TopScoreNameStr2 = "TopScoreName2";
	public const string TopScoreNameStr3 = "TopScoreName3";
	public const string TopScoreNameStr4 = "TopScoreName4";
	public const string TopScoreNameStr5 = "TopScoreName5";
	public const string TopScoreStr1 = "TopScore1";
	public const string TopScoreStr2 = "TopScore2";
	public const string TopScoreStr3 = "TopScore3";
	public const string TopScoreStr4 = "TopScore4";
	public const string TopScoreStr5 = "TopScore5";
	
	public const string IsAward1UnlockedStr = "IsAward1Unlocked";
	public const string IsAward2UnlockedStr = "IsAward2Unlocked";
	public const string IsAward3UnlockedStr = "IsAward3Unlocked";
	public const string IsAward4UnlockedStr = "IsAward4Unlocked";
	public const string IsAward5UnlockedStr = "IsAward5Unlocked";
	public const string IsAward6UnlockedStr = "IsAward6Unlocked";
	public const string IsAward7UnlockedStr = "IsAward7Unlocked";
	public const string IsAward8UnlockedStr = "IsAward8Unlocked";
	public const string IsAward9UnlockedStr = "IsAward9Unlocked";
	public const string IsAward10UnlockedStr = "IsAward10Unlocked";
	public const string IsAward11UnlockedStr = "IsAward11Unlocked";
	public const string IsAward12UnlockedStr = "IsAward12Unlocked";
	
	/// <summary>
	/// Scene numbers are the build indices passed to Application.LoadLevel. 10 has no constant
	/// here, and the test scene's 12 is kept in Scenes.
	/// </summary>
	public const int TitleScreenNumber = 0;
	public const int StartScreenSceneNumber = 1;
	public const int SettingsScreenSceneNumber = 2;
	public const int ControlsScreenNumber = 3;
	public const int HonorsScreenNumber = 4;
	public const int CreditsScreenSceneNumber = 5;
	public const int MapLevelSceneNumber = 6;
	public const int ShoppingSceneNumber = 7;
	public const int ChiefSceneNumber = 8;
	public const int LoadingSceneNumber = 9;
	public const int FirstLevelSceneNumber = 11;
}
