/*
 * Checks that SysPreview chooses a viewer for a blob by its detected type and can save what it
 * shows. A PNG built in memory should land in an ImageView at its pixel size, a WAV-marked buffer
 * in a MediaView with a .WAV path and the preview tab selected, and plain text in no viewer with
 * the hex tab selected. Saving goes through the private SaveFile: text to a .pdf path should give
 * a PDF of its hex, and a PNG should be written with its original length. Private members are
 * reached by reflection.
 */
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using SQLiteForensicExplorer.Common;
using SQLiteForensicExplorer.View;
using Xunit;

namespace SQLiteForensicExplorer.Tests
{
    /// <summary> 010 SysPreview: a cell's blob shown by its detected type, and saved. </summary>
    public class PreviewTests
    {
        /// <summary>
        /// Private instance flags, shared by Field and the SaveFile lookup.
        /// </summary>
        private const BindingFlags c_Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// Reads a private field by name and casts it to T; a wrong T throws InvalidCastException.
        /// </summary>
        private static T Field<T>(object p_objOwner, string p_strName)
        {
            return (T)p_objOwner.GetType().GetField(p_strName, c_Private).GetValue(p_objOwner);
        }

        /// <summary>
        /// A blank 6×4 bitmap encoded as PNG, so the bytes start with a real PNG header and the
        /// image size can be checked.
        /// </summary>
        private static byte[] Png()
        {
            using (MemoryStream l_objStream = new MemoryStream())
            {
                new Bitmap(6, 4).Save(l_objStream, System.Drawing.Imaging.ImageFormat.Png);
                return l_objStream.ToArray();
            }
        }

        [Fact]
        public void ABlobShowsAsAnImageAMediaFileOrHexByItsType()
        {
            ViewDTO l_objDTO = new ViewDTO();
            SysPreview l_objImage = new SysPreview(l_objDTO);
            l_objImage.SetColumnData(Png());
            // The chosen viewer is expected as the first child of the private preview panel.
            ImageView l_objImageView = (ImageView)Field<Panel>(l_objImage, "pnlPreview").Controls[0];
            Assert.Equal(new Size(6, 4), l_objImageView.webBrowser.Image.Size);

            SysPreview l_objMedia = new SysPreview(l_objDTO);
            l_objMedia.SetColumnData(Encoding.ASCII.GetBytes("RIFF\x24\0\0\0WAVEfmt "));
            MediaView l_objMediaView = (MediaView)Field<Panel>(l_objMedia, "pnlPreview").Controls[0];
            Assert.EndsWith(".WAV", l_objMediaView.m_strFilePath);
            // All three previews share one ViewDTO, so each tab flag check reflects the latest
            // SetColumnData.
            Assert.True(l_objDTO.m_objSysPreviewDTO.IsPreviewTabSelected);

            SysPreview l_objText = new SysPreview(l_objDTO);
            l_objText.SetColumnData(Encoding.ASCII.GetBytes("plain text"));
            Assert.Empty(Field<Panel>(l_objText, "pnlPreview").Controls);
            Assert.True(l_objDTO.m_objSysPreviewDTO.IsHexTabSelected);
        }

        [Fact]
        public void APreviewIsSavedAsItsBytesOrFromTheHexTabAsAPdf()
        {
            string l_strFolder = TestDatabase.NewFolder();
            ViewDTO l_objDTO = new ViewDTO();
            SysPreview l_objPreview = new SysPreview(l_objDTO);
            l_objPreview.SetColumnData(Encoding.ASCII.GetBytes("plain text"));
            MethodInfo l_objSave = typeof(SysPreview).GetMethod("SaveFile", c_Private);
            string l_strPdf = Path.Combine(l_strFolder, "text.pdf");
            // SaveFile gets the preview's own m_strFilePath as the source and the .pdf path as the
            // target.
            l_objSave.Invoke(l_objPreview, new object[] { Field<string>(l_objPreview, "m_strFilePath"), l_strPdf });
            // The PDF's page content is expected to hold the text's bytes as hex pairs with U+00A0
            // between them.
            Assert.Contains("70\u00A06C\u00A061\u00A069\u00A06E", TestDatabase.PdfText(l_strPdf));

            l_objPreview = new SysPreview(l_objDTO);
            l_objPreview.SetColumnData(Png());
            string l_strPng = Path.Combine(l_strFolder, "image.png");
            l_objSave.Invoke(l_objPreview, new object[] { Field<string>(l_objPreview, "m_strFilePath"), l_strPng });
            // Only the byte count is compared with a freshly encoded PNG of the same size.
            Assert.Equal(Png().Length, File.ReadAllBytes(l_strPng).Length);
        }
    }
}
