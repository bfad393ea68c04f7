/*
 * Describes a table of search index files. SearchIndexArchiveInfo names its columns as
 * Custom-tagged constants, with an integer ID flagged true. SearchIndexArchiveValue holds one row,
 * and each property's Property attribute carries the same column text that the matching constant
 * holds. The ID can be read only inside the assembly, while the case ID, file path and deleted
 * marker are settable strings.
 */
using System;
using System.Data.SqlTypes;
using System.Runtime.CompilerServices;

namespace Forensic.StorageFramework.Table_Column
{
    public class SearchIndexArchiveInfo
    {
        [Custom(true, typeof(int))] //PK
        public const string SearchIndexFileID = "SearchIndexFileID";

        [Custom(false, typeof(string))]
        public const string CaseID = "CaseID";

        [Custom(false, typeof(string))]
        public const string SearchIndexFilePath = "SearchIndexFilePath";

        /// <summary>
        /// This column is declared as bool, but the value class stores the deleted marker as a
        /// string.
        /// </summary>
        [Custom(false, typeof(bool))]
        public const string SearchIndexFileDeleted = "SearchIndexFileDeleted";
    }

    public class SearchIndexArchiveValue
    {
        /// <summary>
        /// This field is the only place the ID can be set, because SearchIndexFileID exposes a
        /// getter and no setter.
        /// </summary>
        internal int m_SearchIndexFileID;
        internal String m_CaseID;
        internal String m_SearchIndexFilePath;
        internal String m_SearchIndexFileDeleted;

        [Property("SearchIndexFileID")]
        internal int SearchIndexFileID
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return m_SearchIndexFileID; }
        }

        [Property("CaseID")]
        public String CaseID
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return m_CaseID; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                m_CaseID = value;
            }
        }

        [Property("SearchIndexFilePath")]
        public String SearchIndexFilePath
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return m_SearchIndexFilePath; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                m_SearchIndexFilePath = value;
            }
        }

        [Property("SearchIndexFileDeleted")]
        public String SearchIndexFileDeleted
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return m_SearchIndexFileDeleted; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                m_SearchIndexFileDeleted = value;
            }
        }

        /// <summary>
        /// The ID is not assigned here and stays zero until m_SearchIndexFileID is set, while the
        /// three string fields start empty rather than null.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public SearchIndexArchiveValue()
        {
            m_CaseID = string.Empty;
            m_SearchIndexFilePath = string.Empty;
            m_SearchIndexFileDeleted = string.Empty;
        }
    }
}
