using System.IO;

namespace SQLiteForensicExplorer.Common
{
    /// <summary> Fixed names and text used across the program. </summary>
    public static class Constants
    {
        private static readonly string m_strExeFolder = Path.GetDirectoryName(typeof(Constants).Assembly.Location);

        /// <summary> The reader and writer settings, plain XML beside the exe. </summary>
        public static readonly string ReaderXMLFilePath = Path.Combine(m_strExeFolder, "Readers.xml");
        public static readonly string WriterXmlFilePath = Path.Combine(m_strExeFolder, "Writers.xml");
        /// <summary> The SQL editor's saved queries. </summary>
        public static readonly string QueryXmlFilePath = Path.Combine(m_strExeFolder, "Queries.xml");
        public const string ReaderXMLTagName = "Reader";
        public const string WriterXMLTagName = "Writer";

        public const string MODULE_SysFrmMainViewPresenter = "SysFrmMainViewPresenter";
        public const string BACK_SLASH = "\\";
        public const string FORWARD_SLASH = "/";
        public const string DOT = ".";
        public const string STAR = "*";
        public const string DOUBLE_QUOTES = "\"";
        public const string QUESTION = "?";
        public const string GREATER_THAN = ">";
        public const string LESS_THAN = "<";
        public const string UNDERSCORE = "_";

        /// <summary> The attributes of a reader or writer entry. </summary>
        public static class RdrWriXMlAttributes
        {
            public const string Name = "Name";
            public const string Dll = "Dll";
            public const string ClassName = "ClassName";
        }
    }

    /// <summary> Commands passed with the tab view's events. </summary>
    public static class EventCommands
    {
        public const int QUERY_TAB_CHANGE = 9;
    }
}
