/*
 * Keeps the PlayerExp rows from one parsed byte array: a dictionary by id serves GetData and a
 * list in file order serves dataList. A new Parse or Reload discards earlier rows first.
 */
using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
public static class TDPlayerExpTable
{
	/// <summary>
	/// Set before m_MetaData, whose initializer reads it, because static initializers run in order.
	/// </summary>
	static DTableOnParse doParseDel = Parse;
	private static TDTableMetaData m_MetaData = new TDTableMetaData(doParseDel,"PlayerExp");
	private static Dictionary<int, TDPlayerExp> m_DataCache = new Dictionary<int, TDPlayerExp>();
	private static List<TDPlayerExp> m_DataList = new List<TDPlayerExp>();
	private static void CompleteRowAdd(TDPlayerExp tdData)
	{
	}
	public static TDTableMetaData metaData {get { return m_MetaData;}}
	/// <summary>
	/// Example: rows with ids 1, 2, 2, 3 leave count 3 and dataList in the order 1, 2, 3, with an
	/// error logged for the second 2.
	/// </summary>
	public static void Parse(byte[] fileData)
	{
		m_DataCache.Clear();
		m_DataList.Clear();
		DataStreamReader dataR = new DataStreamReader(fileData);
		int rowCount = dataR.GetRowCount();
		int[] filedIndex = dataR.GetFieldIndex(TDPlayerExp.GetFieldHeadIndex());
		for(int rowIndex = 0; rowIndex < rowCount; rowIndex++)
		{
			TDPlayerExp memberInstance = new TDPlayerExp();
			memberInstance.ReadRow(dataR, filedIndex);
			OnAddRow(memberInstance);
			memberInstance.Reset();
			CompleteRowAdd(memberInstance);
		}
		Log.i(string.Format("Parse Success TDPlayerExp"));
	}
	private static void OnAddRow(TDPlayerExp memberInstance){
		int key = memberInstance.id;
		if(m_DataCache.ContainsKey(key)){
			Log.e(string.Format("Invaild,  TDPlayerExpTable Id already exists {0}",key));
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

	public static List<TDPlayerExp> dataList { get { return m_DataList;}}
 
	 	 public static TDPlayerExp GetData(int key)
	{
		// A missing id logs a warning and returns null, so callers must check the result.
		if(!m_DataCache.ContainsKey(key)){
			Log.w(string.Format("Can't find key {0} in TDPlayerExp",key));
			return null;
		}
		return m_DataCache[key];
	}
}
}
