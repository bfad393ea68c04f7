using System.IO;

namespace SQLiteForensicExplorer.Common
{
    /// <summary>
    /// Reads the reader and writer settings files. They ship as plain XML, so their text is
    /// returned as it stands.
    /// </summary>
    public class FileProtection
    {
        public string DecryptXMLFile(string p_strFilePath)
        {
            string l_strContents = string.Empty;
            try
            {
                l_strContents = File.ReadAllText(p_strFilePath);
            }
            catch (System.Exception ex)
            {
                LogClass.Instance.LogError("FileProtection", "DecryptXMLFile", ex);
            }
            return l_strContents;
        }
    }
}
