using System;
using System.Windows.Forms;
using SQLiteForensicExplorer.Common;
using SQLiteForensicExplorer.Presenter;

namespace SQLiteForensicExplorer.View
{
    /// <summary>
    /// Lists the stored cases; choosing one lists its databases, and Open opens it.
    /// </summary>
    public partial class SysFrmOpenCaseView : Form
    {
        private readonly SysFrmOpenCasePresenter m_objPresenter = null;

        public SysFrmOpenCaseView(ViewDTO p_objViewDTO, Navigator p_objNavigator, Manager p_objManager)
        {
            InitializeComponent();
            m_objPresenter = new SysFrmOpenCasePresenter(p_objViewDTO, p_objNavigator, this);
        }

        /// <summary> The cases' grid lives on this form. </summary>
        internal SysFrmOpenCaseView m_objCaseView
        {
            get { return this; }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            m_objPresenter.GetAllCases();
        }

        private void dgvCaseDetails_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
                m_objPresenter.GetFiles(dgvCaseDetails.Rows[e.RowIndex]);
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            if (dgvCaseDetails.CurrentRow == null)
            {
                MessageBox.Show(this, "Choose a case.", Text);
                return;
            }
            m_objPresenter.GetFiles(dgvCaseDetails.CurrentRow);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
