/*
 * Connects a SysTabView to its Manager and page navigator, and colours the hex view of the current
 * database page. InitializeCommonObjects stores the shared ViewDTO, Navigator and Manager and then
 * subscribes the Manager's events. From then on, Manager events clear the hex data, reload the hex
 * view, update the page label and finish exports. The unallocated-region search walks pages on a
 * BackgroundWorker while a modal wait dialog blocks the UI thread. It passes its result back
 * through m_objUnAllocatedPageInfo, and the worker loop polls that field to know when to stop.
 * HighLightsRecordsFromPage fills m_objRecordHighLightInfoList, which GetUnAllocatedRegionOfPage
 * then extends, so those two must run in that order.
 */
using Enumerators = SQLiteForensicExplorer.Common.Enumerators;

namespace SQLiteForensicExplorer
{
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.DotNetBar.SuperGrid;
    using DevComponents.DotNetBar.SuperGrid.Style;
    using FileItems;
    using Forensic.FileCommon;
    using HexViewer;
    using SQLiteForensicExplorer.Common;
    using SQLiteForensicExplorer.Presenter;
    using SQLiteForensicExplorer.View;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Windows.Forms;

    public partial class SysTabView : UserControl
    {
        // Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HighLightsRecordsFromPage(DataTable f_dataTable, int p_pageNo)
        {
            // Paints every record row of one page into the hex viewer and stores matching line and
            // column info for the page. Each row's file offsets are reduced to positions within
            // the page by taking them modulo the database page size. Each record type cycles
            // through its own colour list. The offsets of each type are saved under the type's
            // name in m_objDicOffestList. Any exception is logged and stops the remaining rows.
            Color color = Color.White;
            ulong startPosition = 0L;
            ulong endPosition = 0L;
            int pageNo = 0;
            int normalColorIndex = -1;
            int deletedColorIndex = -1;
            int securedColorIndex = -1;
            ArrayList deletedOffsets = new ArrayList();
            ArrayList normalOffsets = new ArrayList();
            ArrayList securedOffsets = new ArrayList();
            ulong startOffset = 0L;
            ulong endOffset = 0L;
            List<RecordHighlightInfo> highlightList = null;
            RecordHighlightInfo info = null;
            try
            {
                // Only the page being highlighted stays in the highlight map, so the ContainsKey
                // check further down always finds it empty.
                this.m_objRecordHighLightInfoList.Clear();
                pageNo = p_pageNo;
                if (this.m_objDicOffestList != null)
                {
                    // Clearing here lets the three type keys be added again at the end of each
                    // call without a duplicate-key failure.
                    this.m_objDicOffestList.Clear();
                }
                // The list is stored in the highlight map, and GetUnAllocatedRegionOfPage later
                // adds its unallocated-region entry to it.
                highlightList = new List<RecordHighlightInfo>(f_dataTable.Rows.Count);
                foreach (DataRow row in f_dataTable.Rows)
                {
                    info = new RecordHighlightInfo();
                    highlightList.Add(info);
                    // Several names share one record type value, so the stored name is read
                    // back to its value before it is matched.
                    RECORD_TYPE str = (RECORD_TYPE)Enum.Parse(typeof(RECORD_TYPE), row["RecordItem_Type"].ToString());
                    // The raw file offsets are kept on the info object before any WAL shift or
                    // modulo is applied. GetUnAllocatedRegionOfPage reads
                    // list[0].RecordStartOffset from here.
                    startOffset = (ulong) Convert.ToInt64(row["RecordItem_StartOffset"]);
                    endOffset = (ulong) Convert.ToInt64(row["RecordItem_EndOffset"]);
                    info.RecordStartOffset = startOffset;
                    info.RecordEndOffset = endOffset;
                    switch (str)
                    {
                        case RECORD_TYPE.DELETED:
                            // The index advances and wraps at the list's count, so with three
                            // colours the deleted records get colours 0, 1, 2, 0, 1 and so on.
                            deletedColorIndex++;
                            if (deletedColorIndex == this.m_objDeleteColorList.Count)
                            {
                                deletedColorIndex = 0;
                            }
                            // For WAL nodes both offsets are moved back by 0x204 bytes before the
                            // page-relative position is taken.
                            if (this.m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.NodeDatabaseType.Equals(SQLiteReader.DatabaseTable.DatabaseTableTypes.WalFile))
                            {
                                startOffset -= 0x204L;
                                endOffset -= 0x204L;
                            }
                            color = this.GetColorCode(this.m_objDeleteColorList, deletedColorIndex);
                            // Taking the modulo turns a file offset into a position within the
                            // page. With a 4096-byte page, offset 8200 gives position 8.
                            startPosition = startOffset % ((ulong) this.m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize);
                            endPosition = endOffset % ((ulong) this.m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize);
                            // The length counts the end offset as part of the record: start 8200
                            // and end 8231 give 32 bytes.
                            this.hexView1.sysHexViewer1.ShowHighlightRecord((long) startPosition, ((long) (endOffset - startOffset)) + 1L, Color.Black, color);
                            deletedOffsets.Add(startPosition);
                            break;

                        case RECORD_TYPE.SECURRED:
                            securedColorIndex++;
                            if (securedColorIndex == this.m_objSecuredColorList.Count)
                            {
                                securedColorIndex = 0;
                            }
                            if (this.m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.NodeDatabaseType.Equals(SQLiteReader.DatabaseTable.DatabaseTableTypes.WalFile))
                            {
                                startOffset -= 0x204L;
                                endOffset -= 0x204L;
                            }
                            color = this.GetColorCode(this.m_objSecuredColorList, securedColorIndex);
                            startPosition = startOffset % ((ulong) this.m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize);
                            endPosition = endOffset % ((ulong) this.m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize);
                            this.hexView1.sysHexViewer1.ShowHighlightRecord((long) startPosition, ((long) (endOffset - startOffset)) + 1L, Color.Black, color);
                            securedOffsets.Add(startPosition);
                            break;

                        case RECORD_TYPE.NORMAL:
                            normalColorIndex++;
                            if (normalColorIndex == this.m_objNormalColorList.Count)
                            {
                                normalColorIndex = 0;
                            }
                            // Unlike the other two cases, the colour is picked before the WAL
                            // shift, but the order makes no difference because the colour depends
                            // only on the index.
                            color = this.GetColorCode(this.m_objNormalColorList, normalColorIndex);
                            if (this.m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.NodeDatabaseType.Equals(SQLiteReader.DatabaseTable.DatabaseTableTypes.WalFile))
                            {
                                startOffset -= 0x204L;
                                endOffset -= 0x204L;
                            }
                            startPosition = startOffset % ((ulong) this.m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize);
                            endPosition = endOffset % ((ulong) this.m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize);
                            this.hexView1.sysHexViewer1.ShowHighlightRecord((long) startPosition, ((long) (endOffset - startOffset)) + 1L, Color.Black, color);
                            normalOffsets.Add(startPosition);
                            break;
                    }
                    info.StartLineNo = (int) (startPosition / 0x10L);
                    info.StartColumnNo = (int) (startPosition % 0x10L);
                    info.EndLineNo = (int) (endPosition / 0x10L);
                    info.EndColumnNo = (int) (endPosition % 0x10L);
                    // The colour is written as a CSS-style string, so Color.White becomes
                    // "rgb(255,255,255)". A row whose type matches none of the three cases draws
                    // nothing and gets the positions and colour left from the previous row.
                    info.ColorCode = "rgb(" + color.R + "," + color.G + "," + color.B + ")";
                }
                // The keys match the record type names, so callers look up a type's page positions
                // by its name.
                this.m_objDicOffestList.Add("NORMAL", normalOffsets);
                this.m_objDicOffestList.Add("DELETED", deletedOffsets);
                this.m_objDicOffestList.Add("SECURRED", securedOffsets);
                // The map was cleared at the start of the call, so this adds the list for pageNo.
                if (!this.m_objRecordHighLightInfoList.ContainsKey(pageNo))
                {
                    this.m_objRecordHighLightInfoList.Add(pageNo, highlightList);
                }
            }
            catch (Exception exception)
            {
                LogClass.Instance.LogError("SysTabView", "HighLightsRecordsFromPage", exception);
            }
        }

