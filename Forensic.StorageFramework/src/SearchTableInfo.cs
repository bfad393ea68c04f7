/*
 * Describes a table of search result files in the same two-part form as the other table
 * definitions. SearchTableInfo holds the column names as constants tagged with a Custom flag and
 * type. SearchTableValue holds one row, linked to those columns by the text in each property's
 * Property attribute. The result file ID is an integer readable only inside the assembly, and the
 * remaining columns are held as strings.
 */
using System;
using System.Data.SqlTypes;
using System.Runtime.CompilerServices;

namespace Forensic.StorageFramework.Table_Column
{
    public class SearchTableInfo
    {
        [Custom(true, typeof(int))] //PK
        public const string SearchResultsFileID = "SearchResultsFileID";

        [Custom(false, typeof(string))]
        public const string CaseID = "CaseID";

        [Custom(false, typeof(string))]
        public const string SearchResultsFilePath = "SearchResultsFilePath";

        /// <summary>
        /// This column is declared as bool here, but SearchTableValue keeps the deleted marker as a
        /// string.
        /// </summary>
        [Custom(false, typeof(bool))]
        public const string SearchResultsFileDeleted = "SearchResultsFileDeleted";
    }

    public class SearchTableValue
    {
        /// <summary>
        /// SearchResultsFileID has only a getter, so the ID is written through this internal field.
        /// </summary>
        internal int m_SearchResultsFileID;
        internal String m_CaseID;
        internal String m_SearchResultsFilePath;
        internal String m_SearchResultsFileDeleted;

        [Property("SearchResultsFileID")]
        internal int SearchResultsFileID
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return m_SearchResultsFileID; }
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

        [Property("SearchResultsFilePath")]
        public String SearchResultsFilePath
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return m_SearchResultsFilePath; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                m_SearchResultsFilePath = value;
            }
        }

        [Property("SearchResultsFileDeleted")]
        public String SearchResultsFileDeleted
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return m_SearchResultsFileDeleted; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                m_SearchResultsFileDeleted = value;
            }
        }

        /// <summary>
        /// The result file ID keeps its default of zero until m_SearchResultsFileID is assigned.
        /// The case ID, path and deleted marker start as empty strings, so they read as empty
        /// rather than null.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public SearchTableValue()
        {
            m_CaseID = string.Empty;
            m_SearchResultsFilePath = string.Empty;
            m_SearchResultsFileDeleted = string.Empty;
        }
    }
}
