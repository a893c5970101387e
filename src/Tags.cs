/*
 * Collects tag names as string constants so other scripts can refer to a field instead of
 * repeating the literal. Each value must exactly match a tag defined in the Unity project,
 * including case. A mismatch shows up only at runtime.
 */
using UnityEngine;

public class Tags : MonoBehaviour
{
	/// <summary>
	/// MainCamera, Player and GameController match Unity's built-in tag names; the rest must exist
	/// in the project's tag list.
	/// </summary>
	public const string maincamera = "MainCamera";
	public const string player = "Player";
	public const string villian = "Villian";
	public const string gameController = "GameController";
	public const string villianboss = "VillianBoss";
	public const string startscreen = "StartScreen";
	public const string healthbox = "HealthBox";
	public const string areamaster = "AreaMaster";
	public const string timerboss = "TimerBoss";
	public const string animmalezombie = "AnimMaleZombie";
	/// <summary>
	/// It is the string value, not the field name, that has to match the project tag, and its
	/// casing differs from the other values here.
	/// </summary>
	public const string staticmalezombie = "StaticMalezombie";
	public const string xmlbossy = "XMLBossy";
	public const string helimain = "HeliMain";
	public const string animcivilian = "AnimCivilian";
	public const string extbomb1 = "ExtBomb1";
	public const string bloodbaloon = "BloodBaloon";
	public const string honorboss = "HonorBoss";
	public const string shoppingmaster = "ShoppingMaster";
	public const string b2capsule = "B2Capsule";
	public const string cloudone = "CloudOne";
	public const string bonusboss = "BonusBoss";
	public const string timerhero = "TimerHero";
	public const string scoredetective = "ScoreDetective";
	
	public const string animbat = "AnimBat";
	public const string animbigbat = "AnimBigBat";
	public const string secpost = "SecPost";
	
	public const string envboss = "EnvBoss";
	
	public const string topscorehero = "TopScoreHero";
	
	public const string spike = "Spike";
	public const string spikebomb = "SpikeBomb";
	
	public const string rivetbomb = "RivetBomb";
	public const string rivet = "Rivet";
	
	public const string glue = "Glue";
	public const string gluebomb = "GlueBomb";
	
	public const string animparrot = "AnimParrot";
	public const string parrotmaster = "ParrotMaster";
	
}
