/*
 * Holds one PlayerExp table row. upgradeExp and skillImgName are kept as strings and the rest as
 * integers, each stored in EInt and cast back to int on read.
 */
using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
/// <summary>
/// One row of the PlayerExp table. The id is the lookup key in TDPlayerExpTable.
/// </summary>
public class TDPlayerExp
{
	private EInt m_Id = (EInt)0;
	private string m_UpgradeExp;
	private EInt m_RewardType = (EInt)0;
	private string m_SkillImgName;
	private EInt m_WeaponId = (EInt)0;
	 
	public TDPlayerExp()
	{
	}

	public void Reset()
	{
	}
 
	public int id {get {return (int)m_Id;}}
	public string upgradeExp {get {return m_UpgradeExp;}}
	public int rewardType {get {return (int)m_RewardType;}}
	public string skillImgName {get {return m_SkillImgName;}}
	public int weaponId {get {return (int)m_WeaponId;}}
	/// <summary>
	/// Loops over the row's columns until MoreFieldOnRow gives -1. A mapped number outside 0 to 4
	/// matches no case, so nothing is assigned for that column.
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
				case 1:	//UpgradeExp
					m_UpgradeExp =dataR.ReadString();
					break;
				case 2:	//RewardType
					m_RewardType =dataR.ReadInt();
					break;
				case 3:	//SkillImgName
					m_SkillImgName =dataR.ReadString();
					break;
				case 4:	//WeaponId
					m_WeaponId =dataR.ReadInt();
					break;
			}
		}

	}

	/// <summary>
	/// Maps header names to ReadRow case numbers; the two must change together.
	/// </summary>
	public static Dictionary<string,int> GetFieldHeadIndex(){
		Dictionary<string,int> outputLookup = new Dictionary<string,int>(5);
		outputLookup.Add("Id",0);
		outputLookup.Add("UpgradeExp",1);
		outputLookup.Add("RewardType",2);
		outputLookup.Add("SkillImgName",3);
		outputLookup.Add("WeaponId",4);
		return outputLookup;
	}
}
}
