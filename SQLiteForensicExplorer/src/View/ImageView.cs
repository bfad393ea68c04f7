using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SQLiteForensicExplorer.Common;

namespace SQLiteForensicExplorer.View
{
    /// <summary>
    /// Shows an image file.
    /// </summary>
    public partial class ImageView : UserControl
    {
        public ImageView()
        {
            InitializeComponent();
        }

        /// <summary> A picture box that opens the file it is navigated to. </summary>
        public class ImageBrowser : PictureBox
        {
            public void Navigate(string p_strFilePath)
            {
                try
                {
                    using (MemoryStream l_objStream = new MemoryStream(File.ReadAllBytes(p_strFilePath)))
                        Image = new Bitmap(Image.FromStream(l_objStream));
                }
                catch (System.Exception ex)
                {
                    LogClass.Instance.LogError("ImageView", "Navigate", ex);
                }
            }
        }
    }
}
