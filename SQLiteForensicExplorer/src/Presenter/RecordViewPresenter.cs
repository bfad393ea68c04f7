using System;
using System.Data;
using SQLiteForensicExplorer.Common;
using SQLiteForensicExplorer.View;

namespace SQLiteForensicExplorer.Presenter
{
    /// <summary>
    /// Shows the record chosen in a view: its bytes in the record's hex viewer and its columns in
    /// the record grid.
    /// </summary>
    class RecordViewPresenter 
    {
        #region Private Variables
        /// <summary>
        /// Databse view class. common class , which is used to communicate between all view classes
        /// </summary>
        private ViewDTO m_objViewDTO;
        /// <summary>
        /// navigates between views based on the type of view requested
        /// </summary>
        private Navigator m_objNavigator;
        /// <summary>
        /// Invokes service class (underlying minning logic)
        /// </summary>
        private Manager m_objManager;
        /// <summary>
        /// ReFrence of view, passess tom presenter
        /// </summary>
        private RecordView m_objRecordView;

        #endregion

        #region Constructors
        /// <summary>
        /// param based constructor
        /// </summary>
        /// <param name="p_objViewDTO"></param>
        /// <param name="p_objNavigator"></param>
        public RecordViewPresenter(ViewDTO p_objViewDTO, Navigator p_objNavigator, RecordView p_objRecordView)
        {
            m_objViewDTO = p_objViewDTO;
            m_objNavigator = p_objNavigator;
            // The manager comes from the shared instance, not from a constructor argument.
            m_objManager = Manager.Instance;
            m_objRecordView = p_objRecordView;
            m_objManager.OnUpdateRecordHexView += new Manager.UpdateRecordHexView(m_objManager_OnUpdateRecordHexView);
        }

        #endregion

        #region Manager Events

        private void m_objManager_OnUpdateRecordHexView(RecordLengInfo p_objRecordLengInfo)
        {
            if (m_objRecordView.InvokeRequired)
            {
                m_objRecordView.BeginInvoke(new Manager.UpdateRecordHexView(m_objManager_OnUpdateRecordHexView), p_objRecordLengInfo);
                return;
            }
            try
            {
                // A record chosen in a tree of the current node comes without its file.
                string l_strFilePath = p_objRecordLengInfo.m_strFilePath ?? m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_strFilePath;
                int l_iLength = (int)(p_objRecordLengInfo.RecordEndOffset - p_objRecordLengInfo.RecordStartOffset) + 1;
                m_objRecordView.sysHexViewerOfRecord.HexViewOfNode((long)p_objRecordLengInfo.RecordStartOffset, l_iLength, HexViewer.STREAM_POSITION.BEGIN, l_strFilePath);

                DataTable l_objColumns = new DataTable();
                l_objColumns.Columns.Add("Column");
                l_objColumns.Columns.Add("Value");
                foreach (FileItems.Column l_objColumn in p_objRecordLengInfo.m_objSQLiteRecord.m_ColumnList)
                    l_objColumns.Rows.Add(l_objColumn.m_strColumnName, l_objColumn.m_strColumnValue);
                m_objRecordView.dataGridViewOfRecords.DataSource = l_objColumns;
                // The records of a hex position share the record panel with this view.
                m_objRecordView.BringToFront();
                m_objViewDTO.m_objRecordViewDTO.IsHexViewFilled = true;
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("RecordViewPresenter", "m_objManager_OnUpdateRecordHexView", ex);
            }
        }
        #endregion
    }
}
