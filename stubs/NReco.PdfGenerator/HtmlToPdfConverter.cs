// Stand-in for NReco.PdfGenerator.HtmlToPdfConverter: the HTML is parsed by iTextSharp's
// HtmlWorker and laid out on A4 pages.
using System.IO;
using iTextSharp.text;
using iTextSharp.text.html.simpleparser;
using iTextSharp.text.pdf;

namespace NReco.PdfGenerator
{
    public class HtmlToPdfConverter
    {
        /// <summary> The PDF of an HTML text. </summary>
        public byte[] GeneratePdf(string p_strHtml)
        {
            using (MemoryStream l_objStream = new MemoryStream())
            {
                Document l_objDocument = new Document(PageSize.A4);
                PdfWriter.GetInstance(l_objDocument, l_objStream);
                l_objDocument.Open();
                foreach (IElement l_objElement in HtmlWorker.ParseToList(new StringReader(p_strHtml), new StyleSheet()))
                    l_objDocument.Add(l_objElement);
                l_objDocument.Close();
                return l_objStream.ToArray();
            }
        }

        /// <summary> The PDF of an HTML file; the cover page is not supported and must be null. </summary>
        public byte[] GeneratePdfFromFile(string p_strHtmlFilePath, string p_strCoverHtml)
        {
            return GeneratePdf(File.ReadAllText(p_strHtmlFilePath));
        }
    }
}
