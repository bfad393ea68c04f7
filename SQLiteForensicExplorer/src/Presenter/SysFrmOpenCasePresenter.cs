/*
 * Fills the open-case dialog's two grids. GetAllCases takes every case from the Manager singleton
 * and binds it to the case grid, hiding the ID and path columns and putting name and directory
 * first. GetFiles takes a selected case row, saves its directory and ID in the ViewDTO, and binds
 * that case's files to the file grid. Any exception in either step is logged and swallowed, so the
 * grid keeps whatever it showed before.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SQLiteForensicExplorer.Common;
using SQLiteForensicExplorer.View;

namespace SQLiteForensicExplorer.Presenter
{
    class SysFrmOpenCasePresenter
    {
        /// <summary>
        /// ViewDTO object
        /// </summary>
        ViewDTO m_objViewDTO;

        /// <summary>
        /// Navigator
        /// </summary>
        Navigator m_objNavigator;

        /// <summary>
        /// Manager object
        /// </summary>
        Manager m_objManager;

        /// <summary>
        /// Sysytem Frm Open Case View obtain from navigator used for the calling methods
        /// </summary>
        SysFrmOpenCaseView m_objSysFrmOpenCase = null;

        /// <summary>
        /// System Frm Open CasePresenter Constructor
        /// </summary>
        public SysFrmOpenCasePresenter(ViewDTO p_objViewDTO, Navigator p_objNavigator,
            SysFrmOpenCaseView p_objSysFrmOpenCase)
        {
            m_objSysFrmOpenCase = null;
            m_objViewDTO = p_objViewDTO;
            m_objManager = Manager.Instance;
            m_objNavigator = p_objNavigator;

            m_objSysFrmOpenCase = p_objSysFrmOpenCase;
        }

        /// <summary>
        /// Method for obtaining all cases list
        /// </summary>
        internal void GetAllCases()
        {
            DataSet l_CaseDataset = m_objManager.GetAllCases();
            SetCaseDataSet(l_CaseDataset);
        }

        /// <summary>
        /// Method for setting all cases to grid view
        /// </summary>
        private void SetCaseDataSet(DataSet f_CaseDataset)
        {
            try
            {
                // Only the first table of the DataSet is bound. A DataSet with no tables throws
                // here, and the exception is logged.
                m_objSysFrmOpenCase.m_objCaseView.dgvCaseDetails.DataSource = f_CaseDataset.Tables[0];
                // Hidden columns keep their cells, so GetFiles can still read CaseID from a
                // selected row. A name lookup that fails throws and skips the remaining layout
                // steps.
                m_objSysFrmOpenCase.m_objCaseView.dgvCaseDetails.Columns["CaseID"].Visible = false;
                m_objSysFrmOpenCase.m_objCaseView.dgvCaseDetails.Columns["CaseDatabasePath"].Visible = false;

                m_objSysFrmOpenCase.m_objCaseView.dgvCaseDetails.Columns["CaseDupMD5Path"].Visible = false;
                m_objSysFrmOpenCase.m_objCaseView.dgvCaseDetails.Columns["CaseName"].DisplayIndex = 1;
                m_objSysFrmOpenCase.m_objCaseView.dgvCaseDetails.Columns["CaseDirectoryPath"].DisplayIndex = 2;
                m_objSysFrmOpenCase.m_objCaseView.dgvCaseDetails.AutoSize = true;
                m_objSysFrmOpenCase.m_objCaseView.dgvCaseDetails.Refresh();
                m_objSysFrmOpenCase.m_objCaseView.dgvCaseDetails.Update();
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysFrmOpenCasePresenter", "SetCaseDataSet",ex);
            }
        }

        /// <summary>
        /// Method for obtaining all the files list
        /// </summary>
        internal void GetFiles(DataGridViewRow row)
        {
            try
            {
                // Both values are written into the ViewDTO before the file query runs, so they
                // stay set even if that query fails. A null cell value throws here instead.
                m_objViewDTO.m_objOpenCaseViewDTO.m_strCaseDirectory = row.Cells["CaseDirectoryPath"].Value.ToString();
                m_objViewDTO.m_objOpenCaseViewDTO.m_strOpenCaseId = row.Cells["CaseID"].Value.ToString();
                DataSet FileDataset = m_objManager.GetAllFilesForCase(m_objViewDTO.m_objOpenCaseViewDTO.m_strOpenCaseId);
                // Like the case grid, only the first table of the returned DataSet is shown.
                m_objSysFrmOpenCase.m_objFileView.dgvFileDetails.DataSource = FileDataset.Tables[0];
                m_objSysFrmOpenCase.m_objFileView.dgvFileDetails.AutoSize = true;
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysFrmOpenCasePresenter", "GetFiles", ex);
            }
        }
    }
}
