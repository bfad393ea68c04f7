using System;
using System.Runtime.Serialization;

namespace Forensic.StorageFramework.Table_Column
{
    /// <summary>
    /// Because this is a DataContract, only the fields marked DataMember are serialized, and those
    /// are the internal m_ fields, not the public properties. Renaming a field therefore changes
    /// the serialized member name, while renaming a property changes only the database mapping
    /// through its Property attribute.
    /// </summary>
    [DataContract]
    public class CaseTabValue
    {
        /// <summary>
        /// The case ID is a primary key
        /// CaseID
        /// </summary>
        [DataMember]
        internal System.String m_CaseID;
        /// <summary>
        /// Primary key of the case table.
        /// </summary>
        [Property("CaseID")]
        public System.String CaseID
        {
            get { return this.m_CaseID; }
            set { this.m_CaseID = value; }
        }

        /// <summary>
        /// Name  : CaseName
        /// Type  : String
        /// Size  : 255
        /// </summary>
        [DataMember]
        internal System.String m_CaseName;
        [Property("CaseName")]
        public System.String CaseName
        {
            get { return this.m_CaseName; }
            set { this.m_CaseName = value; }
        }

        /// <summary>
        /// Name  : Description
        /// Type  : String
        /// Size  : 65535
        /// </summary>
        [DataMember]
        internal System.String m_CaseDescription;
        /// <summary>
        /// The property is CaseDescription and the column "CaseDescription", while the CaseTabInfo
        /// constant for that column is called Description.
        /// </summary>
        [Property("CaseDescription")]
        public System.String CaseDescription
        {
            get { return this.m_CaseDescription; }
            set { this.m_CaseDescription = value; }
        }

        /// <summary>
        /// Name  : CaseInvestigator
        /// Type  : String
        /// Size  : 65535
        /// </summary>
        [DataMember]
        internal System.String m_CaseInvestigator;
        /// <summary>
        /// The CaseTabInfo constant is Investigator; the column string is "CaseInvestigator".
        /// </summary>
        [Property("CaseInvestigator")]
        public System.String CaseInvestigator
        {
            get { return this.m_CaseInvestigator; }
            set { this.m_CaseInvestigator = value; }
        }

        /// <summary>
        /// Name  : Agency
        /// Type  : String
        /// Size  : 65535
        /// </summary>
        [DataMember]
        internal System.String m_Agency;
        [Property("Agency")]
        public System.String Agency
        {
            get { return this.m_Agency; }
            set { this.m_Agency = value; }
        }

        /// <summary>
        /// Name  : Phone
        /// Type  : String
        /// Size  : 50
        /// </summary>
        [DataMember]
        internal System.String m_Phone;
        [Property("Phone")]
        public System.String Phone
        {
            get { return this.m_Phone; }
            set { this.m_Phone = value; }
        }

        /// <summary>
        /// Name  : Fax
        /// Type  : String
        /// Size  : 50
        /// </summary>
        [DataMember]
        internal System.String m_Fax;
        [Property("Fax")]
        public System.String Fax
        {
            get { return this.m_Fax; }
            set { this.m_Fax = value; }
        }

        /// <summary>
        /// Name  : Email
        /// Type  : String
        /// Size  : 255
        /// </summary>
        [DataMember]
        internal System.String m_Email;
        [Property("Email")]
        public System.String Email
        {
            get { return this.m_Email; }
            set { this.m_Email = value; }
        }

        /// <summary>
        /// Name  : CreationDate
        /// Type  : String
        /// Size  : 30
        /// </summary>
        [DataMember]
        internal System.String m_CaseCreationDate;
        /// <summary>
        /// The property CaseCreationDate maps to the column "CreationDate". Dates are held as
        /// strings of up to 30 characters.
        /// </summary>
        [Property("CreationDate")]
        public System.String CaseCreationDate
        {
            get { return this.m_CaseCreationDate; }
            set { this.m_CaseCreationDate = value; }
        }

        /// <summary>
        /// Name : ModifiedDate
        /// Type : String
        /// Size :30
        /// </summary>
        [DataMember]
        internal System.String m_LastModifiedDate;
        /// <summary>
        /// The property LastModifiedDate maps to the column "ModifiedDate".
        /// </summary>
        [Property("ModifiedDate")]
        public System.String LastModifiedDate
        {
            get { return this.m_LastModifiedDate; }
            set { this.m_LastModifiedDate = value; }
        }

        /// <summary>
        /// Name  : CaseStatus
        /// Type  : String
        /// Size  : 10
        /// Info  : Open or Close
        /// </summary>
        [DataMember]
        internal System.String m_CaseStatus;
        /// <summary>
        /// The column allows 10 characters; per the column comment the value is Open or Close.
        /// </summary>
        [Property("CaseStatus")]
        public System.String CaseStatus
        {
            get { return this.m_CaseStatus; }
            set { this.m_CaseStatus = value; }
        }

        /// <summary>
        /// Name  : CaseDbPath
        /// Type  : String
        /// Size  : 65535 
        /// </summary>
        [DataMember]
        internal System.String m_CaseDatabasePath;
        /// <summary>
        /// The property CaseDatabasePath maps to the column "CaseDatabasePath", which CaseTabInfo
        /// exposes under the constant name CaseDbPath.
        /// </summary>
        [Property("CaseDatabasePath")]
        public System.String CaseDatabasePath
        {
            get { return this.m_CaseDatabasePath; }
            set { this.m_CaseDatabasePath = value; }
        }

        /// <summary>
        /// Name  : CaseDupMD5Path
        /// Type  : String
        /// Size  : 65535 
        /// </summary>
        [DataMember]
        internal System.String m_CaseDupMD5Path;
        [Property("CaseDupMD5Path")]
        public System.String CaseDupMD5Path
        {
            get { return this.m_CaseDupMD5Path; }
            set { this.m_CaseDupMD5Path = value; }
        }

        /// <summary>
        /// Name  : CaseDirPath
        /// Type  : String
        /// Size  : 65535 
        /// Info  : The directory which contains all the case
        /// attachments
        /// </summary>
        [DataMember]
        internal System.String m_CaseDirPath;
        /// <summary>
        /// The property is CaseDirPath but the column is "CaseDirectoryPath".
        /// </summary>
        [Property("CaseDirectoryPath")]
        public System.String CaseDirPath
        {
            get { return this.m_CaseDirPath; }
            set { this.m_CaseDirPath = value; }
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public CaseTabValue()
        {
            // Every member starts as String.Empty, so a case built here and serialized carries
            // empty strings rather than nulls. A deserialized instance is not guaranteed the same
            // starting values.
            this.m_CaseID = String.Empty;
            this.m_CaseName = String.Empty;
            this.m_CaseDescription = String.Empty;
            this.m_CaseInvestigator = String.Empty;
            this.m_Agency = String.Empty;
            this.m_Phone = String.Empty;
            this.m_Fax = String.Empty;
            this.m_Email = String.Empty;
            this.m_CaseCreationDate = String.Empty;
            this.m_LastModifiedDate = String.Empty;
            this.m_CaseStatus = String.Empty;
            this.m_CaseDatabasePath = String.Empty;
            this.m_CaseDupMD5Path = String.Empty;
            this.m_CaseDirPath = String.Empty;
        }
    }
}
