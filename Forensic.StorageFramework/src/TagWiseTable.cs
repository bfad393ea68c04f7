/*
 * Describes a tag-wise table: TagWiseTable names three columns through Custom-tagged constants and
 * holds, per instance, the table name the caller chooses; TagWiseValue holds values for two of
 * those columns.
 */
namespace Forensic.StorageFramework.Table_Column
{
    using System;

    public class TagWiseTable
    {
        #region Constructors

        public TagWiseTable(string p_strTableName)
        {
            this.TableName = null;

            this.TableName = p_strTableName;
        }

        /// <summary>
        /// TableName stays null here until the caller assigns it.
        /// </summary>
        public TagWiseTable()
        {
            this.TableName  = null;
        }

        #endregion

        #region Members

        /// <summary>
        /// The flagged column here is a String, unlike TagItem's Int32 id.
        /// </summary>
        [Custom(true, typeof(String))]
        public const string Tagged_ID = "Tagged_ID";

        [Custom(false, typeof(String))]
        public const string ReaderMD5 = "ReaderMD5";

        [Custom(false, typeof(Int32))]
        public const string TagItemType = "TagItemType";
        public string TableName;
        #endregion
    }

    public class TagWiseValue
    {
        #region Constructors

        public TagWiseValue()
        {
            this.m_Tagged_Id = string.Empty;
        }

        #endregion

        #region Members

        internal string m_Tagged_Id;

        internal int m_TagItemType;
        
        #endregion

        #region Properties

        /// <summary>
        /// The Property tag, not the property name, equals the Tagged_ID column constant.
        /// </summary>
        [Property("Tagged_ID")]
        public string Tag_TaggedId
        {
            get { return this.m_Tagged_Id; }
            set { this.m_Tagged_Id = value; }
        }

        [Property("TagItemType")]
        public int TagItemType
        {
            get { return this.m_TagItemType; }
            set { this.m_TagItemType = value; }
        }

        #endregion
    }
}
