/*
 * Holds one Weapon table row: id, skillName, type, aDNum and unlockStart, each read from its
 * like-named column.
 */
using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
/// <summary>
/// One row of the Weapon table. The id is the lookup key in TDWeaponTable.
/// </summary>
public class TDWeapon
{
	private EInt m_Id = (EInt)0;
	private string m_SkillName;
	private EInt m_Type = (EInt)0;
	private EInt m_ADNum = (EInt)0;
	private EInt m_UnlockStart = (EInt)0;
	 
	public TDWeapon()
	{
	}

	public void Reset()
	{
	}
 
	public int id {get {return (int)m_Id;}}
	public string skillName {get {return m_SkillName;}}
	public int type {get {return (int)m_Type;}}
	public int aDNum {get {return (int)m_ADNum;}}
	public int unlockStart {get {return (int)m_UnlockStart;}}
	/// <summary>
	/// filedIndex[index] turns the file's column position into the case number from
	/// GetFieldHeadIndex, so the file's column order does not matter. A column with no matching
	/// case is not assigned.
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
				case 1:	//SkillName
					m_SkillName =dataR.ReadString();
					break;
				case 2:	//Type
					m_Type =dataR.ReadInt();
					break;
				case 3:	//ADNum
					m_ADNum =dataR.ReadInt();
					break;
				case 4:	//UnlockStart
					m_UnlockStart =dataR.ReadInt();
					break;
			}
		}

	}

	/// <summary>
	/// Capacity 5 matches the five entries, and each number must equal its ReadRow case.
	/// </summary>
	public static Dictionary<string,int> GetFieldHeadIndex(){
		Dictionary<string,int> outputLookup = new Dictionary<string,int>(5);
		outputLookup.Add("Id",0);
		outputLookup.Add("SkillName",1);
		outputLookup.Add("Type",2);
		outputLookup.Add("ADNum",3);
		outputLookup.Add("UnlockStart",4);
		return outputLookup;
	}
}
}
