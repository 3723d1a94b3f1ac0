/*
 * Holds one Attribute table row and fills it from a DataStreamReader. The table class turns the
 * header-to-number map from GetFieldHeadIndex into a per-column array and passes it to ReadRow for
 * each row. The numbers in that map and in ReadRow's cases must stay the same.
 */
using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
/// <summary>
/// One row of the Attribute table. The id is the lookup key in TDAttributeTable.
/// </summary>
public class TDAttribute
{
	private EInt m_Id = (EInt)0;
	private string m_AttributeName;
	private string m_AttributeIconName;
	private string m_EffDesText;
	private EInt m_MaxLevel = (EInt)0;
	private EInt m_UnlockLevel = (EInt)0;
	private EInt m_UnlockStart = (EInt)0;
	 
	public TDAttribute()
	{
	}

	public void Reset()
	{
	}
 
	public int id {get {return (int)m_Id;}}
	public string attributeName {get {return m_AttributeName;}}
	public string attributeIconName {get {return m_AttributeIconName;}}
	public string effDesText {get {return m_EffDesText;}}
	public int maxLevel {get {return (int)m_MaxLevel;}}
	public int unlockLevel {get {return (int)m_UnlockLevel;}}
	public int unlockStart {get {return (int)m_UnlockStart;}}
	/// <summary>
	/// Reads fields until MoreFieldOnRow returns -1. filedIndex turns each returned column into a
	/// case number, so columns may appear in any order. A column absent from the file leaves its
	/// field at 0 or null.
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
				case 1:	//AttributeName
					m_AttributeName =dataR.ReadString();
					break;
				case 2:	//AttributeIconName
					m_AttributeIconName =dataR.ReadString();
					break;
				case 3:	//EffDesText
					m_EffDesText =dataR.ReadString();
					break;
				case 4:	//MaxLevel
					m_MaxLevel =dataR.ReadInt();
					break;
				case 5:	//UnlockLevel
					m_UnlockLevel =dataR.ReadInt();
					break;
				case 6:	//UnlockStart
					m_UnlockStart =dataR.ReadInt();
					break;
			}
		}

	}

	/// <summary>
	/// A new column needs a field, an entry here and a ReadRow case, all with the same number.
	/// </summary>
	public static Dictionary<string,int> GetFieldHeadIndex(){
		Dictionary<string,int> outputLookup = new Dictionary<string,int>(7);
		outputLookup.Add("Id",0);
		outputLookup.Add("AttributeName",1);
		outputLookup.Add("AttributeIconName",2);
		outputLookup.Add("EffDesText",3);
		outputLookup.Add("MaxLevel",4);
		outputLookup.Add("UnlockLevel",5);
		outputLookup.Add("UnlockStart",6);
		return outputLookup;
	}
}
}