        /// <summary>
        /// Reads the entry at pos and parses it as an HTML colour string, such as "#RRGGBB" or a
        /// colour name. An index outside the list throws ArgumentOutOfRangeException.
        /// HighLightsRecordsFromPage prevents that by wrapping the index at the list's count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Color GetColorCode(ArrayList p_objList, int pos)
        {
            return ColorTranslator.FromHtml(p_objList[pos].ToString());
        }

        /// <summary>
        /// Subscribes this view's handlers to the Manager's events. It needs m_objManager to be
        /// set, which is why InitializeCommonObjects calls it last. Each call adds another
        /// subscription, so calling it twice would make every handler run twice per event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RegisterManagerEvents()
        {
            try
            {
                this.m_objManager.OnUpdateTabSelection += new Manager.UpdateTabSelection(this.m_objManager_OnUpdateTabSelection);
                this.m_objManager.OnUpdateView += new Manager.UpdateViewData(this.m_objManager_OnUpdateView);
                this.m_objManager.OnClearHexData += new Manager.ClearHexData(this.m_objManager_OnClearHexData);
                this.m_objManager.OnRecordReadCompleteOrStop += new Manager.RecordReadCompleteOrStop(this.m_objManager_OnRecordReadCompleteOrStop);
                this.m_objManager.OnExoprtRecordComplete += new Manager.ExoprtRecordComplete(this.m_objManager_OnExoprtRecordComplete);
                this.m_objManager.OnSetHexVisibility += new Manager.SetHexVisibility(this.m_objManager_OnSetHexVisibility);
                this.m_objManager.OnSetTabulerVisibility += new Manager.SetTabulerVisibility(this.m_objManager_OnSetTabulerVisibility);
                this.m_objManager.OnExecuteQueryOnKeyPress += new Manager.ExecuteQueryOnKeyPress(this.m_objManager_OnExecuteQueryOnKeyPress);
                this.m_objManager.OnClearQueryTabs += new Manager.ClearQueryTabs(this.m_objManager_OnClearQueryTabs);
                this.m_objManager.onUpdatePageNavigatorCount += new Manager.UpdatePageNavigatorCount(this.m_objManager_onUpdatePageNavigatorCount);
                // A record chosen in a grid shows in the record panel, as one chosen in the deleted tab's tree does.
                this.OnSelectedRecordInfo += new SelectedRecordInfo(this.m_objManager.RecordHexView);
            }
            catch (Exception exception)
            {
                LogClass.Instance.LogError("SysTabView", "RegisterManagerEvents", exception);
            }
        }

