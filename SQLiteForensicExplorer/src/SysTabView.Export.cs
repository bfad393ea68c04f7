/*
 * Exports what the table view shows to files: a hex page as a PDF, the property grid, the active
 * records of a table, and deleted records. A hex export reads one page of bytes from the hex
 * viewer and, on a background worker, builds an HTML table with one hex line and one text line per
 * 16 bytes. It wraps the stored highlight ranges for that page in coloured spans, then converts
 * the HTML to PDF and writes it to the chosen destination folder. Tabular exports run on a
 * background worker behind a modal wait dialog that the worker's completion handler closes.
 * Property and deleted-record exports run synchronously. These exports share m_blnExportFailed to
 * decide whether the success message appears, and the export type and destination are read from
 * m_objViewDTO.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Forensic.FileCommon;
using FileItems;
using SQLiteReader;
using SQLiteForensicExplorer.Common;
using Enumerators = SQLiteForensicExplorer.Common.Enumerators;
using SQLiteForensicExplorer.View;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;
using NReco.PdfGenerator ;  

namespace SQLiteForensicExplorer
{
    public partial class SysTabView : UserControl
    {
        /// <summary> Set when the last properties, tabular or deleted-record export failed. </summary>
        private bool m_blnExportFailed;

        #region Events

        /// <summary>
        /// ExportHex
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEport_Click(object sender, EventArgs e)
        {
            try
            {
                // The page number, database page size and file path are all taken from the view
                // DTO, so they describe whatever page and node the hex view is showing now.
                int intHexPageNo = m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentPageNo;
                int intDBPageSize = m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize;
                string strFilePath = m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_strFilePath;

                // The offset kept from the last hex view move and the database page size choose
                // which bytes come back. The page number is passed on separately and is used only
                // to pick the highlight list and to name the PDF.
                Byte[] objBytedata = hexView1.sysHexViewer1.GetByteProvider(m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset, intDBPageSize, strFilePath);
               
                // ParseData blocks this handler until the PDF has been written, because it shows
                // the wait dialog modally.
                ParseData(objBytedata, intHexPageNo);
            }
            catch (Exception ex)
            {
                // Failures here are only logged, so no wait dialog opens and the user sees no
                // message.
                LogClass.Instance.LogError("SysTabView", "btnEport_Click", ex);
            }
        }

        #region Export Hex

        /// <summary>
        /// ExportHex
        /// </summary>
        public void ExportHex()
        {
            try
            {
                // Takes the same steps as btnEport_Click, so the toolbar button and the button
                // handler give the same PDF.
                int intHexPageNo = m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_iCurrentPageNo;
                int intDBPageSize = m_objViewDTO.m_objSysTreeViewDTO.m_objDatabaseInfo.m_intDBPageSize;
                string strFilePath = m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_strFilePath;
                Byte[] objBytedata = hexView1.sysHexViewer1.GetByteProvider(m_objViewDTO.m_objSysTabViewDTO.objHexViewInfo.m_intPrevOffset, intDBPageSize, strFilePath);
              
                ParseData(objBytedata,intHexPageNo);
            }
            catch (Exception ex)
            {
                // Any exception from reading the bytes is logged, and no PDF is started.
                LogClass.Instance.LogError("SysTabView", "ExoprtHex", ex);
            }
        }

        /// <summary>
        /// ParseData
        /// </summary>
        /// <param name="p_objHexData"></param>
        /// <param name="p_iPageNo"></param>
        public void ParseData(byte[] p_objHexData, int p_iPageNo)
        {
            // A new worker is created on each call, so the hex-to-HTML and PDF work runs off the
            // UI thread while the modal dialog keeps the UI responsive.
            BackgroundWorker objBgForParseData = new BackgroundWorker();
            objBgForParseData.DoWork += new DoWorkEventHandler(objBgForParseData_DoWork);
            objBgForParseData.RunWorkerCompleted += new RunWorkerCompletedEventHandler(objBgForParseData_RunWorkerCompleted);
            // The bytes and the page number go to the worker in one parameter object, because
            // RunWorkerAsync takes a single argument.
            HexViewParseDataThreadParams objHexViewParseDataThreadParams = new HexViewParseDataThreadParams();

            objHexViewParseDataThreadParams.m_objData = p_objHexData;
            objHexViewParseDataThreadParams.m_iPageNo = p_iPageNo;
            // The dialog is stored in a field so that objBgForParseData_RunWorkerCompleted can
            // close it.
            m_objSysWaitProgressView = new SysWaitProgressView(m_objViewDTO, m_objNavigator, m_objManager);
            m_objSysWaitProgressView.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", ResourceMapper.APP_LANGUAGE);
            m_objSysWaitProgressView.lblHeader.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", ResourceMapper.APP_LANGUAGE);
            m_objSysWaitProgressView.lblMessage.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_LOADING", ResourceMapper.APP_LANGUAGE);
            // The worker has to start before ShowDialog, because ShowDialog does not return until
            // the dialog is closed, and that happens only when the worker completes.
            objBgForParseData.RunWorkerAsync(objHexViewParseDataThreadParams);
            m_objSysWaitProgressView.ShowDialog();
        }

        /// <summary>
        /// objBgForParseData_RunWorkerCompleted
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void objBgForParseData_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The completion handler closes whichever wait dialog the shared field holds.
            // IsStopWorking is set first, then Close ends the ShowDialog call in ParseData.
            if (m_objSysWaitProgressView != null)
            {
                m_objSysWaitProgressView.IsStopWorking = true;
                m_objSysWaitProgressView.Close();
            }
        }

        /// <summary>
        /// objBgForParseData_DoWork
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void objBgForParseData_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. It turns the page bytes into two HTML columns, adds
            // highlight spans, and hands the whole document to CreatePDF.
            Byte[] objData = null;
            int intPageNo = -1;
            Byte[] objByteArray = null;
            int OffsetNo = -1;
            StringBuilder objHexBuilder = new StringBuilder();
            StringBuilder objAsciiValueBuilder = new StringBuilder();
            StringBuilder objAppendBuilder = new StringBuilder();
            // A null data array fails inside the try and is only logged, so the wait dialog still
            // closes through the completion handler.
            HexViewParseDataThreadParams objHexViewParseDataThreadParams = (HexViewParseDataThreadParams)e.Argument;
            try
            {
                objData = objHexViewParseDataThreadParams.m_objData;
                intPageNo = objHexViewParseDataThreadParams.m_iPageNo;
                // The step is the length of the chunk just copied. An empty array skips the loop
                // and produces a table with no rows.
                for (int i = 0; i < objData.Length; i += objByteArray.Length)
                {
                    OffsetNo = OffsetNo + 1;
                    // Full lines hold 16 bytes and the final line takes whatever is left. For
                    // example, 100 bytes give six 16-byte lines and one 4-byte line.
                    if (16 > objData.Length - i)
                        objByteArray = new Byte[objData.Length - i];
                    else
                        objByteArray = new Byte[16];

                    Array.Copy(objData, i, objByteArray, 0, objByteArray.Length);
                    // The hex text for one line is "XX&nbsp;" per byte, and GetHighLightedPosition
                    // relies on that 8-character layout.
                    string strHexValue = ByteArrayToString(objByteArray);
                    // The text column for the same line is appended straight into
                    // objAsciiValueBuilder through the ref argument. The returned string is not
                    // used here.
                    string strAsciValue = GetStringFromArray(objByteArray, ref objAsciiValueBuilder);
                    // The "<br>" added after each hex line is the 4 characters per line that the
                    // highlight arithmetic allows for.
                    ConvertStringInHtml(strHexValue, ref objHexBuilder);
                }
                // Highlighting must run after every hex line has been appended, because its
                // positions are computed from the finished line layout.
                GetHighLightedPosition(intPageNo, ref objHexBuilder);
             
                // The page number, size and offsets in the header come from m_objPageInfo rather
                // than from the worker arguments. The hex and text columns sit side by side in one
                // table row.
                string strAppendBuilder = "<html><head><font face=\"Lucida Console\"><h3 align=\"left\">PAGE NO:" + m_objPageInfo.PAGE_N0 + "<br>" + "PAGE SIZE:" + m_objPageInfo.PAGE_SIZE + "<br>" + "PAGE START OFFSET:" + m_objPageInfo.PAGE_STARTOFFEST + "<br>" + "PAGE END OFFSET:" + m_objPageInfo.PAGE_ENDOFFSET + "</h3>" + "<table style=\"width:100\" cellspacing=\"20\"><tr><td>" + objHexBuilder + "</td>" + "<td>" + objAsciiValueBuilder + "</td></tr></table></font></head></html>";
                // Inserting at position 0 of the empty builder simply gives it the complete
                // document.
                objAppendBuilder.Insert(0,strAppendBuilder);
                // PDF creation runs on the worker thread as well, so the wait dialog stays open
                // until the file is written.
                CreatePDF(objAppendBuilder, intPageNo);
            }
            catch (Exception Ex)
            {
                LogClass.Instance.LogError("SysTabView", "ParseData", Ex);
            }
        }
         #endregion

        #region PDF Export

        /// <summary>
        /// CreatePDF
        /// </summary>
        /// <param name="p_objStringBuilder"></param>
        /// <param name="p_iPageNo"></param>
        internal void CreatePDF(StringBuilder p_objStringBuilder, int p_iPageNo)
        {
            // A new converter is made for each export. GeneratePdf turns the HTML string into the
            // PDF bytes written below.
            HtmlToPdfConverter objHtmlToPdfConverter = new HtmlToPdfConverter();
            string FileName = string.Empty;
            try
            {
                var pdfBytes = objHtmlToPdfConverter.GeneratePdf(p_objStringBuilder.ToString());
                // The base file name depends on the node type. A database node uses its name
                // without the extension, a deleted node uses the tree-list root name, and any
                // other node uses its name as it is.
                if (m_objViewDTO.m_objSysTreeViewDTO.m_NodeType.Equals(Enumerators.NodeTypes.DATABASENODE))
                    FileName = System.IO.Path.GetFileNameWithoutExtension(m_objViewDTO.m_objSysTreeViewDTO.m_strNodeName);

                else if (m_objViewDTO.m_objSysTreeViewDTO.m_NodeType.Equals(Enumerators.NodeTypes.DELETED))
                {
                    FileName = m_objViewDTO.m_objSysTreeListViewDTO.m_strRootNodeName;
                }
                else
                    FileName = m_objViewDTO.m_objSysTreeViewDTO.m_strNodeName;

                // A positive page number marks a page export. For example, node "chat.db" with
                // page 3 gives "chat-HexPageNo-3".
                if (p_iPageNo > 0)
                    FileName += "-HexPageNo-" + p_iPageNo;
                else
                {
                    // With no page number, the 1-based index of the grid's current row is used. If
                    // no row is selected, a fixed deleted-record suffix is used instead.
                    if (sysDotNetBarDataGridView1.CurrentRow != null)
                    {
                        int intHexRecordNo = sysDotNetBarDataGridView1.CurrentRow.Index + 1;
                        FileName += "-HexRecordNo-" + intHexRecordNo;
                    }
                    else
                    {
                        FileName += "-HexDeletedRecord";
                    }
                }
                // Characters that cannot appear in file names are removed before the destination
                // path is built.
                FileName = m_objManager.RemoveInvalidCharsFromFileName(FileName);
                string  strDestPath = m_objViewDTO.m_objExportViewDTO.m_strDestPath + "\\" + FileName + ".pdf";
                // The path goes through getNewFileSequence, and the path it returns is the one
                // written. The PDF bytes then replace any existing file at that path.
                strDestPath = m_objManager.getNewFileSequence(strDestPath);
                
                string strFileName = System.IO.Path.GetFileName(strDestPath);
                System.IO.File.WriteAllBytes(strDestPath, pdfBytes);

            }
            catch (Exception Ex)
            {
                // Conversion and write errors are only logged. m_blnExportFailed is not set here.
                LogClass.Instance.LogError("SysTabView", "ConvertStringInHtml", Ex);
            }
        }



        /// <summary>
        /// ConvertStringInHtml
        /// </summary>
        /// <param name="p_strHexInput"></param>
        /// <param name="p_objStringBuilder"></param>
        public void ConvertStringInHtml(string p_strHexInput, ref StringBuilder p_objStringBuilder)
        {
            string strHexValues = string.Empty;
            string strAsciiValue = string.Empty;
            try
            {
                // Each hex line is followed by "<br>", so in the final HTML every 16-byte line
                // ends with a 4-character tag.
                p_objStringBuilder.Append(p_strHexInput + "<br>");
            }
            catch (Exception Ex)
            {
                LogClass.Instance.LogError("SysTabView", "ConvertStringInHtml", Ex);
            }
        }
        #endregion
         

        #region Functions

        /// <summary>
        /// To set values for each tags
        /// </summary>
        /// <param name="p_objRecordHighlightInfo"></param>
        /// <param name="p_index"></param>
        /// <param name="p_NewLineTagCount"></param>
        /// <param name="p_IndexOfObjectInList"></param>
        /// <returns></returns>
        public bool CheckValidationOfTags(List<RecordHighlightInfo> p_objRecordHighlightInfo, int p_index, int p_NewLineTagCount, ref int p_IndexOfObjectInList)
        {
            bool blnFlag = true;
            try
            {

                // Finds the first entry whose highlighted tag range, moved right by
                // p_NewLineTagCount characters, contains p_index. It returns false and sets that
                // entry's index. It returns true when no range contains the position, and also
                // after a logged exception.
                for (int i = 0; i < p_objRecordHighlightInfo.Count; i++)
                {
                    // Both ends are inclusive. For example, Start 100, End 140 and a shift of 4
                    // make positions 104 to 144 count as inside.
                    if (p_objRecordHighlightInfo[i].StartHighlightedTagPos + p_NewLineTagCount <= p_index && p_index <= p_objRecordHighlightInfo[i].EndHighlightedTagPos + p_NewLineTagCount)
                    {
                        p_IndexOfObjectInList = i;
                        return false;
                    }
                }

            }
            catch (Exception Ex)
            {
                LogClass.Instance.LogError("SysTabView", "CheckValidationOfTags", Ex);
            }
            return blnFlag;
        }

        /// <summary>
        /// To get offset as hex for the current page
        /// </summary>
        /// <param name="p_iPageNo"></param>
        /// <returns></returns>
        public string GetOffset(int p_iPageNo)
        {
            string strOffset = string.Empty;
            try
            {
                // Formats the value as uppercase hexadecimal with a "0x" prefix; for example, 255
                // gives "0xFF".
                strOffset = string.Format("0x{0:X}", p_iPageNo);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabView", "GetOffset", ex);
                return strOffset;
            }
            return strOffset;
        }

        /// <summary>
        /// To convert string into ascii and hex view
        /// </summary>
        /// <param name="p_objArr"></param>
        /// <returns></returns>
        public string GetStringFromArray(Byte[] p_objArr, ref StringBuilder p_objStringBuilder)
        {
            string Result = string.Empty;
            int retArrCount = -1;
            try
            {
                // The whole chunk is decoded as UTF-8, so a multi-byte sequence gives fewer
                // characters than bytes, and invalid bytes become replacement characters.
                Result = System.Text.Encoding.UTF8.GetString(p_objArr, 0, p_objArr.Length);

                // Line feed, carriage return and NUL are rewritten as two-character escapes, so
                // each of them takes two positions in the text column.
                Result = Result.Replace("\n", "\\n").Replace("\r", "\\r").Replace("\0", "\\0");
                // A result shorter than 32 characters is padded with NUL characters up to 32.
                // PadRight does not cut a longer result. For example, 16 printable ASCII bytes
                // give 16 characters plus 16 padding characters, while 16 NUL bytes already give
                // 32 characters.
                if (!(Result.Length == 32))
                {
                    retArrCount = 32 - Result.Length;
                    Result = Result.PadRight(32, '\0');
                }
                // The line is HTML-encoded so that "<", ">" and "&" in the data cannot break the
                // generated markup. A "<br>" ends each text line, to match the hex column.
                p_objStringBuilder.Append(System.Net.WebUtility.HtmlEncode(Result) + "<br>");

            }
            catch (Exception Ex)
            {
                LogClass.Instance.LogError("SysTabView", "CheckHexLineIsValid", Ex);
            }
            // The returned string is the padded text before HTML encoding.
            return Result;
        }

        /// <summary>
        /// To highlight data
        /// </summary>
        /// <param name="p_iPageNo"></param>
        /// <param name="p_objHexBuilder"></param>
        /// <returns></returns>
        public RecordHighlightInfo GetHighLightedPosition(int p_iPageNo, ref StringBuilder p_objHexBuilder)
        {

            int StartIndex = -1;
            int EndIndex = -1;
            int initialHexViewStringLength = p_objHexBuilder.Length;
            int UnnecessySpacesCountInHex = -1;
            int UnnecessyNewLineTagCountInHex = -1;

            try
            {

                // Highlights are looked up by page number. If the lookup throws, the exception is
                // logged and the page is exported without highlighting.
                List<RecordHighlightInfo> objRecordHighLightInfo = m_objRecordHighLightInfoList[p_iPageNo];
                // The list is sorted in place with the comparison that RecordHighlightInfo
                // supplies, so the stored list keeps the new order.
                objRecordHighLightInfo.Sort(RecordHighlightInfo.SortObjRecordHighlightInfo);
                for (int i = 0; i < objRecordHighLightInfo.Count; i++)
                {
                    // Each hex byte is written as two digits plus "&nbsp;" (8 characters) and each
                    // 16-byte line ends with "<br>" (4 characters), so byte b starts at 8*b +
                    // 4*(b/16) in the untouched string. For example, line 1, column 3 is b = 19,
                    // giving 152 + 4 = 156.
                    StartIndex = objRecordHighLightInfo[i].StartLineNo * 16 + objRecordHighLightInfo[i].StartColumnNo;
                    EndIndex = objRecordHighLightInfo[i].EndLineNo * 16 + objRecordHighLightInfo[i].EndColumnNo;
                    // Doubling first means StartIndex/2 is the byte index and StartIndex/32 is the
                    // line number, which the next two lines turn into the "&nbsp;" and "<br>"
                    // lengths.
                    StartIndex *= 2;
                    UnnecessySpacesCountInHex = (StartIndex / 2) * 6;
                    UnnecessyNewLineTagCountInHex = (StartIndex / 32) * 4;
                    // The last term adds the length of every tag inserted in earlier iterations
                    // and in this one, so the byte position is turned into a position in the
                    // string as it has grown so far.
                    StartIndex = StartIndex + UnnecessySpacesCountInHex + UnnecessyNewLineTagCountInHex + (p_objHexBuilder.Length - initialHexViewStringLength);
                    String objStartTag = "<span style= \"background-color: " + objRecordHighLightInfo[i].ColorCode + "\">";
                    // The colour comes from the entry's ColorCode and is placed inside an inline
                    // background-color style.
                    p_objHexBuilder.Insert(StartIndex, objStartTag);

                    EndIndex *= 2;
                    UnnecessySpacesCountInHex = (EndIndex / 2) * 6;
                    UnnecessyNewLineTagCountInHex = (EndIndex / 32) * 4;
                    // The closing tag goes where the byte numbered EndLineNo*16+EndColumnNo
                    // starts. On the first entry the growth term already includes the opening tag
                    // just inserted. Later entries add 2 more characters.
                    if (i == 0)
                        EndIndex = EndIndex + UnnecessySpacesCountInHex + UnnecessyNewLineTagCountInHex + (p_objHexBuilder.Length - initialHexViewStringLength);
                    else
                        EndIndex = EndIndex + UnnecessySpacesCountInHex + UnnecessyNewLineTagCountInHex + (p_objHexBuilder.Length - initialHexViewStringLength) + 2;
                    // If a computed position goes past the end of the builder, Insert throws. The
                    // exception is logged and any tags already inserted stay in the builder.
                    p_objHexBuilder.Insert(EndIndex, "</span>");
                }


            }
            catch (Exception Ex)
            {
                LogClass.Instance.LogError("SysTabView", "GetHighLightedPosition", Ex);
            }
            // The result is always null. The real output is the changed builder passed by
            // reference.
            return null;
        }

        /// <summary>
        /// To add new line char
        /// </summary>
        public void AddNewLineChar(ref StringBuilder p_objHexBuilder, ref List<RecordHighlightInfo> objRecordHighlightInfo)
        {
            // Walks a hex string with no spaces and puts "<br>" every 32 hex digits. Where a break
            // falls inside a highlighted range, the break is followed by the range's start tag
            // again.
            bool blnFlag = false;
            int p_NewLineTagCount = 0;
            int p_IndexOfObjectInList = -1;
            int currentNewLineTagIndex = -1;
            int StartHighlightedTagPos = -1;
            int EndHighlightedTagPos = -1;
            int DiffenceBetweenTagAndHighlightedDataPos = -1;
            int NewPostion = -1;
            int HexDataLength = p_objHexBuilder.Length;
            int HexViewLengthIfNewLineTagInserted = -1;
            int UnnecessyNewLineTagCountInHex = -1;
            RecordHighlightInfo objRecordHighLightInfoNewLineChar = new RecordHighlightInfo();
            try
            {

                // Scanning starts at 32, the end of the first line of 16 two-digit bytes.
                for (int j = 32; j < p_objHexBuilder.Length; j++)
                {
                    // The growth of the builder since entry is passed as the shift for the stored
                    // tag positions. For example, after one "<br>" the ranges are checked 4
                    // characters further on.
                    HexViewLengthIfNewLineTagInserted = p_objHexBuilder.Length - HexDataLength;
                    blnFlag = CheckValidationOfTags(objRecordHighlightInfo, j, HexViewLengthIfNewLineTagInserted, ref p_IndexOfObjectInList);

                    if (blnFlag)
                    {
                        // After inserting the break, j += 35 plus the loop increment moves 36
                        // positions: past the 4-character tag and the next 32 hex digits.
                        p_objHexBuilder.Insert(j, "<br>");
                        currentNewLineTagIndex = j;
                        p_NewLineTagCount++;
                        j += 35;
                    }
                    else
                    {
                        HexViewLengthIfNewLineTagInserted = p_objHexBuilder.Length - HexDataLength;
                        if (p_objHexBuilder[j] == '<')
                        {
                            while (p_objHexBuilder[j] == '>')
                                j += 1;
                        }
                        // The stored start and end of the enclosing range are moved by the current
                        // growth before the break position inside it is worked out.
                        StartHighlightedTagPos = objRecordHighlightInfo[p_IndexOfObjectInList].StartHighlightedTagPos + HexViewLengthIfNewLineTagInserted;
                        EndHighlightedTagPos = objRecordHighlightInfo[p_IndexOfObjectInList].EndHighlightedTagPos + HexViewLengthIfNewLineTagInserted - 1;
                        DiffenceBetweenTagAndHighlightedDataPos = Math.Abs(StartHighlightedTagPos - (currentNewLineTagIndex + 4));
                        UnnecessyNewLineTagCountInHex = 32 - DiffenceBetweenTagAndHighlightedDataPos;
                        j = StartHighlightedTagPos + objRecordHighlightInfo[p_IndexOfObjectInList].StartTagLeng + UnnecessyNewLineTagCountInHex;
                        // Repeating the range's start tag after the break carries the highlight
                        // onto the next line.
                        p_objHexBuilder.Insert(j, "<br>" + objRecordHighlightInfo[p_IndexOfObjectInList].StartTag);

                        // A new entry records where the continued highlight starts, in unshifted
                        // coordinates (4 is the "<br>" length). It keeps the original end, and is
                        // appended to the list that later checks scan.
                        objRecordHighLightInfoNewLineChar.StartHighlightedTagPos = j + 4 - HexViewLengthIfNewLineTagInserted;
                        objRecordHighLightInfoNewLineChar.EndHighlightedTagPos = objRecordHighlightInfo[p_IndexOfObjectInList].EndHighlightedTagPos;
                        objRecordHighlightInfo.Add(objRecordHighLightInfoNewLineChar);
                        // Skips past the inserted break and repeated tag so that they are not
                        // scanned again.
                        j += ("<br>" + objRecordHighlightInfo[p_IndexOfObjectInList].StartTag).Length;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogClass.Instance.LogError("SysTabView", "CheckHexLineIsValid", Ex);
            }
        }

        /// <summary>
        /// To add space in hex data
        /// </summary>
        /// <param name="p_objHexBuilder"></param>
        public void AddSpacesInString(ref StringBuilder p_objHexBuilder)
        {
            try
            {

                // The loop body and the loop header each advance k, so characters are examined two
                // apart.
                for (int k = 0; k < p_objHexBuilder.Length; k++)
                {
                    // When an examined character is accepted by Char.IsNumber, "&nbsp;" is
                    // inserted before it. Hex letters A to F are not numbers and get nothing.
                    if (Char.IsNumber(p_objHexBuilder[k]))
                    {
                        p_objHexBuilder.Insert(k, "&nbsp;");
                        k++;
                    }
                    else
                    {
                        k++;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogClass.Instance.LogError("SysTabView", "AddSpacesInString", Ex);
            }
        }



        /// <summary>
        /// To get hex data
        /// </summary>
        /// <param name="ba"></param>
        /// <returns></returns>
        public static String ByteArrayToString(byte[] ba)
        {
            StringBuilder hex = null;
            try
            {
                // Each byte becomes "XX&nbsp;", which is 8 characters. The capacity given is only
                // a starting size and does not limit the length.
                hex = new StringBuilder(ba.Length * 2);
                foreach (byte b in ba)
                {
                    // The "&nbsp;" after each byte is the 6 extra characters per byte that
                    // GetHighLightedPosition allows for.
                    hex.AppendFormat("{0:X2}" + "&nbsp;", b);
                }
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabView", "ByteArrayToString", ex);
            }

            // For example, the bytes 0x0A and 0xFF give "0A&nbsp;FF&nbsp;".
            return hex.ToString();
        }



        #endregion

        private void PageNaviagatorHexView_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Swaps in the hover image when the pointer rests on the properties export button,
        /// stretched to fill the button.
        /// </summary>
        private void btnExportProperties_MouseHover(object sender, EventArgs e)
        {
            btnExportProperties.BackgroundImage = Properties.Resources.btttonExportAfter;
            btnExportProperties.BackgroundImageLayout = ImageLayout.Stretch;

        }

        #endregion

        private void btnExportProperties_Click(object sender, EventArgs e)
        {
            string strMessage = string.Empty;
            try
            {
                // The export dialog gets the view DTO, which is where the destination folder used
                // by the export is read from.
                ContextExport objContextExport = new ContextExport(m_objViewDTO);

                if (objContextExport.ShowDialog() == DialogResult.OK)
                {
                    // The properties export runs synchronously on the UI thread, so the flag it
                    // sets is already final when it is checked on the next lines.
                    ExportProperties();
                    strMessage = MessageClass.f_ClassResourceManager.GetString("EXPORT_SUCCESSFULLY", ResourceMapper.APP_LANGUAGE);
                    // The success message appears only when ExportProperties reported no
                    // exception. A failure is logged and shows nothing.
                    if (!m_blnExportFailed)
                        ShowMessage(strMessage);
                }
            }
            catch (Exception Ex)
            {
                LogClass.Instance.LogError("SysTabView", "btnExportProperties_Click", Ex);
            }
        }

        internal void ExportProperties()
        {
            // The flag is reset first so that an earlier failed export cannot hide this one's
            // success message.
            m_blnExportFailed = false;
            try
            {
                // The object currently shown in the property grid is what gets exported.
                ExportPropertyView(propertyGrid1.SelectedObject);
            }
            catch (Exception Ex)
            {
                // Only exceptions that reach this point mark the export as failed.
                m_blnExportFailed = true;
                LogClass.Instance.LogError("SysTabView", "ExportProperties", Ex);
            }
        }

        private void btnExportHex_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception that gets out of ExportHex is logged here.
                ExportHex();
            }
            catch (Exception Ex)
            {
                LogClass.Instance.LogError("SysTabView", "btnExportHex_Click", Ex);
            }
        }

        #region Tabular Export

        /// <summary>
        /// export tabular
        /// </summary>
        /// <param name="p_ExportType"></param>
        private void ExportTabuler(Enumerators.ExportType p_ExportType)
        {
            string strMessage;
            try
            {
                ContextExport objContextExport = new ContextExport(m_objViewDTO);

                if (objContextExport.ShowDialog() == DialogResult.OK)
                {
                    // The chosen type is stored in the DTO before the worker starts, because
                    // ExportActiveRecords reads it from there, not from a parameter.
                    m_objViewDTO.m_objExportViewDTO.m_objExportType = p_ExportType;
                    BackgroundWorker objContextExportWorker = new BackgroundWorker();
                    objContextExportWorker.DoWork += new DoWorkEventHandler(objContextExportWorker_DoWork);
                    objContextExportWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(objContextExportWorker_RunWorkerCompleted);
                    // The worker starts before the modal wait dialog is shown, because ShowDialog
                    // blocks until the completion handler closes it.
                    objContextExportWorker.RunWorkerAsync();

                    m_objSysWaitProgressView = new SysWaitProgressView(m_objViewDTO, m_objNavigator, m_objManager);
                    m_objSysWaitProgressView.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_EXPORTING", ResourceMapper.APP_LANGUAGE);
                    m_objSysWaitProgressView.lblHeader.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_EXPORTING", ResourceMapper.APP_LANGUAGE);
                    m_objSysWaitProgressView.lblMessage.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_EXPORTING", ResourceMapper.APP_LANGUAGE);
                    m_objSysWaitProgressView.ShowDialog();
                }
            }
            catch (Exception Ex)
            {
                LogClass.Instance.LogError("SysTabView", "ExportTabuler", Ex);
            }
        }


        /// <summary>
        /// To export active records in the background
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void objContextExportWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The whole active-record export runs on the worker thread, and its failures are
            // reported through m_blnExportFailed.
            ExportActiveRecords();
        }

        /// <summary>
        /// To close progress view form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void objContextExportWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // exportCompleted is called before the dialog closes and before the success message is
            // decided.
            m_objManager.exportCompleted();
            if (m_objSysWaitProgressView != null)
            {
                m_objSysWaitProgressView.IsStopWorking = true;
                m_objSysWaitProgressView.Close();
            }
            // The success message depends on the flag that ExportActiveRecords set on the worker
            // thread, and this handler runs after that work has finished.
            string strMessage = MessageClass.f_ClassResourceManager.GetString("EXPORT_SUCCESSFULLY", ResourceMapper.APP_LANGUAGE);
            if (!m_blnExportFailed)
                ShowMessage(strMessage);
        }

        /// <summary>
        /// To export tabular view data
        /// </summary>
        internal void ExportActiveRecords()
        {
            Record objRecord = null;
            
            // Reset so that this run alone decides whether the success message appears.
            m_blnExportFailed = false;
            try
            {
                Enumerators.ExportType objExportType;
                // The storage mode is parsed from a string each time. A value that does not parse
                // throws, and the catch below marks the export as failed.
                Enumerators.StorageMode m_objStorageMode = (Enumerators.StorageMode)Enum.Parse(typeof(Enumerators.StorageMode), MessageClass.StorageMode);
                objExportType = m_objViewDTO.m_objExportViewDTO.m_objExportType;
                string strFileName = m_objManager.RemoveInvalidCharsFromFileName(m_objViewDTO.m_objSysTreeViewDTO.m_strNodeName);
                // The file is named after the cleaned node name, with the lower-case export type
                // name as extension. For example, node "messages" with a type named Csv gives
                // "messages.csv".
                string m_strDestPath = m_objViewDTO.m_objExportViewDTO.m_strDestPath + "\\" + strFileName + "." + objExportType.ToString().ToLower();
                // The path returned by getNewFileSequence is the one handed to the writer.
                m_strDestPath = m_objManager.getNewFileSequence(m_strDestPath);
                switch (m_objStorageMode)
                {
                    case Enumerators.StorageMode.DataBase:
                    case Enumerators.StorageMode.Dataset:
                        // DataBase and Dataset modes write every record in the current record list
                        // with one writer, then commit it.
                        m_objManager.InitializeWriterObject(m_strDestPath, objExportType);
                        for (int i = 0; i < m_objViewDTO.m_objRecordList.m_objRecordList.Count; i++)
                        {
                            objRecord = m_objViewDTO.m_objRecordList.m_objRecordList[i];
                            m_objManager.SaveItem(objRecord, objExportType);
                        }
                        m_objManager.CommitWriterObject();
                        break;
                    case Enumerators.StorageMode.ReaderBase:
                        // In ReaderBase mode the writer is tied to the current table's ID, and the
                        // same ID is used when committing.
                        m_objManager.InitializeWriterObject(m_strDestPath, objExportType, m_objViewDTO.m_objSysTreeViewDTO.m_objTable.m_ObjTableID);
                        ExportParams objExportparam = new ExportParams();
                        objExportparam.m_strDestPath = m_strDestPath;
                        objExportparam.m_intExportPercent = 0;
                        // With the tabular checkbox clear, only the records already loaded in the
                        // view are written.
                        if (!chBoxTabuler.Checked)
                        {
                            for (int i = 0; i < m_objViewDTO.m_objRecordList.m_objRecordList.Count; i++)
                            {
                                objRecord = m_objViewDTO.m_objRecordList.m_objRecordList[i];
                                m_objManager.SaveItem(objRecord, objExportType);
                                // For example, record 49 of 200 gives 24.5. Math.Round rounds
                                // halves to even, so the value is 24. Only the final value of 100
                                // is sent through UpdateExportProgress.
                                double Percentage = ((double)i / (double)m_objViewDTO.m_objRecordList.m_objRecordList.Count) * 100;
                                objExportparam.m_intExportPercent = (int)Math.Round(Percentage);
                            }
                            objExportparam.m_intExportPercent = 100;
                            m_objManager.UpdateExportProgress(objExportparam);
                            m_objManager.CommitWriterObject(m_objViewDTO.m_objSysTreeViewDTO.m_objTable.m_ObjTableID);
                            m_objManager.exportCompleted();
                        }
                        else
                        {
                            // With the checkbox set, the manager is switched to export context,
                            // and GetRecordsForExport is asked for the table's active records from
                            // the source file instead of the loaded list.
                            m_objManager.m_RecordContext = Enumerators.RecordContext.Export;
                            DatabaseTable objTable = m_objViewDTO.m_objSysTreeViewDTO.m_objTable;
                            string strFilePath = m_objViewDTO.m_objSysTreeViewDTO.m_objCurrentNodeInfo.m_strFilePath;
                            objExportparam.m_strDestPath = m_strDestPath;

                            objExportparam.m_intExportPercent = 10;

                            m_objManager.GetRecordsForExport(objTable, strFilePath, FileItems.RECORD_TYPE.Active);
                        }

                        break;
                }
            }
            catch (Exception Ex)
            {
                // Any exception, including a storage mode that does not parse, sets the flag, so
                // the completion handler shows no success message.
                m_blnExportFailed = true;
                LogClass.Instance.LogError("SysTabView", "ExportActiveRecords", Ex);
            }
        }

        /// <summary>
        /// To Export Home Statistics Records
        /// </summary>
        internal void ExportHomeStatisticsRecords()
        {
            Record objRecord = null;
            Enumerators.ExportType objExportType;
            string strKeyName = string.Empty;
            ViewDTO.RecordList RecordList = null;
            try
            {
                objExportType = m_objViewDTO.m_objExportViewDTO.m_objExportType;
                // The file name is a new GUID, so each call writes a new file and
                // getNewFileSequence is not needed.
                string m_strDestPath = m_objViewDTO.m_objExportViewDTO.m_strDestPath + "\\" + Guid.NewGuid().ToString() + "." + objExportType.ToString().ToLower();
                m_objManager.InitializeWriterObject(m_strDestPath, objExportType);
                // Records from every list in the dictionary go into the same file, one list after
                // another in dictionary order.
                foreach (KeyValuePair<string, ViewDTO.RecordList> objKVPRecord in m_objViewDTO.m_objSysTreeListViewDTO.m_objDicRecords)
                {
                    strKeyName = objKVPRecord.Key;
                    RecordList = m_objViewDTO.m_objSysTreeListViewDTO.m_objDicRecords[strKeyName];
                    for (int j = 0; j < RecordList.m_objRecordList.Count; j++)
                    {
                        objRecord = RecordList.m_objRecordList[j];
                        m_objManager.SaveItem(objRecord, objExportType);
                    }
                }
                // Committed once after all lists are written. Failures are logged but
                // m_blnExportFailed is left as it was.
                m_objManager.CommitWriterObject();
            }
            catch (Exception Ex)
            {
                LogClass.Instance.LogError("SysTabView", "ExportActiveRecords", Ex);
            }
        }


        #endregion

        #region Export Delete

        /// <summary>
        /// To export deleted items
        /// </summary>
        private void ExportDelete(Enumerators.ExportType p_ExportType)
        {
            string strMessage;
            ContextExport objContextExport = new ContextExport(m_objViewDTO);

            if (objContextExport.ShowDialog() == DialogResult.OK)
            {
                // The export type is stored in the DTO, because ExportDeletedRecords reads it from
                // there.
                m_objViewDTO.m_objExportViewDTO.m_objExportType = p_ExportType;
                // Runs synchronously, so m_blnExportFailed already holds this run's result when it
                // is checked below.
                ExportDeletedRecords();
                strMessage = MessageClass.f_ClassResourceManager.GetString("EXPORT_SUCCESSFULLY", ResourceMapper.APP_LANGUAGE);
                if (!m_blnExportFailed)
                    ShowMessage(strMessage);
            }
        }

        /// <summary>
        /// To export deleted records
        /// </summary>
        internal void ExportDeletedRecords()
        {
            Record objRecord = null;
            SysTreeListView objSysTreeListView = null;
            Queue objQueue = null;
            try
            {
                Enumerators.ExportType objExportType = m_objViewDTO.m_objExportViewDTO.m_objExportType;
                // The flag is reset after the export type is read.
                m_blnExportFailed = false;
                objQueue = new Queue();
                // DataBase and Dataset modes write to this GUID-named file. ReaderBase builds its
                // own path for each list.
                string m_strDestPath = m_objViewDTO.m_objExportViewDTO.m_strDestPath + "\\" + Guid.NewGuid().ToString() + "." + objExportType.ToString().ToLower();
                Enumerators.StorageMode m_objStorageMode = (Enumerators.StorageMode)Enum.Parse(typeof(Enumerators.StorageMode), MessageClass.StorageMode);
                switch (m_objStorageMode)
                {
                    case Enumerators.StorageMode.DataBase:
                    case Enumerators.StorageMode.Dataset:
                        // These modes put the records of every deleted-record list into one file
                        // with one writer.
                        m_objManager.InitializeWriterObject(m_strDestPath, objExportType);
                        foreach (KeyValuePair<string, ViewDTO.RecordList> objKVPRecord in m_objViewDTO.m_objSysTreeListViewDTO.m_objDicRecords)
                        {
                            ViewDTO.RecordList RecordList = objKVPRecord.Value;
                            for (int j = 0; j < RecordList.m_objRecordList.Count; j++)
                            {
                                objRecord = RecordList.m_objRecordList[j];
                                m_objManager.SaveItem(objRecord, objExportType);
                            }
                        }
                        m_objManager.CommitWriterObject();
                        break;
                    case Enumerators.StorageMode.ReaderBase:
                        // ReaderBase writes one file per dictionary key, named from the cleaned
                        // key and passed through getNewFileSequence.
                        foreach (KeyValuePair<string, ViewDTO.RecordList> objKVPRecord in m_objViewDTO.m_objSysTreeListViewDTO.m_objDicRecords)
                        {
                            ViewDTO.RecordList RecordList = objKVPRecord.Value;
                            string strFilekey = m_objManager.RemoveInvalidCharsFromFileName(objKVPRecord.Key);
                            m_strDestPath = m_objViewDTO.m_objExportViewDTO.m_strDestPath + "\\" + strFilekey + "." + objExportType.ToString().ToLower();
                            m_strDestPath = m_objManager.getNewFileSequence(m_strDestPath);
                            // The writer uses the table ID of the list's first record. An empty
                            // list throws here, which stops the loop, leaves the dictionary
                            // uncleared and marks the export as failed.
                            m_objManager.InitializeWriterObject(m_strDestPath, objExportType, RecordList.m_objRecordList[0].m_objRecordID.m_ObjTableID);
                            for (int j = 0; j < RecordList.m_objRecordList.Count; j++)
                            {
                                objRecord = RecordList.m_objRecordList[j];
                                m_objManager.SaveItem(objRecord, objExportType);
                            }
                            // Each list's writer is committed with the same table ID before the
                            // next key is handled.
                            m_objManager.CommitWriterObject(RecordList.m_objRecordList[0].m_objRecordID.m_ObjTableID);
                        }
                        // In ReaderBase mode the dictionary is emptied once every list has been
                        // written, so a second export finds nothing until it is filled again. The
                        // other modes leave the dictionary as it is.
                        m_objViewDTO.m_objSysTreeListViewDTO.m_objDicRecords.Clear();
                        break;
                }
            }
            catch (Exception Ex)
            {
                // Exceptions from any storage mode mark the export as failed, so ExportDelete
                // shows no success message.
                m_blnExportFailed = true;
                LogClass.Instance.LogError("SysTabView", "btnExportDelete_Click", Ex);
            }
        }

        #endregion
    }
}
