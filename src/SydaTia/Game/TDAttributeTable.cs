/*
 * Loads the Attribute table from bytes into an id-keyed dictionary and a list in file order, and
 * answers lookups by id. Parse, also reached through Reload and the delegate in metaData, replaces
 * all earlier rows.
 */
using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
public static class TDAttributeTable
{
	/// <summary>
	/// Declared before m_MetaData because static initializers run in text order; placed after it,
	/// the metadata would be built with a null delegate.
	/// </summary>
	static DTableOnParse doParseDel = Parse;
	private static TDTableMetaData m_MetaData = new TDTableMetaData(doParseDel,"Attribute");
	private static Dictionary<int, TDAttribute> m_DataCache = new Dictionary<int, TDAttribute>();
	private static List<TDAttribute> m_DataList = new List<TDAttribute>();
	private static void CompleteRowAdd(TDAttribute tdData)
	{
	}
	public static TDTableMetaData metaData {get { return m_MetaData;}}
	public static void Parse(byte[] fileData)
	{
		m_DataCache.Clear();
		m_DataList.Clear();
		DataStreamReader dataR = new DataStreamReader(fileData);
		int rowCount = dataR.GetRowCount();
		int[] filedIndex = dataR.GetFieldIndex(TDAttribute.GetFieldHeadIndex());
		for(int rowIndex = 0; rowIndex < rowCount; rowIndex++)
		{
			TDAttribute memberInstance = new TDAttribute();
			memberInstance.ReadRow(dataR, filedIndex);
			OnAddRow(memberInstance);
			memberInstance.Reset();
			CompleteRowAdd(memberInstance);
		}
		Log.i(string.Format("Parse Success TDAttribute"));
	}
	private static void OnAddRow(TDAttribute memberInstance){
		int key = memberInstance.id;
		// A repeated id keeps the first row; the later row goes into neither the dictionary nor
		// the list.
		if(m_DataCache.ContainsKey(key)){
			Log.e(string.Format("Invaild,  TDAttributeTable Id already exists {0}",key));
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

	public static List<TDAttribute> dataList { get { return m_DataList;}}
 
	 	 /// <summary>
	 	 /// Returns null, with a warning logged, for an id that was not loaded.
	 	 /// </summary>
	 	 public static TDAttribute GetData(int key)
	{
		if(!m_DataCache.ContainsKey(key)){
			Log.w(string.Format("Can't find key {0} in TDAttribute",key));
			return null;
		}
		return m_DataCache[key];
	}
}
}
