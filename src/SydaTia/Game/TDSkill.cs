/*
 * Holds one Skill table row: an id, a name, an integer duration and a float effect, each read from
 * its matching column.
 */
using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
/// <summary>
/// One row of the Skill table. The id is the lookup key in TDSkillTable.
/// </summary>
public class TDSkill
{
	private EInt m_Id = (EInt)0;
	private string m_SkillName;
	private EInt m_Duration = (EInt)0;
	private EFloat m_Effect = (EFloat)0f;
	 
	public TDSkill()
	{
	}

	public void Reset()
	{
	}
 
	public int id {get {return (int)m_Id;}}
	public string skillName {get {return m_SkillName;}}
	public int duration {get {return (int)m_Duration;}}
	public float effect {get {return (float)m_Effect;}}
	/// <summary>
	/// Each column index from MoreFieldOnRow goes through filedIndex to a case. Duration is read as
	/// an integer and Effect as a float; a missing column leaves 0 or null.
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
				case 2:	//Duration
					m_Duration =dataR.ReadInt();
					break;
				case 3:	//Effect
					m_Effect =dataR.ReadFloat();
					break;
			}
		}

	}

	/// <summary>
	/// Keep these numbers equal to the ReadRow cases.
	/// </summary>
	public static Dictionary<string,int> GetFieldHeadIndex(){
		Dictionary<string,int> outputLookup = new Dictionary<string,int>(4);
		outputLookup.Add("Id",0);
		outputLookup.Add("SkillName",1);
		outputLookup.Add("Duration",2);
		outputLookup.Add("Effect",3);
		return outputLookup;
	}
}
}
