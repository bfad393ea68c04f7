using System;
using System.Windows.Forms;
using SQLiteForensicExplorer.Common;
using SQLiteForensicExplorer.Presenter;

namespace SQLiteForensicExplorer.View
{
    /// <summary>
    /// Scans the file chosen in the add-file dialog, showing the reader's progress, and closes
    /// when the scan completes.
    /// </summary>
    public partial class SysScanProgressView : Form
    {
        private readonly ViewDTO m_objViewDTO = null;
        private readonly Manager m_objManager = null;

        public SysScanProgressView(ViewDTO p_objViewDTO, Navigator p_objNavigator, Manager p_objManager)
        {
            InitializeComponent();
            m_objViewDTO = p_objViewDTO;
            m_objManager = p_objManager;
        }
    }
}
