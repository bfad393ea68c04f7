/*
 * Pairs a set of tag column names with a value object for one tag. TagItem holds only string
 * constants, each tagged with a Custom flag and a CLR type; TagItemValue holds matching fields
 * whose properties carry Property tags spelled the same as those constants.
 */
namespace Forensic.StorageFramework.Table_Column
{
    using System;
    using System.Runtime.Serialization;

    public class TagItem
    {
        #region Members

        /// <summary>
        /// Only this column has true as the first Custom argument, and it is declared Int32, as
        /// m_TagID is an int.
        /// </summary>
        [Custom(true, typeof(Int32))]
        public const string TagID = "TagID";

        [Custom(false, typeof(String))]
        public const string TagName = "TagName";

        [Custom(false, typeof(String))]
        public const string Description = "Description";

        [Custom(false, typeof(String))]
        public const string Color = "Color";

        [Custom(false, typeof(Boolean))]
        public const string Predefined = "Predefined";

        #endregion
    }

    /// <summary>
    /// Carries both Serializable and DataContract; a data contract serializer uses only the
    /// DataMember fields, internal ones included.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TagItemValue
    {
        #region Constructors

        public TagItemValue()
        {
            this.m_TagName = string.Empty;
            this.m_Description = string.Empty;
            this.m_Color = string.Empty;
        }

        #endregion

        #region Members

        [DataMember]
        internal int m_TagID;

        [DataMember]
        internal string m_TagName;

        [DataMember]
        internal string m_Description;

        [DataMember]
        internal string m_Color;

        [DataMember]
        internal bool m_Predefined;

        #endregion

        #region Properties

        /// <summary>
        /// Read-only and internal, so outside code can't set the id; the constructor leaves it at 0
        /// and m_Predefined at false.
        /// </summary>
        [Property("TagID")]
        internal int TagID
        {
            get { return this.m_TagID; }
        }

        [Property("TagName")]
        public string TagName
        {
            get { return this.m_TagName; }
            set { this.m_TagName = value; }
        }

        [Property("Description")]
        public string Description
        {
            get { return this.m_Description; }
            set { this.m_Description = value; }
        }

        [Property("Color")]
        public string Color
        {
            get { return this.m_Color; }
            set { this.m_Color = value; }
        }

        [Property("Predefined")]
        public bool Predefined
        {
            get { return this.m_Predefined; }
            set { this.m_Predefined = value; }
        }

        #endregion
    }
}
