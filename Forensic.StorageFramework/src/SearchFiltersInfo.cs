/*
 * Describes a table of saved search filters. SearchFiltersInfo names the columns as constants,
 * each tagged with a Custom attribute that gives a flag and a type. SearchFilterValue holds one
 * filter row, and each of its properties is tagged with a Property attribute carrying the matching
 * column text. The filter ID and source file ID are integers, the ID is exposed read-only, and the
 * case, name, filter text and deleted marker are strings.
 */
using System;
using System.Data.SqlTypes;
using System.Runtime.CompilerServices;

namespace Forensic.StorageFramework.Table_Column
{
    public class SearchFiltersInfo
    {
        [Custom(true, typeof(int))] //PK
        public const string FilterID = "FilterID";

        [Custom(false, typeof(string))]
        public const string CaseID = "CaseID";

        [Custom(false, typeof(int))]
        public const string SrcFileID = "SrcFileID";

        [Custom(false, typeof(string))]
        public const string FilterName = "FilterName";

        [Custom(false, typeof(string))]
        public const string Filter = "Filter";

        /// <summary>
        /// This column is declared as bool, though SearchFilterValue keeps it as a string.
        /// </summary>
        [Custom(false, typeof(bool))]
        public const string FilterDeleted = "FilterDeleted";
    }    

    public class SearchFilterValue
    {
        /// <summary>
        /// FilterID has no setter, so code in the assembly assigns the ID through this internal
        /// field.
        /// </summary>
        internal int m_FilterID;
        internal String m_CaseID;
        internal int m_SrcFileID;
        internal String m_FilterName;
        internal String m_Filter;
        internal String m_FilterDeleted;

        /// <summary>
        /// The property is internal and get-only, so code outside the assembly cannot see the ID,
        /// and code inside reads it here but writes m_FilterID.
        /// </summary>
        [Property("FilterID")]
        internal int FilterID
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return m_FilterID; }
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

        [Property("SrcFileID")]
        public int SrcFileID
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return m_SrcFileID; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                m_SrcFileID = value;
            }
        }

        [Property("FilterName")]
        public String FilterName
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return m_FilterName; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                m_FilterName = value;
            }
        }

        [Property("Filter")]
        public String Filter
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return m_Filter; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                m_Filter = value;
            }
        }

        [Property("FilterDeleted")]
        public String FilterDeleted
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return m_FilterDeleted; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                m_FilterDeleted = value;
            }
        }

        /// <summary>
        /// The constructor leaves m_FilterID at its default of zero, so a new filter reads ID 0
        /// until that field is assigned. The source file ID is also set to zero and the strings
        /// start empty.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public SearchFilterValue()
        {
            m_CaseID = string.Empty;
            m_SrcFileID = 0;
            m_FilterName = string.Empty;
            m_Filter = string.Empty;
            m_FilterDeleted = string.Empty;
        }
    }
}
