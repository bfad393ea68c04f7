/*
 * Describes a table of stored transactions, each with query text, case id, reader MD5 and a
 * committed flag. Tag_offlineTrans lists the column names as Custom-tagged constants,
 * Tag_offlineValues holds one row with Property tags spelled like those constants, and
 * Tag_offlineValues_Dup repeats the same five fields as plain public fields with no serialization
 * attributes or properties.
 */
namespace Forensic.StorageFramework.Table_Column
{
    using System;
    using System.Runtime.Serialization;

    public class Tag_offlineTrans
    {
        #region Members

        [Custom(true, typeof(Int32))]
        public const string TransID = "TransID";

        [Custom(false, typeof(String))]
        public const string TransQuery = "TransQuery";

        [Custom(false, typeof(String))]
        public const string CaseID = "CaseID";

        [Custom(false, typeof(String))]
        public const string ReaderMD5 = "ReaderMD5";

        [Custom(false, typeof(Boolean))]
        public const string IsCommited = "IsCommited";

        #endregion
    }

    [Serializable]
    [DataContract]
    public class Tag_offlineValues
    {
        #region Constructors

        /// <summary>
        /// Leaves m_TransID null; only the text fields and the flag get starting values.
        /// </summary>
        public Tag_offlineValues()
        {
            this.m_TransQuery = string.Empty;
            this.m_CaseID = string.Empty;
            this.m_ReaderMD5 = string.Empty;
            this.m_IsComitted = false;
        }

        #endregion

        #region Members

        [DataMember]
        internal string m_TransID;

        [DataMember]
        internal string m_TransQuery;

        [DataMember]
        internal string m_CaseID;

        [DataMember]
        internal string m_ReaderMD5;

        [DataMember]
        internal bool m_IsComitted;

        #endregion

        #region Properties

        /// <summary>
        /// Internal and get-only, so only code in this assembly sets the id, through m_TransID.
        /// </summary>
        [Property("TransID")]
        internal string TransID
        {
            get { return this.m_TransID; }
        }

        [Property("TransQuery")]
        public string TransQuery
        {
            get { return this.m_TransQuery; }
            set { this.m_TransQuery = value; }
        }

        [Property("CaseID")]
        public string CaseID
        {
            get { return this.m_CaseID; }
            set { this.m_CaseID = value; }
        }

        [Property("ReaderMD5")]
        public string ReaderMD5
        {
            get { return this.m_ReaderMD5; }
            set { this.m_ReaderMD5 = value; }
        }

        /// <summary>
        /// The property and its tag spell IsCommited while the field spells m_IsComitted; a rename
        /// must keep the tag equal to the column constant.
        /// </summary>
        [Property("IsCommited")]
        public bool IsCommited
        {
            get { return this.m_IsComitted; }
            set { this.m_IsComitted = value; }
        }

        #endregion
    }

    /// <summary>
    /// Unlike Tag_offlineValues, its fields are public and untagged and it has no properties;
    /// m_TransID again starts null.
    /// </summary>
    public class Tag_offlineValues_Dup
    {
        #region Constructors

        public Tag_offlineValues_Dup()
        {
            this.m_TransQuery = string.Empty;
            this.m_CaseID = string.Empty;
            this.m_ReaderMD5 = string.Empty;
            this.m_IsComitted = false;
        }

        #endregion

        #region Members

        public  string m_TransID;

        public  string m_TransQuery;

        public  string m_CaseID;

        public  string m_ReaderMD5;

        public  bool m_IsComitted;

        #endregion
    }
}
