using System;
using IDatabaseFile;
using Forensic.FileCommon;

namespace SQLite_JournalFileReader
{
    /// <summary>
    /// Hands the host a rollback journal reader, for a journal opened on its own (reader name
    /// SQLITEJOURNAL); plain file readers are not offered.
    /// </summary>
    internal class SQLiteJournalFileReaderFactory : IDatabaseReaderFactory
    {
        public override IDatabaseReader CreateInstance(CreateDatabaseParams p_ObjCreateParams, string p_strkey)
        {
            // Stays null if construction throws, as with the database reader's factory.
            SQLite_JournalFileReader objReader = null;
            try
            {
                objReader = new SQLite_JournalFileReader(p_ObjCreateParams, p_strkey);
            }
            catch (Exception ex)
            {
                SQLiteReader.SQLiteLog.Instance.LogError("SQLiteJournalFileReaderFactory", "CreateInstance", ex);
            }
            return objReader;
        }

        public override Forensic.FileReader.ISysFileReader CreateInstance(CreateFileParams p_objCreateDatabaseParams, string p_strKey)
        {
            throw new NotSupportedException();
        }
    }
}
