using Forensic.FileCommon;

namespace Forensic.IFileWriter
{
    /// <summary>
    /// The factory that the host finds in this DLL for both of the writer XML's entries. The host
    /// sets CSVSettings only for a CSV export, so that picks the CSV writer; otherwise the PDF one.
    /// </summary>
    public class FileWriterFactory : IFileWriterFactory
    {
        public override IFileWriter CreateInstance(CreateWriterParams p_objCreateParam)
        {
            if (p_objCreateParam != null && p_objCreateParam.CSVSettings != null)
                return new CsvFileWriter();
            return new PdfFileWriter();
        }
    }
}
