using System.Globalization;
using System.Resources;

namespace SQLiteForensicExplorer.Common
{
    /// <summary> The program's user-visible text, from Common\Messages.resx. </summary>
    public static class MessageClass
    {
        public static readonly ResourceManager f_ClassResourceManager =
            new ResourceManager("SQLiteForensicExplorer.Common.Messages", typeof(MessageClass).Assembly);

        /// <summary>
        /// How records reach the views: the name of a StorageMode. ReaderBase reads them from the
        /// file through its reader when a view asks.
        /// </summary>
        public static string StorageMode = Enumerators.StorageMode.ReaderBase.ToString();
    }

    /// <summary> The culture the program's text is shown in. </summary>
    public static class ResourceMapper
    {
        public static CultureInfo APP_LANGUAGE = CultureInfo.CurrentUICulture;
    }
}
