using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Forensic.IFileWriter
{
    /// <summary>
    /// Writes the records as a PDF table with iTextSharp: a header row of column names, then a
    /// row a record, on landscape pages.
    /// </summary>
    public class PdfFileWriter : RecordFileWriter
    {
        protected override void Write(Stream p_objStream)
        {
            string[] l_strColumns = ColumnNames();
            Document l_objDocument = new Document(PageSize.A4.Rotate(), 20, 20, 20, 20);
            PdfWriter.GetInstance(l_objDocument, p_objStream);
            l_objDocument.Open();
            Font l_objFont = FontFactory.GetFont(FontFactory.HELVETICA, 8);
            Font l_objHeaderFont = FontFactory.GetFont(FontFactory.HELVETICA_BOLD, 8);
            // A document with nothing in it cannot be closed, so a table without records gets
            // one blank page.
            if (l_strColumns.Length == 0)
                l_objDocument.Add(new Paragraph(" "));
            else
            {
                PdfPTable l_objTable = new PdfPTable(l_strColumns.Length);
                l_objTable.WidthPercentage = 100;
                l_objTable.HeaderRows = 1;
                foreach (string l_strColumn in l_strColumns)
                    l_objTable.AddCell(new Phrase(l_strColumn, l_objHeaderFont));
                foreach (FileItems.Record l_objRecord in m_objRecords)
                    foreach (string l_strValue in Values(l_objRecord, l_strColumns.Length))
                        l_objTable.AddCell(new Phrase(l_strValue, l_objFont));
                l_objDocument.Add(l_objTable);
            }
            l_objDocument.Close();
        }
    }
}