        /// <summary>
        /// Shows the number of the page now in the hex viewer between the navigator's buttons.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void m_objManager_onUpdatePageNavigatorCount(string p_pageNo)
        {
            // The event may be raised off the UI thread. Invoke re-enters this method on the
            // control's thread, where the label can be set.
            if (this.PageNaviagatorHexView.InvokeRequired)
                this.PageNaviagatorHexView.Invoke((MethodInvoker)delegate { this.m_objManager_onUpdatePageNavigatorCount(p_pageNo); });
            else
                this.PageNaviagatorHexView.lblPage.Text = p_pageNo;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void m_objManager_OnClearQueryTabs()
        {
            // The Manager asks for every query tab to be cleared, and this view does it.
            this.ClearAllTabs();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void m_objManager_OnExecuteQueryOnKeyPress()
        {
            // Runs the query currently selected in this view when the Manager reports the key
            // press.
            this.ExecuteSelectedQuery();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void m_objManager_OnSetTabulerVisibility(bool p_flag)
        {
            // Forwards the Manager's visibility flag to this view's tabular panel.
            this.setTabulerVisibilty(p_flag);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void m_objManager_OnSetHexVisibility(bool p_flag)
        {
            // Forwards the Manager's visibility flag to this view's hex panel.
            this.setHexVisibility(p_flag);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void m_objManager_OnExoprtRecordComplete()
        {
            // The completion event is ignored unless the Manager's record context is Export.
            // Progress is set to 100 before the writer for the current table is committed, and the
            // success message is shown only after the commit.
            if (this.m_objManager.m_RecordContext == Enumerators.RecordContext.Export)
            {
                ExportParams parameters = new ExportParams();
                parameters.m_intExportPercent = 100;
                this.m_objManager.UpdateExportProgress(parameters);
                // The current tree table object is cast to Table to get the table ID whose writer
                // is committed.
                this.m_objManager.CommitWriterObject(((Table) this.m_objViewDTO.m_objSysTreeViewDTO.m_objTable).m_ObjTableID);
                string str = MessageClass.f_ClassResourceManager.GetString("EXPORT_SUCCESSFULLY", ResourceMapper.APP_LANGUAGE);
                ShowMessage(str);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void m_objManager_OnRecordsOffsetForHex(DataTable p_objDataTable)
        {
            int p_pagNo = -1;
            try
            {
                // PAGE_N0 is held as a string. A value that is not numeric throws here, the
                // exception is logged, and no highlighting happens.
                p_pagNo = Convert.ToInt32(this.m_objPageInfo.PAGE_N0);
                this.HighLightsRecordsFromPage(p_objDataTable, p_pagNo);
            }
            catch (Exception exception)
            {
                LogClass.Instance.LogError("SysTabView", "RegisterManagerEvents", exception);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void m_objManager_OnDeletedRecordSet(DataSet p_objDataSet)
        {
            try
            {
                // A null data set is ignored, so the Manager keeps whatever data set it already
                // had.
                if (p_objDataSet != null)
                {
                    this.m_objManager.SetDataSet(p_objDataSet);
                }
            }
            catch (Exception exception)
            {
                LogClass.Instance.LogError("SysTabView", "RegisterManagerEvents", exception);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void m_objManager_OnRecordReadCompleteOrStop()
        {
            try
            {
                // IsStopWorking is set before Close, so the dialog knows the work has finished
                // before it closes.
                if (this.m_objSysWaitProgressView != null)
                {
                    this.m_objSysWaitProgressView.IsStopWorking = true;
                    this.m_objSysWaitProgressView.Close();
                }
            }
            catch (Exception exception)
            {
                LogClass.Instance.LogError("SysTabView", "m_objManager_OnRecordReadCompleteOrStop", exception);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void m_objManager_OnClearHexData()
        {
            try
            {
                // Clears the viewer and resets every page field to "0". The property grid is then
                // re-bound so it shows the reset values. The Manager is given the page number "0"
                // for the navigator, and the stored record lengths are emptied.
                this.hexView1.sysHexViewer1.CleanUp();
                this.m_objPageInfo.PAGE_N0 = 0.ToString();
                this.m_objPageInfo.PAGE_ENDOFFSET = 0.ToString();
                this.m_objPageInfo.PAGE_SIZE = 0.ToString();
                this.m_objPageInfo.PAGE_STARTOFFEST = 0.ToString();
                // Assigning SelectedObject again makes the grid show the page info's reset values.
                this.hexView1.propertyGrid1.SelectedObject = this.m_objPageInfo;
                this.m_objViewDTO.m_objSysPageNavigatorViewDTO.m_strTotalPages = 0.ToString();
                this.m_objManager.SetPageNoIntoNavigator(this.m_objPageInfo.PAGE_N0);
                this.m_recordLengInfoList.Clear();
            }
            catch (Exception exception)
            {
                LogClass.Instance.LogError("SysTabView", "m_objManager_OnClearHexData", exception);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void m_objManager_OnUpdateTabSelection(string p_strFileName, string p_strNodeName)
        {
            try
            {
                // Nothing happens unless the hex tab is selected. Database, table and journal
                // nodes all reload the hex view, and any other node type leaves it as it is.
                Enumerators.TabNames selectedTabName = this.m_objViewDTO.m_objSysTabViewDTO.SelectedTabName;
                if (selectedTabName == Enumerators.TabNames.HexTab)
                {
                    switch (this.m_objViewDTO.m_objSysTreeViewDTO.m_NodeType)
                    {
                        case Enumerators.NodeTypes.DATABASENODE:
                            this.LoadHexView();
                            break;

                        case Enumerators.NodeTypes.TABLENODE:
                            this.LoadHexView();
                            break;

                        case Enumerators.NodeTypes.JOURNAL:
                            this.LoadHexView();
                            break;
                    }
                }
            }
            catch (Exception exception)
            {
                LogClass.Instance.LogError("SysTabView", "m_objManager_OnUpdateTabSelection", exception);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetUnAllocatedRegionOffsets(int p_iPageNo, string p_strIteratorType)
        {
            // Searches from p_iPageNo, in the direction named by p_strIteratorType ("Next" or
            // otherwise backwards), for a page with an unallocated region. It then reloads that
            // page and selects the region's first byte in the hex viewer.
            ulong startPosition = 0L;
            ulong endPosition = 0L;
            try
            {
                // The field must be null before the worker starts, because the worker keeps
                // searching only while it is null.
                this.m_objUnAllocatedPageInfo = null;
                UnallocatedParams parameters = new UnallocatedParams {
                    m_iPageNo = p_iPageNo,
                    m_strIteratorType = p_strIteratorType
                };
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += new DoWorkEventHandler(this.objWorkerForUnallocated_DoWork);
                worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.objWorkerForUnallocated_RunWorkerCompleted);
                this.m_objSysWaitProgressView = new SysWaitProgressView(this.m_objViewDTO, this.m_objNavigator, this.m_objManager);
                this.m_objSysWaitProgressView.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", ResourceMapper.APP_LANGUAGE);
                this.m_objSysWaitProgressView.lblHeader.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", ResourceMapper.APP_LANGUAGE);
                this.m_objSysWaitProgressView.lblMessage.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", ResourceMapper.APP_LANGUAGE);
                // The worker is started before ShowDialog. ShowDialog blocks here until
                // objWorkerForUnallocated_RunWorkerCompleted closes the dialog, so the code below
                // sees the field the worker set.
                worker.RunWorkerAsync(parameters);
                this.m_objSysWaitProgressView.ShowDialog();
                if (this.m_objUnAllocatedPageInfo != null)
                {
                    ulong m_PageUnAllocatedStartOffset = this.m_objUnAllocatedPageInfo.m_PageUnAllocatedStartOffset;
                    ulong m_PageUnAllocatedEndOffset = this.m_objUnAllocatedPageInfo.m_PageUnAllocatedEndOffset;
                    // When the region found equals the stored one, the field is reset to null. The
                    // rest of the block still uses the local copies of the offsets.
                    if ((((long) m_PageUnAllocatedStartOffset) == this.m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iUnAllocatedStartOffset) && (((long) m_PageUnAllocatedEndOffset) == this.m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iUnAllocatedEndOffset))
                    {
                        this.m_objUnAllocatedPageInfo = null;
                    }
                    this.m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iUnAllocatedStartOffset = (int) m_PageUnAllocatedStartOffset;
                    this.m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iUnAllocatedEndOffset = (int) m_PageUnAllocatedEndOffset;
                    // The page the worker reached is reloaded before its position is selected.
                    this.PageNaviagatorHexView_OnLoadFirstPageView(this.m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentPageNo);
                    if (this.m_objViewDTO.m_objSysTreeViewDTO.m_DataBaseType == SQLiteReader.DatabaseTable.DatabaseTableTypes.Db)
                    {
                        // For a Db file both offsets become page-relative. An end that falls
                        // exactly on a page boundary is replaced by the region's length: with a
                        // 4096-byte page, start 4196 and end 8192 give start position 100 and end
                        // 3996.
                        startPosition = m_PageUnAllocatedStartOffset % ((ulong) this.m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize);
                        endPosition = m_PageUnAllocatedEndOffset % ((ulong) this.m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize);
                        if (endPosition == 0L)
                        {
                            endPosition = m_PageUnAllocatedEndOffset - m_PageUnAllocatedStartOffset;
                        }
                    }
                    if (this.m_objViewDTO.m_objSysTreeViewDTO.m_DataBaseType == SQLiteReader.DatabaseTable.DatabaseTableTypes.WalFile)
                    {
                        // For a WAL file 0x204 is added to the offsets before the modulo, which is
                        // the reverse of the shift made in HighLightsRecordsFromPage.
                        startPosition = (m_PageUnAllocatedStartOffset + 0x204L) % ((ulong) this.m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize);
                        endPosition = (m_PageUnAllocatedEndOffset + 0x204L) % ((ulong) this.m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize);
                    }
                    // Only the first byte of the region is selected; the length passed is 1.
                    this.hexView1.sysHexViewer1.SelectRecordPosition((long) startPosition, 1L);
                }
            }
            catch (Exception exception)
            {
                LogClass.Instance.LogError("SysTabView", "GetUnAllocatedRegionOffsets", exception);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void objWorkerForUnallocated_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // If DoWork's catch block ran before a result was stored, Result is null and the
                // cast yields null, so GetUnAllocatedRegionOffsets skips the selection.
                this.m_objUnAllocatedPageInfo = (PageInfo) e.Result;
                if (this.m_objSysWaitProgressView != null)
                {
                    this.m_objSysWaitProgressView.IsStopWorking = true;
                    this.m_objSysWaitProgressView.Close();
                }
            }
            catch (Exception exception)
            {
                LogClass.Instance.LogError("SysTabView", "objWorkerForUnallocated_RunWorkerCompleted", exception);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void objWorkerForUnallocated_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Runs on the worker thread. It moves the current page number one step per pass in
                // the chosen direction and asks the Manager for that page's unallocated offsets. A
                // null result keeps the loop going. The loop also ends on a forced stop or at a
                // boundary page, where it sets the Next and Previous buttons.
                UnallocatedParams argument = (UnallocatedParams) e.Argument;
                // The search starts from the page passed in. The page number is then changed in
                // place, so the page view reloaded afterwards is the page where the search
                // stopped.
                this.m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentPageNo = argument.m_iPageNo;
                while (this.m_objUnAllocatedPageInfo == null)
                {
                    if (this.m_objSysWaitProgressView.IsForceStop)
                    {
                        break;
                    }
                    // The Next button's state is read only when searching forwards, so a disabled
                    // Next button ends a "Next" search.
                    if (argument.m_strIteratorType.Equals("Next") && !this.PageNaviagatorHexView.btnNext.Enabled)
                    {
                        break;
                    }
                    if (this.m_objViewDTO.m_objSysTreeViewDTO.m_NodeType == Enumerators.NodeTypes.DATABASENODE)
                    {
                        if (!argument.m_strIteratorType.Equals("Next"))
                        {
                            // The search stops once the page number reaches 0, so one
                            // pass can query page 0 after decrementing from 1.
                            if (this.m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentPageNo <= 0)
                            {
                                this.EnabledNextRecordButton(true);
                                this.EnabledPreviousRecordButton(false);
                                break;
                            }
                            this.m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentPageNo--;
                        }
                        else
                        {
                            // Moving forward stops once the page number equals m_iNoOfPages. The
                            // Next button is disabled and the Previous button is enabled.
                            if (this.m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentPageNo == this.m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iNoOfPages)
                            {
                                this.EnabledNextRecordButton(false);
                                this.EnabledPreviousRecordButton(true);
                                break;
                            }
                            this.m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentPageNo++;
                        }
                    }
                    else if (this.m_objViewDTO.m_objSysTreeViewDTO.m_NodeType == Enumerators.NodeTypes.TABLENODE)
                    {
                        int boundaryPageNo;
                        int tablePageNo;
                        int tablePageIndex;
                        if (argument.m_strIteratorType.Equals("Next"))
                        {
                            if (this.m_objViewDTO.m_objSysTreeViewDTO.m_DataBaseType == SQLiteReader.DatabaseTable.DatabaseTableTypes.Db)
                            {
                                // Table pages come from m_CurrentTablePageList, and the last entry
                                // is the forward boundary. The current page number is stored as
                                // the table page number minus 1, so the boundary is compared as
                                // boundaryPageNo - 1.
                                boundaryPageNo = (int) this.m_CurrentTablePageList[this.m_CurrentTablePageList.Count - 1];
                                if (this.m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentPageNo == (boundaryPageNo - 1))
                                {
                                    this.EnabledNextRecordButton(false);
                                    this.EnabledPreviousRecordButton(true);
                                    break;
                                }
                                ViewDTO.HexViewInfo objHexViewInfo = this.m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo;
                                // The table page index is increased, and getTableDataPageNo maps
                                // the new index to a page number. That number minus 1 becomes the
                                // current page number.
                                tablePageIndex = (objHexViewInfo.m_iCurrentTablePageIndex = objHexViewInfo.m_iCurrentTablePageIndex + 1);
                                tablePageNo = this.getTableDataPageNo(tablePageIndex);
                                this.m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentPageNo = tablePageNo - 1;
                            }
                            // A WAL table does not step forward. The search ends after setting the
                            // buttons, without querying any page.
                            if (this.m_objViewDTO.m_objSysTreeViewDTO.m_DataBaseType == SQLiteReader.DatabaseTable.DatabaseTableTypes.WalFile)
                            {
                                this.EnabledNextRecordButton(false);
                                this.EnabledPreviousRecordButton(true);
                                break;
                            }
                        }
                        else
                        {
                            // Moving backwards, the first entry of the table page list is the
                            // boundary, compared the same way as the last entry going forward.
                            boundaryPageNo = (int) this.m_CurrentTablePageList[0];
                            if (this.m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentPageNo == (boundaryPageNo - 1))
                            {
                                this.EnabledNextRecordButton(true);
                                this.EnabledPreviousRecordButton(false);
                                break;
                            }
                            ViewDTO.HexViewInfo hexViewInfo = this.m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo;
                            // The same index-to-page mapping as the forward branch, but the table
                            // page index is decreased.
                            tablePageIndex = (hexViewInfo.m_iCurrentTablePageIndex = hexViewInfo.m_iCurrentTablePageIndex - 1);
                            tablePageNo = this.getTableDataPageNo(tablePageIndex);
                            this.m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentPageNo = tablePageNo - 1;
                        }
                    }
                    // Node types other than database and table leave the page number as it is, so
                    // the same page is queried again on each pass until a result arrives or a stop
                    // is forced.
                    this.m_objUnAllocatedPageInfo = this.m_objManager.GetUnAllocatedOffsets(this.m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentPageNo, this.m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_strFilePath, this.m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.NodeDatabaseType);
                }
                e.Result = this.m_objUnAllocatedPageInfo;
            }
            catch (Exception exception)
            {
                LogClass.Instance.LogError("SysTabView", "objWorkerForUnallocated_DoWork", exception);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ValidatePageNo(int p_iPageNo)
        {
            try
            {
                // At or past the last page, Next is disabled. On page 0, Previous is disabled.
                // When m_iNoOfPages is 0 and the page is 0, both checks apply and the second one
                // decides, leaving Next enabled. Any exception is ignored.
                if (p_iPageNo >= this.m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iNoOfPages)
                {
                    this.btnNextRecords.Enabled = false;
                    this.btnPrevRecords.Enabled = true;
                }
                if (p_iPageNo == 0)
                {
                    this.btnNextRecords.Enabled = true;
                    this.btnPrevRecords.Enabled = false;
                }
            }
            catch (Exception)
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetUnAllocatedRegionOfPage(ulong p_iPageStartOffset, ulong p_iPageEndOffset)
        {
            try
            {
                List<RecordHighlightInfo> list = null;
                RecordHighlightInfo info = null;
                // Integer division gives the page number, so with a 4096-byte page a start offset
                // of 12288 is page 3. The lookup runs synchronously on the calling thread.
                int p_iPageNo = (int) (p_iPageStartOffset / ((ulong) this.m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize));
                PageInfo pageInfo = null;
                pageInfo = this.m_objManager.GetUnAllocatedOffsets(p_iPageNo, this.m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_strFilePath, this.m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.NodeDatabaseType);
                Color empty = ColorTranslator.FromHtml("#fee3ba");
                if (pageInfo != null)
                {
                    ulong m_PageUnAllocatedStartOffset = pageInfo.m_PageUnAllocatedStartOffset;
                    ulong m_PageUnAllocatedEndOffset = pageInfo.m_PageUnAllocatedEndOffset;
                    info = new RecordHighlightInfo();
                    ulong startPosition;
                    ulong endPosition;
                    // WAL offsets are shifted by 0x204 before the modulo, as in
                    // GetUnAllocatedRegionOffsets.
                    if (this.m_objViewDTO.m_objSysTreeViewDTO.m_DataBaseType == SQLiteReader.DatabaseTable.DatabaseTableTypes.WalFile)
                    {
                        startPosition = (m_PageUnAllocatedStartOffset + 0x204L) % ((ulong) this.m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize);
                        endPosition = (m_PageUnAllocatedEndOffset + 0x204L) % ((ulong) this.m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize);
                    }
                    else
                    {
                        startPosition = m_PageUnAllocatedStartOffset % ((ulong) this.m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize);
                        endPosition = m_PageUnAllocatedEndOffset % ((ulong) this.m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize);
                        // A Db end that falls on a page boundary is moved to the page size, so end
                        // offset 16384 with 4096-byte pages gives 4096 and the region runs to the
                        // page end.
                        if (endPosition == 0L)
                        {
                            endPosition = (ulong) this.m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize;
                        }
                    }
                    // Only the WAL path can still reach zero here. The end is then taken from the
                    // raw start offset of the page's first highlighted record. If the page has no
                    // highlight entry, the lookup throws and the exception is logged.
                    if (endPosition == 0L)
                    {
                        list = this.m_objRecordHighLightInfoList[p_iPageNo];
                        m_PageUnAllocatedEndOffset = list[0].RecordStartOffset;
                        endPosition = m_PageUnAllocatedEndOffset % ((ulong) this.m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize);
                    }
                    // Unlike the records in HighLightsRecordsFromPage, the end is not included in
                    // the length here. Start 100 and end 4096 highlight 3996 bytes.
                    this.hexView1.sysHexViewer1.ShowHighlightRecord((long) startPosition, (long) (endPosition - startPosition), Color.Black, empty);
                    info.StartLineNo = ((int) startPosition) / 0x10;
                    info.StartColumnNo = ((int) startPosition) % 0x10;
                    info.EndLineNo = ((int) endPosition) / 0x10;
                    info.EndColumnNo = ((int) endPosition) % 0x10;
                    info.ColorCode = "rgb(" + empty.R + "," + empty.G + "," + empty.B + ")";
                    // The region's info is stored only when HighLightsRecordsFromPage has already
                    // made a list for this page, so that method has to run first for the region to
                    // be kept.
                    if (this.m_objRecordHighLightInfoList.ContainsKey(p_iPageNo))
                    {
                        list = this.m_objRecordHighLightInfoList[p_iPageNo];
                        if (!list.Contains(info))
                        {
                            list.Add(info);
                        }
                        this.m_objRecordHighLightInfoList[p_iPageNo] = list;
                    }
                }
            }
            catch (Exception exception)
            {
                LogClass.Instance.LogError("SysTabView", "GetUnAllocatedRegionOffsets", exception);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private int CalculatePageNo(ulong p_iStartOffset, int p_iPageSize)
        {
            int pageNo = -1;
            try
            {
                // Integer division drops the remainder: offset 8200 with page size 4096 gives page
                // 2. A page size of 0 throws, which is logged, and -1 is returned.
                pageNo = (int) (p_iStartOffset / ((ulong) p_iPageSize));
            }
            catch (Exception exception)
            {
                LogClass.Instance.LogError("SysTabView", "CalculatePageNo", exception);
            }
            return pageNo;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RegisterPageNavigatorEvents()
        {
            try
            {
                // Connects the hex navigator's next, previous and first-page requests to this
                // view's page loading handlers.
                this.PageNaviagatorHexView.OnLoadNextView += new SysPageNaviagatorView.LoadNextView(this.PageNaviagatorHexView_OnLoadNextView);
                this.PageNaviagatorHexView.OnLoadPrevView += new SysPageNaviagatorView.LoadPrevView(this.PageNaviagatorHexView_OnLoadPrevView);
                this.PageNaviagatorHexView.OnLoadFirstPageView += new SysPageNaviagatorView.LoadFirstPageView(this.PageNaviagatorHexView_OnLoadFirstPageView);
            }
            catch (Exception exception)
            {
                LogClass.Instance.LogError("SysTabView", "RegisterPageNavigatorEvents", exception);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InitializeCommonObjects(ViewDTO p_objViewDTO, Navigator p_objNavigator, Manager p_objManager)
        {
            try
            {
                // The shared objects are stored before the presenter and both navigators are given
                // them. RegisterManagerEvents runs last because it subscribes through
                // m_objManager.
                this.m_objViewDTO = p_objViewDTO;
                this.m_objNavigator = p_objNavigator;
                this.m_objManager = p_objManager;
                this.m_objSysTabViewPresenter = new SysTabViewPresenter(this.m_objViewDTO, this.m_objNavigator, this);
                this.PageNaviagatorHexView.InitializeCommonObjects(this.m_objViewDTO, this.m_objNavigator, this.m_objManager);
                this.sysPageNavigatorTabularView.InitializeCommonObjects(this.m_objViewDTO, this.m_objNavigator, this.m_objManager);
                this.RegisterManagerEvents();
            }
            catch (Exception exception)
            {
                LogClass.Instance.LogError("SysTabView", "InitializeCommonObjects", exception);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void dataGridViewForTabuler_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewX senderDataGrid = (DataGridViewX) sender;
                // The RecordInfo cell of the current cell's row is read and cast to
                // RecordLengInfo. With no current cell, or a value of another type, the exception
                // is logged and nothing is passed on.
                RecordLengInfo p_objRecordLengInfo = (RecordLengInfo) senderDataGrid.Rows[senderDataGrid.CurrentCell.RowIndex].Cells["RecordInfo"].Value;
                // The record info is passed to dl only when dl is not null.
                if (this.dl != null)
                {
                    this.dl(p_objRecordLengInfo);
                }
            }
            catch (Exception exception)
            {
                LogClass.Instance.LogError("SysTabView", "dataGridViewForTabuler_Click", exception);
            }
        }
    }
}
