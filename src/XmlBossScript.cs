/*
 * Builds a level's layout from the XML text in XMLObject1 during Awake. The text is deserialized
 * into LevelInfo, each block position string becomes a Vector3, and ExtractAllLevelVariables
 * parses the comma-separated settings into public fields. GenerateAllBirthFlags then gives each
 * block an enemy birth flag, and GenerateTheListOfFreeSpaceIndexes collects the blocks without
 * one. IsLevelDataBeenLoaded is set last, after every field and list is filled. The call order
 * matters: birth flags need both the block vectors and IsItSpecialLevel1, and free indexes need
 * the birth flags.
 */
using UnityEngine;
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;

public class XmlBossScript : MonoBehaviour {
	
	private LevelInfo localContainer;
	public int NoOfEnemiesPresent,NoOfDiamondsPresent,blockTypeChoice1,blockTypeChoice2;
	public Vector3 GameExitLocation,GameCageLocation,GameProp1Location,GameProp2Location,GameProp3Location;
	
	public float PlayerPosMinX,PlayerPosMaxX,PlayerPosMinY,PlayerPosMaxY;
	
	public Vector3 PlayerStartPosition1,PlayerStartPosition2;
	public Vector3 ArenaFreeSpace1Min,ArenaFreeSpace1Max,ArenaFreeSpace2Min,ArenaFreeSpace2Max,ArenaFreeSpace3Min,ArenaFreeSpace3Max,ArenaFreeSpace4Min,ArenaFreeSpace4Max;
	
	public bool IsLevelDataBeenLoaded;
	
	
	private string filelName;
	public List<Vector3> lstLevelBlockVectors=new List<Vector3>();
	
	public TextAsset XMLObject1;
	
	private StringReader xmlReader;
	
	private string level1xml="level1.xml";
	private string level2xml="level2.xml";
	private string level3xml="level3.xml";
	private string level4xml="level4.xml";
	private string level5xml="level5.xml";
	
	/// <summary>
	/// Parallel to lstLevelBlockVectors: entry i belongs to block vector i.
	/// </summary>
	public List<bool> lstSingleBirthFlags=new List<bool>();
	/// <summary>
	/// Indexes into lstLevelBlockVectors for blocks whose birth flag is false, in ascending order.
	/// </summary>
	public List<int> lstFreeBlockNumbers=new List<int>();
	
	public bool IsCagePresentForThisLevel,IsProp1PresentForThisLevel,IsProp2PresentForThisLevel,IsProp3PresentForThisLevel,IsTimerPresentForThisLevel,
	IsItSpecialLevel1,IsItSpecialLevel2,IsItSpecialLevel3;
	
	void Awake () {
		// The reader must be created first, because Deserialize reads from xmlReader.
		ChooseXMLReader();
		XmlSerializer xmlSerializer = new XmlSerializer( typeof( LevelInfo ) );
		
		// The as cast gives null if the deserialized object is not a LevelInfo.
		localContainer = xmlSerializer.Deserialize(xmlReader) as LevelInfo;
		
		// Each position entry must have at least three comma-separated parts, with any double
		// quotes stripped before parsing. For example, "1.5","0","-3" becomes (1.5, 0, -3).
		// float.Parse uses the current culture's number format and throws on text it cannot read.
		for(int idx=0;idx<localContainer.OneSingleSet.lstPositions.Length;idx++){
			
			string[] subStrings=localContainer.OneSingleSet.lstPositions[idx].Split(',');
			for (int i=0; i<3; i++) 
				subStrings[i]=subStrings[i].Replace("\"",string.Empty);
			
			lstLevelBlockVectors.Add(new Vector3(float.Parse(subStrings[0]),float.Parse(subStrings[1]),float.Parse(subStrings[2])));
		}
		
		ExtractAllLevelVariables();
		GenerateAllBirthFlags();
		GenerateTheListOfFreeSpaceIndexes();
		
		
		IsLevelDataBeenLoaded=true;
		
		
	}
	
