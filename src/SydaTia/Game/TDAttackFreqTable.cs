/*
 * Static lookup for AttackFreq rows. Parse reads raw table bytes and builds one TDAttackFreq per
 * row. It stores each row by id in a dictionary and, in file order, in a list, and GetData, count
 * and dataList read from these.
 */
using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
public static class TDAttackFreqTable
{
	/// <summary>
	/// This field must stay above m_MetaData, because static initialisers run in text order; placed
	/// below it, a null delegate would be handed to the metadata.
	/// </summary>
	static DTableOnParse doParseDel = Parse;
	private static TDTableMetaData m_MetaData = new TDTableMetaData(doParseDel,"AttackFreq");
	private static Dictionary<int, TDAttackFreq> m_DataCache = new Dictionary<int, TDAttackFreq>();
	private static List<TDAttackFreq> m_DataList = new List<TDAttackFreq>();
	private static void CompleteRowAdd(TDAttackFreq tdData)
	{
	}
	public static TDTableMetaData metaData {get { return m_MetaData;}}
	public static void Parse(byte[] fileData)
	{
		// Both stores are cleared first, so Reload replaces the old rows instead of appending to
		// them.
		m_DataCache.Clear();
		m_DataList.Clear();
		DataStreamReader dataR = new DataStreamReader(fileData);
		int rowCount = dataR.GetRowCount();
		int[] filedIndex = dataR.GetFieldIndex(TDAttackFreq.GetFieldHeadIndex());
		for(int rowIndex = 0; rowIndex < rowCount; rowIndex++)
		{
			TDAttackFreq memberInstance = new TDAttackFreq();
			memberInstance.ReadRow(dataR, filedIndex);
			OnAddRow(memberInstance);
			memberInstance.Reset();
			CompleteRowAdd(memberInstance);
		}
		Log.i(string.Format("Parse Success TDAttackFreq"));
	}
	private static void OnAddRow(TDAttackFreq memberInstance){
		int key = memberInstance.id;
		// A repeated id is logged and dropped. With ids 3, 5, 3 the first 3 is kept, count is 2
		// and dataList holds two rows.
		if(m_DataCache.ContainsKey(key)){
			Log.e(string.Format("Invaild,  TDAttackFreqTable Id already exists {0}",key));
			return;
		}
		m_DataCache.Add(key, memberInstance);
		m_DataList.Add(memberInstance);
		}

	public static void Reload(byte[] fileData)
	{	
		Parse(fileData);
	} 
	public static int count { get { return m_DataCache.Count;}}

	public static List<TDAttackFreq> dataList { get { return m_DataList;}}
 
	 public static TDAttackFreq GetData(int key)
	{
		// An unknown key logs a warning and returns null, so callers must check the result.
		if(!m_DataCache.ContainsKey(key)){
			Log.w(string.Format("Can't find key {0} in TDAttackFreq",key));
			return null;
		}
		return m_DataCache[key];
	}
}
}
