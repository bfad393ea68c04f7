/*
 * Describes a table recording a case id, an archive path and a deleted marker: UIBusinessStoreInfo
 * names the four columns as Custom-tagged constants, and UIBusinessStoreValue holds one row
 * through properties whose Property tags match those constants even where the property names are
 * shorter.
 */
namespace Forensic.StorageFramework.Table_Column
{
    using System;

    public class UIBusinessStoreInfo
    {
        #region Members

        [Custom(true, typeof(Int32))]
        public const string UIBusinessStoreID = "UIBusinessStoreID";

        [Custom(false, typeof(String))]
        public const string CaseID = "CaseID";

        [Custom(false, typeof(String))]
        public const string UIBusinessStoreArchivePath = "UIBusinessStoreArchivePath";

        [Custom(false, typeof(Boolean))]
        public const string UIBusinessStoreArchiveDeleted = "UIBusinessStoreArchiveDeleted";

        #endregion
    }

    public class UIBusinessStoreValue
    {
        #region Constructors

        /// <summary>
        /// The id is not set here and stays 0; the three strings start empty, not null.
        /// </summary>
        public UIBusinessStoreValue()
        {
            this.m_CaseID = string.Empty;
            this.m_UIBusinessStoreArchivePath = string.Empty;
            this.m_UIBusinessStoreArchiveDeleted = string.Empty;
        }

        #endregion

        #region Members

        internal Int32 m_UIBusinessStoreID;

        internal String m_CaseID;

        internal String m_UIBusinessStoreArchivePath;

        internal String m_UIBusinessStoreArchiveDeleted;

        #endregion

        #region Properties

        /// <summary>
        /// Internal and get-only, so only this assembly writes the id, through m_UIBusinessStoreID.
        /// </summary>
        [Property("UIBusinessStoreID")]
        internal Int32 UIBusinessID
        {
            get { return this.m_UIBusinessStoreID; }
        }

        [Property("CaseID")]
        public String CaseID
        {
            get { return this.m_CaseID; }
            set { this.m_CaseID = value; }
        }

        [Property("UIBusinessStoreArchivePath")]
        public String UIBusinessArchivePath
        {
            get { return this.m_UIBusinessStoreArchivePath; }
            set { this.m_UIBusinessStoreArchivePath = value; }
        }

        /// <summary>
        /// Tagged with the full column name UIBusinessStoreArchiveDeleted although the property is
        /// named UIBusinessArchiveDeleted.
        /// </summary>
        [Property("UIBusinessStoreArchiveDeleted")]
        public String UIBusinessArchiveDeleted
        {
            get { return this.m_UIBusinessStoreArchiveDeleted; }
            set { this.m_UIBusinessStoreArchiveDeleted = value; }
        }

        #endregion
    }
}
