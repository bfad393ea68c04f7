/*
 * Stores two file-name strings without checking them; IFileWriter's RaiseOnFileNameChanged hands
 * an instance to ExportFileNameChanged handlers.
 */
namespace Forensic.IFileWriter
{
    /// <summary>
    /// Information about the export file name information
    /// </summary>
    public class ExportFileInfo
    {
        /// <summary>
        /// Both name fields start as null until set, unlike ItemInfo's strings, which start as
        /// empty.
        /// </summary>
        private string m_originalFileName;

        public string OriginalFileName
        {
            get { return m_originalFileName; }
            set { m_originalFileName = value; }
        }
        private string m_changedFileName;

        public string ChangedFileName
        {
            get { return m_changedFileName; }
            set { m_changedFileName = value; }
        }
    }
}
