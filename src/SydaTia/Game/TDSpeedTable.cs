/*
 * Loads the Speed table into an id dictionary and a file-order list, using TDSpeed's id, ReadRow
 * and GetFieldHeadIndex. Every Parse, whether called directly, through Reload or through the
 * metaData delegate, clears the old rows before reading new ones.
 */
using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
public static class TDSpeedTable
{
	/// <summary>
	/// Must stay above m_MetaData, since the metadata is built from it during static initialization
	/// in text order.
	/// </summary>
	static DTableOnParse doParseDel = Parse;
	private static TDTableMetaData m_MetaData = new TDTableMetaData(doParseDel,"Speed");
	private static Dictionary<int, TDSpeed> m_DataCache = new Dictionary<int, TDSpeed>();
	private static List<TDSpeed> m_DataList = new List<TDSpeed>();
	private static void CompleteRowAdd(TDSpeed tdData)
	{
	}
	public static TDTableMetaData metaData {get { return m_MetaData;}}
	public static void Parse(byte[] fileData)
	{
		m_DataCache.Clear();
		m_DataList.Clear();
		DataStreamReader dataR = new DataStreamReader(fileData);
		int rowCount = dataR.GetRowCount();
		int[] filedIndex = dataR.GetFieldIndex(TDSpeed.GetFieldHeadIndex());
		for(int rowIndex = 0; rowIndex < rowCount; rowIndex++)
		{
			TDSpeed memberInstance = new TDSpeed();
			memberInstance.ReadRow(dataR, filedIndex);
			OnAddRow(memberInstance);
			memberInstance.Reset();
			CompleteRowAdd(memberInstance);
		}
		Log.i(string.Format("Parse Success TDSpeed"));
	}
	private static void OnAddRow(TDSpeed memberInstance){
		int key = memberInstance.id;
		// A second row with the same id is logged and skipped, leaving the first in place.
		if(m_DataCache.ContainsKey(key)){
			Log.e(string.Format("Invaild,  TDSpeedTable Id already exists {0}",key));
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

	public static List<TDSpeed> dataList { get { return m_DataList;}}
 
	 	 /// <summary>
	 	 /// Returns null, with a warning, for ids that are not present.
	 	 /// </summary>
	 	 public static TDSpeed GetData(int key)
	{
		if(!m_DataCache.ContainsKey(key)){
			Log.w(string.Format("Can't find key {0} in TDSpeed",key));
			return null;
		}
		return m_DataCache[key];
	}
}
}
