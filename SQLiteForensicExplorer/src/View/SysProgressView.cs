using System.Windows.Forms;

namespace SQLiteForensicExplorer.View
{
    /// <summary>
    /// A plain progress window.
    /// </summary>
    public partial class SysProgressView : Form
    {
        public SysProgressView()
        {
            InitializeComponent();
        }
    }
}
