/*
 * Holds an empty private ReadRecords method and no other members.
 */
using Forensic.FileReader;
using Forensic.StorageFramework;
using SQLiteForensicExplorer.Common;

namespace SQLiteForensicExplorer.Model
{
    class QueryManager
    {
        private void ReadRecords()
        {
        }
    }
}
