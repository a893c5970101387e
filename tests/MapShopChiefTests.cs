/*
 * Drives the map, shop and chief screens from a first-run save by tapping screen points and
 * reading the scene and saved prefs. The map answers only the bunker of the saved level and passes
 * the next scene on through NextLevelToBeLoaded. The shop spends the level-end score as money and
 * saves each purchase at once. The chief screen saves its toggles and continues through the
 * loading scene.
 */
using UnityEngine;
using Xunit;

public class MapShopChiefTests : GameTest
{
	[Fact]
	public void OnlyTheCurrentLevelsBunkerAnswersAndItLeadsToTheChief()
	{
		FirstRun();
		PlayerPrefs.SetInt(HashIDs.CurrentTrackLevelStr, 2);
		Load(HashIDs.MapLevelSceneNumber);
		// At level 2, the tap at 710,530 stays on the map. The tap at 1195,727 opens the chief
		// screen and saves the first level scene as the next one to load.
		Tap(710, 530);
		Frames(2);
		Assert.Equal(HashIDs.MapLevelSceneNumber, Scene);
		Tap(1195, 727);
		Frames(1);
		Assert.Equal(HashIDs.ChiefSceneNumber, Scene);
		Assert.Equal(HashIDs.FirstLevelSceneNumber, PlayerPrefs.GetInt("NextLevelToBeLoaded"));
	}

	[Fact]
	public void MapShopAndMenuButtons()
	{
		FirstRun();
		Load(HashIDs.MapLevelSceneNumber);
		Tap(380, 895);
		Assert.Equal(HashIDs.ShoppingSceneNumber, Scene);
		Load(HashIDs.MapLevelSceneNumber);
		Tap(1680, 245);
		Assert.Equal(HashIDs.StartScreenSceneNumber, Scene);
	}

	[Fact]
	public void LaterLevelsUseTheOtherBunkerMaps()
	{
		FirstRun();
		// From level 9 the map draws mapScreenBG2. The earlier bunker point no longer answers, and
		// the point 980,770 does.
		PlayerPrefs.SetInt(HashIDs.CurrentTrackLevelStr, 9);
		Load(HashIDs.MapLevelSceneNumber);
		Frames(1);
		Assert.True(Drawn("mapScreenBG2"));
		Tap(1195, 727);
		Frames(2);
		Assert.Equal(HashIDs.MapLevelSceneNumber, Scene);
		Tap(980, 770);
		Frames(1);
		Assert.Equal(HashIDs.ChiefSceneNumber, Scene);
	}

	/// <summary>
	/// Buy buys the item shown, and Right steps to the next item.
	/// </summary>
	const float BuyX = 1330, BuyY = 445, RightX = 1650, RightY = 460;

	static void Shop(int level, int money)
	{
		FirstRun();
		PlayerPrefs.SetInt(HashIDs.CurrentTrackLevelStr, level);
		PlayerPrefs.SetInt(HashIDs.LevelEndScoreStr, money);
		Load(HashIDs.ShoppingSceneNumber);
		Frames(1);
	}

	[Fact]
	public void ShopSellsAmmoGunsAndNetsAndSavesThem()
	{
		// Buying ammo and the second gun spends 25100 of the 30000, leaving 4900. The two nets
		// then cost 800 together, leaving 4100.
		Shop(6, 30000);
		Tap(BuyX, BuyY);
		Assert.Equal(10, PlayerPrefs.GetInt(HashIDs.Gun1ClipsStr));
		Tap(RightX, RightY);
		Tap(BuyX, BuyY);
		Assert.Equal("True", PlayerPrefs.GetString(HashIDs.IsGun2BoughtStr));
		Assert.Equal(4900, PlayerPrefs.GetInt(HashIDs.LevelEndScoreStr));
		Tap(RightX, RightY);
		Tap(RightX, RightY);
		Tap(BuyX, BuyY);
		Assert.Equal(1, PlayerPrefs.GetInt(HashIDs.StickyNetsStr));
		Tap(RightX, RightY);
		Tap(BuyX, BuyY);
		Assert.Equal(1, PlayerPrefs.GetInt(HashIDs.FishyNetsStr));
		Assert.Equal(4100, PlayerPrefs.GetInt(HashIDs.LevelEndScoreStr));
		Assert.True(Drawn("$4100"));
		// Stepping past the last net brings back the first shop screen, and its exit point opens
		// the map.
		Tap(RightX, RightY);
		Frames(1);
		Assert.True(Drawn("shoppingScreen1"));
		Tap(1630, 645);
		Assert.Equal(HashIDs.MapLevelSceneNumber, Scene);
	}

	[Fact]
	public void ShopRefusesAPurchaseWithoutTheMoney()
	{
		Shop(6, 20000);
		Tap(RightX, RightY);
		Tap(RightX, RightY);
		Tap(BuyX, BuyY);
		// 20000 is not enough for the third gun, so its flag stays False and the money is
		// untouched.
		Assert.Equal("False", PlayerPrefs.GetString(HashIDs.IsGun3BoughtStr));
		Assert.Equal(20000, PlayerPrefs.GetInt(HashIDs.LevelEndScoreStr));
	}

	[Fact]
	public void NetsStayLockedBelowLevelSix()
	{
		Shop(5, 20000);
		// Below level 6 the nets show as locked, and a buy changes neither the net count nor the
		// money.
		Tap(185 + 75, 460);
		Assert.True(Drawn("lockedButton"));
		Tap(BuyX, BuyY);
		Assert.Equal(0, PlayerPrefs.GetInt(HashIDs.FishyNetsStr));
		Assert.Equal(20000, PlayerPrefs.GetInt(HashIDs.LevelEndScoreStr));
	}

	[Fact]
	public void AmmoIsCappedAndAFullGunChargesNothing()
	{
		Shop(1, 1000);
		// A buy adds 5 clips, as first-run 5 becoming 10 shows. From 18, the first buy stops at
		// the cap of 20 and costs 100. The second buy, at the cap, costs nothing, so 1000 becomes
		// 900.
		PlayerPrefs.SetInt(HashIDs.Gun1ClipsStr, 18);
		Load(HashIDs.ShoppingSceneNumber);
		Tap(BuyX, BuyY);
		Tap(BuyX, BuyY);
		Assert.Equal(20, PlayerPrefs.GetInt(HashIDs.Gun1ClipsStr));
		Assert.Equal(900, PlayerPrefs.GetInt(HashIDs.LevelEndScoreStr));
	}

	[Fact]
	public void ChiefSavesTheTogglesAndContinuesThroughLoadingIntoTheLevel()
	{
		FirstRun();
		Load(HashIDs.ChiefSceneNumber);
		// Each toggle tap flips and saves its flag. One tap on 780,479 turns breathing off, one on
		// 780,629 turns recoil off, and a second tap there turns recoil back on.
		Tap(780, 479);
		Tap(780, 629);
		Assert.Equal("False", PlayerPrefs.GetString(HashIDs.IsBreathingEnabledStr));
		Assert.Equal("False", PlayerPrefs.GetString(HashIDs.IsRecoilEnabledStr));
		Tap(780, 629);
		Assert.Equal("True", PlayerPrefs.GetString(HashIDs.IsRecoilEnabledStr));
		PlayerPrefs.SetInt("NextLevelToBeLoaded", HashIDs.FirstLevelSceneNumber);
		// Continue opens the loading scene, which loads the saved next level one frame later.
		Tap(1580, 245);
		Assert.Equal(HashIDs.LoadingSceneNumber, Scene);
		Frames(1);
		Assert.Equal(HashIDs.FirstLevelSceneNumber, Scene);
	}
}
