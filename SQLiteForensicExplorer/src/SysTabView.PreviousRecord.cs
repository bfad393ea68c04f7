/*
 * Steps the hex view back to an earlier record of the category chosen in the menu (normal,
 * deleted, secured), or to an earlier unallocated region. For database, journal and table nodes,
 * it first asks GetSpecifiedRecords for a cached record set. When that set is empty, it runs a
 * BackgroundWorker behind a modal wait dialog, queries again and, if still empty, falls back to
 * other categories. From the first offset in the resulting set it derives a page, then shows that
 * page in the hex viewer and property grid, highlights its records and free space, and reports the
 * page number to the navigator. One cursor per category (m_NormalRecordPos, m_DeletedRecordPos,
 * m_SecuredRecordPos) is passed by reference to SelectPrevPosition, so these cursors persist
 * between clicks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using AxWMPLib;
using CaseManager;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using FileItems;
using FileTypeIdentifier;
using iTextSharp.text;
using iTextSharp.text.pdf;
using NReco.PdfGenerator;
using SQLiteForensicExplorer.Common;
using Enumerators = SQLiteForensicExplorer.Common.Enumerators;
using SQLiteForensicExplorer.Common.Enumerators;
using SQLiteForensicExplorer.Properties;
using SQLiteForensicExplorer.View;
using SQLiteReader;

namespace SQLiteForensicExplorer
{
    public partial class SysTabView: UserControl
    {
        #region Next Records
        /// <summary>
        /// Click handler for the previous-record button. It reads the selected node's IDInfo and
        /// node ID from m_objViewDTO and then branches twice: first on the text of
        /// objSelectedMenuItem, then, for the three record categories, on the tree node type. Each
        /// record branch does one of two things. If records are already loaded, it only moves the
        /// cursor. Otherwise it loads records, shows the page holding the first offset and, when
        /// the set is of the requested category, moves the cursor. NoInlining stops the JIT from
        /// inlining this method into its callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnPrevRecords_Click(object sender, EventArgs e)
        {
            // The button images and the enabled state are set before any record work. They
            // therefore change even when a lookup below throws and control ends in the catch
            // block.
            this.btnPrevRecords.Image = global::SQLiteForensicExplorer.Properties.Resources.RECORD_PREV_2;
            this.btnNextRecords.Image = global::SQLiteForensicExplorer.Properties.Resources.RECORD_NEXT_1;
            // The next button is enabled on every previous click, whichever branch runs afterwards
            // and whether or not a record is found.
            this.btnNextRecords.Enabled = true;

            ArrayList objNodeIDList = null;
            // Holds the record set being navigated, keyed by byte offset in the node's file with
            // RecordLengInfo values. The key is divided by the page size below to find a page.
            // Each branch reassigns it as it queries, re-queries after loading and falls back to
            // other categories.
            Dictionary<ulong, RecordLengInfo> PrevSelecctedRecord = null;
           
            IDInfo objIDInfo = null;
            string strTableID = null;

            try
            {
                // IDInfo of the currently selected tree node. Every GetSpecifiedRecords call and
                // every ReadHexThreadParams built below uses it to identify the node.
                objIDInfo = m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_objIDInfo;

                // The selected node's ID, used as a table ID. The TABLENODE branches pass it to
                // GetSpecifiedRecords and to the worker parameters for their first two queries.
                // The database and journal branches pass null instead.
                strTableID = m_objViewDTO.m_objSysTreeViewDTO.m_strNodeID;

                // A fresh worker is created and its handlers attached on every click, but it is
                // started only when the cached set for the chosen category is empty. Its DoWork
                // handler receives the ReadHexThreadParams object given to RunWorkerAsync.
                BackgroundWorker objWorkerForReadprevData = new BackgroundWorker();
                objWorkerForReadprevData.DoWork += new DoWorkEventHandler(objWorkerForReadprevData_DoWork);
                objWorkerForReadprevData.RunWorkerCompleted +=
                    new RunWorkerCompletedEventHandler(objWorkerForReadprevData_RunWorkerCompleted);

                // The menu item's text selects the category. Text matching none of the four cases
                // leaves the switch without doing anything beyond the button changes. The case
                // label SECURRED is compared exactly, so it must match the menu item's text letter
                // for letter.
                switch (objSelectedMenuItem.ToString())
                {
                    // NORMAL: step back through normal records. When none can be loaded, fall back
                    // to secured and then deleted records of the whole node.
                    case "NORMAL":
                        // Node types other than JOURNAL, DATABASENODE and TABLENODE match no case,
                        // so the click has no further effect for them.
                        switch (this.m_objViewDTO.m_objSysTreeViewDTO.m_NodeType)
                        {
                            // Journal nodes share the database-node logic. The worker is told
                            // DATABASENODE for both types.
                            case Enumerators.NodeTypes.JOURNAL:
                            case Enumerators.NodeTypes.DATABASENODE:
                                #region "LOGIC IF DATABASENODE OR JOURNAL NODE"
                                // A null table ID queries the records of the whole node. If this
                                // returns any records, the else branch at the end of this case
                                // only moves the cursor, and the page is not redisplayed.
                                PrevSelecctedRecord = GetSpecifiedRecords(null, objIDInfo, FileItems.RECORD_TYPE.NORMAL);

                                // An empty set starts a background read. The same query is then
                                // repeated, followed by the fallbacks and the page display.
                                if (PrevSelecctedRecord.Count == 0)
                                {
                                    // PageNextInfo carries the node type the worker reads for;
                                    // journal nodes are also sent as DATABASENODE.
                                    PageNextInfo objPrevPageNextInfo = new PageNextInfo();
                                    objPrevPageNextInfo.SelectedNodeType = Enumerators.NodeTypes.DATABASENODE;
                                    // The parameters combine the node's IDInfo, the PageNextInfo
                                    // and the NORMAL category. No table ID is set in this branch,
                                    // so m_strTableID keeps whatever default ReadHexThreadParams
                                    // gives it.
                                    ReadHexThreadParams objReadHexThreadParams = new ReadHexThreadParams();
                                    objReadHexThreadParams.m_objIDInfo = objIDInfo;
                                    objReadHexThreadParams.objPageNextInfo = objPrevPageNextInfo;
                                    objReadHexThreadParams.m_enumRecordType = FileItems.RECORD_TYPE.NORMAL;

                                    // A new wait dialog is built on each load. Its title, header
                                    // and message all receive the same localized MESSAGE_LOADING
                                    // string for ResourceMapper.APP_LANGUAGE.
                                    m_objSysWaitProgressView = new SysWaitProgressView(m_objViewDTO, m_objNavigator,
                                                                                       m_objManager);
                                    m_objSysWaitProgressView.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING",
                                                                                                       ResourceMapper.APP_LANGUAGE);
                                    m_objSysWaitProgressView.lblHeader.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING",
                                                                                                    ResourceMapper.APP_LANGUAGE);
                                    m_objSysWaitProgressView.lblMessage.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING",
                                                                                                      ResourceMapper.APP_LANGUAGE);

                                    // The worker must start before ShowDialog, because ShowDialog
                                    // is modal and does not return until the dialog is closed.
                                    // Everything after it runs only once the dialog has been
                                    // dismissed.
                                    objWorkerForReadprevData.RunWorkerAsync(objReadHexThreadParams);
                                    m_objSysWaitProgressView.ShowDialog();

                                    // Queried again after the dialog closes, so that records
                                    // loaded while it was open are picked up.
                                    PrevSelecctedRecord = GetSpecifiedRecords(null, objIDInfo, FileItems.RECORD_TYPE.NORMAL);

                                    // isFirstRecord marks that the set in hand came from a
                                    // fallback category. In that case the page is shown but
                                    // SelectPrevPosition is not called. intPageNo stays 0 until an
                                    // offset is read from the set.
                                    bool isFirstRecord = false;
                                    int intPageNo = 0;

                                    // Still no normal records: the normal cursor is reset to 0,
                                    // then secured and, failing those, deleted records are tried,
                                    // each with a null table ID.
                                    if (PrevSelecctedRecord.Count == 0)
                                    {
                                        m_NormalRecordPos = 0;
                                        PrevSelecctedRecord = GetSpecifiedRecords(null, objIDInfo, FileItems.RECORD_TYPE.SECURED);

                                        if (PrevSelecctedRecord.Count == 0)
                                        {
                                            PrevSelecctedRecord = GetSpecifiedRecords(null, objIDInfo, FileItems.RECORD_TYPE.DELETED);                                            
                                        }

                                        // Set whenever the normal query came back empty, whether
                                        // or not a fallback set was found.
                                        isFirstRecord = true;

                                        // With no records in any of the three categories,
                                        // GetRecordsFromCurrentTable is called and the method
                                        // returns, skipping the whole page display.
                                        if (PrevSelecctedRecord.Count == 0)
                                        {
                                            GetRecordsFromCurrentTable();
                                            return;
                                        }
                                       
                                    }
                                    else
                                    {
                                        // A cursor that is not positive is replaced by the record
                                        // count; for example, seven loaded records set it to 7. A
                                        // positive cursor left from an earlier click is kept as it
                                        // is.
                                        if (!(m_NormalRecordPos > 0))
                                            m_NormalRecordPos = PrevSelecctedRecord.Count;
                                    }

                                    // The page size from the database info drives every
                                    // page-number and offset calculation that follows.
                                    int m_intDBPageSize = m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize;
                                    string filePath = m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_strFilePath;

                                    // True both for normal records found after loading and for a
                                    // fallback set. The page shown is the one that holds the first
                                    // offset of whichever set is in hand.
                                    if (PrevSelecctedRecord.Count > 0)
                                    {
                                        // Only the first key the dictionary enumerates is used,
                                        // because the loop breaks at once. That key is a file
                                        // offset turned into a zero-based page number by integer
                                        // division.
                                        foreach (ulong key in PrevSelecctedRecord.Keys)
                                        {
                                            ulong position = key;
                                            if (m_objViewDTO.m_objSysTreeViewDTO.m_DataBaseType ==
                                                DatabaseTable.DatabaseTableTypes.LOCAL)
                                            {
                                                // LOCAL: the page is the offset divided by the page
                                                // size, e.g. offset 12345 with 4096-byte pages gives
                                                // page 3.
                                                intPageNo = (int)(position / ((ulong)m_intDBPageSize));
                                            }
                                            else
                                            {
                                                // Other database types subtract 516 before dividing,
                                                // e.g. (12345 - 516) / 4096 = 11829 / 4096 = page 2.
                                                intPageNo = (int)((position - 516) /
                                                                  ((ulong)m_intDBPageSize));
                                            }
                                            break;
                                        }

                                        ulong pageStartOffset;
                                        if (m_objViewDTO.m_objSysTreeViewDTO.m_DataBaseType ==
                                                DatabaseTable.DatabaseTableTypes.LOCAL)
                                        {
                                            // LOCAL pages start at page number times page size,
                                            // e.g. 3 * 4096 = 12288.
                                            pageStartOffset = (ulong)(intPageNo * m_intDBPageSize);
                                        }
                                        else
                                        {
                                            // Other types add 516 plus 8 bytes for each earlier
                                            // page. For page 2 with 4096-byte pages: 8192 + 516 +
                                            // 2 * 8 = 8724. The arithmetic is done in int and then
                                            // cast to ulong.
                                            pageStartOffset = (ulong)(intPageNo * m_intDBPageSize + 516 +
                                                        2 * (intPageNo * 4));
                                        }

                                        #region "Normal"


                                        // PAGE_N0 comes from CalculatePageNo applied to the start
                                        // offset, not from intPageNo. All four fields are stored
                                        // as strings for the property grid.
                                        m_objPageInfo.PAGE_N0 = CalculatePageNo(pageStartOffset, m_intDBPageSize).ToString();
                                        m_objPageInfo.PAGE_SIZE = m_intDBPageSize.ToString();
                                        m_objPageInfo.PAGE_STARTOFFEST = pageStartOffset.ToString();
                                        // The end offset is the start plus one page size, e.g.
                                        // 12288 + 4096 = 16384.
                                        m_objPageInfo.PAGE_ENDOFFSET = (pageStartOffset + (ulong)m_intDBPageSize).ToString();

                                        // m_intPrevOffset keeps where the displayed page begins.
                                        // m_iCurrentPageNo holds CalculatePageNo's value only
                                        // until the end of this block, where intPageNo overwrites
                                        // it.
                                        m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset = (ulong) pageStartOffset;
                                        m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentPageNo =
                                            CalculatePageNo(pageStartOffset, m_intDBPageSize);

                                        // Existing highlight positions are removed before the new
                                        // page is loaded and before this page's records are
                                        // highlighted again below.
                                        hexView1.sysHexViewer1.RemoveHighlightPosition();
                                        // Shows m_intDBPageSize bytes of the node's file, starting
                                        // at pageStartOffset and counted from the beginning of the
                                        // stream.
                                        hexView1.sysHexViewer1.HexViewOfNode((long) pageStartOffset, m_intDBPageSize,
                                                                             HexViewer.STREAM_POSITION.BEGIN,
                                                                             m_objViewDTO.m_objSysTreeViewDTO.
                                                                                 m_objCurrentNodeInfo.m_strFilePath);
                                        // Binds the page info filled in above to the property
                                        // grid; Update makes it repaint immediately.
                                        hexView1.propertyGrid1.SelectedObject = m_objPageInfo;
                                        hexView1.propertyGrid1.Update();

                                        // The offset list is emptied before this page's records
                                        // are highlighted, so it starts out empty for the new
                                        // page.
                                        m_objDicOffestList.Clear();
                                        // When the manager returns no record-info table,
                                        // highlighting is skipped, but the unallocated-region
                                        // lookup and the navigator update still run.
                                        DataTable dtShort = m_objManager.GetRecordInfoTable();
                                        if (dtShort != null)
                                            HighLightsRecordsFromPage(dtShort, intPageNo);


                                        // Looks for unallocated space between the page's start
                                        // offset and start plus page size.
                                        GetUnAllocatedRegionOfPage(pageStartOffset, (ulong) (pageStartOffset + (ulong) m_intDBPageSize));
                                        // The navigator receives the same page-number string that
                                        // the property grid shows.
                                        m_objManager.SetPageNoIntoNavigator(m_objPageInfo.PAGE_N0);

                                        // The cursor moves only when the set holds normal records.
                                        // For a fallback set it stays at the 0 it was reset to,
                                        // and only the page is displayed. This branch passes the
                                        // set in its own order, whereas the deleted and secured
                                        // branches sort theirs first.
                                        if (!isFirstRecord)
                                            SelectPrevPosition(PrevSelecctedRecord, ref m_NormalRecordPos, "Next");

                                        // The final m_iCurrentPageNo is the zero-based page
                                        // derived from the key, replacing the CalculatePageNo
                                        // value stored earlier.
                                        m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentPageNo = intPageNo;

                                        #endregion
                                    }
                                }
                                else
                                {
                                    
                                    // Records were already loaded, so nothing is read or
                                    // redisplayed. SelectPrevPosition moves m_NormalRecordPos
                                    // within the existing set, and the updated value is kept
                                    // through the ref parameter.
                                    SelectPrevPosition(PrevSelecctedRecord, ref m_NormalRecordPos, "Next");
                                }

                                #endregion
                                break;
                            // Table nodes follow the same load, fallback and display flow. The
                            // differences are a table-filtered first query, fallbacks that ignore
                            // the table, a different offset formula and an update of the table
                            // page index.
                            case Enumerators.NodeTypes.TABLENODE:
                                #region "LOGIC IF TABLENODE"
                                // Normal records filtered by the table ID of the selected node.
                                PrevSelecctedRecord = GetSpecifiedRecords(strTableID, objIDInfo, FileItems.RECORD_TYPE.NORMAL);

                                if (PrevSelecctedRecord.Count == 0)
                                {
                                    PageNextInfo objPrevPageNextInfo = new PageNextInfo();
                                    // Unlike the database-node branch, the worker is told
                                    // TABLENODE and also receives the table ID.
                                    objPrevPageNextInfo.SelectedNodeType = Enumerators.NodeTypes.TABLENODE;
                                    ReadHexThreadParams objReadHexThreadParams = new ReadHexThreadParams();
                                    objReadHexThreadParams.m_objIDInfo = objIDInfo;
                                    objReadHexThreadParams.objPageNextInfo = objPrevPageNextInfo;
                                    objReadHexThreadParams.m_enumRecordType = FileItems.RECORD_TYPE.NORMAL;
                                    objReadHexThreadParams.m_strTableID = strTableID;

                                    m_objSysWaitProgressView = new SysWaitProgressView(m_objViewDTO, m_objNavigator,
                                                                                       m_objManager);
                                    m_objSysWaitProgressView.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING",
                                                                                                       ResourceMapper.APP_LANGUAGE);
                                    m_objSysWaitProgressView.lblHeader.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING",
                                                                                                    ResourceMapper.APP_LANGUAGE);
                                    m_objSysWaitProgressView.lblMessage.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING",
                                                                                                      ResourceMapper.APP_LANGUAGE);

                                    objWorkerForReadprevData.RunWorkerAsync(objReadHexThreadParams);
                                    m_objSysWaitProgressView.ShowDialog();

                                    // Re-queried with the table ID once the modal dialog has
                                    // closed.
                                    PrevSelecctedRecord = GetSpecifiedRecords(strTableID, objIDInfo, FileItems.RECORD_TYPE.NORMAL);

                                    bool isFirstRecord = false;
                                    int PageNo = 0;

                                    // The fallback queries pass null rather than strTableID, so
                                    // secured, then deleted, records of the whole node can be
                                    // used. There is no early return here: if every query is
                                    // empty, the display block is skipped and the click ends with
                                    // only the cursor reset.
                                    if (PrevSelecctedRecord.Count == 0)
                                    {
                                        m_NormalRecordPos = 0;
                                        PrevSelecctedRecord = GetSpecifiedRecords(null, objIDInfo, FileItems.RECORD_TYPE.SECURED);
                                        if (PrevSelecctedRecord.Count == 0)
                                        {
                                            PrevSelecctedRecord = GetSpecifiedRecords(null, objIDInfo, FileItems.RECORD_TYPE.DELETED);
                                        }
                                        isFirstRecord = true;                            
                                    }
                                    else
                                    {
                                        // As in the database branch, a cursor that is not positive
                                        // becomes the record count, and a positive one is kept.
                                        if (!(m_NormalRecordPos > 0))
                                            m_NormalRecordPos = PrevSelecctedRecord.Count;
                                    }

                                    int m_intDBPageSize = m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize;
                                    string filePath = m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_strFilePath;

                                    if (PrevSelecctedRecord.Count > 0)
                                    {
                                        foreach (ulong key in PrevSelecctedRecord.Keys)
                                        {
                                            ulong position = key;
                                            // Table nodes divide the offset by the page size for
                                            // every database type, without subtracting 516.
                                            PageNo = (int)(position / ((ulong)m_intDBPageSize));
                                            break;
                                        }

                                        ulong pageStartOffset;
                                        // REMOTE: page number times page size, minus (516 minus 8
                                        // per page), in int arithmetic. For page 3 with 4096-byte
                                        // pages: 12288 - (516 - 24) = 11796.
                                        if (m_objViewDTO.m_objSysTreeViewDTO.m_DataBaseType ==
                                                DatabaseTable.DatabaseTableTypes.REMOTE)
                                        {
                                            pageStartOffset = (ulong)(PageNo * m_intDBPageSize - (516 - 2 * (PageNo * 4)));
                                        }
                                        else
                                        {
                                            // Every non-REMOTE type, LOCAL included, starts the
                                            // page at page number times page size.
                                            pageStartOffset = (ulong)(PageNo * m_intDBPageSize);
                                        }


                                        m_objPageInfo.PAGE_N0 = CalculatePageNo(pageStartOffset, m_intDBPageSize).ToString();
                                        m_objPageInfo.PAGE_SIZE = m_intDBPageSize.ToString();
                                        m_objPageInfo.PAGE_STARTOFFEST = pageStartOffset.ToString();
                                        m_objPageInfo.PAGE_ENDOFFSET = (pageStartOffset + (ulong)m_intDBPageSize).ToString();

                                        m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset = (ulong)pageStartOffset;
                                        m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentPageNo =
                                            CalculatePageNo(pageStartOffset, m_intDBPageSize);

                                        // The table's page list is searched for CalculatePageNo's
                                        // value plus one. When that value is found, its index
                                        // becomes m_iCurrentTablePageIndex; otherwise the index
                                        // keeps its earlier value. For example, a value of 3 in a
                                        // list 2, 4, 9 stores index 1.
                                        if (m_CurrentTablePageList.Contains(m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentPageNo + 1))
                                        {
                                            m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentTablePageIndex = m_CurrentTablePageList.IndexOf(m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentPageNo + 1);
                                        }

                                        // From here the display steps match the database-node
                                        // branch: clear the highlights, load the page bytes, then
                                        // refresh the property grid.
                                        hexView1.sysHexViewer1.RemoveHighlightPosition();
                                        hexView1.sysHexViewer1.HexViewOfNode((long)pageStartOffset, m_intDBPageSize, HexViewer.STREAM_POSITION.BEGIN,
                                                                             m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_strFilePath);
                                        hexView1.propertyGrid1.SelectedObject = m_objPageInfo;
                                        hexView1.propertyGrid1.Update();

                                        // Highlighting uses PageNo, the page derived from the key,
                                        // not CalculatePageNo's result.
                                        m_objDicOffestList.Clear();
                                        DataTable dtShort = m_objManager.GetRecordInfoTable();
                                        if (dtShort != null)
                                            HighLightsRecordsFromPage(dtShort, PageNo);
                                        GetUnAllocatedRegionOfPage(pageStartOffset, (ulong)(pageStartOffset + (ulong)m_intDBPageSize));

                                        m_objManager.SetPageNoIntoNavigator(m_objPageInfo.PAGE_N0);

                                        // The cursor moves only when the table's own normal
                                        // records were found, not when a fallback set is
                                        // displayed.
                                        if (!isFirstRecord)
                                            SelectPrevPosition(PrevSelecctedRecord, ref m_NormalRecordPos, "Next");

                                        // m_iCurrentPageNo ends as PageNo, after the table page
                                        // index has already been taken from the interim
                                        // CalculatePageNo value.
                                        m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentPageNo = PageNo;


                                    }
                                }
                                else
                                {
                                    // Records for the table were already cached, so only
                                    // m_NormalRecordPos moves and the hex view stays as it is.
                                    SelectPrevPosition(PrevSelecctedRecord, ref m_NormalRecordPos, "Next");
                                }
                                #endregion
                                break;
                        }
                        break;
                    // DELETED uses the same two node branches with m_DeletedRecordPos. Before
                    // SelectPrevPosition, the set is copied in descending offset order.
                    case "DELETED":
                        switch (this.m_objViewDTO.m_objSysTreeViewDTO.m_NodeType)
                        {
                            case Enumerators.NodeTypes.JOURNAL:
                            case Enumerators.NodeTypes.DATABASENODE:
                                #region "LOGIC IF DATABASENODE OR JOURNAL NODE"
                                // Deleted records of the whole node, with a null table ID.
                                PrevSelecctedRecord = GetSpecifiedRecords(null, objIDInfo,
                                                                      FileItems.RECORD_TYPE.DELETED);

                                if (PrevSelecctedRecord.Count == 0)
                                {
                                    PageNextInfo objPrevPageNextInfo = new PageNextInfo();
                                    objPrevPageNextInfo.SelectedNodeType = Enumerators.NodeTypes.DATABASENODE;
                                    ReadHexThreadParams objReadHexThreadParams = new ReadHexThreadParams();
                                    objReadHexThreadParams.m_objIDInfo = objIDInfo;
                                    objReadHexThreadParams.objPageNextInfo = objPrevPageNextInfo;
                                    // The worker is asked for DELETED records of a database-type
                                    // node.
                                    objReadHexThreadParams.m_enumRecordType = FileItems.RECORD_TYPE.DELETED;

                                    m_objSysWaitProgressView = new SysWaitProgressView(m_objViewDTO, m_objNavigator,
                                                                                       m_objManager);
                                    m_objSysWaitProgressView.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING",
                                                                                                       ResourceMapper.APP_LANGUAGE);
                                    m_objSysWaitProgressView.lblHeader.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING",
                                                                                                    ResourceMapper.APP_LANGUAGE);
                                    m_objSysWaitProgressView.lblMessage.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING",
                                                                                                      ResourceMapper.APP_LANGUAGE);

                                    objWorkerForReadprevData.RunWorkerAsync(objReadHexThreadParams);
                                    m_objSysWaitProgressView.ShowDialog();

                                    // Re-read once the wait dialog is closed.
                                    PrevSelecctedRecord = GetSpecifiedRecords(null, objIDInfo, FileItems.RECORD_TYPE.DELETED);

                                    bool isFirstRecord = false;
                                    int intPageNo = 0;


                                    // Still empty: the deleted cursor resets to 0 and normal, then
                                    // secured, records are tried as a fallback.
                                    if (PrevSelecctedRecord.Count == 0)
                                    {
                                        m_DeletedRecordPos = 0;
                                        PrevSelecctedRecord = GetSpecifiedRecords(null, objIDInfo, FileItems.RECORD_TYPE.NORMAL);
                                        if (PrevSelecctedRecord.Count == 0)
                                        {
                                            PrevSelecctedRecord = GetSpecifiedRecords(null, objIDInfo, FileItems.RECORD_TYPE.SECURED);
                                        }
                                        isFirstRecord = true;

                                        // No records of any category: GetRecordsFromCurrentTable
                                        // runs and the handler returns before any page is shown.
                                        if (PrevSelecctedRecord.Count == 0)
                                        {
                                            GetRecordsFromCurrentTable();
                                            return;
                                        }
                                       
                                    }
                                    else
                                    {
                                        // A cursor that is not positive is set to the number of
                                        // deleted records loaded, e.g. 4 for four records.
                                        if (!(m_DeletedRecordPos > 0))
                                            m_DeletedRecordPos = PrevSelecctedRecord.Count;
                                    }

                                    
                                    int m_intDBPageSize = m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize;
                                    string filePath = m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_strFilePath;

                                    if (PrevSelecctedRecord.Count > 0)
                                    {
                                        foreach (ulong key in PrevSelecctedRecord.Keys)
                                        {
                                            ulong position = key;
                                            // In this branch the page is offset divided by page
                                            // size for every database type; there is no 516
                                            // adjustment as in NORMAL.
                                            intPageNo = (int)(position / ((ulong)m_intDBPageSize));
                                            break;
                                        }

                                        // The page start is page number times page size,
                                        // regardless of database type, e.g. 3 * 4096 = 12288.
                                        ulong pageStartOffset = (ulong)(intPageNo * m_intDBPageSize);

                                        #region "Normal"


                                        // The page info, hex view, highlighting and navigator
                                        // steps mirror the NORMAL database-node branch.
                                        m_objPageInfo.PAGE_N0 = CalculatePageNo(pageStartOffset, m_intDBPageSize).ToString();
                                        m_objPageInfo.PAGE_SIZE = m_intDBPageSize.ToString();
                                        m_objPageInfo.PAGE_STARTOFFEST = pageStartOffset.ToString();
                                        m_objPageInfo.PAGE_ENDOFFSET = (pageStartOffset + (ulong)m_intDBPageSize).ToString();

                                        m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset = (ulong)pageStartOffset;
                                        m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentPageNo =
                                            CalculatePageNo(pageStartOffset, m_intDBPageSize);

                                        hexView1.sysHexViewer1.RemoveHighlightPosition();
                                        hexView1.sysHexViewer1.HexViewOfNode((long)pageStartOffset, m_intDBPageSize, HexViewer.STREAM_POSITION.BEGIN,
                                                                             m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_strFilePath);
                                        hexView1.propertyGrid1.SelectedObject = m_objPageInfo;
                                        hexView1.propertyGrid1.Update();

                                        m_objDicOffestList.Clear();
                                        DataTable dtShort = m_objManager.GetRecordInfoTable();
                                        if (dtShort != null)
                                            HighLightsRecordsFromPage(dtShort, intPageNo);

                                        // Unallocated space is searched from the page start to one
                                        // page size beyond it.
                                        GetUnAllocatedRegionOfPage(pageStartOffset, pageStartOffset + (ulong)m_intDBPageSize);
                                        m_objManager.SetPageNoIntoNavigator(m_objPageInfo.PAGE_N0);

                                        if (!isFirstRecord)
                                        {
                                            // The set is copied into a new dictionary whose keys
                                            // are inserted from highest offset to lowest; for
                                            // example, keys 100, 300, 200 become 300, 200, 100.
                                            // The copy goes to SelectPrevPosition, while
                                            // m_DeletedRecordPos is updated by reference.
                                            var SortedDic = PrevSelecctedRecord.OrderByDescending(obj => obj.Key).ToDictionary(t => t.Key, t => t.Value);
                                            SelectPrevPosition(SortedDic, ref m_DeletedRecordPos, "Next");
                                        }
                                        // The final page number comes from the key, as in the
                                        // other branches.
                                        m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentPageNo = intPageNo;

                                        #endregion
                                    }
                                }
                                else
                                {
                                    // Already loaded: the set is sorted by descending offset and
                                    // the deleted cursor moves, without reloading or redisplaying
                                    // the page.
                                    var SortedDic = PrevSelecctedRecord.OrderByDescending(obj => obj.Key).ToDictionary(t => t.Key, t => t.Value);

                                    SelectPrevPosition(SortedDic, ref m_DeletedRecordPos, "Next");
                                }

                                #endregion
                                break;
                            // Deleted records of one table. Its fallbacks try secured before
                            // normal records, both for the whole node.
                            case Enumerators.NodeTypes.TABLENODE:
                                #region "LOGIC IF TABLENODE"


                                // First query, filtered by the table ID.
                                PrevSelecctedRecord = GetSpecifiedRecords(strTableID, objIDInfo,
                                                                     FileItems.RECORD_TYPE.DELETED);
                                if (PrevSelecctedRecord.Count == 0)
                                {
                                    PageNextInfo objPrevPageNextInfo = new PageNextInfo();
                                    objPrevPageNextInfo.SelectedNodeType = Enumerators.NodeTypes.TABLENODE;
                                    ReadHexThreadParams objReadHexThreadParams = new ReadHexThreadParams();
                                    objReadHexThreadParams.m_objIDInfo = objIDInfo;
                                    objReadHexThreadParams.objPageNextInfo = objPrevPageNextInfo;
                                    objReadHexThreadParams.m_enumRecordType = FileItems.RECORD_TYPE.DELETED;
                                    // The table ID goes to the worker along with the DELETED
                                    // category and the TABLENODE type.
                                    objReadHexThreadParams.m_strTableID = strTableID;

                                    m_objSysWaitProgressView = new SysWaitProgressView(m_objViewDTO, m_objNavigator,
                                                                                       m_objManager);
                                    m_objSysWaitProgressView.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING",
                                                                                                       ResourceMapper.APP_LANGUAGE);
                                    m_objSysWaitProgressView.lblHeader.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING",
                                                                                                    ResourceMapper.APP_LANGUAGE);
                                    m_objSysWaitProgressView.lblMessage.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING",
                                                                                                      ResourceMapper.APP_LANGUAGE);

                                    objWorkerForReadprevData.RunWorkerAsync(objReadHexThreadParams);
                                    m_objSysWaitProgressView.ShowDialog();

                                    // Re-query with the table ID after the modal dialog has
                                    // returned.
                                    PrevSelecctedRecord = GetSpecifiedRecords(strTableID, objIDInfo, FileItems.RECORD_TYPE.DELETED);

                                    bool isFirstRecord = false;
                                    int PageNo = 0;

                                    // The fallback order here is secured, then normal, which is
                                    // the reverse of the database-node deleted branch. There is no
                                    // return when all are empty, so the display is simply skipped.
                                    if (PrevSelecctedRecord.Count == 0)
                                    {
                                        m_DeletedRecordPos = 0;
                                        PrevSelecctedRecord = GetSpecifiedRecords(null, objIDInfo, FileItems.RECORD_TYPE.SECURED);
                                        if (PrevSelecctedRecord.Count == 0)
                                        {
                                            PrevSelecctedRecord = GetSpecifiedRecords(null, objIDInfo, FileItems.RECORD_TYPE.NORMAL);
                                        }
                                        isFirstRecord = true;  
                                    }
                                    else
                                    {
                                        // The deleted cursor becomes the record count only when it
                                        // is not already positive.
                                        if (!(m_DeletedRecordPos > 0))
                                            m_DeletedRecordPos = PrevSelecctedRecord.Count;
                                    }

                                    int m_intDBPageSize = m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize;
                                    string filePath = m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_strFilePath;

                                    if (PrevSelecctedRecord.Count > 0)
                                    {
                                        foreach (ulong key in PrevSelecctedRecord.Keys)
                                        {
                                            ulong position = key;
                                            // The offset divided by page size gives the page for
                                            // every database type.
                                            PageNo = (int)(position / ((ulong)m_intDBPageSize));
                                            break;
                                        }

                                        ulong pageStartOffset;
                                        if (m_objViewDTO.m_objSysTreeViewDTO.m_DataBaseType ==
                                                DatabaseTable.DatabaseTableTypes.REMOTE)
                                        {
                                            // REMOTE start offset, in int arithmetic: for page 5
                                            // with 4096-byte pages, 20480 - (516 - 40) = 20004.
                                            pageStartOffset = (ulong)(PageNo * m_intDBPageSize - (516 - 2 * (PageNo * 4)));
                                        }
                                        else
                                        {
                                            // Non-REMOTE types use page number times page size.
                                            pageStartOffset = (ulong)(PageNo * m_intDBPageSize);
                                        }


                                        m_objPageInfo.PAGE_N0 = CalculatePageNo(pageStartOffset, m_intDBPageSize).ToString();
                                        m_objPageInfo.PAGE_SIZE = m_intDBPageSize.ToString();
                                        m_objPageInfo.PAGE_STARTOFFEST = pageStartOffset.ToString();
                                        m_objPageInfo.PAGE_ENDOFFSET = (pageStartOffset + (ulong)m_intDBPageSize).ToString();

                                        m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset = (ulong)pageStartOffset;
                                        m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentPageNo =
                                            CalculatePageNo(pageStartOffset, m_intDBPageSize);

                                        // The table page index is updated from CalculatePageNo
                                        // plus one, only when the list contains that value.
                                        if (m_CurrentTablePageList.Contains(m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentPageNo + 1))
                                        {
                                            m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentTablePageIndex = m_CurrentTablePageList.IndexOf(m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentPageNo + 1);
                                        }

                                        // The hex viewer's highlights are cleared before the table
                                        // page is loaded into it.
                                        hexView1.sysHexViewer1.RemoveHighlightPosition();
                                        hexView1.sysHexViewer1.HexViewOfNode((long)pageStartOffset, m_intDBPageSize, HexViewer.STREAM_POSITION.BEGIN,
                                                                             m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_strFilePath);
                                        hexView1.propertyGrid1.SelectedObject = m_objPageInfo;
                                        hexView1.propertyGrid1.Update();

                                        m_objDicOffestList.Clear();
                                        DataTable dtShort = m_objManager.GetRecordInfoTable();
                                        // Records of the page are highlighted by PageNo when a
                                        // record-info table is available.
                                        if (dtShort != null)
                                            HighLightsRecordsFromPage(dtShort, PageNo);
                                        GetUnAllocatedRegionOfPage(pageStartOffset, pageStartOffset + (ulong)m_intDBPageSize);

                                        m_objManager.SetPageNoIntoNavigator(m_objPageInfo.PAGE_N0);

                                        if (!isFirstRecord)
                                        {
                                            // The deleted records are reordered by descending
                                            // offset before the cursor moves, as in the
                                            // database-node branch.
                                            var SortedDic = PrevSelecctedRecord.OrderByDescending(obj => obj.Key).ToDictionary(t => t.Key, t => t.Value);

                                            SelectPrevPosition(SortedDic, ref m_DeletedRecordPos, "Next");
                                        }

                                        // PageNo replaces the interim page number once the table
                                        // index and display are done.
                                        m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentPageNo = PageNo;

                                    }
                                }
                                else
                                {
                                    // Cached deleted records: only the sorted copy and the cursor
                                    // move are needed.
                                    var SortedDic = PrevSelecctedRecord.OrderByDescending(obj => obj.Key).ToDictionary(t => t.Key, t => t.Value);

                                    SelectPrevPosition(SortedDic, ref m_DeletedRecordPos, "Next");
                                }
                                #endregion
                                break;
                        }
                        break;
                    // SECURRED, spelt as in the compared menu text, handles secured records with
                    // m_SecuredRecordPos and sorts them by descending offset, as DELETED does.
                    case "SECURRED":
                        switch (this.m_objViewDTO.m_objSysTreeViewDTO.m_NodeType)
                        {
                            case Enumerators.NodeTypes.JOURNAL:
                            case Enumerators.NodeTypes.DATABASENODE:
                                #region "LOGIC IF DATABASENODE OR JOURNAL NODE"
                                // Secured records of the whole node.
                                PrevSelecctedRecord = GetSpecifiedRecords(null, objIDInfo, FileItems.RECORD_TYPE.SECURED);

                                if (PrevSelecctedRecord.Count == 0)
                                {
                                    PageNextInfo objPrevPageNextInfo = new PageNextInfo();
                                    objPrevPageNextInfo.SelectedNodeType = Enumerators.NodeTypes.DATABASENODE;
                                    ReadHexThreadParams objReadHexThreadParams = new ReadHexThreadParams();
                                    objReadHexThreadParams.m_objIDInfo = objIDInfo;
                                    objReadHexThreadParams.objPageNextInfo = objPrevPageNextInfo;
                                    // The worker is asked for SECURED records.
                                    objReadHexThreadParams.m_enumRecordType = FileItems.RECORD_TYPE.SECURED;

                                    m_objSysWaitProgressView = new SysWaitProgressView(m_objViewDTO, m_objNavigator,
                                                                                       m_objManager);
                                    m_objSysWaitProgressView.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING",
                                                                                                       ResourceMapper.APP_LANGUAGE);
                                    m_objSysWaitProgressView.lblHeader.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING",
                                                                                                    ResourceMapper.APP_LANGUAGE);
                                    m_objSysWaitProgressView.lblMessage.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING",
                                                                                                      ResourceMapper.APP_LANGUAGE);

                                    objWorkerForReadprevData.RunWorkerAsync(objReadHexThreadParams);
                                    m_objSysWaitProgressView.ShowDialog();

                                    // Secured records read again after the loading dialog is
                                    // closed.
                                    PrevSelecctedRecord = GetSpecifiedRecords(null, objIDInfo, FileItems.RECORD_TYPE.SECURED);

                                    bool isFirstRecord = false;
                                    int intPageNo = 0;

                                    // No secured records: the cursor resets to 0 and normal, then
                                    // deleted, records are tried.
                                    if (PrevSelecctedRecord.Count == 0)
                                    {
                                        m_SecuredRecordPos = 0;
                                        PrevSelecctedRecord = GetSpecifiedRecords(null, objIDInfo, FileItems.RECORD_TYPE.NORMAL);
                                        if (PrevSelecctedRecord.Count == 0)
                                        {
                                            PrevSelecctedRecord = GetSpecifiedRecords(null, objIDInfo, FileItems.RECORD_TYPE.DELETED);
                                        }
                                        isFirstRecord = true;

                                        // Nothing in any category: GetRecordsFromCurrentTable runs
                                        // and the method returns.
                                        if (PrevSelecctedRecord.Count == 0)
                                        {
                                            GetRecordsFromCurrentTable();
                                            return;
                                        }

                                    }
                                    else
                                    {
                                        // A non-positive secured cursor is set to the count of
                                        // secured records loaded.
                                        if (!(m_SecuredRecordPos > 0))
                                            m_SecuredRecordPos = PrevSelecctedRecord.Count;
                                    }
                                    

                                    int m_intDBPageSize = m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize;
                                    string filePath = m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_strFilePath;

                                    if (PrevSelecctedRecord.Count > 0)
                                    {
                                        foreach (ulong key in PrevSelecctedRecord.Keys)
                                        {
                                            ulong position = key;
                                            // Offset divided by page size, with no 516 adjustment
                                            // in this branch.
                                            intPageNo = (int)(position / ((ulong)m_intDBPageSize));
                                            break;
                                        }

                                        // The page start is page number times page size for all
                                        // database types here.
                                        ulong pageStartOffset = (ulong)(intPageNo * m_intDBPageSize);

                                        #region "Normal"


                                        m_objPageInfo.PAGE_N0 = CalculatePageNo(pageStartOffset, m_intDBPageSize).ToString();
                                        m_objPageInfo.PAGE_SIZE = m_intDBPageSize.ToString();
                                        m_objPageInfo.PAGE_STARTOFFEST = pageStartOffset.ToString();
                                        m_objPageInfo.PAGE_ENDOFFSET = (pageStartOffset + (ulong)m_intDBPageSize).ToString();

                                        m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset = (ulong)pageStartOffset;
                                        m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentPageNo =
                                            CalculatePageNo(pageStartOffset, m_intDBPageSize);

                                        hexView1.sysHexViewer1.RemoveHighlightPosition();
                                        hexView1.sysHexViewer1.HexViewOfNode((long)pageStartOffset, m_intDBPageSize, HexViewer.STREAM_POSITION.BEGIN,
                                                                             m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_strFilePath);
                                        hexView1.propertyGrid1.SelectedObject = m_objPageInfo;
                                        hexView1.propertyGrid1.Update();

                                        m_objDicOffestList.Clear();
                                        DataTable dtShort = m_objManager.GetRecordInfoTable();
                                        if (dtShort != null)
                                            HighLightsRecordsFromPage(dtShort, intPageNo);

                                        GetUnAllocatedRegionOfPage(pageStartOffset, pageStartOffset + (ulong)m_intDBPageSize);
                                        m_objManager.SetPageNoIntoNavigator(m_objPageInfo.PAGE_N0);

                                        if (!isFirstRecord)
                                        {
                                            // Descending copy of the secured set, e.g. keys 200,
                                            // 500 become 500, 200, passed with the secured cursor
                                            // by reference.
                                            var SortedDic = PrevSelecctedRecord.OrderByDescending(obj => obj.Key).ToDictionary(t => t.Key, t => t.Value);

                                            SelectPrevPosition(SortedDic, ref m_SecuredRecordPos, "Next");
                                        }
                                        // The stored page number ends as intPageNo from the key.
                                        m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentPageNo = intPageNo;

                                        #endregion
                                    }

                                }
                                else
                                {
                                    // Already loaded: the secured set is sorted and the cursor
                                    // moved, without redisplay.
                                    var SortedDic = PrevSelecctedRecord.OrderByDescending(obj => obj.Key).ToDictionary(t => t.Key, t => t.Value);

                                    SelectPrevPosition(SortedDic, ref m_SecuredRecordPos, "Next");
                                }

                                #endregion
                                break;
                            // Secured records of one table. Its fallbacks try normal, then
                            // deleted, records of the whole node.
                            case Enumerators.NodeTypes.TABLENODE:
                                #region "LOGIC IF TABLENODE"
                                // Table-filtered secured query.
                                PrevSelecctedRecord = GetSpecifiedRecords(strTableID, objIDInfo, FileItems.RECORD_TYPE.SECURED);
                                if (PrevSelecctedRecord.Count == 0)
                                {
                                    PageNextInfo objPrevPageNextInfo = new PageNextInfo();
                                    objPrevPageNextInfo.SelectedNodeType = Enumerators.NodeTypes.TABLENODE;
                                    ReadHexThreadParams objReadHexThreadParams = new ReadHexThreadParams();
                                    objReadHexThreadParams.m_objIDInfo = objIDInfo;
                                    objReadHexThreadParams.objPageNextInfo = objPrevPageNextInfo;
                                    objReadHexThreadParams.m_enumRecordType = FileItems.RECORD_TYPE.SECURED;
                                    // The table ID and TABLENODE type are passed to the worker for
                                    // the secured read.
                                    objReadHexThreadParams.m_strTableID = strTableID;

                                    m_objSysWaitProgressView = new SysWaitProgressView(m_objViewDTO, m_objNavigator,
                                                                                       m_objManager);
                                    m_objSysWaitProgressView.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING",
                                                                                                       ResourceMapper.APP_LANGUAGE);
                                    m_objSysWaitProgressView.lblHeader.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING",
                                                                                                    ResourceMapper.APP_LANGUAGE);
                                    m_objSysWaitProgressView.lblMessage.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING",
                                                                                                      ResourceMapper.APP_LANGUAGE);

                                    objWorkerForReadprevData.RunWorkerAsync(objReadHexThreadParams);
                                    m_objSysWaitProgressView.ShowDialog();

                                    // Re-read with the table ID after the dialog has closed.
                                    PrevSelecctedRecord = GetSpecifiedRecords(strTableID, objIDInfo, FileItems.RECORD_TYPE.SECURED);

                                    bool isFirstRecord = false;
                                    int PageNo = 0;

                                    // Fallback order is normal, then deleted, both with a null
                                    // table ID. There is no early return if every query comes back
                                    // empty.
                                    if (PrevSelecctedRecord.Count == 0)
                                    {
                                        m_SecuredRecordPos = 0;
                                        PrevSelecctedRecord = GetSpecifiedRecords(null, objIDInfo, FileItems.RECORD_TYPE.NORMAL);
                                        if (PrevSelecctedRecord.Count == 0)
                                        {
                                            PrevSelecctedRecord = GetSpecifiedRecords(null, objIDInfo, FileItems.RECORD_TYPE.DELETED);
                                        }
                                        isFirstRecord = true;
                                    }
                                    else
                                    {
                                        // A cursor that is not positive becomes the count, e.g. 2
                                        // for two secured records.
                                        if (!(m_SecuredRecordPos > 0))
                                            m_SecuredRecordPos = PrevSelecctedRecord.Count;
                                    }

                                    int m_intDBPageSize = m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize;
                                    string filePath = m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_strFilePath;

                                    if (PrevSelecctedRecord.Count > 0)
                                    {
                                        foreach (ulong key in PrevSelecctedRecord.Keys)
                                        {
                                            ulong position = key;
                                            // The page number is the offset divided by page size,
                                            // whatever the database type.
                                            PageNo = (int)(position / ((ulong)m_intDBPageSize));
                                            break;
                                        }

                                        ulong pageStartOffset;
                                        if (m_objViewDTO.m_objSysTreeViewDTO.m_DataBaseType ==
                                                DatabaseTable.DatabaseTableTypes.REMOTE)
                                        {
                                            // REMOTE start offset, same formula as the other table
                                            // branches: page 4 with 1024-byte pages gives 4096 -
                                            // (516 - 32) = 3612.
                                            pageStartOffset = (ulong)(PageNo * m_intDBPageSize - (516 - 2 * (PageNo * 4)));
                                        }
                                        else
                                        {
                                            // All other types start the page at page number times
                                            // page size.
                                            pageStartOffset = (ulong)(PageNo * m_intDBPageSize);
                                        }


                                        m_objPageInfo.PAGE_N0 = CalculatePageNo(pageStartOffset, m_intDBPageSize).ToString();
                                        m_objPageInfo.PAGE_SIZE = m_intDBPageSize.ToString();
                                        m_objPageInfo.PAGE_STARTOFFEST = pageStartOffset.ToString();
                                        m_objPageInfo.PAGE_ENDOFFSET = (pageStartOffset + (ulong)m_intDBPageSize).ToString();

                                        m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset = (ulong)pageStartOffset;
                                        m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentPageNo =
                                            CalculatePageNo(pageStartOffset, m_intDBPageSize);

                                        // Table page index lookup using CalculatePageNo's value
                                        // plus one, kept unchanged when that value is absent from
                                        // the list.
                                        if (m_CurrentTablePageList.Contains(m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentPageNo + 1))
                                        {
                                            m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentTablePageIndex = m_CurrentTablePageList.IndexOf(m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentPageNo + 1);
                                        }

                                        // Highlights are cleared, then the table page is shown.
                                        hexView1.sysHexViewer1.RemoveHighlightPosition();
                                        hexView1.sysHexViewer1.HexViewOfNode((long)pageStartOffset, m_intDBPageSize, HexViewer.STREAM_POSITION.BEGIN,
                                                                             m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_strFilePath);
                                        hexView1.propertyGrid1.SelectedObject = m_objPageInfo;
                                        hexView1.propertyGrid1.Update();

                                        m_objDicOffestList.Clear();
                                        DataTable dtShort = m_objManager.GetRecordInfoTable();
                                        // Record highlighting is skipped when the manager returns
                                        // no record-info table.
                                        if (dtShort != null)
                                            HighLightsRecordsFromPage(dtShort, PageNo);
                                        GetUnAllocatedRegionOfPage(pageStartOffset, pageStartOffset + (ulong)m_intDBPageSize);

                                        m_objManager.SetPageNoIntoNavigator(m_objPageInfo.PAGE_N0);

                                        if (!isFirstRecord)
                                        {
                                            // The secured set is sorted by descending offset
                                            // before the cursor moves, and only when these are the
                                            // table's own secured records.
                                            var SortedDic = PrevSelecctedRecord.OrderByDescending(obj => obj.Key).ToDictionary(t => t.Key, t => t.Value);

                                            SelectPrevPosition(SortedDic, ref m_SecuredRecordPos, "Next");
                                        }

                                        // The final current page is PageNo.
                                        m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentPageNo = PageNo;

                                    }

                                }
                                else
                                {
                                    // Cached secured records: sort, then move the secured cursor.
                                    var SortedDic = PrevSelecctedRecord.OrderByDescending(obj => obj.Key).ToDictionary(t => t.Key, t => t.Value);

                                    SelectPrevPosition(SortedDic, ref m_SecuredRecordPos, "Next");
                                }
                                #endregion
                                break;
                        }
                        break;
                    // UNALLOCATED uses neither record sets nor cursors. It asks
                    // GetUnAllocatedRegionOffsets for the previous region relative to the page
                    // number currently held in the hex view info.
                    case "UNALLOCATED":
                        GetUnAllocatedRegionOffsets(m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentPageNo, "Previous");
                        break;
                }

            }
            catch (Exception ex)
            {
                // Any exception in the lookups, loading or display is caught and passed to
                // LogError under SysTabView rather than rethrown. State already changed before the
                // failure, such as the button images, stays as it is.
                LogClass.Instance.LogError("SysTabView", "btnNextRecords_Click", ex);
            }
        }
        #endregion
    }
}
