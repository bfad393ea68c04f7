/*
 * Builds the export dialog around the shared ViewDTO's export settings. The constructor clears the
 * content flags and picks the options control for the selected tab, or two controls for a tree
 * export. It also fills the destination and format from the last export. OK writes the folder,
 * format and media choice back and returns OK. The option controls get the same ViewDTO.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SQLiteForensicExplorer.Common;

namespace SQLiteForensicExplorer.View
{
    /// <summary>
    /// The export options: what to export (the tab's own options), the format and where to.
    /// </summary>
    public partial class ContextExport : Form
    {
        private readonly ViewDTO m_objViewDTO = null;

        /// <summary>
        /// The one-argument form is a tab export.
        /// </summary>
        public ContextExport(ViewDTO p_objViewDTO) : this(p_objViewDTO, false)
        {
        }

        /// <summary>
        /// For the tree's export, both the active (tabular) and the deleted record options show;
        /// otherwise the options of the tab now selected.
        /// </summary>
        public ContextExport(ViewDTO p_objViewDTO, bool p_blIsTreeExport)
        {
            InitializeComponent();
            m_objViewDTO = p_objViewDTO;
            // The option boxes open unticked, and so does what they set.
            ViewDTO.SysExportViewDTO l_objExport = p_objViewDTO.m_objExportViewDTO;
            // Every content flag starts false on each opening, so a previous export's choices
            // don't carry over.
            l_objExport.IsHexExport = l_objExport.IsPropertiesExport = l_objExport.IsRecordsViewExport = l_objExport.IsActiveRecordsExport = l_objExport.IsDeletedRecordsExport = false;
            // The export works from the tab that was selected when the dialog opened.
            p_objViewDTO.m_objExportViewDTO.m_selectedTabName = p_objViewDTO.m_objSysTabViewDTO.SelectedTabName;
            UserControl l_objOptions;
            if (p_blIsTreeExport)
            {
                // A tree export adds the deleted-record options first, then forces TabularTab so
                // the switch below adds the tabular options too.
                l_objOptions = new ExportDeletedTab(p_objViewDTO);
                l_objOptions.Dock = DockStyle.Top;
                pnlOptions.Controls.Add(l_objOptions);
                p_objViewDTO.m_objExportViewDTO.m_selectedTabName = Common.Enumerators.TabNames.TabularTab;
            }
            // The hex tab gets the hex options, the Deleted and SecuredDelete tabs get the deleted
            // options, and any other tab, including TabularTab, gets the tabular options.
            switch (p_objViewDTO.m_objExportViewDTO.m_selectedTabName)
            {
                case Common.Enumerators.TabNames.HexTab:
                    l_objOptions = new ExportHexTab(p_objViewDTO);
                    break;
                case Common.Enumerators.TabNames.DeletedTab:
                case Common.Enumerators.TabNames.SecuredDeleteTab:
                    l_objOptions = new ExportDeletedTab(p_objViewDTO);
                    break;
                default:
                    l_objOptions = new ExportTabulerTab(p_objViewDTO);
                    break;
            }
            l_objOptions.Dock = DockStyle.Top;
            pnlOptions.Controls.Add(l_objOptions);
            // Destination and format come from the last export; when PDF is not set, CSV stays
            // selected, as the designer checks it.
            txtDestination.Text = p_objViewDTO.m_objExportViewDTO.m_strDestPath;
            rdoPDF.Checked = p_objViewDTO.m_objExportViewDTO.m_objExportType == Common.Enumerators.ExportType.PDF;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog l_objDialog = new FolderBrowserDialog())
            {
                // Cancelling the folder dialog keeps the path already typed.
                if (l_objDialog.ShowDialog(this) == DialogResult.OK)
                    txtDestination.Text = l_objDialog.SelectedPath;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The path is checked after trimming, so an empty box fails too, and the dialog stays
            // open.
            if (!Directory.Exists(txtDestination.Text.Trim()))
            {
                MessageBox.Show(this, "Choose an existing folder.", Text);
                return;
            }
            // The path is saved only when the folder exists, so a refused click leaves the old
            // path in the DTO.
            m_objViewDTO.m_objExportViewDTO.m_strDestPath = txtDestination.Text.Trim();
            m_objViewDTO.m_objExportViewDTO.m_objExportType = rdoPDF.Checked ? Common.Enumerators.ExportType.PDF : Common.Enumerators.ExportType.CSV;
            m_objViewDTO.m_objExportViewDTO.IsAllMedia = chkMedia.Checked;
            // Lets the caller's ShowDialog return OK; Cancel returns Cancel through its button's
            // DialogResult.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
