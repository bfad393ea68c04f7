using Forensic.CaseManager;
using Forensic.FileItems;
using Forensic.FileReader;
using Forensic.FileWriter;
using Forensic.Index.Search;
using Forensic.InterfaceModel;
using Forensic.Serializer;
using Forensic.StorageFramework;
using Forensic.SQLite;
using Forensic.Utility;
using SQLiteForensicExplorer.Common;

namespace SQLiteForensicExplorer.Model
{
    /// <summary>
    /// Query handling for the explorer model.
    /// </summary>
    class QueryManager
    {
        /// <summary>
        /// Private and empty; calling it has no effect.
        /// </summary>
        private void ReadRecords()
        {
        }
    }
}
