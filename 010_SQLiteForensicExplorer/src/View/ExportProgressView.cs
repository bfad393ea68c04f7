using System;
using System.Windows.Forms;
using SQLiteForensicExplorer.Common;
using SQLiteForensicExplorer.Presenter;

namespace SQLiteForensicExplorer.View
{
    /// <summary>
    /// Shows an export's progress; Cancel stops it before the next table.
    /// </summary>
    public partial class ExportProgressView : Form
    {
        private readonly ViewDTO m_objViewDTO = null;
        private readonly Manager m_objManager = null;

        public ExportProgressView(ViewDTO p_objViewDTO, Navigator p_objNavigator, Manager p_objManager)
        {
            InitializeComponent();
            m_objViewDTO = p_objViewDTO;
            m_objManager = p_objManager;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
