/*
 * Checks how the level reader turns a level's XML text into vectors, bounds and flags. Read puts
 * the XML on a prefab as a text asset and then instantiates the prefab, so the reader parses it
 * during Awake. The first test reads a full level. The second cuts one list short and expects the
 * parse to throw and leave the level unloaded.
 */
using UnityEngine;
using Xunit;

public class LevelFileTests : GameTest
{
	/// <summary>
	/// Entries appear fully quoted, unquoted, or quoted one value at a time, so the reader has to
	/// strip quotes in every form. The y values 7 and 5 in the exit and player positions let the
	/// test see them dropped.
	/// </summary>
	const string Level = @"<LevelInfo><OneSingleSet><lstPositions>
		<string>""1,2,3""</string><string>4,5,6</string><string>""7"",""8"",""9""</string><string>0,0,0</string></lstPositions></OneSingleSet>
		<basicSetOne><enemynum>5</enemynum><diamondnum>3</diamondnum><blocktype>""1"",""2""</blocktype>
		<exitlocation>""3"",""7"",""-2""</exitlocation><borders>""-40"",""40"",""-30"",""30""</borders>
		<playerposition1>""-20"",""5"",""-30""</playerposition1><playerposition2>""20"",""0"",""-30""</playerposition2>
		<freespaces1>""1"",""2"",""5"",""6""</freespaces1><freespaces2>""7"",""8"",""9"",""10""</freespaces2>
		<freespaces3>""11"",""12"",""13"",""14""</freespaces3><freespaces4>""15"",""16"",""17"",""18""</freespaces4>
		<cageposition1>""0"",""0"",""30""</cageposition1><propposition1>""1"",""1"",""1""</propposition1>
		<propposition2>""25"",""2"",""10""</propposition2><propposition3>""0"",""0"",""-10""</propposition3>
		<iscageinlevel>""TRUE""</iscageinlevel><isprop1inlevel>""false""</isprop1inlevel><isprop2inlevel>""false""</isprop2inlevel>
		<isprop3inlevel>""false""</isprop3inlevel><istimerinlevel>""true""</istimerinlevel><isspeciallevel1>""true""</isspeciallevel1>
		<isspeciallevel2>""false""</isspeciallevel2><isspeciallevel3>""true""</isspeciallevel3>
		</basicSetOne></LevelInfo>";

	static XmlBossScript Read(string xml)
	{
		// The text is set on the prefab before Instantiate, because Awake on the copy reads it at
		// once.
		GameObject prefab = Host.Prefab("XmlBoss", "XMLBossy", typeof(XmlBossScript));
		prefab.GetComponent<XmlBossScript>().XMLObject1 = Host.Text("level", xml);
		return ((GameObject)Object.Instantiate(prefab, Vector3.zero, Quaternion.identity)).GetComponent<XmlBossScript>();
	}

	[Fact]
	public void QuotedListsBecomeVectorsBordersAndFlags()
	{
		XmlBossScript level = Read(Level);
		Assert.True(level.IsLevelDataBeenLoaded);
		Assert.Equal(new Vector3(7, 8, 9), level.lstLevelBlockVectors[2]);
		Assert.Equal(new Vector3(3, 0, -2), level.GameExitLocation);
		// Player and exit positions keep x and z and zero y: playerposition1 reads -20,5,-30 and
		// comes back as (-20, 0, -30). Prop positions such as prop2 keep their y of 2.
		Assert.Equal(new Vector3(-20, 0, -30), level.PlayerStartPosition1);
		Assert.Equal(-30f, level.PlayerPosMinY);
		// Each freespaces list holds min x, min z, max x and max z. For example, freespaces2 of
		// 7,8,9,10 gives a max of (9, 0, 10).
		Assert.Equal(new Vector3(1, 0, 2), level.ArenaFreeSpace1Min);
		Assert.Equal(new Vector3(9, 0, 10), level.ArenaFreeSpace2Max);
		Assert.Equal(new Vector3(11, 0, 12), level.ArenaFreeSpace3Min);
		Assert.Equal(new Vector3(17, 0, 18), level.ArenaFreeSpace4Max);
		Assert.Equal(new Vector3(25, 2, 10), level.GameProp2Location);
		// The cage flag is written as TRUE in upper case and still reads as true.
		Assert.True(level.IsCagePresentForThisLevel && level.IsTimerPresentForThisLevel);
		Assert.False(level.IsItSpecialLevel2);
		Assert.True(level.IsItSpecialLevel3);
		// A special level gives its last three blocks no birth, and only those are free.
		Assert.Equal(new[] { 1, 2, 3 }, level.lstFreeBlockNumbers);
	}

	[Fact]
	public void AMissingPartLeavesTheLevelUnloaded()
	{
		XmlBossScript level = Read(Level.Replace(@"<borders>""-40"",""40"",""-30"",""30""</borders>", @"<borders>""-40"",""40""</borders>"));
		Assert.False(level.IsLevelDataBeenLoaded);
		// With only two border values, Awake indexes past the end of the list. The listener
		// records that exception, and clearing it keeps Dispose from failing the test.
		Assert.Single(exceptions, e => e.Contains("XmlBossScript.Awake: IndexOutOfRangeException"));
		exceptions.Clear();
	}
}
