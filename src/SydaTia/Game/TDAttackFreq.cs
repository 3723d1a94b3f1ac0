/*
 * One row of the AttackFreq table: id, skill name, unlock level, unlock cost as text, and a float
 * effect. ReadRow fills the fields from a DataStreamReader. It uses the column-code array that the
 * table parser builds from GetFieldHeadIndex.
 */
using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
public class TDAttackFreq
{
	/// <summary>
	/// Numbers are held as EInt and EFloat, and the getters cast them back to int and float.
	/// </summary>
	private EInt m_Id = (EInt)0;
	private string m_SkillName;
	private EInt m_UnlockLevel = (EInt)0;
	private string m_UnlockCost;
	private EFloat m_Effect = (EFloat)0f;
	 
	public TDAttackFreq()
	{
	}

	public void Reset()
	{
	}
 
	public int id {get {return (int)m_Id;}}
	public string skillName {get {return m_SkillName;}}
	public int unlockLevel {get {return (int)m_UnlockLevel;}}
	public string unlockCost {get {return m_UnlockCost;}}
	public float effect {get {return (float)m_Effect;}}
	public void  ReadRow (DataStreamReader dataR, int[] filedIndex)
	{
		int index = 0;
		while ((index = dataR.MoreFieldOnRow()) != -1)
		{
			// filedIndex turns a column position in the file into a code from 0 to 4. A column the
			// file lacks leaves its field at the initial value, 0 or null.
			switch (filedIndex[index])
			{
				case 0:	//Id
					m_Id =dataR.ReadInt();
					break;
				case 1:	//SkillName
					m_SkillName =dataR.ReadString();
					break;
				case 2:	//UnlockLevel
					m_UnlockLevel =dataR.ReadInt();
					break;
				case 3:	//UnlockCost
					m_UnlockCost =dataR.ReadString();
					break;
				case 4:	//Effect
					m_Effect =dataR.ReadFloat();
					break;
			}
		}

	}

	/// <summary>
	/// These names must match the file's header text. The numbers are the case labels used in
	/// ReadRow.
	/// </summary>
	public static Dictionary<string,int> GetFieldHeadIndex(){
		Dictionary<string,int> outputLookup = new Dictionary<string,int>(5);
		outputLookup.Add("Id",0);
		outputLookup.Add("SkillName",1);
		outputLookup.Add("UnlockLevel",2);
		outputLookup.Add("UnlockCost",3);
		outputLookup.Add("Effect",4);
		return outputLookup;
	}
}
}
