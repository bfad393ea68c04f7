/*
 * Shows a single column name on a grey panel; the label is public so callers set its text.
 */
using System.Windows.Forms;

namespace SQLiteForensicExplorer.View
{
    public partial class SysColumnNameView : UserControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SysColumnNameView()
            : base()
        {
            InitializeComponent();
        }
    }
}
