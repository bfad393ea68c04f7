using System;

namespace Forensic.StorageFramework.Table_Column
{
    /// <summary>
    /// Information about CaseTab Table
    /// which contains the information about Case Tables
    /// </summary>
    public class CaseTabInfo
    {
        /// <summary>
        /// The case ID is a primary key
        /// Name  : CaseID
        /// Type  : String
        /// Size  : 255
        /// </summary>
        [Custom(true, typeof(System.String))]
        public const string CaseID = "CaseID";

        /// <summary>
        /// Name  : CaseName
        /// Type  : String
        /// Size  : 255
        /// </summary>
        [Custom(false, typeof(System.String))]
        public const string CaseName = "CaseName";

        /// <summary>
        /// Name  : Description
        /// Type  : String
        /// Size  : 65535
        /// </summary>
        [Custom(false, typeof(System.String))]
        public const string Description = "CaseDescription";

        /// <summary>
        /// Name  : CaseInvestigator
        /// Type  : String
        /// Size  : 65535
        /// </summary>
        [Custom(false, typeof(System.String))]
        public const string Investigator = "CaseInvestigator";

        /// <summary>
        /// Name  : Agency
        /// Type  : String
        /// Size  : 65535
        /// </summary>
        [Custom(false, typeof(System.String))]
        public const string Agency = "Agency";

        /// <summary>
        /// Name  : Phone
        /// Type  : String
        /// Size  : 50
        /// </summary>
        [Custom(false, typeof(System.String))]
        public const string Phone = "Phone";

        /// <summary>
        /// Name  : Fax
        /// Type  : String
        /// Size  : 50
        /// </summary>
        [Custom(false, typeof(System.String))]
        public const string Fax = "Fax";

        /// <summary>
        /// Name  : Email
        /// Type  : String
        /// Size  : 255
        /// </summary>
        [Custom(false, typeof(System.String))]
        public const string Email = "Email";

        /// <summary>
        /// Name  : CreationDate
        /// Type  : String
        /// Size  : 30
        /// </summary>
        [Custom(false, typeof(System.String))]
        public const string CreationDate = "CreationDate";

        /// <summary>
        /// Name : ModifiedDate
        /// Type : String
        /// Size :30
        /// </summary>
        [Custom(false, typeof(System.String))]
        public const string ModifiedDate = "ModifiedDate";

        /// <summary>
        /// Name  : CaseStatus
        /// Type  : String
        /// Size  : 10
        /// Info  : Open or Close
        /// </summary>
        [Custom(false, typeof(System.String))]
        public const string CaseStatus = "CaseStatus";

        /// <summary>
        /// Name  : CaseDbPath
        /// Type  : String
        /// Size  : 65535 
        /// </summary>
        [Custom(false, typeof(System.String))]
        public const string CaseDbPath = "CaseDatabasePath";

        /// <summary>
        /// Name  : CaseDupMD5Path
        /// Type  : String
        /// Size  : 65535 
        /// </summary>
        [Custom(false, typeof(System.String))]
        public const string CaseDupMD5Path = "CaseDupMD5Path";

        /// <summary>
        /// Name  : CaseDirPath
        /// Type  : String
        /// Size  : 65535 
        /// Info  : The directory which contains all the case
        /// attachments
        /// </summary>
        [Custom(false, typeof(System.String))]
        public const string CaseDirPath = "CaseDirectoryPath";
    }
}
