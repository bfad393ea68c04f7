/*
 * Builds SQLite readers for the database-reader factory interface, passing the fixed key "SQLITE"
 * to each one; the overload that takes file parameters throws NotSupportedException.
 */
using System;
using IDatabaseFile;
using Forensic.FileCommon;

namespace SQLiteReader
{
    internal class SQLiteFileReaderFactory: IDatabaseReaderFactory 
    {
        public override IDatabaseReader CreateInstance(CreateDatabaseParams p_ObjCreateParams, string p_strkey)
        {
            SQLiteFileReader objReader = null;
            // A constructor failure is swallowed here, so callers get null instead of an exception
            // and must check the result.
            try
            {
                objReader = new SQLiteFileReader(p_ObjCreateParams, "SQLITE");
            }
            catch (Exception )
            {
            }
            return objReader;
        }

        public override Forensic.FileReader.ISysFileReader CreateInstance(CreateFileParams p_objCreateDatabaseParams, string p_strKey)
        {
            throw new NotSupportedException();
        }
    }
}
