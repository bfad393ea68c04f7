/*
 * Collects the fixed values the database readers compare against: the SQLite file signature,
 * header and page size limits, SQL schema keywords, column type names, display placeholders and
 * punctuation. It also holds the string keys under which summary properties of a database are
 * stored. Every member is public and either const or static, so callers read them without an
 * instance.
 */
using System;

namespace IDatabaseFile
{
    public class DBConstants
    {
        public const int MAGIC_HEADER_STRING_SIZE = 15;
        /// <summary>
        /// The signature text fills the first 15 bytes of a SQLite 3 file; on disk a null byte
        /// follows it, making the 16-byte magic string.
        /// </summary>
        public const string VALID_SQLITEDB_NAME = "SQLite format 3";
        public const int DB_HEADER_SIZE = 100;
        /// <summary>
        /// A page size field of 1 in the header stands for 65536, because that size does not fit
        /// the two-byte field; the other legal sizes are powers of two from 512 upward.
        /// </summary>
        public const int MAX_PAGE_SIZE_INDICATER = 1;
        public const int MAX_PAGE_SIZE = 65536;
        public const int MIN_PAGE_SIZE = 512;
        /// <summary>
        /// Page numbers start at 1, and page 1 holds both the 100-byte file header and the root of
        /// the schema table.
        /// </summary>
        public const int MASTER_PAGE_NUMBER = 1;
        public const string Table_Data_page = "1";
        public const string Table_Interior_Page = "2";
        public const string Index_Data_page = "3";
        public const string Index_Interior_page = "4";
        public const string EMPTY = "<Null>";
        public const string CREATE_TABLE = "CREATE TABLE";
        public const string PRIMARY_KEY = "PRIMARY KEY";
        public const string CHECK = "CHECK";
        public const string FOREIGN_KEY = "FOREIGN KEY";
        /// <summary>
        /// Unlike its neighbours, this and BINARY_DATA are static fields rather than constants, so
        /// they are read at run time and can be reassigned.
        /// </summary>
        public static string CONSTRAINT = "CONSTRAINT";
        public const string UNIQUE = "UNIQUE";
        public const string File = "File";
        public const string Blob = "BLOB";
        public const string LongBinary = "LONGBINARY";
        public const string Photo = "PHOTO";
        public const string Graphics = "GRAPHIC";
        public const string LongText = "LONGTEXT";
        public const string LongVarChar = "LONGVARCHAR";
        public const string Boolean = "BOOLEAN";
        public const string Bit = "BIT";
        public const string Bool = "BOOL";
        public const string Text = "TEXT";
        public const string NText = "NTEXT";
        public const string NVarchar = "NVARCHAR";
        public const string Float = "FLOAT";
        public const string Picture = "PICTURE";
        public const string BigInt = "BIGINT";
        public const string Long = "LONG";
        public const string Varbinary = "VARBINARY(max)";
        public const string Binary = "BINARY";
        public const string Varchar_max = "varchar(MAX)";
        public const string Varchar = "VARCHAR";
        public const string Varchar2 = "VARCHAR2";
        public const string NVarchar2 = "NVARCHAR2";
        public const string Decimal = "DECIMAL";
        public const string Int = "INT";
        public const string Integer = "INTEGER";
        public const string Char = "CHAR";
        public const string NChar = "NCHAR";
        public const string Image = "IMAGE";
        public const string Blob_text = "BLOB_TEXT";
        public const string RAW = "RAW";
        public const string ZERO = "0";
        public const string ONE = "1";
        public static string BINARY_DATA = "<Binary Data>";

        #region Global SQlite variables
        /// <summary>
        /// A freeblock starts with a 2-byte offset of the next freeblock and a 2-byte size, 4 bytes
        /// in all.
        /// </summary>
        public const int FREEBLOCK_HEADER_LENGTH = 4;
        public const int OVERFLOW_PAGE_NUMBER = 4;
        public const int NO_OF_COLUMNS_MIN_LENGTH = 1;
        public const int MAX_VARINT_SIZE = 128;
        #endregion

        /// <summary>
        /// Leaf pages have an 8-byte header; interior pages carry a further 4-byte right-most child
        /// page number, giving 12.
        /// </summary>
        public const int PAGE_HEADER_SIZE = 8;
        public const string TABLE = "TABLE";
        public const string VIEW = "VIEW";
        public const string TRIGGER = "TRIGGER";
        public const string INDEX = "INDEX";
        public const string NEWLINE_CHAR = "\n";
        public const string CARRIAGE_RETURN_CHR = "\r";
        public const string SQUARE_OPEN_BRACKET = "[";
        public const string SQUARE_CLOSE_BRACKET = "]";
        public const string VIEW_RECORD = "view";
        public const string EXPORT_RECORD = "export";
        public const char ROUND_OPEN_BRACKET = '(';
        public const char ROUND_CLOSE_BRACKET = ')';
        public const char COMMA = ',';
    }

    public class PropertyKeysConstant
    {
        /// <summary>
        /// The keys are plain strings equal to their names, so a dictionary lookup must use the
        /// exact upper-case spelling.
        /// </summary>
        public const string NO_OF_PAGES = "NO_OF_PAGES";
        public const string PAGE_SIZE = "PAGE_SIZE";
        public const string TOTAL_RECORDS = "TOTAL_RECORDS";
        public const string DELETED_RECORDS = "DELETED_RECORDS";
        public const string SECURED_RECORDS = "SECURED_RECORDS";
        public const string DATABASE_SIZE = "DATABASE_SIZE";
        public const string NO_OF_FREEPAGE = "NO_OF_FREEPAGE";
        public const string NO_OF_TRIGGERS = "NO_OF_TRIGGERS";
        public const string NO_OF_VIEWS = "NO_OF_VIEWS";
        public const string NO_OF_TABLES = "NO_OF_TABLES";
    }
}