	private void ExtractAllLevelVariables(){
		
		NoOfEnemiesPresent=localContainer.basicSetOne.enemynum;
		NoOfDiamondsPresent=localContainer.basicSetOne.diamondnum;
		
		// blocktype holds two integers, such as "2","5", giving blockTypeChoice1 2 and
		// blockTypeChoice2 5.
		string[] subStrings=localContainer.basicSetOne.blocktype.Split(',');
		
		for (int i=0; i<2; i++) 
			subStrings[i]=subStrings[i].Replace("\"",string.Empty);
		
		blockTypeChoice1=int.Parse(subStrings[0]);blockTypeChoice2=int.Parse(subStrings[1]);
		
		subStrings=localContainer.basicSetOne.exitlocation.Split(',');
		
		for (int i=0; i<3; i++) 
			subStrings[i]=subStrings[i].Replace("\"",string.Empty);
		
		// Although three parts are cleaned, only x and z are kept; y is set to 0. The same holds
		// for the player, cage, prop1 and prop3 positions.
		GameExitLocation=new Vector3(float.Parse(subStrings[0]),0,float.Parse(subStrings[2]));
		
		
		subStrings=localContainer.basicSetOne.borders.Split(',');
		
		for (int i=0; i<4; i++) 
			subStrings[i]=subStrings[i].Replace("\"",string.Empty);
		
		// borders are read in the order minX, maxX, minY, maxY.
		PlayerPosMinX=float.Parse(subStrings[0]);
		PlayerPosMaxX=float.Parse(subStrings[1]);
		PlayerPosMinY=float.Parse(subStrings[2]);
		PlayerPosMaxY=float.Parse(subStrings[3]);
		
		subStrings=localContainer.basicSetOne.playerposition1.Split(',');
		
		for (int i=0; i<3; i++) 
			subStrings[i]=subStrings[i].Replace("\"",string.Empty);
		
		PlayerStartPosition1=new Vector3(float.Parse(subStrings[0]),0,float.Parse(subStrings[2]));
		
		subStrings=localContainer.basicSetOne.playerposition2.Split(',');
		
		for (int i=0; i<3; i++) 
			subStrings[i]=subStrings[i].Replace("\"",string.Empty);
		
		PlayerStartPosition2=new Vector3(float.Parse(subStrings[0]),0,float.Parse(subStrings[2]));
		
		subStrings=localContainer.basicSetOne.freespaces1.Split(',');
		
		for (int i=0; i<4; i++) 
			subStrings[i]=subStrings[i].Replace("\"",string.Empty);
		
		// Each freespaces string has four values: minX, minZ, maxX, maxZ. For example, "0,0,10,20"
		// gives Min (0,0,0) and Max (10,0,20).
		ArenaFreeSpace1Min=new Vector3(float.Parse(subStrings[0]),0,float.Parse(subStrings[1]));
		ArenaFreeSpace1Max=new Vector3(float.Parse(subStrings[2]),0,float.Parse(subStrings[3]));
		
		subStrings=localContainer.basicSetOne.freespaces2.Split(',');
		
		for (int i=0; i<4; i++) 
			subStrings[i]=subStrings[i].Replace("\"",string.Empty);
		
		ArenaFreeSpace2Min=new Vector3(float.Parse(subStrings[0]),0,float.Parse(subStrings[1]));
		ArenaFreeSpace2Max=new Vector3(float.Parse(subStrings[2]),0,float.Parse(subStrings[3]));

		subStrings=localContainer.basicSetOne.freespaces3.Split(',');
		
		for (int i=0; i<4; i++) 
			subStrings[i]=subStrings[i].Replace("\"",string.Empty);
		
		ArenaFreeSpace3Min=new Vector3(float.Parse(subStrings[0]),0,float.Parse(subStrings[1]));
		ArenaFreeSpace3Max=new Vector3(float.Parse(subStrings[2]),0,float.Parse(subStrings[3]));

		subStrings=localContainer.basicSetOne.freespaces4.Split(',');
		
		for (int i=0; i<4; i++) 
			subStrings[i]=subStrings[i].Replace("\"",string.Empty);
		
		ArenaFreeSpace4Min=new Vector3(float.Parse(subStrings[0]),0,float.Parse(subStrings[1]));
		ArenaFreeSpace4Max=new Vector3(float.Parse(subStrings[2]),0,float.Parse(subStrings[3]));
		
		subStrings=localContainer.basicSetOne.cageposition1.Split(',');
		
		for (int i=0; i<3; i++) 
			subStrings[i]=subStrings[i].Replace("\"",string.Empty);
		
		GameCageLocation=new Vector3(float.Parse(subStrings[0]),0,float.Parse(subStrings[2]));
		
		subStrings=localContainer.basicSetOne.propposition1.Split(',');
		
		for (int i=0; i<3; i++) 
			subStrings[i]=subStrings[i].Replace("\"",string.Empty);
		
		GameProp1Location=new Vector3(float.Parse(subStrings[0]),0,float.Parse(subStrings[2]));
		
		subStrings=localContainer.basicSetOne.propposition2.Split(',');
		
		for (int i=0; i<3; i++) 
			subStrings[i]=subStrings[i].Replace("\"",string.Empty);
		
		// Unlike the other locations, prop2 keeps its parsed y value.
		GameProp2Location=new Vector3(float.Parse(subStrings[0]),float.Parse(subStrings[1]),float.Parse(subStrings[2]));
		
		subStrings=localContainer.basicSetOne.propposition3.Split(',');
		
		for (int i=0; i<3; i++) 
			subStrings[i]=subStrings[i].Replace("\"",string.Empty);
		
		GameProp3Location=new Vector3(float.Parse(subStrings[0]),0,float.Parse(subStrings[2]));

		// After quotes are removed, bool.Parse accepts "true" or "false" in any case, with
		// surrounding whitespace allowed. Any other text throws FormatException.
		string is_cage_inlevel=localContainer.basicSetOne.iscageinlevel;
		is_cage_inlevel=is_cage_inlevel.Replace("\"",string.Empty);
		IsCagePresentForThisLevel=bool.Parse(is_cage_inlevel);
		
		string is_prop1_inlevel=localContainer.basicSetOne.isprop1inlevel;
		is_prop1_inlevel=is_prop1_inlevel.Replace("\"",string.Empty);
		IsProp1PresentForThisLevel=bool.Parse(is_prop1_inlevel);
		
		string is_prop2_inlevel=localContainer.basicSetOne.isprop2inlevel;
		is_prop2_inlevel=is_prop2_inlevel.Replace("\"",string.Empty);
		IsProp2PresentForThisLevel=bool.Parse(is_prop2_inlevel);
		
		string is_prop3_inlevel=localContainer.basicSetOne.isprop3inlevel;
		is_prop3_inlevel=is_prop3_inlevel.Replace("\"",string.Empty);
		IsProp3PresentForThisLevel=bool.Parse(is_prop3_inlevel);
		
		string is_timer_inlevel=localContainer.basicSetOne.istimerinlevel;
		is_timer_inlevel=is_timer_inlevel.Replace("\"",string.Empty);
		IsTimerPresentForThisLevel=bool.Parse(is_timer_inlevel);
		
		string is_level_special=localContainer.basicSetOne.isspeciallevel1;
		is_level_special=is_level_special.Replace("\"",string.Empty);
		IsItSpecialLevel1=bool.Parse(is_level_special);
		
		is_level_special=localContainer.basicSetOne.isspeciallevel2;
		is_level_special=is_level_special.Replace("\"",string.Empty);
		IsItSpecialLevel2=bool.Parse(is_level_special);
		
		is_level_special=localContainer.basicSetOne.isspeciallevel3;
		is_level_special=is_level_special.Replace("\"",string.Empty);
		IsItSpecialLevel3=bool.Parse(is_level_special);
	}
	
