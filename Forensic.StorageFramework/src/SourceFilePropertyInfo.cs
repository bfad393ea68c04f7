/*
 * Lists the column names of a source-file properties table as string constants, each tagged with a
 * Custom attribute, and only SrcFileID has its first argument set to true. Counts and sizes such
 * as PageSize, TotalRecords and FileSize are declared with type string, not as numbers.
 */
using System.Data.SqlTypes;

namespace Forensic.StorageFramework.Table_Column
{
    public class SourceFilePropertyInfo
    {
        /// <summary>
        /// SrcFileID is typed string here, whereas SearchFiltersInfo declares its SrcFileID column
        /// as int.
        /// </summary>
        [Custom(true, typeof(string))]      // PK
        public const string SrcFileID = "SrcFileID";

        [Custom(false, typeof(string))]
        public const string SrcFileName = "SrcFileName";

        [Custom(false, typeof(string))]
        public const string PageSize = "PageSize";

        [Custom(false, typeof(string))]
        public const string TotalRecords = "TotalRecords";

        [Custom(false, typeof(string))]
        public const string TotalDeletedRecords = "TotalDeletedRecords";

        [Custom(false, typeof(string))]
        public const string TotalSecuredRecords = "TotalSecuredRecords";

        [Custom(false, typeof(string))]
        public const string FileSize = "FileSize";

        [Custom(false, typeof(string))]
        public const string NoFreePages = "NoFreePages";

        [Custom(false, typeof(string))]
        public const string NoOfTriggers = "NoOfTriggers";

        [Custom(false, typeof(string))]
        public const string NoOfViews = "NoOfViews";

        [Custom(false, typeof(string))]
        public const string CaseID = "CaseID";

        [Custom(false, typeof(string))]
        public const string NoOfTables = "NoOfTables";

        [Custom(false, typeof(string))]
        public const string MD5Value = "MD5Value";

        [Custom(false, typeof(string))]
        public const string FilePath = "FilePath";

        /// <summary>
        /// This is the only column declared with type object; every other column in this list is
        /// declared as string.
        /// </summary>
        [Custom(false, typeof(object))]
        public const string DataBaseInfo_Object = "DataBaseInfo_Object";
    }
}
