/*
 * Static lookup for Income rows. Parse turns table bytes into TDIncome objects. Each is keyed by
 * id in a dictionary and kept in file order in a list; GetData, count and dataList serve those to
 * the rest of the game.
 */
using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
public static class TDIncomeTable
{
	/// <summary>
	/// Kept above m_MetaData on purpose: static initialisers run in source order, and a later
	/// declaration would pass a null delegate.
	/// </summary>
	static DTableOnParse doParseDel = Parse;
	private static TDTableMetaData m_MetaData = new TDTableMetaData(doParseDel,"Income");
	private static Dictionary<int, TDIncome> m_DataCache = new Dictionary<int, TDIncome>();
	private static List<TDIncome> m_DataList = new List<TDIncome>();
	private static void CompleteRowAdd(TDIncome tdData)
	{
	}
	public static TDTableMetaData metaData {get { return m_MetaData;}}
	public static void Parse(byte[] fileData)
	{
		// Emptying both stores first lets Reload swap in a fresh table.
		m_DataCache.Clear();
		m_DataList.Clear();
		DataStreamReader dataR = new DataStreamReader(fileData);
		int rowCount = dataR.GetRowCount();
		int[] filedIndex = dataR.GetFieldIndex(TDIncome.GetFieldHeadIndex());
		for(int rowIndex = 0; rowIndex < rowCount; rowIndex++)
		{
			TDIncome memberInstance = new TDIncome();
			memberInstance.ReadRow(dataR, filedIndex);
			OnAddRow(memberInstance);
			memberInstance.Reset();
			CompleteRowAdd(memberInstance);
		}
		Log.i(string.Format("Parse Success TDIncome"));
	}
	private static void OnAddRow(TDIncome memberInstance){
		int key = memberInstance.id;
		// A duplicate id is reported and skipped, keeping the earlier row. Ids 1, 2, 2 give count
		// 2.
		if(m_DataCache.ContainsKey(key)){
			Log.e(string.Format("Invaild,  TDIncomeTable Id already exists {0}",key));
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

	public static List<TDIncome> dataList { get { return m_DataList;}}
 
	 public static TDIncome GetData(int key)
	{
		// A missing key returns null after a warning, so the caller must check.
		if(!m_DataCache.ContainsKey(key)){
			Log.w(string.Format("Can't find key {0} in TDIncome",key));
			return null;
		}
		return m_DataCache[key];
	}
}
}
