/// <summary>
/// Root of a level file read by XmlBossScript with XmlSerializer. Vectors and flags are kept as
/// quoted comma lists, e.g. "3,0,-2", and parsed there.
/// </summary>
public class LevelInfo
{
	public PositionSet OneSingleSet;
	public BasicSet basicSetOne;
	
	public class PositionSet
	{
		public string[] lstPositions;
	}
	
	public class BasicSet
	{
		public int enemynum;
		public int diamondnum;
		public string blocktype;
		public string exitlocation;
		public string borders;
		public string playerposition1;
		public string playerposition2;
		public string freespaces1;
		public string freespaces2;
		public string freespaces3;
		public string freespaces4;
		public string cageposition1;
		public string propposition1;
		public string propposition2;
		public string propposition3;
		public string iscageinlevel;
		public string isprop1inlevel;
		public string isprop2inlevel;
		public string isprop3inlevel;
		public string istimerinlevel;
		public string isspeciallevel1;
		public string isspeciallevel2;
		public string isspeciallevel3;
	}
}
