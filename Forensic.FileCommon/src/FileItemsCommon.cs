/*
 * Declares plain data holders (parameter and settings objects made of public fields and simple
 * properties) that other code fills in and passes along. Apart from constructors that set
 * defaults, the only logic is in the property setters of User, Credentials and
 * ExchangeUserCredentials, which throw System.Exception when given a null or empty string.
 * GenericUserInfo is an empty base class, so CreateMailboxWriterParams.userInfo can carry either
 * CreateExchUserAndMailbox or ExchangeUserCredentials. Many properties wrap internal backing
 * fields that code in the same assembly can write directly, bypassing any setter check. Accessors
 * are marked NoInlining, so the JIT keeps each one as a separate method call.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using FileItems;

namespace Forensic.FileCommon
{
    /// <summary> Parameters used to create a writer </summary>
    public class CreateWriterParams
    {
        /// <summary>
        /// Public fields here have no validation and start as null, zero or false, so each one a
        /// consumer needs must be assigned before use.
        /// </summary>
        public string p_strPath;

        public string Lic_FilePath;

        public Mode objMode;

        public string FilePassword;

        /// <summary>
        /// Backing store for SizeLimit; it starts at 0, and the property passes values through
        /// unchanged, so zero or negative limits are stored as given.
        /// </summary>
        private long longSizeLimit;

        public bool IsHtml;

        public Version objVersion;

        public WriterSubTypes objWriterSubTypes;

        public CSVSettings CSVSettings;

        public PDFSettings pdfPageDetails;

        public HTMLSettings HTMLPageDetails;

        /// <summary>
        /// Thin wrapper over longSizeLimit with no range check; NoInlining on both accessors stops
        /// the JIT from inlining them, so each read or write is a real call.
        /// </summary>
        public long SizeLimit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.longSizeLimit; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.longSizeLimit = value; }
        }
    }
    /// <summary>
    /// Used to get the details about exchange user
    /// </summary>
    public class User
    {
        /// <summary> First name </summary>
        public string FirstName;
        /// <summary> Last name </summary>
        public string LastName;

        /// <summary>
        /// Internal backing field: code in this assembly can assign it directly and skip the
        /// null-or-empty check in the setter below, so a User built that way may hold null here.
        /// </summary>
        internal string m_SamAccountName;
        /// <summary> User Name </summary>
        public string SamAccountName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_SamAccountName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // String.IsNullOrEmpty rejects both null and "" but accepts whitespace, so " " is
                // stored as is; the thrown type is System.Exception, so a caller catching only
                // ArgumentException will not handle it.
                if (String.IsNullOrEmpty(value))
                {
                    throw new Exception("SamAccountName is null");
                }
                m_SamAccountName = value;
            }
        }
        /// <summary>
        /// Same pattern as SamAccountName: the setter throws on null or empty, but the field starts
        /// null, so reading OUPath before any assignment returns null rather than throwing.
        /// </summary>
        internal string m_OUPath;
        /// <summary> OU path </summary>
        public string OUPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_OUPath; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    throw new Exception("OUPath is null");
                }
                m_OUPath = value;
            }
        }
        /// <summary> Server Name </summary>
        public string exchServerName;
        internal string m_domainName;
        /// <summary> Domain Name </summary>
        public string domainName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_domainName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    throw new Exception("domainName is null");
                }
                m_domainName = value;
            }
        }
        /// <summary>
        /// The password is kept as a plain string in an internal field and returned unchanged by
        /// the getter.
        /// </summary>
        internal string m_passWord;
        /// <summary> Password </summary>
        public string passWord
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_passWord; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    throw new Exception("passWord is null");
                }
                m_passWord = value;
            }
        }
        internal string m_pathOfMailStore;
        /// <summary> Path of Mailstore </summary>
        public string pathOfMailStore
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_pathOfMailStore; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    throw new Exception("pathOfMailStore is null");
                }
                m_pathOfMailStore = value;
            }
        }
        internal string m_MSExchangeServerPath;
        /// <summary> Path of MSExchange store </summary>
        public string MSExchangeServerPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_MSExchangeServerPath; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    throw new Exception("MSExchangeServerPath is null");
                }
                m_MSExchangeServerPath = value;
            }
        }
    }
    /// <summary>
    /// Pairs a user name and password whose setters both reject null or empty strings, so a
    /// constructed instance always holds two non-empty values unless the internal fields are
    /// written directly.
    /// </summary>
    public class Credentials
    {
        internal string m_UserName;
        internal string m_Password;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Credentials(string p_UserName, string p_Password)
        {
            // Assignment goes through the properties in this order: new Credentials("admin", "")
            // stores UserName, then throws from the Password setter, and no instance is returned;
            // with both arguments null, the UserName check fails first.
            UserName = p_UserName;
            Password = p_Password;
        }
        public string UserName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_UserName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    throw new Exception("UserName is null");
                }
                m_UserName = value;
            }
        }
        public string Password
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Password; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    throw new Exception("Password is null");
                }
                m_Password = value;
            }
            
        }
    }
    /// <summary>
    /// CreateMailboxWriterParams
    /// </summary>
    public class CreateMailboxWriterParams
    {
        /// <summary>
        /// Typed as the empty base class, so it can hold a CreateExchUserAndMailbox or an
        /// ExchangeUserCredentials; code reading it has to test or cast the runtime type to reach
        /// any data.
        /// </summary>
        public GenericUserInfo userInfo;
        public string tempPath;
        /// <summary>
        /// Separate from the UserAdmin fields on the GenericUserInfo subclasses, and nothing here
        /// keeps the two in step.
        /// </summary>
        public Credentials UserAdmin;
    }
    /// <summary>
    /// GenericUserInfo for User for CreateExchUser
    /// </summary>
    public class GenericUserInfo
    {
    }
    /// <summary>
    /// CreateExchUserAndMailbox
    /// </summary>
    public class CreateExchUserAndMailbox : GenericUserInfo
    {
        /// <summary>
        /// User validates its own properties, but this class adds no checks, so UserObj and
        /// UserAdmin may each be null.
        /// </summary>
        public User UserObj;
        public Credentials UserAdmin;
    }
    /// <summary>
    /// ExchangeUserCredentials
    /// </summary>
    public class ExchangeUserCredentials : GenericUserInfo
    {
        public Credentials UserAdmin;
        /// <summary>
        /// Same null-or-empty rule as User.SamAccountName; the two classes keep separate fields and
        /// share no code.
        /// </summary>
        internal string m_SamAccountName;
        /// <summary> User Name </summary>
        public string SamAccountName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_SamAccountName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    throw new Exception("SamAccountName is null");
                }
                m_SamAccountName = value;
            }
        }
        /// <summary>
        /// Unlike User.exchServerName, which is a plain public field with no check, this value goes
        /// through a validating setter.
        /// </summary>
        internal string m_exchServerName;
        /// <summary> Server Name </summary>
        public string exchServerName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_exchServerName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    throw new Exception("exchServerName is null");
                }
                m_exchServerName = value;
            }
        }
    }
    /// <summary>
    /// The three string fields start as string.Empty rather than null, and m_strEncoding starts at
    /// the zero value of EncodingTypes.
    /// </summary>
    public class CreateDatabaseParams
    {
        public string m_strSourcePath = string.Empty;
        public string m_strDestFolderPath = string.Empty;
        public string m_strKey = string.Empty;
        public EncodingTypes m_strEncoding;
    }
    /// <summary> StopParam class </summary>
    public class StopParam
    {
        /// <summary>
        /// Neither constructor is public and the path field has no accessor, so an instance can
        /// only be created, and its path only read, from inside this class.
        /// </summary>
        private string m_strFilePath;
        [MethodImpl(MethodImplOptions.NoInlining)]
        private StopParam()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private StopParam(string p_strFilePath)
        {
            m_strFilePath = p_strFilePath;
        }
    }
    public class CSVSettings
    {
        /// <summary>
        /// Both fields start null; the header columns are reached through
        /// m_objCSVHeaderInfo.ColumnValues, so that object must be assigned before its array can be
        /// read, and the array itself is null until set.
        /// </summary>
        public CSVHeaderInfo m_objCSVHeaderInfo;

        public string m_strDestinationPath;
    }
    public class CSVHeaderInfo
    {
        public string[] ColumnValues;
    }
    public class RecordMetaData
    {
        /// <summary>
        /// Holds a single Record reference, left null by default.
        /// </summary>
        public Record m_objRecord;
    }
    /// <summary>
    /// PDF Page Settings for Paper Size,Rotation
    /// </summary>
    [Serializable]
    public class PDFSettings
    {
        /// <summary>
        /// PageRotateAngle 
        /// </summary>
        public string PageRotateAngle;
        /// <summary>
        /// Setup Paper Orientation (Potrait or Landscape)
        /// </summary>
        public string Paper_Orientation;
        /// <summary>
        /// Setup Paper Size
        /// </summary>
        public string Paper_Size;
        /// <summary>
        /// Setup Top Margin Value 
        /// </summary>
        public string Top_Margin;
        /// <summary>
        /// Setup Bottom Margin Value
        /// </summary>
        public string Bottom_Margin;
        /// <summary>
        /// Setup Left Margin Value
        /// </summary>
        public string Left_Margin;
        /// <summary>
        /// Setup Right Margin Value
        /// </summary>
        public string Right_Margin;
        /// <summary>
        /// Set to True if you need the attachments to be appended to PDF
        /// </summary>
        public bool AppendAttachtoPdf;
        /// <summary>
        /// Set to True if you need the Attachments to be added in Native format
        /// </summary>
        public bool SaveAttachNativeFormat;
        /// <summary>
        /// Set it to True if you need the attachments to be MIME viewed
        /// </summary>
        public bool MIMEView;
        /// <summary>
        /// Sets the seven string settings to string.Empty so none is null after construction; the
        /// three bool flags stay false and Page_Width stays 0 because they keep their default
        /// values.
        /// </summary>
        public PDFSettings()
        {
            Paper_Orientation = string.Empty;
            Paper_Size = string.Empty;
            Top_Margin = string.Empty;
            Bottom_Margin = string.Empty;
            Left_Margin = string.Empty;
            Right_Margin = string.Empty;
            PageRotateAngle = string.Empty;
        }
        /// <summary>
        /// Set the width of PDF Page
        /// </summary>
        public int Page_Width;
    }
    /// <summary>
    /// DemoLimitaionDetails holds the HTML demo text and boolean value
    /// to identify the demo version
    /// </summary>
    public class DemoLimitaionDetails
    {
        /// <summary>
        /// Default to null and false; the properties read and write them with no checks, so
        /// IS_DEMO_VERSION is false unless set.
        /// </summary>
        private string strHTMLStringToAdd;
        private bool bIsDemoVersion;
        /// <summary>
        /// HTML String
        /// </summary>
        public string HTMLDEMOTEXT
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return strHTMLStringToAdd; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { strHTMLStringToAdd = value; }
        }
        /// <summary>
        /// IS_DEMO_VERSION
        /// </summary>
        public bool IS_DEMO_VERSION
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return bIsDemoVersion; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { bIsDemoVersion = value; }
        }
    }
    /// <summary>
    /// Provides the options to set the parameters during watermarking.
    /// </summary>
    public class WatermarkDetails
    {
        /// <summary>
        /// For supported files, set the Source path here.
        /// </summary>
        public string sourcePath;
        public string destinationPath;
        public string ImagePath;
        public Position position;
        /// <summary>
        /// For support files, Set the transparency of the watermark image.
        /// </summary>
        public float imageOpacity;
        public bool scaleTofit;
        /// <summary>
        /// Plain ints with no range check, so negative offsets are stored as given.
        /// </summary>
        public int X_Position;
        public int Y_Position;

        /// <summary>
        /// Only position gets a non-default value; imageOpacity stays 0f, scaleTofit false, and
        /// X_Position and Y_Position 0 unless assigned.
        /// </summary>
        public WatermarkDetails()
        {
            position = Position.CENTER;
        }

    }

    public class IndexParams
    {
        public string m_strIndexPath;
        public Record m_objRecord;
        public string m_strFileId;
        /// <summary>
        /// Leaves all three fields null, so callers fill them one by one; m_strFileId is not set by
        /// either constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IndexParams()
        {
        }
        /// <summary>
        /// Private, so only code inside IndexParams can build an instance with the path and record
        /// in one step.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IndexParams(string p_strIndexPath, Record p_objRecord)
        {
            m_strIndexPath = p_strIndexPath;
            m_objRecord = p_objRecord;
        }
    }
    public class ExportParams
    {
        public int m_intTotalItems;
        public string m_strDestPath;
        /// <summary>
        /// Plain int with no clamp, so nothing here keeps it between 0 and 100.
        /// </summary>
        public int m_intExportPercent;

        /// <summary>
        /// Writes the values the fields would have by default, except m_strDestPath, which becomes
        /// string.Empty instead of null.
        /// </summary>
        public ExportParams()
        {
            m_intExportPercent = 0;
            m_strDestPath = string.Empty;
            m_intTotalItems = 0;
        }
    }

    #region ScanParams
    public class ScanCompletedParams
    {
        public string m_strFilePath ;
        /// <summary>
        /// Hashtable accepts any object as key and value, so entries come back as object and need
        /// casting by the reader.
        /// </summary>
        public Hashtable m_hashTblProperties;
        public DataBaseInfo m_objDatabaseInfo;
        public string m_strSrcFileID;

        /// <summary>
        /// Creates m_objDatabaseInfo but leaves m_hashTblProperties null, so code adding properties
        /// must create the table first or use the path constructor.
        /// </summary>
        public ScanCompletedParams()
        {
            this.m_objDatabaseInfo = new DataBaseInfo();
        }

        /// <summary>
        /// Creates both the property table and the DataBaseInfo; m_strSrcFileID stays null under
        /// either constructor.
        /// </summary>
        public ScanCompletedParams(string p_strFilePath)
        {
            m_strFilePath = p_strFilePath;
            m_hashTblProperties = new Hashtable();
            this.m_objDatabaseInfo = new DataBaseInfo();
        }
    }
    #endregion ScanParams

    #region SourceFileProperty
    /// <summary>
    /// Counts and sizes here are stored as strings, so a value such as TotalRecords = "1200" must
    /// be parsed by whoever needs it as a number.
    /// </summary>
    public class SourceFilePropertyValue
    {
        /// <summary>
        /// SrcFileID has no setter, so only code in this assembly can assign m_SrcFileID; the
        /// constructor leaves it at 0.
        /// </summary>
        internal int m_SrcFileID;
        public int SrcFileID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_SrcFileID; }
        }

        internal string m_SrcFileName;
        public string SrcFileName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_SrcFileName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_SrcFileName = value; }
        }
        internal string m_PageSize;
        public string PageSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_PageSize; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_PageSize = value; }
        }

        internal string m_TotalRecords;
        public string TotalRecords
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_TotalRecords; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_TotalRecords = value; }
        }
        internal string m_TotalDeletedRecords;
        public string TotalDeletedRecords
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_TotalDeletedRecords; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_TotalDeletedRecords = value; }
        }
        internal string m_TotalSecuredRecords;
        public string TotalSecuredRecords
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_TotalSecuredRecords; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_TotalSecuredRecords = value; }
        }
        internal string m_FileSize;
        public string FileSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_FileSize; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_FileSize = value; }
        }
        internal string m_NoFreePages;
        public string NoFreePages
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_NoFreePages; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_NoFreePages = value; }
        }
        internal string m_NoOfTriggers;
        public string NoOfTriggers
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_NoOfTriggers; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_NoOfTriggers = value; }
        }
        internal string m_NoOfViews;
        public string NoOfViews
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_NoOfViews; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_NoOfViews = value; }
        }
        internal string m_CaseID;
        public string CaseID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_CaseID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_CaseID = value; }
        }
        internal string m_NoOfTables;
        public string NoOfTables
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_NoOfTables; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_NoOfTables = value; }
        }
        internal string m_MD5Value;
        public string MD5Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_MD5Value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_MD5Value = value; }
        }
        internal string m_FilePath;
        public string FilePath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_FilePath; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_FilePath = value; }
        }

        /// <summary>
        /// Sets all thirteen string backing fields to string.Empty, so every string getter on a new
        /// instance returns "" rather than null; the setters accept null, so that can change later.
        /// </summary>
        public SourceFilePropertyValue()
        {
            this.m_SrcFileName = string.Empty;
            this.m_PageSize = string.Empty;
            this.m_TotalRecords = string.Empty;
            this.m_TotalDeletedRecords = string.Empty;
            this.m_TotalSecuredRecords = string.Empty;
            this.m_FileSize = string.Empty;
            this.m_NoFreePages = string.Empty;
            this.m_NoOfTriggers = string.Empty;
            this.m_NoOfViews = string.Empty;
            this.m_CaseID = string.Empty;
            this.m_NoOfTables = string.Empty;
            this.m_MD5Value = string.Empty;
            this.m_FilePath = string.Empty;
        }
    }
    #endregion SourceFileProperty
}
