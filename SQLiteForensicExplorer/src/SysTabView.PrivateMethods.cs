/*
 * Runs user-typed SELECT queries against the database file selected in a tree, shows the results
 * in a grid, and shows a clicked cell's bytes in a hex preview dialog. A query runs when a tab is
 * selected or the execute item is clicked. ExecuteSelectedQuery reads the selected tab's editor
 * text and hands it, with the tab name and database path, to a BackgroundWorker. It then blocks on
 * a modal wait dialog, which the completion handler closes before loading the returned DataTable
 * into the grid. The worker records the last SELECT in the shared view DTO and wraps an
 * unbracketed table name after FROM in single quotes before asking the manager for results.
 * Clicking a cell writes its bytes to a GUID-named file under PreViewTemp, and ShowContentOfCell
 * reads that range back for the hex view.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using FileItems;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using SysDataGridSQLite;
using System.IO;
using System.Data.Common;
using System.Text.RegularExpressions;
using System.Data.SqlClient;
using System.Management;
using SQLiteForensicExplorer.Common;
using SQLiteForensicExplorer.View;
namespace SQLiteForensicExplorer
{
    partial class SysTabView
    {

        #region Private Methods

        /// <summary>
        /// Method is used to Read the data of selected cell.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private byte[] readData(ulong p_intStartOffset, int p_intNumBytes,
                                                        string p_strFileName)
        {
            // Returns up to p_intNumBytes bytes starting at p_intStartOffset, or null if opening,
            // seeking or reading throws; the error is logged, not rethrown. ReadBytes stops at end
            // of file, so offset 100 and count 16 on a 110-byte file yields 10 bytes.
            LogClass.Instance.LogDebug("IN: Fun readData() ");
            FileStream l_objFile = null;
            BinaryReader l_Reader = null;
            byte[] l_bData = null;
            try
            {
                // FileShare.ReadWrite lets this open succeed while other handles have the file
                // open for reading or writing.
                l_objFile = new FileStream(p_strFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                l_Reader = new BinaryReader(l_objFile);
                // The ulong offset is cast to long for Position. ReadBytes throws on a negative
                // count, which also lands in the catch and yields null.
                l_objFile.Position = (long)p_intStartOffset;
                l_bData = l_Reader.ReadBytes(p_intNumBytes);
            }
            catch (Exception l_objEx)
            {
                LogClass.Instance.LogError("SysTabView", "readData()", l_objEx);
            }
            finally
            {
                // Closing the reader also closes the stream it wraps; the second Close covers the
                // case where the stream opened but the reader was never created.
                if (l_Reader != null)
                    l_Reader.Close();
                if (l_objFile != null)
                    l_objFile.Close();
            }
            LogClass.Instance.LogDebug("OUT: Fun readData()");
            return l_bData;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void loadSysGridView_backup(System.Data.DataTable p_objDataTable)
        {
        }

        /// <summary>
        /// Method is used to close all query tabs
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void ClearAllTabs()
        {
            Control.ControlCollection ctrlCollection = null;
            // The count is taken once, before any tab closes. The loop runs from the highest index
            // down, so closing tab i never shifts the indexes still to be visited.
            int l_intCount = QueryTabControl.Tabs.Count;
            try
            {
                // Closing a tab selects another, which would run that tab's query.
                QueryTabControl.SelectedTabChanged -= QueryTabControl_SelectedTabChanged;
                for (int i = l_intCount - 1; i >= 0; i--)
                {
                    // Tab 0 is kept rather than closed: its editor text and Tag are reset and the
                    // result grid is emptied, so one query tab remains.
                    if (i == 0)
                    {
                        SuperTabControlPanel l_objSuperTabControlPanel = (SuperTabControlPanel)((SuperTabItem)QueryTabControl.Tabs[i]).AttachedControl;

                        ctrlCollection = l_objSuperTabControlPanel.Controls;

                        QueryEditorCntrl l_objQueryEditorCntrl = (QueryEditorCntrl)ctrlCollection[0];
                        l_objQueryEditorCntrl.txtbxQuery.Text = string.Empty;
                        // Tag holds the database path of the last query that returned a result,
                        // set in the worker completion handler; clearing it drops that link.
                        l_objQueryEditorCntrl.Tag = null;
                        sysDataGridSQLite1.ClearSysGridView();
                        sysDataGridSQLite1.PrimaryGrid.Columns.Clear();
                    }
                    else
                    {
                        QueryTabControl.CloseTab((SuperTabItem)QueryTabControl.Tabs[i]);

                    }


                }


            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabView", "ClearAllTabs", ex);
            }
            finally
            {
                // Resubscribing in finally restores query-on-select even when a cast or close
                // above throws.
                QueryTabControl.SelectedTabChanged += QueryTabControl_SelectedTabChanged;
            }

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void sysDataGridSQLite1_CellClick(object sender, GridCellClickEventArgs e)
        {
            // Turns the clicked cell into bytes, saves them as a new GUID-named .txt file in
            // PreViewTemp under the startup directory, and opens the hex preview on that file. The
            // record info spans the whole file, from 0 to the byte count, and is also passed to
            // the dl delegate when one is attached.
            byte[] l_arrColumnValueBuffer = null;
            string l_strColumnValue = string.Empty;
            object l_objCommand = null;
            try
            {

                string l_strFilePath = Application.StartupPath + "\\PreViewTemp";

                if (!Directory.Exists(l_strFilePath))
                    Directory.CreateDirectory(l_strFilePath);

                // The Tag, when set, takes priority over the displayed Value as the text to fall
                // back on if the value cannot be treated as bytes.
                if (e.GridCell.Tag == null)
                    l_objCommand = e.GridCell.Value;
                else
                    l_objCommand = e.GridCell.Tag;

                try
                {
                    System.ComponentModel.TypeConverter tc;
                    // A null Value makes GetType throw, which is caught below. So is the
                    // InvalidCastException from the byte[] cast for any value that is not already
                    // a byte array.
                    tc = System.ComponentModel.TypeDescriptor.GetConverter(e.GridCell.Value.GetType());
                    if (tc.GetType().Equals(typeof(byte[])) || tc.GetType().Equals(typeof(ImageConverter)))
                        l_arrColumnValueBuffer = (byte[])tc.ConvertTo(e.GridCell.Value, typeof(byte[]));
                    else
                    {

                        l_arrColumnValueBuffer = (byte[])e.GridCell.Value;
                    }
                }
                catch (Exception)
                {
                    // Fallback: the UTF-8 bytes of the Tag-or-Value text, so a cell holding the
                    // integer 42 becomes the two bytes for the characters 4 and 2. If both Tag and
                    // Value are null, ToString throws into the outer catch and no preview opens.
                    l_arrColumnValueBuffer = System.Text.Encoding.UTF8.GetBytes(l_objCommand.ToString());
                }



                // A fresh GUID name on each click keeps earlier preview files from being
                // overwritten; this method does not delete them.
                string l_strNewFile = l_strFilePath + "\\" + Guid.NewGuid() + ".txt";
                System.IO.File.WriteAllBytes(l_strNewFile, l_arrColumnValueBuffer);

                RecordLengInfo l_objRecordLengInfo = new RecordLengInfo();
                l_objRecordLengInfo.RecordStartOffset = 0;
                l_objRecordLengInfo.RecordEndOffset = (ulong)l_arrColumnValueBuffer.Length;
                l_objRecordLengInfo.m_strFilePath = l_strNewFile;

                if (dl != null)
                {
                    dl(l_objRecordLengInfo);
                }

                // ShowContentOfCell reads this file back through readData, so the file must be
                // fully written before this call.
                ShowContentOfCell(e.GridCell, l_objRecordLengInfo);
            }
            catch (Exception l_objException)
            {
                LogClass.Instance.LogError("SysTabView", "dgvForQueryResult_CellClick", l_objException);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public byte[] ObjectToBytes(object o)
        {
            // Null input returns null. Otherwise this copies Marshal.SizeOf(o) bytes one at a time
            // with Marshal.ReadByte at offsets 0 to size - 1. SizeOf throws for an object with no
            // marshalable layout, and that exception reaches the caller.
            if (o == null)
                return null;
            int size = Marshal.SizeOf(o);
            byte[] bytes = new byte[size];
            for (int i = 0; i < size; i++)
                bytes[i] = Marshal.ReadByte(o, i);
            return bytes;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string SerializeBase64(object o)
        {
            byte[] buffer;
            long length;

            // The output is the length of the array returned by GetBuffer, a colon, and then that
            // whole array in Base64 with no line breaks.
            MemoryStream ms = new MemoryStream();
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bin = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            bin.Serialize(ms, o);
            length = ms.Length;
            buffer = ms.GetBuffer();
            string s = string.Concat(buffer.Length.ToString(), ":", Convert.ToBase64String(
                    buffer, 0, buffer.Length, Base64FormattingOptions.None));
            return s;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void sysDataGridSQLite1_CellInfoClick(object sender, GridCellClickEventArgs e)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void sysDataGridSQLite1_CellDoubleClick(object sender, GridCellDoubleClickEventArgs e)
        {
            ShowContentOfCell(e.GridCell, null);
        }

        /// <summary>
        /// Method is used to show hex view of cell content
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ShowContentOfCell(GridCell e, RecordLengInfo objRecordLengInfo)
        {
            // Reads the byte range from RecordStartOffset up to RecordEndOffset from the file
            // named in the record info. It copies that range into a second GUID-named temp file
            // and shows it in a modal SysPreview whose hex view is loaded from the copy. On the
            // cell-click path the range is 0 to the buffer length, so a 12-byte cell yields a
            // 12-byte copy.
            byte[] l_arrColumnValueBuffer = null;
            View.SysPreview objSysPreview = null;
            OverFlowPageDataInfo l_objOverFlowPageDataInfo = null;
            MemoryStream l_objMemoryStream = null;
            string l_strFilePath = string.Empty;

            try
            {
                // A negative row index returns before any file or dialog is created.
                if (e.RowIndex < 0)
                    return;

                l_objMemoryStream = new MemoryStream();

                objSysPreview = new View.SysPreview(m_objViewDTO);

                int rowIndex = e.RowIndex;
                int ColumnIndex = e.ColumnIndex;

                RecordLengInfo l_objRecordLengInfo = objRecordLengInfo;

                string l_csFileName = l_objRecordLengInfo.m_strFilePath;
                ulong l_ulngStartOffset = l_objRecordLengInfo.RecordStartOffset;
                ulong l_ulngRecordEnd = l_objRecordLengInfo.RecordEndOffset;

                l_strFilePath = Application.StartupPath + "\\PreViewTemp";

                if (!Directory.Exists(l_strFilePath))
                    Directory.CreateDirectory(l_strFilePath);

                string l_strNewFile = l_strFilePath + "\\" + Guid.NewGuid() + ".txt";

                // The length is end minus start, cast to int. readData returns null on failure,
                // and the Write below then throws into this method's catch.
                l_arrColumnValueBuffer = readData(l_ulngStartOffset, (int)(l_ulngRecordEnd - l_ulngStartOffset), l_csFileName);

                l_objMemoryStream.Write(l_arrColumnValueBuffer, 0, l_arrColumnValueBuffer.Length);
                // ToArray copies exactly the bytes written, so arrAllBytes has the same length as
                // the buffer that was read.
                var arrAllBytes = l_objMemoryStream.ToArray();
                System.IO.File.WriteAllBytes(l_strNewFile, arrAllBytes);

                // An empty cell produces a zero-length file and no dialog.
                if (arrAllBytes.Length > 0)
                {
                    objSysPreview.HexViewerOfClmn.HexViewOfNode(0, arrAllBytes.Length, HexViewer.STREAM_POSITION.DATAPAGE, l_strNewFile);
                    // The byte provider is requested for the same 0-to-length range, but from the
                    // source file in the record info rather than the copy; on the cell-click path
                    // both files hold the same bytes.
                    l_arrColumnValueBuffer = objSysPreview.HexViewerOfClmn.GetByteProvider(0, arrAllBytes.Length, l_csFileName);

                    // Both tab flags in the shared preview DTO are reset to false before the
                    // dialog receives the column data and opens.
                    m_objViewDTO.m_objSysPreviewDTO.IsHexTabSelected = false;
                    m_objViewDTO.m_objSysPreviewDTO.IsPreviewTabSelected = false;
                    objSysPreview.SetColumnData(l_arrColumnValueBuffer);
                    objSysPreview.ShowDialog();
                }
            }
            catch (Exception l_objException)
            {
                LogClass.Instance.LogError("SysTabView", "dataGridViewX1_CellContentClick_1", l_objException);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void dgvForQueryResult_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

        }

        /// <summary>
        /// Method is used to add new query tab
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddQueryMenuItem_Click(object sender, EventArgs e)
        {
            // Creates a tab named with the localized TAB_SUBQUERY prefix plus the current tab
            // count, so with two tabs open the name ends in 2. It then styles each visual state
            // and attaches a new editable QueryEditorCntrl that fills the tab's panel.
            DevComponents.DotNetBar.SuperTabItem tab = null;
            System.Drawing.Color[] objColor = null;
            String strSubQuery = String.Empty;
            try
            {
                //Code change for localization start
                strSubQuery = MessageClass.f_ClassResourceManager.GetString("TAB_SUBQUERY", ResourceMapper.APP_LANGUAGE);
                tab = QueryTabControl.CreateTab(strSubQuery + QueryTabControl.Tabs.Count);

                objColor = tab.TabColor.Default.Disabled.Background.Colors;
                // Each state's Background.Colors gets a fresh one-element array before element 0
                // is set, so the state is painted in one flat colour. The colours come from
                // comma-separated R,G,B strings passed to ColorTranslator.FromHtml.
                objColor = new System.Drawing.Color[1];
                tab.TabColor.Default.Disabled.Background.Colors = objColor;
                tab.TabColor.Default.Disabled.Background.Colors[0] = System.Drawing.ColorTranslator.FromHtml("238,238,238");
                tab.TabColor.Default.Disabled.InnerBorder = System.Drawing.ColorTranslator.FromHtml("238,238,238");
                tab.TabColor.Default.Disabled.OuterBorder = System.Drawing.ColorTranslator.FromHtml("183, 183, 183");
                tab.TabColor.Default.Disabled.CloseMarker = System.Drawing.Color.Black;

                objColor = tab.TabColor.Default.MouseOver.Background.Colors;
                objColor = new System.Drawing.Color[1];
                tab.TabColor.Default.MouseOver.Background.Colors = objColor;
                tab.TabColor.Default.MouseOver.Background.Colors[0] = System.Drawing.ColorTranslator.FromHtml("201,201,201");
                tab.TabColor.Default.MouseOver.InnerBorder = System.Drawing.ColorTranslator.FromHtml("201,201,201");
                tab.TabColor.Default.MouseOver.OuterBorder = System.Drawing.ColorTranslator.FromHtml("183, 183, 183");
                tab.TabColor.Default.MouseOver.CloseMarker = System.Drawing.Color.Black;

                objColor = tab.TabColor.Default.Normal.Background.Colors;
                objColor = new System.Drawing.Color[1];
                tab.TabColor.Default.Normal.Background.Colors = objColor;
                tab.TabColor.Default.Normal.Background.Colors[0] = System.Drawing.ColorTranslator.FromHtml("238,238,238");
                tab.TabColor.Default.Normal.InnerBorder = System.Drawing.ColorTranslator.FromHtml("238,238,238");
                tab.TabColor.Default.Normal.OuterBorder = System.Drawing.ColorTranslator.FromHtml("183, 183, 183");
                tab.TabColor.Default.Normal.CloseMarker = System.Drawing.Color.Black;

                objColor = tab.TabColor.Default.Selected.Background.Colors;
                objColor = new System.Drawing.Color[1];
                tab.TabColor.Default.Selected.Background.Colors = objColor;
                // Selected and SelectedMouseOver share one fill and border colour, so a selected
                // tab looks the same on hover; Selected also sets white text.
                tab.TabColor.Default.Selected.Background.Colors[0] = System.Drawing.ColorTranslator.FromHtml("1,168,236");
                tab.TabColor.Default.Selected.InnerBorder = System.Drawing.ColorTranslator.FromHtml("1,168,236");
                tab.TabColor.Default.Selected.OuterBorder = System.Drawing.ColorTranslator.FromHtml("1,168,236");
                tab.TabColor.Default.Selected.Text = System.Drawing.Color.White;
                tab.TabColor.Default.Selected.CloseMarker = System.Drawing.Color.Black;


                objColor = tab.TabColor.Default.SelectedMouseOver.Background.Colors;
                objColor = new System.Drawing.Color[1];
                tab.TabColor.Default.SelectedMouseOver.Background.Colors = objColor;
                tab.TabColor.Default.SelectedMouseOver.Background.Colors[0] = System.Drawing.ColorTranslator.FromHtml("1,168,236");
                tab.TabColor.Default.SelectedMouseOver.InnerBorder = System.Drawing.ColorTranslator.FromHtml("1,168,236");
                tab.TabColor.Default.SelectedMouseOver.OuterBorder = System.Drawing.ColorTranslator.FromHtml("1,168,236");
                tab.TabColor.Default.SelectedMouseOver.CloseMarker = System.Drawing.Color.Black;

                QueryEditorCntrl queryEditorCntrl = new QueryEditorCntrl(m_objManager,m_objNavigator);
                SuperTabControlPanel item = new SuperTabControlPanel();
                queryEditorCntrl.BackColor = System.Drawing.Color.White;
                queryEditorCntrl.pnlExecuteQuery.BackColor = System.Drawing.Color.White;
                queryEditorCntrl.txtbxQuery.BackColor = System.Drawing.Color.White;
                queryEditorCntrl.txtbxQuery.ReadOnly = false;

                queryEditorCntrl.Dock = System.Windows.Forms.DockStyle.Fill;
                // The editor is the panel's first control. ClearAllTabs, SaveQueryMenuItem_Click,
                // ExecuteSelectedQuery and the completion handler all find it as Controls[0] of
                // the tab's panel, so nothing may be added ahead of it.
                tab.AttachedControl.Controls.Add(queryEditorCntrl);

                // Selecting the new tab can raise SelectedTabChanged, which runs
                // ExecuteSelectedQuery; with an empty editor, that takes the branch that only
                // clears the grid.
                QueryTabControl.SelectedTab = tab;


                // The grid is cleared here as well, so the new tab starts with no rows or columns
                // even if the selection handler did not run.
                sysDataGridSQLite1.ClearSysGridView();
                sysDataGridSQLite1.PrimaryGrid.Columns.Clear();
            }
            catch (Exception l_objException)
            {
                LogClass.Instance.LogError("SysTabView", "dataGridViewX1_CellContentClick_1", l_objException);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void QueryTabControl_SelectedTabChanged(object sender,
            SuperTabStripSelectedTabChangedEventArgs e)
        {
            try
            {
                // Every tab switch re-runs the newly selected tab's query, so the grid shows
                // results for that tab's text.
                ExecuteSelectedQuery();
            }
            catch (Exception l_objException)
            {
                LogClass.Instance.LogError("SysTabView", "QueryTabControl_SelectedTabChanged", l_objException);
            }
        }

        /// <summary>
        ///Method is used to save query to query pane
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SaveQueryMenuItem_Click(object sender, EventArgs e)
        {
            Control.ControlCollection curScreen = null;
            String l_strMessage = string.Empty;
            try
            {
                // Opens the AddQuery form only for text that starts with SELECT, in any case, once
                // trimmed. Other text gets the supported-query warning, and blank text gets the
                // save warning.
                SuperTabControlPanel l_objSuperTabControlPanel = (SuperTabControlPanel)((SuperTabItem)QueryTabControl.Tabs[QueryTabControl.SelectedTabIndex]).AttachedControl;

                curScreen = l_objSuperTabControlPanel.Controls;

                QueryEditorCntrl l_objQueryEditorCntrl = (QueryEditorCntrl)curScreen[0];
                if (!string.IsNullOrEmpty(l_objQueryEditorCntrl.txtbxQuery.Text.Trim()))
                {
                    if (l_objQueryEditorCntrl.txtbxQuery.Text.Trim().StartsWith("SELECT", StringComparison.CurrentCultureIgnoreCase))
                    {
                        //Code change for Localization Start
                        AddQuery l_objAddQuery = new AddQuery(m_objManager, m_objNavigator, this.m_objViewDTO);
                        // Show is modeless, so this method returns while the form stays open. The
                        // view DTO passed in holds the m_objAddQueryViewDTO fields that
                        // objBgForQueryExecution_DoWork sets on each SELECT run.
                        l_objAddQuery.Show();
                    }
                    else
                    {
                        String l_strMessageText = MessageClass.f_ClassResourceManager.GetString("WARNING_TEXT_SUPPORTEDQUERY", ResourceMapper.APP_LANGUAGE);
                        ShowMessage(l_strMessageText);
                    }
                }
                else
                {
                    SysWarningBox l_objSysWarningWindow = new SysWarningBox(false);
                    l_objSysWarningWindow.lblMessage.Text = MessageClass.f_ClassResourceManager.GetString("WARNING_SAVE_QUERY", ResourceMapper.APP_LANGUAGE);
                    l_objSysWarningWindow.ShowDialog();  //Localization End
                }
            }
            catch (Exception l_objException)
            {
                LogClass.Instance.LogError("SysTabView", "QueryTabControl_SelectedTabChanged", l_objException);
            }
        }

        /// <summary>
        /// Method to excute query
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ExecuteSelectedQuery()
        {
            Control.ControlCollection curScreen = null;

            try
            {
                // A new BackgroundWorker is created and wired on every call, so no worker or
                // handler subscription carries over between runs.
                System.ComponentModel.BackgroundWorker objBgForQueryExecution = new System.ComponentModel.BackgroundWorker();
                objBgForQueryExecution.DoWork += objBgForQueryExecution_DoWork;
                objBgForQueryExecution.RunWorkerCompleted += objBgForQueryExecution_RunWorkerCompleted;

                SuperTabControlPanel l_objSuperTabControlPanel = (SuperTabControlPanel)((SuperTabItem)QueryTabControl.Tabs[QueryTabControl.SelectedTabIndex]).AttachedControl;

                curScreen = l_objSuperTabControlPanel.Controls;

                QueryEditorCntrl l_objQueryEditorCntrl = (QueryEditorCntrl)curScreen[0];

                // Only IsNullOrEmpty is checked here, so whitespace-only text still starts a run.
                // DoWork trims it and does nothing, leaving a null result that makes the
                // completion handler disable the export buttons.
                if (!string.IsNullOrEmpty(l_objQueryEditorCntrl.txtbxQuery.Text))
                {
                    ExecuteQueryThreadParams l_objExecuteQueryThreadParams = new ExecuteQueryThreadParams();
                    l_objExecuteQueryThreadParams.m_strQueryText = l_objQueryEditorCntrl.txtbxQuery.Text;
                    l_objExecuteQueryThreadParams.m_strTabName = l_objSuperTabControlPanel.TabItem.Text;
                    // The database path comes from the tree's current node; with no node selected,
                    // a warning is shown and no worker starts.
                    if (this.m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo != null)
                        l_objExecuteQueryThreadParams.m_strDBFilePath = this.m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_strFilePath;
                    else
                    {

                        String l_strMessage = MessageClass.f_ClassResourceManager.GetString("WARNING_TEXT_SELECTDB", ResourceMapper.APP_LANGUAGE);
                        ShowMessage(l_strMessage);
                        return;
                    }

                    // The wait dialog is kept in a field so the completion handler can close it.
                    m_objSysWaitProgressView = new View.SysWaitProgressView(m_objViewDTO, m_objNavigator, m_objManager);

                    //Localization start
                    m_objSysWaitProgressView.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", ResourceMapper.APP_LANGUAGE);
                    m_objSysWaitProgressView.lblHeader.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", ResourceMapper.APP_LANGUAGE);
                    m_objSysWaitProgressView.lblMessage.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", ResourceMapper.APP_LANGUAGE);
                    //Localization end
                    sysDataGridSQLite1.PrimaryGrid.Columns.Clear();
                    sysDataGridSQLite1.PrimaryGrid.Rows.Clear();
                    // RunWorkerAsync must come before ShowDialog, because ShowDialog blocks this
                    // method until the dialog closes. The completion handler, raised on the UI
                    // thread that the modal loop keeps pumping, closes it.
                    objBgForQueryExecution.RunWorkerAsync(l_objExecuteQueryThreadParams);
                    m_objSysWaitProgressView.ShowDialog();
                }
                else
                {
                    // Empty editor text skips the worker and only empties the grid.
                    sysDataGridSQLite1.ClearSysGridView();
                    sysDataGridSQLite1.PrimaryGrid.Columns.Clear();
                }
            }
            catch (Exception l_objException)
            {
                LogClass.Instance.LogError("SysTabView", "ExecuteSelectedQuery", l_objException);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void objBgForQueryExecution_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            Control.ControlCollection curScreen = null;
            try
            {
                // The wait dialog is closed before the result is examined, so
                // ExecuteSelectedQuery's ShowDialog returns whether or not a table came back.
                if (m_objSysWaitProgressView != null)
                {
                    m_objSysWaitProgressView.IsStopWorking = true;
                    m_objSysWaitProgressView.Close();
                }

                SuperTabControlPanel l_objSuperTabControlPanel = (SuperTabControlPanel)((SuperTabItem)QueryTabControl.Tabs[QueryTabControl.SelectedTabIndex]).AttachedControl;

                curScreen = l_objSuperTabControlPanel.Controls;

                QueryEditorCntrl l_objQueryEditorCntrl = (QueryEditorCntrl)curScreen[0];

                if (e.Result != null)
                {
                    // The editor's Tag records the database file the result came from, read again
                    // from the tree's current node at completion time.
                    l_objQueryEditorCntrl.Tag = this.m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_strFilePath;
                }

                // A null result covers every DoWork path that returns without a table: empty text,
                // a non-database node, a non-SELECT query, a null table from the manager, or a
                // caught exception. The export buttons are disabled and the grid keeps the cleared
                // state ExecuteSelectedQuery gave it.
                if (e.Result == null)
                {
                    btnPDF.Enabled = false;
                    btnCSV.Enabled = false;
                    return;
                }

                bool l_Result=false;

                btnPDF.Enabled = true;
                btnCSV.Enabled = true;
                // 500 rows is the paging threshold: a 499-row result disables the next-page
                // button, and 500 or more enables it.
                if (((System.Data.DataTable)e.Result).Rows.Count < 500)
                {
                    btnNextPageRecord.Enabled = false;
                }
                else btnNextPageRecord.Enabled = true;

                l_Result = true;

                // Any exception from loading the grid or the steps above is swallowed by the catch
                // below without logging.
                loadSysGridView((System.Data.DataTable)e.Result);
            }
            catch (Exception)
            {
            }
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void objBgForQueryExecution_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Runs on the worker thread, and its only output is e.Result: a DataTable when a
            // SELECT ran, otherwise null. l_dtResult starts as an empty table, so a SELECT with an
            // empty database path sets e.Result to that empty table without querying.
            System.Data.DataTable l_dtResult = new System.Data.DataTable();
            string l_strDBFilePath = string.Empty;
            string l_strResultMessage = string.Empty;
            string l_strMessage = string.Empty;
            string l_strSqlQuery = string.Empty;
            bool l_IsSquareBracketExists = false;
            try
            {
                ExecuteQueryThreadParams l_objExecuteQueryThreadParams = (ExecuteQueryThreadParams)e.Argument;
                l_strSqlQuery = l_objExecuteQueryThreadParams.m_strQueryText.Trim();

                if (!string.IsNullOrEmpty(l_strSqlQuery)) 
                {

                    // The node type is read from the shared tree DTO while the worker runs, not
                    // from the thread parameters.
                    if (!this.m_objViewDTO.m_objSysTreeViewDTO.m_NodeType.Equals(Common.Enumerators.NodeTypes.DATABASENODE))
                    {
                        l_strMessage = MessageClass.f_ClassResourceManager.GetString("WARNING_TEXT_SELECTDB", ResourceMapper.APP_LANGUAGE);
                        ShowMessage(l_strMessage);
                        return;
                    }


                    l_strDBFilePath = l_objExecuteQueryThreadParams.m_strDBFilePath;

                    // Non-SELECT text is never executed; it only produces one of two warnings,
                    // chosen by whether a database path was passed.
                    if (l_strSqlQuery.StartsWith("SELECT", StringComparison.CurrentCultureIgnoreCase))
                    {
                        // The parsed name is lowercase, and the flag tells whether it came from
                        // text inside square brackets.
                        string l_strQry = ParseTableNameFromQuery(l_strSqlQuery.Trim(), out l_IsSquareBracketExists);

                        // These four DTO fields are written before execution, so they hold this
                        // query even if it later fails.
                        m_objViewDTO.m_objAddQueryViewDTO.m_strQueryTabName = l_objExecuteQueryThreadParams.m_strTabName;
                        m_objViewDTO.m_objAddQueryViewDTO.m_strQueryText = l_strSqlQuery;
                        m_objViewDTO.m_objAddQueryViewDTO.m_strDBName = l_strDBFilePath;
                        m_objViewDTO.m_objAddQueryViewDTO.m_strQueryTableName = l_strQry;

                        if (!string.IsNullOrEmpty(l_strQry) && !l_IsSquareBracketExists)
                        {
                            // Example: SELECT * FROM users WHERE id=1 with parsed name users
                            // becomes SELECT * FROM 'users' WHERE id=1. The (?!\w) lookahead
                            // leaves FROM users2 untouched. Only the word from matches
                            // case-insensitively, so the name is replaced only where it appears in
                            // the same case as the lowercase parsed name.
                            string l_strQuotedTableName = "'" + l_strQry + "'";
                            // Only the name after FROM is quoted; a column or alias that holds the
                            // name stays as typed.
                            l_strSqlQuery = Regex.Replace(l_strSqlQuery, @"((?i:\bfrom)\s+)" + Regex.Escape(l_strQry) + @"(?!\w)", m => m.Groups[1].Value + l_strQuotedTableName);
                        }

                        // A null table from GetQueryResult is treated as failure, and its out
                        // message is shown instead of a result.
                        if (!string.IsNullOrEmpty(l_strDBFilePath))
                            l_dtResult = m_objManager.GetQueryResult(l_strDBFilePath, l_strSqlQuery, out l_strResultMessage);

                        if (l_dtResult != null)
                        {
                            e.Result = l_dtResult;
                        }
                        else
                        {
                            l_strMessage = l_strResultMessage;
                            ShowMessage(l_strMessage);
                        }
                    }

                    else
                    {
                        if (string.IsNullOrEmpty(l_strDBFilePath))
                        {
                            l_strMessage = MessageClass.f_ClassResourceManager.GetString("WARNING_TEXT_SELECTDB", ResourceMapper.APP_LANGUAGE);
                            ShowMessage(l_strMessage);
                        }
                        else
                        {
                            l_strMessage = MessageClass.f_ClassResourceManager.GetString("WARNING_TEXT_SUPPORTEDQUERY", ResourceMapper.APP_LANGUAGE);
                            ShowMessage(l_strMessage);
                        }
                    }



                }

            }
            catch (Exception l_objException)
            {
                // Errors are logged under the execute menu handler's name. e.Result stays unset,
                // so the completion handler treats the run like a failed query.
                LogClass.Instance.LogError("SysTabView", "ExcuteMenuItem_Click", l_objException);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string ParseTableNameFromQuery(string QueryText, out bool p_IsSQuareBracket)
        {

            // Returns, from the lowercased query, the first text inside square brackets with the
            // flag set, or else the word after the first from with the flag cleared. Any other
            // failure is logged and returns an empty string.
            string retStr = string.Empty;
            String[] SplitCharacters = { " " };
            p_IsSQuareBracket = false;
            try
            {

                string str = QueryText.ToLower();
                try
                {
                    // The first bracketed text anywhere in the query is taken: select * from
                    // [order details] gives order details. With no brackets the array is empty,
                    // and indexing [0] throws, which moves control to the fallback below.
                    string[] l_arrStringArray = Regex.Matches(str,
                                  @"\s*[\[](?<abc>.*?)[\]]").Cast<Match>().Select(match => match.Groups["abc"].Value).ToArray();

                    retStr = l_arrStringArray[0];
                    p_IsSQuareBracket = true;
                }
                catch (Exception l_objException)
                {
                    LogClass.Instance.LogError("SysTabView", "before ParseTableNameFromQuery", l_objException);

                    // Example: select * from users where id=1 becomes from users where id=1.
                    // Splitting on whitespace, via the empty separator array, gives from, users,
                    // where, id=1, and element 1, users, is returned. A query without from makes
                    // Substring throw, ending in the outer catch with an empty result.
                    string l_strQry1 = str.Substring(str.IndexOf("FROM".ToLower()));
                    string[] l_arrStringArray = l_strQry1.Split(new char[0]);
                    retStr = l_arrStringArray[1];
                    p_IsSQuareBracket = false;

                }

            }
            catch (Exception l_objException)
            {
                LogClass.Instance.LogError("SysTabView", "ParseTableNameFromQuery", l_objException);
            }

            return retStr;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<string> getTablenames(string connString, string QueryString)
        {
            // Opens a SQL Server connection, lists every table name from the Tables schema, where
            // column 2 is the name, and returns those found in QueryString as case-sensitive
            // substrings. A table named user also matches a query on users, since Contains does no
            // word matching.
            SqlConnection cnn = new SqlConnection(connString);
            cnn.Open();

            //get the schema
            DataTable dt = cnn.GetSchema("Tables");
            List<string> returnedList = new List<string>();
            List<string> tabls = new List<string>();

            // fill in the tables names in the list
            foreach (DataRow row in dt.Rows)
            {
                tabls.Add(row[2].ToString());
            }

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string name = tabls[i];
                bool found = QueryString.Contains(name);

                if (found)

                {

                    // add the found table names into the returned list
                    returnedList.Add(name);
                }
            }
            cnn.Close();

            // at the end, the returnedList will have the 
            // Table names in your SQL query from Databasename;

            return returnedList;

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ReConstructQuery(ref string QueryText)
        {
            try
            {
                // A System.Management SelectQuery is built from the text first; if that throws,
                // the insert is skipped, the text is left unchanged, and the error is logged.
                // Inserting at index 7 requires the text to begin with SELECT and one space:
                // SELECT name FROM t becomes SELECT rowid,name FROM t.
                SelectQuery sq = new SelectQuery(
                QueryText
                );
                QueryText = QueryText.Insert(7, "rowid,");


            }
            catch (Exception l_objException)
            {
                LogClass.Instance.LogError("SysTabView", "ReConstructQuery", l_objException);
            }

        }
        /// <summary>
        /// Method is used to excute query
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ExcuteMenuItem_Click(object sender, EventArgs e)
        {
            // This takes the same path as selecting a tab: the selected tab's text runs through
            // ExecuteSelectedQuery.
            ExecuteSelectedQuery();
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OpenQueryMenuItems_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the saved-query picker only when the shared DTO's saved-query table exists
                // and has rows. Its row-selection event is routed to
                // objSysOpenQuery_OnSelectedRows, and the form is shown modeless.
                if (m_objViewDTO.m_objAddQueryViewDTO.m_objDataTable != null && m_objViewDTO.m_objAddQueryViewDTO.m_objDataTable.Rows.Count > 0)
                {
                    SysOpenQuery l_objSysOpenQuery = new SysOpenQuery(m_objManager, m_objNavigator, this.m_objViewDTO);
                    l_objSysOpenQuery.OnSelectedRows += new View.SysOpenQuery.SelectedRows(objSysOpenQuery_OnSelectedRows);
                    l_objSysOpenQuery.Show();
                }
                else
                {
                    SysWarningBox l_objSysWarningWindow = new SysWarningBox(false);
                    l_objSysWarningWindow.lblMessage.Text = MessageClass.f_ClassResourceManager.GetString("WARNING_OPEN_QUERY", ResourceMapper.APP_LANGUAGE);
                    l_objSysWarningWindow.ShowDialog();
                }
            }
            catch (Exception l_objException)
            {
                LogClass.Instance.LogError("SysTabView", "OpenQueryMenuItems_Click", l_objException);
            }
        }
    }
    #endregion
}