	void ChooseXMLReader() {
		// XMLObject1 must be assigned, because its whole text is read here as the level source.
		xmlReader=new StringReader(XMLObject1.text);
	}
	
	void ChooseFileName() {
		if(Application.loadedLevel==HashIDs.FirstLevelSceneNumber){
			filelName=level1xml;
		}
		else{
			filelName=level1xml;
		}
	}
	
	/// <summary>
	/// In normal levels each block gets a random flag. In special level 1, blocks with an index
	/// above Count-4 get false and the rest get true. With 10 blocks, indexes 7, 8 and 9 are false
	/// and 0 to 6 are true. With fewer than 4 blocks, every flag is false.
	/// </summary>
	void GenerateAllBirthFlags(){
		for (int i=0; i<lstLevelBlockVectors.Count; i++) {
			if(!IsItSpecialLevel1)
				lstSingleBirthFlags.Add(GiveRandomBirthFlag());
			else{
				if(i>(lstLevelBlockVectors.Count-4))
					lstSingleBirthFlags.Add(false);
				else
					lstSingleBirthFlags.Add(true);
			}
		}
	}
	
	bool GiveRandomBirthFlag(){
		// The integer Range excludes 2, so each block has an even chance of a birth flag.
		int randomChoice=UnityEngine.Random.Range(0,2);
		
		if(randomChoice==0)//i.e., that particular block has a birth flag.
			return true;
		return false;
	}
	
	void GenerateTheListOfFreeSpaceIndexes(){
		for (int i=0; i<lstLevelBlockVectors.Count; i++) {
			// This indexes lstSingleBirthFlags by block index, so it relies on the flag list
			// already holding one entry per block.
			if(!lstSingleBirthFlags[i])//i.e, if dont have a Enemy birth, then assume it as a free block and add it to the list.
				lstFreeBlockNumbers.Add(i);
		}
	}
	
	void OnGUI(){
	}
	
	

}
