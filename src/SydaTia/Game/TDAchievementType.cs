/*
 * Holds one row of the achievement-type table, an integer id and a process string, filled from a
 * DataStreamReader.
 */
using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
public class TDAchievementType
{
	private EInt m_Id = (EInt)0;
	private string m_Process;
	 
	public TDAchievementType()
	{
	}

	public void Reset()
	{
	}
 
	public int id {get {return (int)m_Id;}}
	public string process {get {return m_Process;}}
	public void  ReadRow (DataStreamReader dataR, int[] filedIndex)
	{
		int index = 0;
		// MoreFieldOnRow yields the next column position, or -1 at the end of the row. filedIndex
		// maps that position to the codes from GetFieldHeadIndex. Any other code matches no case
		// and leaves the fields untouched.
		while ((index = dataR.MoreFieldOnRow()) != -1)
		{
			switch (filedIndex[index])
			{
				case 0:	//Id
					m_Id =dataR.ReadInt();
					break;
				case 1:	//Process
					m_Process =dataR.ReadString();
					break;
			}
		}

	}

	public static Dictionary<string,int> GetFieldHeadIndex(){
		Dictionary<string,int> outputLookup = new Dictionary<string,int>(2);
		outputLookup.Add("Id",0);
		outputLookup.Add("Process",1);
		return outputLookup;
	}
}
}
