using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Ixberex
{
    /// <summary>
    /// Reads a UTF-8 tab-separated table whose first line names the columns, cell by cell.
    /// </summary>
    public class DataStreamReader
    {
        private readonly string[] m_Header;
        private readonly List<string[]> m_Rows = new List<string[]>();
        private int m_Row;
        private int m_Column = -1;

        public DataStreamReader(byte[] data)
        {
            string[] lines = Encoding.UTF8.GetString(data).TrimStart('\uFEFF').Split('\n');
            m_Header = lines[0].TrimEnd('\r').Split('\t');
            for (int i = 1; i < lines.Length; i++)
            {
                string line = lines[i].TrimEnd('\r');
                if (line.Length > 0)
                {
                    m_Rows.Add(line.Split('\t'));
                }
            }
        }

        public int GetRowCount()
        {
            return m_Rows.Count;
        }

        /// <summary>The field id of each column, -1 for a column that the lookup does not know.</summary>
        public int[] GetFieldIndex(Dictionary<string, int> lookup)
        {
            int[] index = new int[m_Header.Length];
            for (int i = 0; i < m_Header.Length; i++)
            {
                int id;
                index[i] = lookup.TryGetValue(m_Header[i].Trim(), out id) ? id : -1;
            }
            return index;
        }

        /// <summary>The next column of the current row, or -1 and on to the next row.</summary>
        public int MoreFieldOnRow()
        {
            m_Column++;
            if (m_Column < m_Header.Length)
            {
                return m_Column;
            }
            m_Column = -1;
            m_Row++;
            return -1;
        }

        public string ReadString()
        {
            string[] row = m_Rows[m_Row];
            return m_Column < row.Length ? row[m_Column] : "";
        }

        public int ReadInt()
        {
            string cell = ReadString().Trim();
            return cell.Length == 0 ? 0 : int.Parse(cell, CultureInfo.InvariantCulture);
        }

        public float ReadFloat()
        {
            string cell = ReadString().Trim();
            return cell.Length == 0 ? 0 : float.Parse(cell, CultureInfo.InvariantCulture);
        }
    }
}
