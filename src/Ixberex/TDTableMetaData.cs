namespace Ixberex
{
    /// <summary>
    /// A table's file name and the parse that reads it.
    /// </summary>
    public class TDTableMetaData
    {
        public TDTableMetaData(DTableOnParse onParse, string tableName)
        {
            this.onParse = onParse;
            this.tableName = tableName;
        }

        public DTableOnParse onParse { get; private set; }
        public string tableName { get; private set; }
    }
}
