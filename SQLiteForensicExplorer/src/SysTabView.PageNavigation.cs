/*
 * Moves the hex viewer through a SQLite file one page at a time and highlights the records and
 * unallocated bytes on the page shown. Each page load turns a page choice (first, numbered, last
 * or previous) into a byte start offset from the database page size. It stores that offset in the
 * shared hex view state (m_intPrevOffset, the current page number and the current table page
 * index), refreshes the hex view and the page property grid, and then highlights the page.
 * Highlighting fetches records from the manager directly in the DataBase and Dataset storage
 * modes, and through a background worker behind a modal wait dialog in ReaderBase mode.
 * Record-by-record selection walks an offset-keyed dictionary by position and falls through to the
 * next or previous page when the position runs past either end.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;  //Namespace Imported for Database to work
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;

using DevComponents.AdvTree; //Namespace Imported for Advtree or Treeview Control
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;

using AxWMPLib;
using HexViewer;

using Forensic.FileCommon;
using File = System.IO.File;
using FileItems;
using FileTypeIdentifier;
using CaseManager;
using SQLiteReader;
using SQLiteForensicExplorer.Common;
using Enumerators = SQLiteForensicExplorer.Common.Enumerators; 

namespace SQLiteForensicExplorer
{
    public partial class SysTabView : System.Windows.Forms.UserControl
    {

        #region "Events"

        #region "System Events"

        /// <summary>
        /// Runs when the step-back worker finishes and closes the wait dialog it was running
        /// behind, setting IsStopWorking first. If no dialog was created, nothing is closed; any
        /// failure is logged rather than raised.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void objWorkerForReadprevData_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                #region "UI Part"

                // The dialog reference is shared with the page-loading code, so it can still be
                // null if no wait dialog was ever shown.
                if (m_objSysWaitProgressView != null)
                {
                    m_objSysWaitProgressView.IsStopWorking = true;
                    m_objSysWaitProgressView.Close();
                }

                #endregion
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabView", "objWorkerForReadprevData_RunWorkerCompleted", ex);
            }
        }
        
        /// <summary>
        /// Background step to earlier pages: it keeps moving back one page until
        /// GetSpecifiedRecords finds matching records, the wait dialog is force-stopped, or
        /// Previous has been disabled. The shared offsets and the table page index are changed in
        /// place, so each pass starts from where the last one left off.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void objWorkerForReadprevData_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                // Byte offset of the page to load on this pass; it is recomputed on every loop
                // iteration.
                ulong iPageStartOffest = 0;

                // Starts empty so the loop runs at least once. A non-empty result from
                // GetSpecifiedRecords ends the search.
                Dictionary<ulong, RecordLengInfo> objSpecifiedList = new Dictionary<ulong, RecordLengInfo>();

                ReadHexThreadParams objReadHexThreadParams = (ReadHexThreadParams) e.Argument;

                // Each pass loads one earlier page and checks it for the requested records. Pages
                // with no matches are skipped by looping again.
                while (objSpecifiedList.Count == 0)
                {
                    // A stop requested from the wait dialog ends the search after the current
                    // pass.
                    if (m_objSysWaitProgressView.IsForceStop)
                        break;

                    // Disabling Previous on an earlier pass, at the first page, is what stops the
                    // loop from going past the start.
                    if (!PageNaviagatorHexView.btnPrevious.Enabled)
                        break;

                    if(objReadHexThreadParams.objPageNextInfo.SelectedNodeType == Enumerators.NodeTypes.TABLENODE)
                    {
                        // Table nodes step through the table's own page list by index, not by raw
                        // offset, so pages that belong to other tables are skipped.
                        if (m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentTablePageIndex != 0)
                        {
                            int iPageNo = this.getTableDataPageNo(--m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentTablePageIndex);

                            // Page numbers are 1-based, so page 5 with 4096-byte pages starts at
                            // (5 - 1) * 4096 = 16384.
                            iPageStartOffest = (ulong)((iPageNo - 1) * m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize);

                            // If stepping back lands on the first page in the table's page list,
                            // the index stays at the first entry and Previous is disabled.
                            // The page still loads, but no further step back is offered.
                            int iCmpPageNo = (int)m_CurrentTablePageList[0];
                            if (iPageNo == iCmpPageNo)
                            {
                                m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentTablePageIndex = 0;
                                EnabledPreviousButton(false);
                            }
                        }
                        else
                        {
                            // The index is already at the first entry, so there is nothing earlier
                            // to show. Previous is disabled and the worker returns without loading
                            // a page.
                            EnabledPreviousButton(false);
                            return;
                        }
                    }
                    else
                    {
                        // Outside a table node, the stored previous offset moves back by one page.
                        // Index-type nodes use a different stride and lower bound.
                        if (m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.NodeDatabaseType == DatabaseTable.DatabaseTableTypes.Index)
                        {
                            // For Index nodes, offsets 516 and 0 are the lower bounds and are kept
                            // unchanged. Any other offset moves back by the page size plus 8, and
                            // the result is written back as the new previous offset.
                            if (m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset != 516 && m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset != 0)
                            {
                                iPageStartOffest = m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset - (ulong)m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize - 8;
                                m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset = iPageStartOffest;
                            }
                            else
                                iPageStartOffest = m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset;
                        }
                        else
                        {
                            // Other node types move back by exactly one page. For example, 12288
                            // with 4096-byte pages becomes 8192. Offset 0 is left as it is.
                            if (m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset != 0)
                            {
                                iPageStartOffest = m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset - (ulong)m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize;
                                m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset -= (ulong)m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize;
                            }
                            else
                                iPageStartOffest = m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset;

                        }

                        // Once the offset reaches zero or one of the lower bounds, Previous is
                        // disabled. The page chosen on this pass still loads, and the loop check
                        // stops the next pass.
                        if (iPageStartOffest <= 0 || m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset == 0 || m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset == 516)
                        {
                            EnabledPreviousButton(false);
                        }
                    }    

                    int iPageSize = m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize;

                    // The storage mode is parsed from its string setting on every pass. A value
                    // that is not a StorageMode name throws, and the exception is caught and
                    // logged below.
                    switch ((Enumerators.StorageMode)Enum.Parse(typeof(Enumerators.StorageMode), MessageClass.StorageMode))
                    {
                        case Enumerators.StorageMode.DataBase:
                        case Enumerators.StorageMode.Dataset:
                            GetRecordsInPage(iPageStartOffest, iPageStartOffest + (ulong)iPageSize);
                            break;

                        case Enumerators.StorageMode.ReaderBase:

                            // Turns the byte offset into a 1-based page number. For example, 8192
                            // / 4096 + 1 = 3.
                            int iCurPageNo = (int) (iPageStartOffest/(ulong) iPageSize + 1);

                            DatabaseTable objDatabaseTable = m_objViewDTO.m_objSysTreeViewDTO.m_objTable;

                            // When the tree has no selected table object, the table that owns this
                            // page is looked up from the node's table list. It is kept only if its
                            // type matches the node's database type (Table or Index); otherwise
                            // null is passed on.
                            if (objDatabaseTable == null)
                            {
                                DataSet objTablesDataSet = m_objManager.GetTables(m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.NodeId);

                                objDatabaseTable = m_objManager.getTableObjectFromPageNo(iCurPageNo, objTablesDataSet);

                                if (objDatabaseTable != null)
                                {
                                    if (m_objViewDTO.m_objSysTreeViewDTO.m_DataBaseType == DatabaseTable.DatabaseTableTypes.Table)
                                    {
                                        if (objDatabaseTable.m_objTableType != DatabaseTable.DatabaseTableTypes.Table)
                                            objDatabaseTable = null;
                                    }
                                    else
                                    {
                                        if (objDatabaseTable.m_objTableType != DatabaseTable.DatabaseTableTypes.Index)
                                            objDatabaseTable = null;
                                    }
                                }
                            }

                            // Reads the page's records from the node's file for the resolved
                            // table, which may be null.
                            DataTable objRecordsTable = m_objSysTabViewPresenter.GetRecordsFromPage(objDatabaseTable, m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_strFilePath, iCurPageNo);
                            break;
                    }
                     
                    // Checks the loaded page for records matching the requested table, IDs and
                    // record type. An empty result sends the loop back one more page.
                    objSpecifiedList = GetSpecifiedRecords
                        (objReadHexThreadParams.m_strTableID, objReadHexThreadParams.m_objIDInfo,
                         objReadHexThreadParams.m_enumRecordType);
                }
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabView", "objWorkerForReadprevData_DoWork", ex);
            }
        }

        #endregion

        #region "UI Events"

        /// <summary>
        /// Loads one page into the hex view, chosen by a code. 0 means the first page, -1 means the
        /// last page, and any other value n means the page starting at n times the page size. It
        /// then updates the shared page state, the property grid and the highlights, and reports
        /// the page number to the navigator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PageNaviagatorHexView_OnLoadFirstPageView(int p_objFirstPageView)
        {
            ulong iPageStartOffest=0;
            int iPageSize = m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize;

            try
            {
                // Codes 1 to 5 and the default case all compute page size * code. For example,
                // code 3 with 4096-byte pages gives offset 12288.
                switch (p_objFirstPageView)
                {
                    // First page: a table node starts at the first entry of its page list, and any
                    // other node starts at the file's start. For Index-type nodes, offset 516 is
                    // added or used instead.
                    case 0:
                        if (m_objViewDTO.m_objSysTreeViewDTO.m_NodeType == Enumerators.NodeTypes.TABLENODE)
                        {
                            // Resets the table page index so later Previous and Next steps count
                            // from the first entry of the list.
                            int iFirstPageNo = (int)m_CurrentTablePageList[0];
                            m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentTablePageIndex = 0;
                            if (m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.NodeDatabaseType == DatabaseTable.DatabaseTableTypes.Index)
                                iPageStartOffest = (ulong)(iPageSize * (iFirstPageNo - 1)) + 516;
                            else
                            {
                                iPageStartOffest = (ulong)iPageSize * (ulong)(iFirstPageNo-1);
                                m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentTablePageIndex = 0;
                            }
                        }
                        else
                        {
                            if (m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.NodeDatabaseType == DatabaseTable.DatabaseTableTypes.Index)
                                iPageStartOffest = 516;
                            else
                                iPageStartOffest = 0;
                        }
                        this.EnabledNextButton(true);
                        this.EnabledPreviousButton(false);
                        break;

                    // Codes 1 to 5 do not change the navigation buttons. Only the first-page and
                    // last-page codes enable or disable Previous and Next.
                    case 1:
                        iPageStartOffest = (ulong)m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize;
                        break;

                    case 2:
                        iPageStartOffest = (ulong)(m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize * 2);
                        break;

                    case 3:
                        iPageStartOffest = (ulong)(m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize * 3);
                        break;

                    case 4:
                        iPageStartOffest = (ulong)(m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize * 4);
                        break;

                    case 5:
                        iPageStartOffest = (ulong)(m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize * 5);
                        break;

                    // Last page: a table node jumps to the last entry of its page list, and other
                    // nodes go to the file size minus one page.
                    case -1:

                        if (m_objViewDTO.m_objSysTreeViewDTO.m_NodeType == Enumerators.NodeTypes.TABLENODE)
                        {
                            // An Index-type table node has no last-page jump. The method returns
                            // without loading or updating anything.
                            if (m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.NodeDatabaseType == DatabaseTable.DatabaseTableTypes.Index)
                                return;

                            // The index is set to the list's last entry so that a later Previous
                            // step moves back through the list from the end.
                            int iLastTablePageNo = (int)m_CurrentTablePageList[m_CurrentTablePageList.Count - 1];
                            iPageStartOffest = (ulong)m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize * (ulong)(iLastTablePageNo - 1);  
                            m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentTablePageIndex = m_CurrentTablePageList.Count - 1;
                        }
                        else
                        {
                            // For example, a 40960-byte database with 4096-byte pages gives a
                            // last-page offset of 36864. For Index-type nodes, a further 4 is
                            // subtracted.
                            if (m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.NodeDatabaseType == DatabaseTable.DatabaseTableTypes.Index)
                                iPageStartOffest = (ulong) m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBSize - (ulong) m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize - 4;
                            else
                                iPageStartOffest = (ulong) m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBSize - (ulong) m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize;
                        }

                        EnabledPreviousButton(true);
                        EnabledNextButton(false);
                        break;

                    // Any other code, including values above 5, is taken as a page multiplier in
                    // the same way as codes 1 to 5.
                    default:
                        iPageStartOffest = (ulong)(m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize * p_objFirstPageView);
                        break;
                }

                if (!(iPageStartOffest < 0))
                {
                    // Stores the chosen offset as the base that the step-back worker moves back
                    // from. The page number comes from CalculatePageNo.
                    m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset = iPageStartOffest;
                    m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentPageNo = CalculatePageNo(iPageStartOffest, iPageSize);
                    m_objPageInfo.PAGE_N0 = CalculatePageNo(iPageStartOffest, iPageSize).ToString();
                    m_objPageInfo.PAGE_SIZE = iPageSize.ToString();
                    m_objPageInfo.PAGE_STARTOFFEST = iPageStartOffest.ToString();
                    m_objPageInfo.PAGE_ENDOFFSET = (iPageStartOffest + (ulong)iPageSize).ToString();

                    // Clears the previous page's highlight before the new page is drawn, so stale
                    // marks are not left over.
                    hexView1.sysHexViewer1.RemoveHighlightPosition();

                    hexView1.sysHexViewer1.HexViewOfNode((long)iPageStartOffest, iPageSize, STREAM_POSITION.BEGIN, m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_strFilePath);
                    hexView1.propertyGrid1.SelectedObject = m_objPageInfo;
                    hexView1.propertyGrid1.Update();

                    // Offsets collected for the previous page are dropped before the highlighting
                    // step fills the dictionary again for this page.
                    m_objDicOffestList.Clear();
                    GetHighliightedHex(iPageStartOffest, iPageSize);
                }
               
                // Runs even when the load step above threw. In that case the navigator gets
                // whatever page number was last stored.
                m_objManager.SetPageNoIntoNavigator(m_objPageInfo.PAGE_N0);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabView", "PageNaviagatorHexView_OnLoadFirstPageView", ex);
            }
        }

        /// <summary>
        /// Highlights the records on the page that starts at StartOffset, then marks the page's
        /// unallocated region. In ReaderBase mode, records are loaded by a background worker while
        /// a modal wait dialog is shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetHighliightedHex(ulong StartOffset, int PageSize)
        {
            try
            {
                #region "InManager"

                // In DataBase and Dataset modes, the manager returns the page's records directly
                // and they are highlighted on this thread.
                switch ((Enumerators.StorageMode)Enum.Parse(typeof(Enumerators.StorageMode), MessageClass.StorageMode))
                {
                    case Enumerators.StorageMode.DataBase:
                    case Enumerators.StorageMode.Dataset:
                        GetRecordsInPage(StartOffset, StartOffset + (ulong)PageSize);
                        break;

                    // In ReaderBase mode, the 1-based page number is worked out the same way as in
                    // the step-back worker. For example, offset 0 is page 1.
                    case Enumerators.StorageMode.ReaderBase:

                        int iCurPageNo = (int)(StartOffset / (ulong)PageSize + 1);

                        if (iCurPageNo != 0)
                        {
                            DatabaseTable objDatabaseTable = m_objViewDTO.m_objSysTreeViewDTO.m_objTable;

                            // Here the table list is looked up by the node's DataBaseID, whereas
                            // the step-back worker uses NodeId. Only a table whose type matches
                            // the node's database type is kept.
                            if (objDatabaseTable == null)
                            {
                                DataSet objTablesDataSet = m_objManager.GetTables(m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_objIDInfo.DataBaseID);

                                objDatabaseTable = m_objManager.getTableObjectFromPageNo(iCurPageNo, objTablesDataSet);

                                if (objDatabaseTable != null)
                                {
                                    if (m_objViewDTO.m_objSysTreeViewDTO.m_DataBaseType == DatabaseTable.DatabaseTableTypes.Table)
                                    {
                                        if (objDatabaseTable.m_objTableType != DatabaseTable.DatabaseTableTypes.Table)
                                            objDatabaseTable = null;
                                    }
                                    else
                                    {
                                        if (objDatabaseTable.m_objTableType != DatabaseTable.DatabaseTableTypes.Index)
                                            objDatabaseTable = null;
                                    }

                                }
                            }

                            // Passes the resolved table (possibly null) and the page number to the
                            // worker.
                            HexViewLoadThreadParams objThreadParams = new HexViewLoadThreadParams();
                            objThreadParams.m_objDatabaseTable = objDatabaseTable;
                            objThreadParams.m_iPageNo = iCurPageNo;
                            // The wait dialog is created and stored before the worker starts, so
                            // code running during the load can reach it through the shared field.
                            m_objSysWaitProgressView = new View.SysWaitProgressView(m_objViewDTO, m_objNavigator, m_objManager);
                            m_objSysWaitProgressView.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", ResourceMapper.APP_LANGUAGE);
                            m_objSysWaitProgressView.lblHeader.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", ResourceMapper.APP_LANGUAGE);
                            m_objSysWaitProgressView.lblMessage.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", ResourceMapper.APP_LANGUAGE);
                            // ShowDialog blocks until the dialog is closed. The unallocated-region
                            // step below therefore runs only after the loading has finished.
                            m_objBgForPrevPage.RunWorkerAsync(objThreadParams);
                            m_objSysWaitProgressView.ShowDialog();
                        }
                        break;
                }
                #endregion

                #region "UnAllocated Region To Highlight"

                // Marks the bytes from StartOffset to StartOffset plus the page size that hold no
                // records. This runs in every storage mode.
                GetUnAllocatedRegionOfPage(StartOffset, StartOffset + (ulong)PageSize);

                #endregion


            }
            catch(Exception ex)
            {
                LogClass.Instance.LogError("SysTabView", "GetHighliightedHex", ex);
            }
        }


        /// <summary>
        /// Next Page button: passes the current tree node type on to the next-page loader.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnNextPage_Click(object sender, EventArgs e)
        {
            try
            {
                PageNextInfo objPageInfo = new PageNextInfo();
                objPageInfo.SelectedNodeType = m_objViewDTO.m_objSysTreeViewDTO.m_NodeType;
                PageNaviagatorHexView_OnLoadNextView(objPageInfo);
            }

            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabView", "btnNextPage_Click", ex);
            }
        }

        /// <summary>
        /// Previous Page button: passes the current tree node type on to the previous-page loader,
        /// which decides between table page list steps and offset steps.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnPrevPage_Click(object sender, EventArgs e)
        {
            try
            {
                PageNextInfo objPageInfo = new PageNextInfo();
                objPageInfo.SelectedNodeType = m_objViewDTO.m_objSysTreeViewDTO.m_NodeType;
                PageNaviagatorHexView_OnLoadPrevView(objPageInfo);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabView", "btnPrevPage_Click", ex);
            }
        }

        #endregion

        #region "Toolbar Manager Events"

        /// <summary>
        /// Shows whatever object the manager sends in the property grid, and redraws the grid
        /// straight away.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void m_objManager_OnUpdateView(object p_objUpdateView)
        {
            try
            {
                propertyGrid1.SelectedObject = p_objUpdateView;
                propertyGrid1.Update();
            }
            catch(Exception ex)
            {
                LogClass.Instance.LogError("SysTabView", "m_objManager_OnUpdateView", ex);
            } 
        }

        /// <summary>
        /// Builds a single record with one column per property. Each column takes the property's
        /// name and its value cast to string. A non-string or throwing property ends the loop; the
        /// error is logged, and the record is returned with its remaining column slots still null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private FileItems.Record CreateRecordFrmObject(PropertyInfo[] p_objPropertyInfo, object p_objUpdateView)
        {
            FileItems.Record objRecord = null;

            try
            {
                objRecord = new FileItems.Record();
                objRecord.m_ColumnList = new FileItems.Column[p_objPropertyInfo.Length];

                for (int iIndex = 0; iIndex < p_objPropertyInfo.Length; iIndex++)
                {
                    objRecord.m_ColumnList[iIndex] = new FileItems.Column();
                    objRecord.m_ColumnList[iIndex].m_strColumnName = p_objPropertyInfo[iIndex].Name;
                    // This is a direct cast, not a conversion. A string property with a null value
                    // gives a null column value.
                    objRecord.m_ColumnList[iIndex].m_strColumnValue = (string)p_objPropertyInfo[iIndex].GetValue(p_objUpdateView, null);
                }
            }
            catch(Exception ex)
            {
                LogClass.Instance.LogError("SysTabView", "CreateRecordFrmDataBaseInfo", ex);
            }
            return objRecord;
        }

        /// <summary>
        /// Exports a DataBaseInfo or TableProperties object as a single record to a new file in the
        /// export folder, in the export type set in the export view.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportPropertyView(object p_objPropertyView)
        {
            try
            {
                Enumerators.ExportType objExportType = m_objViewDTO.m_objExportViewDTO.m_objExportType;

                // The file name is a new GUID followed by the lowercased export type name. Each
                // export therefore creates a separate file and never overwrites an earlier one.
                string destPath = m_objViewDTO.m_objExportViewDTO.m_strDestPath + "\\" + System.Guid.NewGuid()
                                  + "." + objExportType.ToString().ToLower();

                PropertyInfo[] objPropertyInfo = p_objPropertyView.GetType().GetProperties();
                FileItems.Record objRecord;

                // Anything that is not exactly a DataBaseInfo is cast to TableProperties. Any
                // other type throws here, and the exception is caught and logged.
                if (p_objPropertyView.GetType() == typeof (DataBaseInfo))
                {
                    var objDataBaseInfo = (DataBaseInfo) p_objPropertyView;
                    objRecord = CreateRecordFrmObject(objPropertyInfo, objDataBaseInfo);
                }
                else
                {
                    var objTableProperties = (TableProperties) p_objPropertyView;
                    objRecord = CreateRecordFrmObject(objPropertyInfo, objTableProperties);
                }

                // The writer must be initialised with the path before the save, and committed
                // after it.
                m_objManager.InitializeWriterObject(destPath, objExportType);
                m_objManager.SaveItem(objRecord, objExportType);
                m_objManager.CommitWriterObject();
            }
            catch(Exception ex)
            {
                LogClass.Instance.LogError("SysTabView", "ExportPropertyView", ex);
            }
        }


        #endregion

        #endregion

        #region "Appn Defined Functions"


        /// <summary>
        /// Moves the selection back one record within p_objList. When the records on this page run
        /// out, it loads the previous page and clicks the previous-records handler again.
        /// p_iPostion is passed by ref so the caller keeps the updated position.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SelectPrevPosition(Dictionary<ulong, RecordLengInfo> p_objList, ref int p_iPostion, string p_strIterator)
        {
            PageNextInfo objPageInfo = new PageNextInfo();
            // A position of -1 means starting from the end, so it is set to Count. The decrement
            // below then selects the last entry.
            if (p_iPostion == -1)
                p_iPostion = p_objList.Count;

            int iPageNo = -1;

            try
            {
                // ValidatePrevOffset decides whether another record remains before the position,
                // and may adjust p_iPostion through ref.
                bool bReturnVal = ValidatePrevOffset(ref p_iPostion, p_objList, p_strIterator);

                if (bReturnVal)
                {
                    // The position is decremented before the lookup, so the position stored
                    // afterwards points at the record now selected.
                    p_iPostion = p_iPostion - 1;

                    // The entry is taken by position in the dictionary's enumeration order, not by
                    // key.
                    var objKvptoGetKey = (KeyValuePair<ulong,RecordLengInfo>) getElementFromList(p_objList, p_iPostion);
                    // Zero-based page index of the record's offset. For example, key 9000 with
                    // 4096-byte pages gives page 2.
                    iPageNo = (int)(objKvptoGetKey.Key / (ulong)m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize);

                    if (!bReturnVal)
                        PageNaviagatorHexView_OnLoadFirstPageView(iPageNo);

                    // The highlight position is the record's offset within the page. For Index
                    // databases, 516 is subtracted first. For example, key 9000 with 4096-byte
                    // pages gives 9000 % 4096 = 808.
                    if (m_objViewDTO.m_objSysTreeViewDTO.m_DataBaseType == DatabaseTable.DatabaseTableTypes.Index)
                    {
                        hexView1.sysHexViewer1.SelectRecordPosition((long)((objKvptoGetKey.Key - 516) % (ulong)m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize), 1);
                    }
                    else
                    {
                        hexView1.sysHexViewer1.SelectRecordPosition((long)(objKvptoGetKey.Key % (ulong)m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize), 1);
                    }
                }
                else
                {
                    // No earlier record is left on this page: the previous page is loaded, and the
                    // previous-records handler runs again while its button stays enabled.
                    switch (m_objViewDTO.m_objSysTreeViewDTO.m_NodeType)
                    {
                        case Enumerators.NodeTypes.DATABASENODE:
                            objPageInfo.SelectedNodeType = Enumerators.NodeTypes.DATABASENODE;
                            this.PageNaviagatorHexView_OnLoadPrevView(objPageInfo);

                            if (this.btnPrevRecords.Enabled)
                            {
                                // A database node resets the position to -1, which the next call
                                // turns into the list's Count.
                                p_iPostion = -1;
                                this.btnPrevRecords_Click(null,null);
                            }
                            break;

                        case Enumerators.NodeTypes.TABLENODE:
                            objPageInfo.SelectedNodeType = Enumerators.NodeTypes.TABLENODE;
                            this.PageNaviagatorHexView_OnLoadPrevView(objPageInfo);
                            if (this.btnPrevRecords.Enabled)
                            {
                                // A table node sets the position to the current list's Count
                                // directly.
                                p_iPostion = p_objList.Count;
                                this.btnPrevRecords_Click(null,null);
                            }

                            break;
                    }
                }
            }
            catch(Exception ex)
            {
                LogClass.Instance.LogError("SysTabView", "SelectNextPosition", ex);
            }
        }

        /// <summary>
        /// Returns the KeyValuePair at the given position in the dictionary's enumeration order,
        /// boxed, or null if the position is outside 0 to Count - 1. The select methods unbox the
        /// result into a KeyValuePair, so a null result throws there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private object getElementFromList(Dictionary<ulong, RecordLengInfo> p_objList, int p_iPostion)
        {
            object objVal = null;
            int iTmpPos = 0;
            try
            {
                // A linear walk, so each lookup costs time in proportion to the position.
                foreach (var objKvp in p_objList)
                {
                    if (iTmpPos == p_iPostion)
                    {
                        objVal = objKvp;
                        break;
                    }

                    iTmpPos ++;
                }
            }
            catch(Exception ex)
            {
                LogClass.Instance.LogError("SysTabView", "getElementFromList", ex);
            }
            return objVal;
        }

        /// <summary>
        /// Selects the record at p_iPostion and then advances the position by one. When
        /// ValidateNextOffset reports no more records, it clears the list, loads the next page and
        /// clicks the next-records handler again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SelectNextPosition(Dictionary<ulong, RecordLengInfo> p_objList, ref int p_iPostion, string p_strIterator)
        {
            PageNextInfo objPageInfo = new PageNextInfo();
            int iPageNo = -1;

            try
            {
                // ValidateNextOffset checks the position against the list and the iterator, and
                // may change the position through ref.
                bool bReturnVal = ValidateNextOffset(ref p_iPostion, p_objList, p_strIterator);

                if (bReturnVal)
                {
                    // Unlike the previous-record path, the entry is read at the current position,
                    // and the position is incremented only after it is selected.
                    var objKvptoGetKey = (KeyValuePair<ulong,RecordLengInfo>) getElementFromList(p_objList, p_iPostion);

                    // Zero-based page index taken from the record's byte offset.
                    iPageNo = (int)(objKvptoGetKey.Key / (ulong)m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize);

                    // The page bounds are derived from that index. For example, key 9000 with
                    // 4096-byte pages gives a start of 8192 and an end of 12288.
                    ulong StartOffset = (ulong)(iPageNo * m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize);
                    ulong EndOffset = StartOffset + (ulong)m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize;

                    // The property grid shows the zero-based index computed here, not a value from
                    // CalculatePageNo.
                    m_objPageInfo.PAGE_N0 = iPageNo.ToString();
                    m_objPageInfo.PAGE_SIZE = m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize.ToString();
                    m_objPageInfo.PAGE_STARTOFFEST = StartOffset.ToString();
                    m_objPageInfo.PAGE_ENDOFFSET = EndOffset.ToString();

                    hexView1.propertyGrid1.SelectedObject = m_objPageInfo;
                    hexView1.propertyGrid1.Update();

                    if (!bReturnVal)
                    {
                        PageNaviagatorHexView_OnLoadFirstPageView(iPageNo);
                        GetHighliightedHex(StartOffset, m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize);
                    }

                    // The highlight offset within the page uses the same rule as the
                    // previous-record path, including the 516 subtraction for Index databases.
                    if (m_objViewDTO.m_objSysTreeViewDTO.m_DataBaseType == DatabaseTable.DatabaseTableTypes.Index)
                    {
                        hexView1.sysHexViewer1.SelectRecordPosition((long)((objKvptoGetKey.Key - 516) % (ulong)m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize), 1);
                    }
                    else
                    {
                        hexView1.sysHexViewer1.SelectRecordPosition((long)(objKvptoGetKey.Key % (ulong)m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize), 1);
                    }
                    // Advancing after the selection means the next call picks the following entry.
                    p_iPostion = p_iPostion + 1;
                }
                else
                {
                    // The old page's entries are removed before the next page loads, and the
                    // position restarts at 0 for the new list.
                    p_objList.Clear();

                    switch (m_objViewDTO.m_objSysTreeViewDTO.m_NodeType)
                    {
                        case Enumerators.NodeTypes.DATABASENODE:
                            objPageInfo.SelectedNodeType = Enumerators.NodeTypes.DATABASENODE;
                            this.PageNaviagatorHexView_OnLoadNextView(objPageInfo);

                            // The next-records handler runs again only while its button is
                            // enabled; once the last page is reached, selection stops.
                            if (this.btnNextRecords.Enabled)
                            {
                                p_iPostion = 0;
                                this.btnNextRecords_Click(null,null);
                            }
                            break;

                        case Enumerators.NodeTypes.TABLENODE:
                            objPageInfo.SelectedNodeType = Enumerators.NodeTypes.TABLENODE;
                            this.PageNaviagatorHexView_OnLoadNextView(objPageInfo);
                            if (this.btnNextRecords.Enabled)
                            {
                                p_iPostion = 0;
                                this.btnNextRecords_Click(null,null);
                            }

                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabView", "SelectNextPosition", ex);
            }
        }

        /// <summary>
        /// Fetches the table list for the current database ID and hands it to the manager as its
        /// current data set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetTables()
        {
            DataSet dsTables = m_objManager.GetTables(this.m_objViewDTO.m_objSysTreeViewDTO.m_objIdInfo.DataBaseID);
            m_objManager.SetDataSet(dsTables);
        }

        /// <summary>
        /// Fetches the records on the byte range from p_iPageStartOffest to p_iPageEndOffset for
        /// the current node, and highlights each table in the returned data set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetRecordsInPage(ulong p_iPageStartOffest, ulong p_iPageEndOffset)
        {
            int iRecordCount = -1;
            DataSet objPageDataset = null;
            Color color = Color.White;
            int iTotalRecords = 0;
            int iPageNo = 0;
            int iPageSize = 0;
            Int32 iStartOffset = -1;
            Int32 iEndOffset = -1;
            Int32 iOffsetDif = -1;
            ArrayList arrHeaderSize = new ArrayList();
            ArrayList arrPayLoadOffset = new ArrayList();
            ArrayList arrHeaderOffset = new ArrayList();
            int iCellCount = 0;
            int iRecordLength = 0;
            List<RecordHighlightInfo> objRecordHighlightInfo = null;
            RecordHighlightInfo objRecordHighlight = null;

            // The offset dictionary is emptied before the fetch, so a failed or empty fetch leaves
            // no highlights from the previous page.
            if (m_objDicOffestList != null)
                m_objDicOffestList.Clear();


            try
            {
                // Computes the zero-based page index from the start offset, for example 8192 /
                // 4096 = 2. This value is what each table's highlighting call receives.
                iPageSize = (int)(p_iPageStartOffest / (ulong)m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize);

                // The manager filters by the node's ID information and its database type (Table or
                // Index).
                objPageDataset = m_objManager.GetRecordsInPage(p_iPageStartOffest, p_iPageEndOffset, m_objViewDTO.m_objSysTreeViewDTO.m_objIdInfo, m_objViewDTO.m_objSysTreeViewDTO.m_DataBaseType);

                if (objPageDataset != null)
                {


                    // A null data set skips highlighting. Otherwise every returned table is
                    // highlighted against the same page index.
                    foreach (DataTable table in objPageDataset.Tables)
                    {
                        HighLightsRecordsFromPage(table, iPageSize);
                    }
                }
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabView", "GetRecordsInPage", ex);
            }
        }

        #endregion

    }
}
