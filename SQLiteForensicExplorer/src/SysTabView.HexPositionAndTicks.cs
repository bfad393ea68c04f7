/*
 * Turns a byte position picked in the hex viewer into rows of the record grid, then shows that
 * grid. It also styles the tab on load, puts select-all checkboxes in two grid headers and keeps
 * the shared record list in step with those checkboxes. It also switches to the property and hex
 * tabs. The handlers share state through m_objViewDTO (grid data, the selected-position record
 * list, the record list, tab flags) and reach data and navigation through m_objManager and
 * m_objNavigator. A position click clears the grid and the selected-position list, adds one row
 * per record found at that offset, and only then navigates to the grid view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SQLiteForensicExplorer.View;
using HexViewer;
using SQLiteForensicExplorer.Presenter;
using SQLiteForensicExplorer.Common;
using Enumerators = SQLiteForensicExplorer.Common.Enumerators;
using System.Runtime.ExceptionServices;
using System.Security;
using FileItems;

namespace SQLiteForensicExplorer
{
    public partial class SysTabView : UserControl
    {
        #region SQLite Normal/Deleted Hex_View Code

        /// <summary>
        /// Runs when the hex viewer reports a position. It collects the records at that offset, one
        /// grid row each, and opens the grid view.
        /// </summary>
        private void sysHexViewer1_OnGetPosition(long p_iPosition)
        {
            // The viewer stays disabled, and the handler stays unsubscribed, until the finally
            // block restores both.
            hexView1.sysHexViewer1.Enabled = false;

            //unregister event - this avoids stack overflowed recursive calls to OnGetPosition() event
            hexView1.sysHexViewer1.OnGetPosition -= sysHexViewer1_OnGetPosition;
            
            // Shared by both storage-mode branches; it holds the record currently being added.
            Record f_objSQLiteRecord = null;

            try
            {
                // Clear Record View Columns. and Rows in MainGridView
                m_objViewDTO.m_objSysGridViewDTO.m_objGridData.Columns.Clear();
                // Columns are cleared as well as rows, because addRecordinRecordGrid rebuilds the
                // column set from the records at the new position. Without the clear, columns from
                // the last position would remain.
                m_objViewDTO.m_objSysGridViewDTO.m_objGridData.Rows.Clear();

                // addRecordinRecordGrid appends to this list. Without the clear, records from
                // earlier positions would pile up.
                m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_objSelectedHexPositionInfo.m_objRecordList.Clear();

                DataRow objRow = null;

                // Enum.Parse throws if MessageClass.StorageMode is not a StorageMode name; that
                // lands in the catch. A mode matching no case leaves the grid empty but still
                // navigates.
                Enumerators.StorageMode l_enumStorageMode =
                    (Enumerators.StorageMode)Enum.Parse(typeof(Enumerators.StorageMode), MessageClass.StorageMode);
                switch (l_enumStorageMode)
                {
                    // DataBase and Dataset modes share one path: the manager returns a DataSet of
                    // matching records.
                    case Enumerators.StorageMode.DataBase:
                    case Enumerators.StorageMode.Dataset:
                        DataSet m_DataSet = m_objManager.GetRecordsOfHexPosition(p_iPosition);
                        // Each data row builds a fresh grid row and adds it, so every record of
                        // every table becomes a visible row. All records also go into the
                        // selected-position record list.
                        foreach (DataTable dataTable in m_DataSet.Tables)
                        {
                            foreach (DataRow dataRow in dataTable.Rows)
                            {
                                objRow = m_objViewDTO.m_objSysGridViewDTO.m_objGridData.NewRow();

                                // Each data row holds a record as bytes in "RecordItem_Object",
                                // which the manager turns back into an object. A cell that is not
                                // a byte[] throws here, so navigation is skipped, but rows added
                                // before the failure stay in the grid.
                                f_objSQLiteRecord = (Record)m_objManager.GetObjectFromByte((byte[])dataRow["RecordItem_Object"]);

                                // Adds any missing columns for this record, then fills the new
                                // row's cells by column name.
                                addRecordinRecordGrid(objRow, f_objSQLiteRecord);

                                m_objViewDTO.m_objSysGridViewDTO.m_objGridData.Rows.Add(objRow);
                            }
                        }


                        break;

                    // In reader mode a position maps to a single record, so exactly one row is
                    // built and added; a position outside any record adds none.
                    case Enumerators.StorageMode.ReaderBase:
                        f_objSQLiteRecord = m_objManager.GetRecordOfHexPosition(p_iPosition);
                        if (f_objSQLiteRecord == null)
                            break;
                        objRow = m_objViewDTO.m_objSysGridViewDTO.m_objGridData.NewRow();
                        addRecordinRecordGrid(objRow, f_objSQLiteRecord);
                        m_objViewDTO.m_objSysGridViewDTO.m_objGridData.Rows.Add(objRow);
                        break;
                }
                //Move to Record View.
                m_objNavigator.NavigateTo(Enumerators.ViewNames.SysGridView, m_objManager, m_objViewDTO);

            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown, so the hex viewer never sees a failure
                // from this handler.
                LogClass.Instance.LogError("SysTabView", "sysHexViewer1_OnGetPosition", ex);
            }
            finally
            {
                // Re-subscribing and re-enabling happen whether or not the rebuild succeeded.
                hexView1.sysHexViewer1.OnGetPosition += sysHexViewer1_OnGetPosition;
                hexView1.sysHexViewer1.Enabled = true;
            }
        }

        /// <summary>
        /// Adds the columns of the record to the record grid and fills the given row.
        /// </summary>
        private void addRecordinRecordGrid(DataRow objRow, Record f_objSQLiteRecord)
        {
            // The record is added to the list before its columns. A failure partway through
            // therefore leaves it listed with a partly filled row, and the error is only logged.
            try
            {
                // SysGridview Columns Adding.

                m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_objSelectedHexPositionInfo.m_objRecordList.Add(f_objSQLiteRecord);

                // The grid's columns are the union of all records' column names. Example: record A
                // has "id" and "name", and record B has "id" and "age". The grid gets id, name and
                // age, and A's age cell stays empty.
                foreach (Column col in f_objSQLiteRecord.m_ColumnList)
                {
                    // A column already added by an earlier record at this position is reused.
                    if (!m_objViewDTO.m_objSysGridViewDTO.m_objGridData.Columns.Contains(col.m_strColumnName))
                        m_objViewDTO.m_objSysGridViewDTO.m_objGridData.Columns.Add(col.m_strColumnName, typeof(Column));

                    // The whole Column object is stored as the cell value, since the grid column's
                    // type is Column.
                    objRow[col.m_strColumnName] = col;
                }
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabView", "addRecordinRecordGrid", ex);
            }
        }

        #endregion

        private void sysPageNaviagatorView1_OnLoadNextView(object p_objNextView)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabView", "TabView_Load", ex);
            }
        }

        /// <summary>
        /// Load handler: it loads resources and the saved queries, then applies background colours
        /// to the panels, layouts and buttons.
        /// </summary>
        private void TabView_Load(object sender, EventArgs e)
        {
            try
            {
                // Load Resources for BackColor, Background Image and other Colors
                LoadResources();
                // The saved queries are kept in the add-query DTO so the query view can read them
                // later.
                m_objViewDTO.m_objAddQueryViewDTO.m_objDataTable = AddQuery.LoadQueries();
                
                PropertiesPnl.BackColor = Color.White;
                HexViewPnl.BackColor = Color.White;
                DeletedPnl.BackColor = Color.White;
                SecuredDeletePnl.BackColor = Color.White;
                TabularPnl.BackColor = Color.White;
                tlpForTabular.BackColor = Color.White;

                

                tlpForHexView.BackColor = Color.White;
                pnlForGridView.BackColor = Color.White;
                // The hex control panel and its layout table share one colour so they read as a
                // single strip.
                pnlForHexControl.BackColor = ColorTranslator.FromHtml("#c5d3d6");
                tlpHexControls.BackColor = ColorTranslator.FromHtml("#c5d3d6");
                pnlDeletedTabRow.BackColor = Color.White;
                
                tlpDeletedTab.BackColor = Color.White;
                
                panel1.BackColor = Color.White;
                tlpForProperty.BackColor = Color.White;
                PropertiesPnl.BackColor = Color.White;

                // The four picture boxes for normal, deleted, secured and unallocated content each
                // get their own colour.
                pbNormalCode.BackColor = ColorTranslator.FromHtml("#2eb904");
                pbDeletedCode.BackColor = ColorTranslator.FromHtml("#f20e10");
                pbSecuredCode.BackColor = ColorTranslator.FromHtml("#0a93f3");
                pbUnAllocated.BackColor = ColorTranslator.FromHtml("#fee3ba");
                
                tabControl.BackColor = ColorTranslator.FromHtml("#eeeeee");
                
                pnlSearchResultView.BackColor = Color.White;
                
                menuStrip1.BackColor = ColorTranslator.FromHtml("#efefef");

                pnlForRecordIteration.BackColor = ColorTranslator.FromHtml("#efefef");
                btnNextRecords.BackColor = ColorTranslator.FromHtml("78, 156, 176");
                btnPrevRecords.BackColor = ColorTranslator.FromHtml("78, 156, 176");



                pnlForSearchTreeList.BackColor = Color.White;


                pnlSearchResultTop.BackColor = Color.White;
                btnBack.Image = Properties.Resources.Back_search;
                btnBack.PressedImage = Properties.Resources.Back_Selected;


                // Frozen keeps the column in view when the grid scrolls sideways. ReadOnly stops
                // users from editing its cells directly.
                colCheckBox = new DataGridViewCheckBoxColumn();
                colCheckBox.HeaderText = "";
                colCheckBox.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

                colCheckBox.Frozen = true;
                colCheckBox.Name = "colCheckBox";
                colCheckBox.ReadOnly = true;
                colCheckBox.Width = 5;
                pnlForResultGridMenuItems.BackColor = System.Drawing.Color.LightGray;


                chbxColumnSearch.HeaderText = "";
                tlpQueryEditor.BackColor = System.Drawing.Color.White;
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabView", "TabView_Load", ex);
            }
        }


        //this function is used to display check box for first invisible column 'Select All' in Data Grid View
      
        internal void addTextBoxHeader()
        {
            try
            {

                #region To Tablular View Check Box

                // Get the column header cell bounds
                Rectangle rect = sysDotNetBarDataGridView1.GetCellDisplayRectangle(0, -1, true);

                // Change the location of the CheckBox.
                chBoxTabuler.Size = new Size(18, 18);
                chBoxTabuler.BackColor = Color.Transparent;
                chBoxTabuler.Location = rect.Location;
                // Example: a header cell at (0, 0) puts the checkbox at (4, 2).
                chBoxTabuler.Location = new Point(rect.Location.X + 4, rect.Location.Y + 2);
                
                
                // Add the CheckBox to the control collection of the DataGridView.
                sysDotNetBarDataGridView1.Controls.Add(chBoxTabuler);
                chBoxTabuler.Click += new EventHandler(this.chBoxTabuler_CheckedChanged);


                #endregion


                #region To Search Result List

                rect = dataGridViewForSearch.GetCellDisplayRectangle(0, -1, true);

                // Change the location of the CheckBox.
                chBoxSearch.Size = new Size(18, 18);
                chBoxSearch.BackColor = Color.Transparent;
                chBoxSearch.Location = rect.Location;
                // The search grid's checkbox sits 8 pixels in from the header's left edge, not 4.
                chBoxSearch.Location = new Point(rect.Location.X + 8, rect.Location.Y + 2);


                
                // Add the CheckBox to the control collection of the DataGridView.
                dataGridViewForSearch.Controls.Add(chBoxSearch);
                chBoxSearch.Click += new EventHandler(this.chBoxSearch_CheckedChanged);
                
                #endregion


                // Setting Checked in code does not raise Click, so this reset does not run
                // CheckboxTabularCheckChanged.
                chBoxTabuler.Checked = false;
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabView", "addTextBoxHeader", ex);
            }
        }

        //This function is used display and select All Columns in Search List to select or unselect data to filter.......

        private void chBoxSearch_CheckedChanged(object sender, EventArgs e)
        {
            
            try
            {
                
                foreach (DataGridViewRow dataGridviewrow in dataGridViewForSearch.Rows)
                {
                    dataGridviewrow.Cells[0].Value = chBoxSearch.Checked;
                    // Each row's record comes from the RecordLengInfo in its "RecordInfo" cell. An
                    // empty cell throws, which stops the loop and leaves earlier rows already
                    // changed.
                    RecordLengInfo objRecLeng = ((RecordLengInfo)dataGridviewrow.Cells["RecordInfo"].Value);

                    Record f_objSQLiteRecord = objRecLeng.m_objSQLiteRecord;

                    if (chBoxSearch.Checked)
                    {
                        // The Contains test keeps a record from being listed twice when select-all
                        // is clicked again.
                        if (!m_objViewDTO.m_objRecordList.m_objRecordList.Contains(f_objSQLiteRecord))
                            m_objViewDTO.m_objRecordList.m_objRecordList.Add(f_objSQLiteRecord);
                    }
                    else
                    {
                        m_objViewDTO.m_objRecordList.m_objRecordList.Remove(f_objSQLiteRecord);
                    }
                }
               
               
          }
            
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabView", "chBoxSearch_CheckedChanged", ex);
            }
        }

        /// <summary>
        /// This function is used to set and unset checkboxes in Tablular View
        /// </summary>

        private void chBoxTabuler_CheckedChanged(object sender, EventArgs e)
        {
            // The manager gets the new checkbox state first; then the grid rows and the shared
            // list are brought into line.
            m_objManager.SetCheckBoxStatus(chBoxTabuler.Checked);
            CheckboxTabularCheckChanged();
        }

        private void f_objBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Invoke runs the update on the control's UI thread and blocks the worker until it
            // finishes.
            this.Invoke(new MethodInvoker(CheckboxTabularCheckChanged));
        }

        /// <summary>
        /// Row index i is passed to UpdateDataTable on the assumption that grid rows line up
        /// one-to-one, in order, with the manager's data table rows. When started from the
        /// background worker's DoWork, it is marshalled to the UI thread before it writes grid
        /// cells.
        /// </summary>
        private void CheckboxTabularCheckChanged()
        {
            int Totalcolumn = 0;
            
            try
            {
               
                //Update Objects in Datatable
                int i = 0;
                foreach (DataGridViewRow dataGridviewrow in sysDotNetBarDataGridView1.Rows)
                {
                    dataGridviewrow.Cells[0].Value = chBoxTabuler.Checked;
                    // i counts grid rows from 0, and the manager updates column 0 of data row i
                    // with the same checked value.
                    m_objManager.UpdateDataTable(i++,0, chBoxTabuler.Checked);

                    Totalcolumn = sysDotNetBarDataGridView1.Columns.Count;

                    // The record info is read from the last grid column. Example: with 5 columns,
                    // index 4 is read.
                    RecordLengInfo objRecLeng = ((RecordLengInfo)dataGridviewrow.Cells[Totalcolumn - 1].Value);

                    Record f_objSQLiteRecord = objRecLeng.m_objSQLiteRecord;

                    // Same add-once and remove logic as the search checkbox, applied to the
                    // tabular grid's records.
                    if (chBoxTabuler.Checked)
                    {
                        if (!m_objViewDTO.m_objRecordList.m_objRecordList.Contains(f_objSQLiteRecord))
                            m_objViewDTO.m_objRecordList.m_objRecordList.Add(f_objSQLiteRecord);
                    }
                    else
                    {
                        m_objViewDTO.m_objRecordList.m_objRecordList.Remove(f_objSQLiteRecord);
                    }
                }

            }
            
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabView", "chBoxTabuler_CheckedChanged", ex);
            }
        }

        /// <summary>
        /// Delegates to ShowPropertyView, which does its own logging.
        /// </summary>
        private void PropertyTabItem_Click(object sender, EventArgs e)
        {
            try
            {
                ShowPropertyView();
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabView", "PropertyTabItem_Click", ex);
            }
        }

        /// <summary>
        /// Switches to the property tab: it notifies dk, sets the tab flags, and fills the property
        /// view for the node selected in the tree.
        /// </summary>
        private void ShowPropertyView()
        {
            try
            {
                // dk is called with the property view's enum value only when a handler is
                // attached.
                if (dk != null)
                    dk((int)Enumerators.ViewNames.PropertyGridView);
                // Set Attribute
                m_objViewDTO.m_objSysTabViewDTO.IsHexTabSelected = false;
                // Exactly one tab flag, the property tab's, is left true, which matches
                // SelectedTabName below.
                m_objViewDTO.m_objSysTabViewDTO.IsDeletedTabSelected = false;
                m_objViewDTO.m_objSysTabViewDTO.IsPropertyTabSelected = true;
                m_objViewDTO.m_objSysTabViewDTO.IsSecuredDelTabSelected = false;
                m_objViewDTO.m_objSysTabViewDTO.IsTabularTabSelected = false;
                m_objViewDTO.m_objSysTabViewDTO.IsSearchTabSelected = false;

                
                m_objViewDTO.m_objSysTabViewDTO.SelectedTabName = Enumerators.TabNames.PropertyTab;


                // Change Record Panel Visibility
                m_objManager.SetRecordViewPanel(true);
                // The tree view's presenter is reached through the navigator. The cast throws if
                // the registered view is not a SysTreeView, and that error is logged below.
                SysTreeViewPresenter l_objTreePresenter = ((SysTreeView)m_objNavigator.GetViewObject(Enumerators.ViewNames.SysTreeView)).m_objSysTreeViewPresenter;
                // Database nodes fill a DataBaseInfo that starts as null and is filled by ref.
                // Table nodes fill a new TableProperties. Any other node type leaves the property
                // view's contents unchanged.
                switch (m_objViewDTO.m_objSysTreeViewDTO.m_NodeType)
                {
                    case Enumerators.NodeTypes.DATABASENODE:
                        Forensic.FileCommon.DataBaseInfo l_objDataBaseInfo = null;
                        l_objTreePresenter.SetDataBaseProperties(m_objViewDTO.m_objSysTreeViewDTO.m_strNodeID, ref l_objDataBaseInfo);
                        m_objManager.UpdateView(l_objDataBaseInfo);
                        break;

                    case Enumerators.NodeTypes.TABLENODE:
                        TableProperties l_objTableProperties = new TableProperties();
                        l_objTreePresenter.SetTableProperties(m_objViewDTO.m_objSysTreeViewDTO.m_strNodeID, ref l_objTableProperties);
                        m_objManager.UpdateView(l_objTableProperties);
                        break;
                }



            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabView", "PropertyTabItem_Click", ex);
            }
        }

        private void HexViewTabItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Hex export is offered only after the tree view has been filled.
                if (m_objViewDTO.m_objSysTreeViewDTO.IsTreeViewFilled)
                {
                    Export_HexMenuItem.Enabled = true;
                }
                else
                {
                    Export_HexMenuItem.Enabled = false;
                }
                
                // Remove Record View Panel.
                m_objManager.ClearRecordView();

                // Navigate to Hex View.
                LoadHexView();
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabView", "HexViewTabItem_Click", ex);
            }
        }
    }
}
