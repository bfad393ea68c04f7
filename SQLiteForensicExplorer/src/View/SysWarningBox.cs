using System.Windows.Forms;

namespace SQLiteForensicExplorer.View
{
    /// <summary>
    /// A message with OK, and with Cancel when the caller asks for a choice.
    /// </summary>
    public partial class SysWarningBox : Form
    {
        public SysWarningBox()
            : this(false)
        {
        }

        public SysWarningBox(bool p_blIsCancelVisible)
        {
            InitializeComponent();
            btnCancel.Visible = p_blIsCancelVisible;
        }
    }
}
