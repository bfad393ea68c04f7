using System.IO;
using System.Linq;
using System.Text;

namespace Forensic.IFileWriter
{
    /// <summary>
    /// Writes the records as CSV: a line of column names, then a line a record. A value with a
    /// comma, a quote or a line break is quoted, its quotes doubled.
    /// </summary>
    public class CsvFileWriter : RecordFileWriter
    {
        protected override void Write(Stream p_objStream)
        {
            string[] l_strColumns = ColumnNames();
            using (StreamWriter l_objWriter = new StreamWriter(p_objStream, new UTF8Encoding(true)))
            {
                l_objWriter.WriteLine(string.Join(",", l_strColumns.Select(Quote)));
                foreach (FileItems.Record l_objRecord in m_objRecords)
                    l_objWriter.WriteLine(string.Join(",", Values(l_objRecord, l_strColumns.Length).Select(Quote)));
            }
        }

        private static string Quote(string p_strValue)
        {
            if (p_strValue.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0)
                return p_strValue;
            return "\"" + p_strValue.Replace("\"", "\"\"") + "\"";
        }
    }
}
