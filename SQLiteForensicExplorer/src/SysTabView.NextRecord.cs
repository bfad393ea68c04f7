/*
 * Moves the record cursor one step forward when the Next button is clicked. What it moves through
 * depends on the selected menu item (normal, deleted, secured or unallocated) and on whether a
 * database or journal node or a table node is selected. When the cached list for the chosen kind
 * is empty, it runs a BackgroundWorker behind a modal wait dialog and queries again. If still
 * empty, it falls back to the other record kinds, or finally to GetRecordsFromCurrentTable. Once
 * it has a list, it derives a page from the first offset, loads that page into the hex viewer,
 * marks its records and unallocated bytes, and fills the page grid and navigator. The page index
 * stored in the shared hex view info feeds the unallocated case, and the per-kind position fields
 * carry the cursor from one click to the next.
 */
using NReco.PdfGenerator;
using SQLiteForensicExplorer.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace SQLiteForensicExplorer
{
    public partial class SysTabView : UserControl
    {
        #region EventHandlers
        
        /// <summary>
        /// Stops the JIT from inlining this handler, so it always runs as its own method frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        #region NextRecordEvent
        private void btnNextRecords_Click(object sender, EventArgs e)
        {
            // The button images are swapped on every click, before any list is checked: Next shows
            // its second image and Previous its first.
            btnNextRecords.Image = SQLiteForensicExplorer.Properties.Resources.RECORD_NEXT_2;
            btnPrevRecords.Image = SQLiteForensicExplorer.Properties.Resources.RECORD_PREV_1;
            // Previous is re-enabled unconditionally, even if no record is found below and the
            // handler falls back to GetRecordsFromCurrentTable.
            btnPrevRecords.Enabled = true;
            ArrayList m_objArrayList = null;
            Dictionary<ulong, RecordLengInfo> m_objList = null;
            SQLiteForensicExplorer.Common.IDInfo m_objIDInfo = null;
            String m_strTableNodeID = null;
            try
            {
                // Both values are read once. Every branch passes the same ID info to
                // GetSpecifiedRecords and to the worker parameters. Only the table-node branches
                // use the node ID.
                m_objIDInfo = m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_objIDInfo;
                m_strTableNodeID = m_objViewDTO.m_objSysTreeViewDTO.m_strNodeID;
                // A new worker with its DoWork and RunWorkerCompleted handlers is created on each
                // click. RunWorkerAsync is only called in the branches where the cached list is
                // empty; in every other path the worker is created but never started.
                BackgroundWorker objWorkerForReadData = new BackgroundWorker();
                objWorkerForReadData.DoWork += new DoWorkEventHandler(objWorkerForReadData_DoWork);
                objWorkerForReadData.RunWorkerCompleted += new RunWorkerCompletedEventHandler(objWorkerForReadData_RunWorkerCompleted);
                // The selected menu item's text chooses the record kind. Text other than the four
                // cases below leaves the handler after the button updates, without touching the
                // hex view.
                switch (objSelectedMenuItem.ToString())
                {
                    // Live records. Database and journal nodes query with a null table ID, so the
                    // whole file's records are considered. Table nodes further down pass their
                    // node ID to narrow the list.
                    case "NORMAL":
                        if (m_objViewDTO.m_objSysTreeViewDTO.m_NodeType == SQLiteForensicExplorer.Common.Enumerators.NodeTypes.DATABASENODE || m_objViewDTO.m_objSysTreeViewDTO.m_NodeType == SQLiteForensicExplorer.Common.Enumerators.NodeTypes.JOURNAL)
                        {
                            // First look in the records already gathered. A non-empty result skips
                            // the loading pass and goes straight to the else branch, which only
                            // advances the cursor without reloading the page.
                            m_objList = this.GetSpecifiedRecords(null, m_objIDInfo, FileItems.RECORD_TYPE.NORMAL);
                            // An empty list means nothing of this kind is available yet, so the
                            // file is read through the worker before looking again.
                            if (m_objList.Count == 0)
                            {
                                // For database and journal nodes the page-next info is always
                                // tagged DATABASENODE, so the worker treats a journal the same way
                                // as a database here.
                                PageNextInfo objPageNextInfo = new PageNextInfo();
                                objPageNextInfo.SelectedNodeType = SQLiteForensicExplorer.Common.Enumerators.NodeTypes.DATABASENODE;
                                // The worker parameters carry the ID info, the page-next info and
                                // the record kind. No table ID is set in this branch, so it stays
                                // at whatever the parameters class defaults to.
                                SQLiteForensicExplorer.Common.ReadHexThreadParams objWorkerParams = new SQLiteForensicExplorer.Common.ReadHexThreadParams();
                                objWorkerParams.m_objIDInfo = m_objIDInfo;
                                objWorkerParams.objPageNextInfo = objPageNextInfo;
                                objWorkerParams.m_enumRecordType = FileItems.RECORD_TYPE.NORMAL;
                                // A new wait dialog is built for each loading pass. The header,
                                // message and title all show the same localized loading text,
                                // looked up in the current application language.
                                m_objSysWaitProgressView = new SQLiteForensicExplorer.View.SysWaitProgressView(m_objViewDTO,m_objNavigator,m_objManager);
                                m_objSysWaitProgressView.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", ResourceMapper.APP_LANGUAGE);
                                m_objSysWaitProgressView.lblHeader.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", ResourceMapper.APP_LANGUAGE);
                                m_objSysWaitProgressView.lblMessage.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", ResourceMapper.APP_LANGUAGE);
                                // The worker is started before ShowDialog because ShowDialog
                                // blocks this handler until the dialog closes. Starting the worker
                                // afterwards would never happen while the dialog is open.
                                objWorkerForReadData.RunWorkerAsync(objWorkerParams);
                                m_objSysWaitProgressView.ShowDialog();
                                // Second lookup, made after the dialog closes, so it sees whatever
                                // the worker pass added to the gathered records.
                                m_objList = this.GetSpecifiedRecords(null, m_objIDInfo, FileItems.RECORD_TYPE.NORMAL);
                                // IsRegion becomes true when the list used below is not of the
                                // selected kind. The page is then displayed and its regions
                                // marked, but no record is selected and the normal cursor is left
                                // untouched.
                                bool IsRegion = false;
                                int intPageNo = 0;
                                // Fallback order for NORMAL: deleted records first, then secured
                                // ones. Each lookup has no table ID, and only an empty result
                                // moves on to the next kind.
                                if (m_objList.Count == 0)
                                {
                                    m_objList = this.GetSpecifiedRecords(null, m_objIDInfo, FileItems.RECORD_TYPE.DELETED);
                                    if (m_objList.Count == 0)
                                        m_objList = this.GetSpecifiedRecords(null, m_objIDInfo, FileItems.RECORD_TYPE.SECURRED);
                                    IsRegion = true;
                                    // With no records of any kind, GetRecordsFromCurrentTable
                                    // takes over and the return skips the whole page display,
                                    // including the stored page index.
                                    if (m_objList.Count == 0)
                                    {
                                        this.GetRecordsFromCurrentTable();
                                        return;
                                    }
                                }
                                // The page size comes from the database info and is used both to
                                // find the page index and as the byte length of the hex view.
                                int intPageSize = this.m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize;
                                string strFilePath = this.m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_strFilePath;
                                // Always true at this point, because every empty case returned
                                // above. The check only guards the block.
                                if (m_objList.Count > 0)
                                {
                                    // Only the first key enumerated is used; the loop breaks at
                                    // once. Its byte offset divided by the page size gives the
                                    // page index. For example, offset 9000 with 4096-byte pages
                                    // gives page 2, because the ulong division truncates 2.19 to
                                    // 2.
                                    foreach (KeyValuePair<ulong, RecordLengInfo> objKeyValue in m_objList)
                                    {
                                        ulong offset = objKeyValue.Key;
                                        intPageNo = (int)(offset / (ulong)intPageSize);
                                        break;
                                    }
                                    // For Temporary databases the page start is moved back by 516
                                    // minus 8 bytes per page index, and Math.Max keeps the result
                                    // from going below zero. Page 2 at size 4096 gives 8192 - (516
                                    // - 16) = 7692, and page 0 gives max(0, -516) = 0. Other
                                    // database types start at page index times page size: page 2
                                    // at 4096 gives 8192.
                                    ulong offsetof = 0;
                                    if (this.m_objViewDTO.m_objSysTreeViewDTO.m_DataBaseType == SQLiteReader.DatabaseTable.DatabaseTableTypes.Temporary)
                                        offsetof = (ulong)Math.Max(0, (intPageNo * intPageSize) - (516 - (2 * (intPageNo * 4))));
                                    else
                                        offsetof = (ulong)(intPageNo * intPageSize);
                                    // Highlights from the previously shown page are cleared before
                                    // the new page is loaded, so old marks are not carried onto
                                    // different bytes.
                                    this.hexView1.sysHexViewer1.RemoveHighlightPosition();
                                    // Loads exactly one page into the hex viewer: intPageSize
                                    // bytes from offsetof in the current node's file, using the
                                    // WHOLE stream position.
                                    this.hexView1.sysHexViewer1.HexViewOfNode((Int64)offsetof, intPageSize, HexViewer.STREAM_POSITION.WHOLE, strFilePath);
                                    // The property grid is bound to the shared page-info object.
                                    // That object's page fields are rewritten a few steps later in
                                    // this same block.
                                    this.hexView1.propertyGrid1.SelectedObject = m_objPageInfo;
                                    this.hexView1.propertyGrid1.Update();
                                    // The manager's record-info table can be null, and only in
                                    // that case is the per-page record highlighting skipped. The
                                    // unallocated marking below runs either way.
                                    DataTable dtRecordInfo = m_objManager.GetRecordInfoTable();
                                    if (dtRecordInfo != null)
                                        this.HighLightsRecordsFromPage(dtRecordInfo, intPageNo);
                                    // Marks the unallocated bytes between the page start and the
                                    // page start plus the page size. In the non-temporary example
                                    // this covers 8192 up to 12288.
                                    GetUnAllocatedRegionOfPage(offsetof, (ulong)((ulong)offsetof + (ulong)intPageSize));
                                    // The displayed page number is worked out again by
                                    // CalculatePageNo from the byte offset, not copied from
                                    // intPageNo.
                                    m_objPageInfo.PAGE_N0 = this.CalculatePageNo(offsetof, intPageSize).ToString();
                                    m_objPageInfo.PAGE_SIZE = intPageSize.ToString();
                                    // Start and end offsets are stored as decimal strings for the
                                    // grid. The end is the start plus one page size, e.g. 7692 +
                                    // 4096 = 11788 in the Temporary example above.
                                    m_objPageInfo.PAGE_STARTOFFEST = offsetof.ToString();
                                    m_objPageInfo.PAGE_ENDOFFSET = ((UInt64)offsetof + (UInt64)intPageSize).ToString();
                                    // The same page number string is sent to the navigator, so the
                                    // navigator and the page grid show one value.
                                    m_objManager.SetPageNoIntoNavigator(m_objPageInfo.PAGE_N0);
                                    // The cursor moves only when the list holds the selected kind.
                                    // m_NormalRecordPos is passed by ref, so SelectNextPosition's
                                    // update stays in the field for the next click.
                                    if (!IsRegion)
                                        this.SelectNextPosition(m_objList, ref this.m_NormalRecordPos, "Next");
                                    // Stored so the UNALLOCATED case can search from this page on
                                    // a later click.
                                    this.m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentPageNo = intPageNo;
                                }
                            }
                            else
                            {
                                // When records are already cached, a negative stored position is
                                // raised to 0 before stepping, so SelectNextPosition never
                                // receives a value below zero from this path.
                                if (this.m_NormalRecordPos < 0)
                                    this.m_NormalRecordPos = 0;
                                this.SelectNextPosition(m_objList, ref this.m_NormalRecordPos, "Next");
                            }
                        }
                        else if (m_objViewDTO.m_objSysTreeViewDTO.m_NodeType == SQLiteForensicExplorer.Common.Enumerators.NodeTypes.TABLENODE)
                        {
                            // Table node: the same steps as above, except that the first lookup
                            // and the worker are restricted to this table's node ID.
                            m_objList = this.GetSpecifiedRecords(m_strTableNodeID, m_objIDInfo, FileItems.RECORD_TYPE.NORMAL);
                            if (m_objList.Count == 0)
                            {
                                PageNextInfo objPageNextInfo = new PageNextInfo();
                                // Here the page-next info is tagged TABLENODE and the parameters
                                // also carry the table ID, so the worker gathers records for this
                                // table.
                                objPageNextInfo.SelectedNodeType = SQLiteForensicExplorer.Common.Enumerators.NodeTypes.TABLENODE;
                                SQLiteForensicExplorer.Common.ReadHexThreadParams objWorkerParams = new SQLiteForensicExplorer.Common.ReadHexThreadParams();
                                objWorkerParams.m_objIDInfo = m_objIDInfo;
                                objWorkerParams.objPageNextInfo = objPageNextInfo;
                                objWorkerParams.m_enumRecordType = FileItems.RECORD_TYPE.NORMAL;
                                objWorkerParams.m_strTableID = m_strTableNodeID;
                                m_objSysWaitProgressView = new SQLiteForensicExplorer.View.SysWaitProgressView(m_objViewDTO, m_objNavigator, m_objManager);
                                m_objSysWaitProgressView.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", ResourceMapper.APP_LANGUAGE);
                                m_objSysWaitProgressView.lblHeader.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", ResourceMapper.APP_LANGUAGE);
                                m_objSysWaitProgressView.lblMessage.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", ResourceMapper.APP_LANGUAGE);
                                objWorkerForReadData.RunWorkerAsync(objWorkerParams);
                                m_objSysWaitProgressView.ShowDialog();
                                // The re-query keeps the table ID, so only records of this table
                                // count as the selected kind.
                                m_objList = this.GetSpecifiedRecords(m_strTableNodeID, m_objIDInfo, FileItems.RECORD_TYPE.NORMAL);
                                bool IsRegion = false;
                                int intPageNo = 0;
                                if (m_objList.Count == 0)
                                {
                                    // The fallback lookups pass null instead of the table ID, so a
                                    // table with no live records can still show a page that holds
                                    // deleted or secured records from anywhere in the file.
                                    m_objList = this.GetSpecifiedRecords(null, m_objIDInfo, FileItems.RECORD_TYPE.DELETED);
                                    if (m_objList.Count == 0)
                                        m_objList = this.GetSpecifiedRecords(null, m_objIDInfo, FileItems.RECORD_TYPE.SECURRED);
                                    // As in the database branch, IsRegion only means the primary
                                    // kind was empty. The page is shown but m_NormalRecordPos
                                    // stays where it was.
                                    IsRegion = true;
                                    if (m_objList.Count == 0)
                                    {
                                        this.GetRecordsFromCurrentTable();
                                        return;
                                    }
                                }
                                // From here the page display matches the database branch: first
                                // offset, then page index, page start, hex view, highlights, page
                                // info and stored page index.
                                int intPageSize = this.m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize;
                                string strFilePath = this.m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_strFilePath;
                                if (m_objList.Count > 0)
                                {
                                    foreach (KeyValuePair<ulong, RecordLengInfo> objKeyValue in m_objList)
                                    {
                                        ulong offset = objKeyValue.Key;
                                        intPageNo = (int)(offset / (ulong)intPageSize);
                                        break;
                                    }
                                    ulong offsetof = 0;
                                    // The same Temporary shift is applied. For example, page 3 at
                                    // size 1024 gives 3072 - (516 - 24) = 2580; a non-temporary
                                    // database would start that page at 3072.
                                    if (this.m_objViewDTO.m_objSysTreeViewDTO.m_DataBaseType == SQLiteReader.DatabaseTable.DatabaseTableTypes.Temporary)
                                        offsetof = (ulong)((intPageNo * intPageSize) - (516 - (2 * (intPageNo * 4))));
                                    else
                                        offsetof = (ulong)(intPageNo * intPageSize);
                                    this.hexView1.sysHexViewer1.RemoveHighlightPosition();
                                    this.hexView1.sysHexViewer1.HexViewOfNode((Int64)offsetof, intPageSize, HexViewer.STREAM_POSITION.WHOLE, strFilePath);
                                    this.hexView1.propertyGrid1.SelectedObject = m_objPageInfo;
                                    this.hexView1.propertyGrid1.Update();
                                    DataTable dtRecordInfo = m_objManager.GetRecordInfoTable();
                                    if (dtRecordInfo != null)
                                        this.HighLightsRecordsFromPage(dtRecordInfo, intPageNo);

                                    // The unallocated range again spans one page size from the
                                    // computed start, e.g. 2580 up to 3604 for the example above.
                                    GetUnAllocatedRegionOfPage(offsetof, (ulong)((ulong)offsetof + (ulong)intPageSize));
                                    m_objPageInfo.PAGE_N0 = this.CalculatePageNo(offsetof, intPageSize).ToString();
                                    m_objPageInfo.PAGE_SIZE = intPageSize.ToString();
                                    m_objPageInfo.PAGE_STARTOFFEST = offsetof.ToString();
                                    m_objPageInfo.PAGE_ENDOFFSET = ((UInt64)offsetof + (UInt64)intPageSize).ToString();
                                    m_objManager.SetPageNoIntoNavigator(m_objPageInfo.PAGE_N0);
                                    // The cursor advances only when the list comes from this
                                    // table's normal records.
                                    if (!IsRegion)
                                        this.SelectNextPosition(m_objList, ref this.m_NormalRecordPos, "Next");
                                    this.m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentPageNo = intPageNo;
                                }
                            }
                            else
                            {
                                // When the table's normal records are already cached, the cursor
                                // is clamped at zero and moved on, and the hex view is left as it
                                // is.
                                if (this.m_NormalRecordPos < 0)
                                    this.m_NormalRecordPos = 0;
                                this.SelectNextPosition(m_objList, ref this.m_NormalRecordPos, "Next");
                            }
                        }
                        break;
                    // Deleted records. The flow matches NORMAL, but the cursor is
                    // m_DeletedRecordPos and the list is reordered by offset, highest first,
                    // before each selection.
                    case "DELETED":
                        if (m_objViewDTO.m_objSysTreeViewDTO.m_NodeType == SQLiteForensicExplorer.Common.Enumerators.NodeTypes.DATABASENODE || m_objViewDTO.m_objSysTreeViewDTO.m_NodeType == SQLiteForensicExplorer.Common.Enumerators.NodeTypes.JOURNAL)
                        {
                            // The lookup is for deleted records with no table ID, covering every
                            // deleted record gathered for the database or journal.
                            m_objList = this.GetSpecifiedRecords(null, m_objIDInfo, FileItems.RECORD_TYPE.DELETED);
                            if (m_objList.Count == 0)
                            {
                                PageNextInfo objPageNextInfo = new PageNextInfo();
                                // The worker is asked for deleted records and its page-next info
                                // is tagged DATABASENODE, the same as for live records.
                                objPageNextInfo.SelectedNodeType = SQLiteForensicExplorer.Common.Enumerators.NodeTypes.DATABASENODE;
                                SQLiteForensicExplorer.Common.ReadHexThreadParams objWorkerParams = new SQLiteForensicExplorer.Common.ReadHexThreadParams();
                                objWorkerParams.m_objIDInfo = m_objIDInfo;
                                objWorkerParams.objPageNextInfo = objPageNextInfo;
                                objWorkerParams.m_enumRecordType = FileItems.RECORD_TYPE.DELETED;
                                m_objSysWaitProgressView = new SQLiteForensicExplorer.View.SysWaitProgressView(m_objViewDTO, m_objNavigator, m_objManager);
                                m_objSysWaitProgressView.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", ResourceMapper.APP_LANGUAGE);
                                m_objSysWaitProgressView.lblHeader.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", ResourceMapper.APP_LANGUAGE);
                                m_objSysWaitProgressView.lblMessage.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", ResourceMapper.APP_LANGUAGE);
                                objWorkerForReadData.RunWorkerAsync(objWorkerParams);
                                m_objSysWaitProgressView.ShowDialog();
                                // Deleted records are looked up again after the dialog, and only
                                // an empty result goes on to the fallback kinds.
                                m_objList = this.GetSpecifiedRecords(null, m_objIDInfo, FileItems.RECORD_TYPE.DELETED);
                                bool IsRegion = false;
                                int intPageNo = 0;
                                if (m_objList.Count == 0)
                                {
                                    // Fallback order for DELETED: normal records first, then
                                    // secured ones.
                                    m_objList = this.GetSpecifiedRecords(null, m_objIDInfo, FileItems.RECORD_TYPE.NORMAL);
                                    if (m_objList.Count == 0)
                                        m_objList = this.GetSpecifiedRecords(null, m_objIDInfo, FileItems.RECORD_TYPE.SECURRED);
                                    // IsRegion is set even when a fallback list is found, so a
                                    // page taken from normal or secured records never moves the
                                    // deleted cursor.
                                    IsRegion = true;
                                    if (m_objList.Count == 0)
                                    {
                                        // If no kind has records, GetRecordsFromCurrentTable
                                        // handles the click and nothing below runs.
                                        this.GetRecordsFromCurrentTable();
                                        return;
                                    }
                                }
                                int intPageSize = this.m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize;
                                string strFilePath = this.m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_strFilePath;
                                if (m_objList.Count > 0)
                                {
                                    foreach (KeyValuePair<ulong, RecordLengInfo> objKeyValue in m_objList)
                                    {
                                        ulong offset = objKeyValue.Key;
                                        // The page index is again taken from the first offset
                                        // enumerated in whichever list survived the lookups.
                                        intPageNo = (int)(offset / (ulong)intPageSize);
                                        break;
                                    }
                                    ulong offsetof = 0;
                                    if (this.m_objViewDTO.m_objSysTreeViewDTO.m_DataBaseType == SQLiteReader.DatabaseTable.DatabaseTableTypes.Temporary)
                                        offsetof = (ulong)((intPageNo * intPageSize) - (516 - (2 * (intPageNo * 4))));
                                    else
                                        offsetof = (ulong)(intPageNo * intPageSize);
                                    this.hexView1.sysHexViewer1.RemoveHighlightPosition();
                                    this.hexView1.sysHexViewer1.HexViewOfNode((Int64)offsetof, intPageSize, HexViewer.STREAM_POSITION.WHOLE, strFilePath);
                                    this.hexView1.propertyGrid1.SelectedObject = m_objPageInfo;
                                    this.hexView1.propertyGrid1.Update();
                                    DataTable dtRecordInfo = m_objManager.GetRecordInfoTable();
                                    if (dtRecordInfo != null)
                                        this.HighLightsRecordsFromPage(dtRecordInfo, intPageNo);
                                    // This branch alone enables the Next button explicitly when
                                    // the page index is 0, through EnabledNextButton.
                                    if (intPageNo == 0)
                                        this.EnabledNextButton(true);
                                    GetUnAllocatedRegionOfPage(offsetof, (ulong)((ulong)offsetof + (ulong)intPageSize));
                                    m_objPageInfo.PAGE_N0 = this.CalculatePageNo(offsetof, intPageSize).ToString();
                                    m_objPageInfo.PAGE_SIZE = intPageSize.ToString();
                                    m_objPageInfo.PAGE_STARTOFFEST = offsetof.ToString();
                                    m_objPageInfo.PAGE_ENDOFFSET = ((UInt64)offsetof + (UInt64)intPageSize).ToString();
                                    m_objManager.SetPageNoIntoNavigator(m_objPageInfo.PAGE_N0);
                                    // When the list really holds deleted records, the selection
                                    // below uses a reordered copy instead of m_objList itself.
                                    if (!IsRegion)
                                    {
                                        // Builds a new dictionary in descending key order, so the
                                        // position index counts from the highest deleted offset
                                        // downward. The page index above still comes from
                                        // m_objList's own first key.
                                        Dictionary<ulong, RecordLengInfo> m_objResult = m_objList.OrderByDescending(x => x.Key).ToDictionary(k => k.Key, v => v.Value);
                                        this.SelectNextPosition(m_objResult, ref this.m_DeletedRecordPos, "Next");
                                    }
                                    // The page index is stored whether or not a record was
                                    // selected, so the unallocated search continues from the page
                                    // just shown.
                                    this.m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentPageNo = intPageNo;
                                }
                            }
                            else
                            {
                                // With cached deleted records, the cursor is clamped at zero. The
                                // same descending copy is then made, so a position means the same
                                // record here as after a loading pass.
                                if (this.m_DeletedRecordPos < 0)
                                    this.m_DeletedRecordPos = 0;
                                Dictionary<ulong, RecordLengInfo> m_tempResult = m_objList.OrderByDescending(x => x.Key).ToDictionary(k => k.Key, v => v.Value);
                                this.SelectNextPosition(m_tempResult, ref this.m_DeletedRecordPos, "Next");
                            }
                        }
                        else if (m_objViewDTO.m_objSysTreeViewDTO.m_NodeType == SQLiteForensicExplorer.Common.Enumerators.NodeTypes.TABLENODE)
                        {
                            // Table node, deleted kind: the lookup and the worker are both limited
                            // to this table's node ID.
                            m_objList = this.GetSpecifiedRecords(m_strTableNodeID, m_objIDInfo, FileItems.RECORD_TYPE.DELETED);
                            if (m_objList.Count == 0)
                            {
                                PageNextInfo objPageNextInfo = new PageNextInfo();
                                // The worker is told it serves a table node and receives the table
                                // ID together with the deleted record kind.
                                objPageNextInfo.SelectedNodeType = SQLiteForensicExplorer.Common.Enumerators.NodeTypes.TABLENODE;
                                SQLiteForensicExplorer.Common.ReadHexThreadParams objWorkerParams = new SQLiteForensicExplorer.Common.ReadHexThreadParams();
                                objWorkerParams.m_objIDInfo = m_objIDInfo;
                                objWorkerParams.objPageNextInfo = objPageNextInfo;
                                objWorkerParams.m_enumRecordType = FileItems.RECORD_TYPE.DELETED;
                                objWorkerParams.m_strTableID = m_strTableNodeID;
                                m_objSysWaitProgressView = new SQLiteForensicExplorer.View.SysWaitProgressView(m_objViewDTO, m_objNavigator, m_objManager);
                                m_objSysWaitProgressView.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", ResourceMapper.APP_LANGUAGE);
                                m_objSysWaitProgressView.lblHeader.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", ResourceMapper.APP_LANGUAGE);
                                m_objSysWaitProgressView.lblMessage.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", ResourceMapper.APP_LANGUAGE);
                                objWorkerForReadData.RunWorkerAsync(objWorkerParams);
                                m_objSysWaitProgressView.ShowDialog();
                                // The re-query keeps the table filter, so only this table's
                                // deleted records are considered.
                                m_objList = this.GetSpecifiedRecords(m_strTableNodeID, m_objIDInfo, FileItems.RECORD_TYPE.DELETED);
                                bool IsRegion = false;
                                int intPageNo = 0;
                                // Unlike the other cases, there is no fallback to other record
                                // kinds here. An empty deleted list for a table goes straight to
                                // GetRecordsFromCurrentTable, so IsRegion is still false whenever
                                // the code below runs.
                                if (m_objList.Count == 0)
                                {
                                    GetRecordsFromCurrentTable();
                                    return;
                                }

                                int intPageSize = this.m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize;
                                string strFilePath = this.m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_strFilePath;
                                if (m_objList.Count > 0)
                                {
                                    foreach (KeyValuePair<ulong, RecordLengInfo> objKeyValue in m_objList)
                                    {
                                        ulong offset = objKeyValue.Key;
                                        // First offset divided by page size, truncated. For
                                        // example, offset 5000 with 1024-byte pages gives page 4.
                                        intPageNo = (int)(offset / (ulong)intPageSize);
                                        break;
                                    }
                                    ulong offsetof = 0;
                                    // For the page-4 example: a Temporary database gives 4096 -
                                    // (516 - 32) = 3612, and any other type gives 4096.
                                    if (this.m_objViewDTO.m_objSysTreeViewDTO.m_DataBaseType == SQLiteReader.DatabaseTable.DatabaseTableTypes.Temporary)
                                        offsetof = (ulong)((intPageNo * intPageSize) - (516 - (2 * (intPageNo * 4))));
                                    else
                                        offsetof = (ulong)(intPageNo * intPageSize);
                                    this.hexView1.sysHexViewer1.RemoveHighlightPosition();
                                    this.hexView1.sysHexViewer1.HexViewOfNode((Int64)offsetof, intPageSize, HexViewer.STREAM_POSITION.WHOLE, strFilePath);
                                    this.hexView1.propertyGrid1.SelectedObject = m_objPageInfo;
                                    this.hexView1.propertyGrid1.Update();
                                    DataTable dtRecordInfo = m_objManager.GetRecordInfoTable();
                                    if (dtRecordInfo != null)
                                        this.HighLightsRecordsFromPage(dtRecordInfo, intPageNo);
                                    GetUnAllocatedRegionOfPage(offsetof, (ulong)((ulong)offsetof + (ulong)intPageSize));
                                    m_objPageInfo.PAGE_N0 = this.CalculatePageNo(offsetof, intPageSize).ToString();
                                    m_objPageInfo.PAGE_SIZE = intPageSize.ToString();
                                    m_objPageInfo.PAGE_STARTOFFEST = offsetof.ToString();
                                    m_objPageInfo.PAGE_ENDOFFSET = ((UInt64)offsetof + (UInt64)intPageSize).ToString();
                                    m_objManager.SetPageNoIntoNavigator(m_objPageInfo.PAGE_N0);
                                    // Because IsRegion cannot be true on this path, a successful
                                    // lookup always moves m_DeletedRecordPos.
                                    if (!IsRegion)
                                    {
                                        // The descending order means the first position is the
                                        // table's deleted record with the highest offset.
                                        Dictionary<ulong, RecordLengInfo> m_objResult = m_objList.OrderByDescending(x => x.Key).ToDictionary(k => k.Key, v => v.Value);
                                        this.SelectNextPosition(m_objResult, ref this.m_DeletedRecordPos, "Next");
                                    }
                                    this.m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentPageNo = intPageNo;
                                }
                            }
                            else
                            {
                                // When cached, the position is clamped at zero and stepped through
                                // the same descending copy, with no reload of the page.
                                if (this.m_DeletedRecordPos < 0)
                                    this.m_DeletedRecordPos = 0;
                                Dictionary<ulong, RecordLengInfo> m_tempResult = m_objList.OrderByDescending(x => x.Key).ToDictionary(k => k.Key, v => v.Value);
                                this.SelectNextPosition(m_tempResult, ref this.m_DeletedRecordPos, "Next");
                            }
                        }
                        break;
                    // Secured records. The flow mirrors DELETED, with m_SecuredRecordPos as the
                    // cursor and the same highest-offset-first ordering.
                    case "SECURRED":
                        if (m_objViewDTO.m_objSysTreeViewDTO.m_NodeType == SQLiteForensicExplorer.Common.Enumerators.NodeTypes.DATABASENODE || m_objViewDTO.m_objSysTreeViewDTO.m_NodeType == SQLiteForensicExplorer.Common.Enumerators.NodeTypes.JOURNAL)
                        {
                            // Database and journal nodes look for secured records without a table
                            // ID, and an empty result starts the loading pass.
                            m_objList = this.GetSpecifiedRecords(null, m_objIDInfo, FileItems.RECORD_TYPE.SECURRED);
                            if (m_objList.Count == 0)
                            {
                                PageNextInfo objPageNextInfo = new PageNextInfo();
                                objPageNextInfo.SelectedNodeType = SQLiteForensicExplorer.Common.Enumerators.NodeTypes.DATABASENODE;
                                SQLiteForensicExplorer.Common.ReadHexThreadParams objWorkerParams = new SQLiteForensicExplorer.Common.ReadHexThreadParams();
                                objWorkerParams.m_objIDInfo = m_objIDInfo;
                                objWorkerParams.objPageNextInfo = objPageNextInfo;
                                // The worker receives the secured record kind and a page-next info
                                // tagged DATABASENODE.
                                objWorkerParams.m_enumRecordType = FileItems.RECORD_TYPE.SECURRED;
                                m_objSysWaitProgressView = new SQLiteForensicExplorer.View.SysWaitProgressView(m_objViewDTO, m_objNavigator, m_objManager);
                                m_objSysWaitProgressView.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", ResourceMapper.APP_LANGUAGE);
                                m_objSysWaitProgressView.lblHeader.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", ResourceMapper.APP_LANGUAGE);
                                m_objSysWaitProgressView.lblMessage.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", ResourceMapper.APP_LANGUAGE);
                                objWorkerForReadData.RunWorkerAsync(objWorkerParams);
                                m_objSysWaitProgressView.ShowDialog();
                                // The list is queried again once the wait dialog has closed.
                                m_objList = this.GetSpecifiedRecords(null, m_objIDInfo, FileItems.RECORD_TYPE.SECURRED);
                                bool IsRegion = false;
                                int intPageNo = 0;
                                if (m_objList.Count == 0)
                                {
                                    // Fallback order for SECURRED: normal records first, then
                                    // deleted ones.
                                    m_objList = this.GetSpecifiedRecords(null, m_objIDInfo, FileItems.RECORD_TYPE.NORMAL);
                                    if (m_objList.Count == 0)
                                        m_objList = this.GetSpecifiedRecords(null, m_objIDInfo, FileItems.RECORD_TYPE.DELETED);
                                    // A fallback page is shown without moving m_SecuredRecordPos.
                                    IsRegion = true;
                                    if (m_objList.Count == 0)
                                    {
                                        // No records of any kind: the table view handles the click
                                        // and the method returns before the hex view changes.
                                        this.GetRecordsFromCurrentTable();
                                        return;
                                    }
                                }
                                int intPageSize = this.m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize;
                                string strFilePath = this.m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_strFilePath;
                                if (m_objList.Count > 0)
                                {
                                    foreach (KeyValuePair<ulong, RecordLengInfo> objKeyValue in m_objList)
                                    {
                                        ulong offset = objKeyValue.Key;
                                        // Only the first enumerated key decides the page. Other
                                        // offsets in the list do not affect which page is loaded.
                                        intPageNo = (int)(offset / (ulong)intPageSize);
                                        break;
                                    }
                                    ulong offsetof = 0;
                                    // The same Temporary shift applies. For example, page 1 at
                                    // size 4096 gives 4096 - (516 - 8) = 3588.
                                    if (this.m_objViewDTO.m_objSysTreeViewDTO.m_DataBaseType == SQLiteReader.DatabaseTable.DatabaseTableTypes.Temporary)
                                        offsetof = (ulong)((intPageNo * intPageSize) - (516 - (2 * (intPageNo * 4))));
                                    else
                                        offsetof = (ulong)(intPageNo * intPageSize);
                                    this.hexView1.sysHexViewer1.RemoveHighlightPosition();
                                    this.hexView1.sysHexViewer1.HexViewOfNode((Int64)offsetof, intPageSize, HexViewer.STREAM_POSITION.WHOLE, strFilePath);
                                    this.hexView1.propertyGrid1.SelectedObject = m_objPageInfo;
                                    this.hexView1.propertyGrid1.Update();
                                    DataTable dtRecordInfo = m_objManager.GetRecordInfoTable();
                                    if (dtRecordInfo != null)
                                        this.HighLightsRecordsFromPage(dtRecordInfo, intPageNo);
                                    GetUnAllocatedRegionOfPage(offsetof, (ulong)((ulong)offsetof + (ulong)intPageSize));
                                    m_objPageInfo.PAGE_N0 = this.CalculatePageNo(offsetof, intPageSize).ToString();
                                    m_objPageInfo.PAGE_SIZE = intPageSize.ToString();
                                    m_objPageInfo.PAGE_STARTOFFEST = offsetof.ToString();
                                    m_objPageInfo.PAGE_ENDOFFSET = ((UInt64)offsetof + (UInt64)intPageSize).ToString();
                                    m_objManager.SetPageNoIntoNavigator(m_objPageInfo.PAGE_N0);
                                    // Only a genuine secured list advances the cursor, using a
                                    // descending copy of its keys.
                                    if (!IsRegion)
                                    {
                                        Dictionary<ulong, RecordLengInfo> m_objResult = m_objList.OrderByDescending(x => x.Key).ToDictionary(k => k.Key, v => v.Value);
                                        this.SelectNextPosition(m_objResult, ref this.m_SecuredRecordPos, "Next");
                                    }
                                    // The page index is kept for a later unallocated search.
                                    this.m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentPageNo = intPageNo;
                                }
                            }
                            else
                            {
                                // When secured records are already cached, the cursor is clamped
                                // at zero and advanced through the descending copy.
                                if (this.m_SecuredRecordPos < 0)
                                    this.m_SecuredRecordPos = 0;
                                Dictionary<ulong, RecordLengInfo> m_tempResult = m_objList.OrderByDescending(x => x.Key).ToDictionary(k => k.Key, v => v.Value);
                                this.SelectNextPosition(m_tempResult, ref this.m_SecuredRecordPos, "Next");
                            }
                        }
                        else if (m_objViewDTO.m_objSysTreeViewDTO.m_NodeType == SQLiteForensicExplorer.Common.Enumerators.NodeTypes.TABLENODE)
                        {
                            // Table node, secured kind: the first lookup and the worker are
                            // narrowed to this table's node ID.
                            m_objList = this.GetSpecifiedRecords(m_strTableNodeID, m_objIDInfo, FileItems.RECORD_TYPE.SECURRED);
                            if (m_objList.Count == 0)
                            {
                                PageNextInfo objPageNextInfo = new PageNextInfo();
                                objPageNextInfo.SelectedNodeType = SQLiteForensicExplorer.Common.Enumerators.NodeTypes.TABLENODE;
                                SQLiteForensicExplorer.Common.ReadHexThreadParams objWorkerParams = new SQLiteForensicExplorer.Common.ReadHexThreadParams();
                                objWorkerParams.m_objIDInfo = m_objIDInfo;
                                objWorkerParams.objPageNextInfo = objPageNextInfo;
                                objWorkerParams.m_enumRecordType = FileItems.RECORD_TYPE.SECURRED;
                                // The table ID goes to the worker, so the loading pass is limited
                                // to this table.
                                objWorkerParams.m_strTableID = m_strTableNodeID;
                                m_objSysWaitProgressView = new SQLiteForensicExplorer.View.SysWaitProgressView(m_objViewDTO, m_objNavigator, m_objManager);
                                m_objSysWaitProgressView.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", ResourceMapper.APP_LANGUAGE);
                                m_objSysWaitProgressView.lblHeader.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", ResourceMapper.APP_LANGUAGE);
                                m_objSysWaitProgressView.lblMessage.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", ResourceMapper.APP_LANGUAGE);
                                objWorkerForReadData.RunWorkerAsync(objWorkerParams);
                                m_objSysWaitProgressView.ShowDialog();
                                // The re-query keeps the table filter, and only this table's
                                // secured records count as the selected kind.
                                m_objList = this.GetSpecifiedRecords(m_strTableNodeID, m_objIDInfo, FileItems.RECORD_TYPE.SECURRED);
                                bool IsRegion = false;
                                int intPageNo = 0;
                                if (m_objList.Count == 0)
                                {
                                    // The fallback lookups have no table ID: normal records first,
                                    // then deleted, from the whole file.
                                    m_objList = this.GetSpecifiedRecords(null, m_objIDInfo, FileItems.RECORD_TYPE.NORMAL);
                                    if (m_objList.Count == 0)
                                        m_objList = this.GetSpecifiedRecords(null, m_objIDInfo, FileItems.RECORD_TYPE.DELETED);
                                    // Reaching this point with a fallback list means the page is
                                    // shown but m_SecuredRecordPos is not changed.
                                    IsRegion = true;
                                    if (m_objList.Count == 0)
                                    {
                                        this.GetRecordsFromCurrentTable();
                                        return;
                                    }
                                }
                                int intPageSize = this.m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize;
                                string strFilePath = this.m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_strFilePath;
                                if (m_objList.Count > 0)
                                {
                                    foreach (KeyValuePair<ulong, RecordLengInfo> objKeyValue in m_objList)
                                    {
                                        ulong offset = objKeyValue.Key;
                                        // Page index from the first offset enumerated, e.g. offset
                                        // 12000 at 4096 bytes per page gives 2.
                                        intPageNo = (int)(offset / (ulong)intPageSize);
                                        break;
                                    }
                                    ulong offsetof = 0;
                                    // The Temporary start for page 2 at 4096 bytes is 8192 - (516
                                    // - 16) = 7692, and 8192 otherwise.
                                    if (this.m_objViewDTO.m_objSysTreeViewDTO.m_DataBaseType == SQLiteReader.DatabaseTable.DatabaseTableTypes.Temporary)
                                        offsetof = (ulong)((intPageNo * intPageSize) - (516 - (2 * (intPageNo * 4))));
                                    else
                                        offsetof = (ulong)(intPageNo * intPageSize);
                                    this.hexView1.sysHexViewer1.RemoveHighlightPosition();
                                    this.hexView1.sysHexViewer1.HexViewOfNode((Int64)offsetof, intPageSize, HexViewer.STREAM_POSITION.WHOLE, strFilePath);
                                    this.hexView1.propertyGrid1.SelectedObject = m_objPageInfo;
                                    this.hexView1.propertyGrid1.Update();
                                    DataTable dtRecordInfo = m_objManager.GetRecordInfoTable();
                                    if (dtRecordInfo != null)
                                        this.HighLightsRecordsFromPage(dtRecordInfo, intPageNo);
                                    // The unallocated bytes are marked over exactly one page from
                                    // the computed start.
                                    GetUnAllocatedRegionOfPage(offsetof, (ulong)((ulong)offsetof + (ulong)intPageSize));
                                    m_objPageInfo.PAGE_N0 = this.CalculatePageNo(offsetof, intPageSize).ToString();
                                    m_objPageInfo.PAGE_SIZE = intPageSize.ToString();
                                    m_objPageInfo.PAGE_STARTOFFEST = offsetof.ToString();
                                    m_objPageInfo.PAGE_ENDOFFSET = ((UInt64)offsetof + (UInt64)intPageSize).ToString();
                                    m_objManager.SetPageNoIntoNavigator(m_objPageInfo.PAGE_N0);
                                    // The cursor moves only when the list holds this table's
                                    // secured records.
                                    if (!IsRegion)
                                    {
                                        Dictionary<ulong, RecordLengInfo> m_objResult = m_objList.OrderByDescending(x => x.Key).ToDictionary(k => k.Key, v => v.Value);
                                        this.SelectNextPosition(m_objResult, ref this.m_SecuredRecordPos, "Next");
                                    }
                                    // The page index is recorded for the UNALLOCATED case.
                                    this.m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentPageNo = intPageNo;
                                }
                            }
                            else
                            {
                                // When cached, the cursor is clamped at zero and moved through the
                                // descending copy.
                                if (this.m_SecuredRecordPos < 0)
                                    this.m_SecuredRecordPos = 0;
                                Dictionary<ulong, RecordLengInfo> m_tempResult = m_objList.OrderByDescending(x => x.Key).ToDictionary(k => k.Key, v => v.Value);
                                this.SelectNextPosition(m_tempResult, ref this.m_SecuredRecordPos, "Next");
                            }
                        }
                        break;
                    // Unallocated regions do not use a cached list or the worker.
                    // GetUnAllocatedRegionOffsets searches forward from the page index last stored
                    // by one of the cases above.
                    case "UNALLOCATED":
                        this.GetUnAllocatedRegionOffsets(this.m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentPageNo, "Next");
                        break;
                }
            }
            catch (Exception objException)
            {
                // Any exception anywhere in the handler is logged with the class and method name
                // and then swallowed. The button state set at the top is kept.
                LogClass.Instance.LogError("SysTabView", "btnNextRecords_Click", objException);
            }
        }
        #endregion

        #endregion
    }
}
