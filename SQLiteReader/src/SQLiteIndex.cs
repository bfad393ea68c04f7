namespace SQLiteReader
{
    /// <summary>
    /// An index named in the schema: its name, its table and its CREATE INDEX statement.
    /// </summary>
    public class SQLiteIndex
    {
        #region Public Members

        public string IndexName;
        public string TableName;
        public string IndexSchema;
        #endregion
    }
}
