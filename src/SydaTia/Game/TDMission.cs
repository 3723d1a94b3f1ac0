/*
 * Holds one Mission table row of three integers, filled by ReadRow from the columns of the current
 * row.
 */
using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
/// <summary>
/// One row of the Mission table. The id is the lookup key in TDMissionTable.
/// </summary>
public class TDMission
{
	private EInt m_Id = (EInt)0;
	private EInt m_AllGrassCount = (EInt)0;
	private EInt m_PliesNumber = (EInt)0;
	 
	public TDMission()
	{
	}

	public void Reset()
	{
	}
 
	public int id {get {return (int)m_Id;}}
	public int allGrassCount {get {return (int)m_AllGrassCount;}}
	public int pliesNumber {get {return (int)m_PliesNumber;}}
	/// <summary>
	/// filedIndex maps each column number from MoreFieldOnRow to a case here; a field whose column
	/// is missing stays 0.
	/// </summary>
	public void  ReadRow (DataStreamReader dataR, int[] filedIndex)
	{
		int index = 0;
		while ((index = dataR.MoreFieldOnRow()) != -1)
		{
			switch (filedIndex[index])
			{
				case 0:	//Id
					m_Id =dataR.ReadInt();
					break;
				case 1:	//AllGrassCount
					m_AllGrassCount =dataR.ReadInt();
					break;
				case 2:	//PliesNumber
					m_PliesNumber =dataR.ReadInt();
					break;
			}
		}

	}

	/// <summary>
	/// The numbers here must match ReadRow's cases, since the reader builds filedIndex from this
	/// map.
	/// </summary>
	public static Dictionary<string,int> GetFieldHeadIndex(){
		Dictionary<string,int> outputLookup = new Dictionary<string,int>(3);
		outputLookup.Add("Id",0);
		outputLookup.Add("AllGrassCount",1);
		outputLookup.Add("PliesNumber",2);
		return outputLookup;
	}
}
}
