/*
 * Static store for Crit rows, fed by Parse through the delegate registered in its metadata under
 * "Crit". Rows are kept both by id for GetData and as a list in file order for dataList; count
 * reports unique ids.
 */
using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
public static class TDCritTable
{
	/// <summary>
	/// Must be declared before m_MetaData: static fields initialise top to bottom, so otherwise the
	/// metadata would receive null.
	/// </summary>
	static DTableOnParse doParseDel = Parse;
	private static TDTableMetaData m_MetaData = new TDTableMetaData(doParseDel,"Crit");
	private static Dictionary<int, TDCrit> m_DataCache = new Dictionary<int, TDCrit>();
	private static List<TDCrit> m_DataList = new List<TDCrit>();
	private static void CompleteRowAdd(TDCrit tdData)
	{
	}
	public static TDTableMetaData metaData {get { return m_MetaData;}}
	public static void Parse(byte[] fileData)
	{
		// Clearing first makes a repeated Parse or Reload a full replacement rather than an
		// accumulation.
		m_DataCache.Clear();
		m_DataList.Clear();
		DataStreamReader dataR = new DataStreamReader(fileData);
		int rowCount = dataR.GetRowCount();
		int[] filedIndex = dataR.GetFieldIndex(TDCrit.GetFieldHeadIndex());
		for(int rowIndex = 0; rowIndex < rowCount; rowIndex++)
		{
			TDCrit memberInstance = new TDCrit();
			memberInstance.ReadRow(dataR, filedIndex);
			OnAddRow(memberInstance);
			memberInstance.Reset();
			CompleteRowAdd(memberInstance);
		}
		Log.i(string.Format("Parse Success TDCrit"));
	}
	private static void OnAddRow(TDCrit memberInstance){
		int key = memberInstance.id;
		// When an id is seen twice, only the first row is kept. For ids 7, 7, 8 the table ends
		// with two entries and one error log.
		if(m_DataCache.ContainsKey(key)){
			Log.e(string.Format("Invaild,  TDCritTable Id already exists {0}",key));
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

	/// <summary>
	/// This hands out the same list object that Parse clears and refills, so a held reference sees
	/// every reload.
	/// </summary>
	public static List<TDCrit> dataList { get { return m_DataList;}}
 
	 public static TDCrit GetData(int key)
	{
		if(!m_DataCache.ContainsKey(key)){
			Log.w(string.Format("Can't find key {0} in TDCrit",key));
			return null;
		}
		return m_DataCache[key];
	}
}
}
