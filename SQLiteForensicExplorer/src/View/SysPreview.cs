/*
 * Shows one SQLite column value in a preview window and exports it. SetColumnData writes the bytes
 * to a GUID-named file under PreViewTemp beside the executable and asks FileMarkerIdentifier for a
 * type code. It then picks a media player, an image view or hex only, and records the chosen tab
 * as flags in the shared ViewDTO. Tab clicks update those flags. The save button runs SaveFile on
 * a BackgroundWorker behind a modal wait dialog, which either copies the raw file or goes
 * SaveAsPDF, ParseData, CreatePDF and Merge to build a paged hex dump. SaveFile, ParseData,
 * CreatePDF and Merge store caught exceptions in m_objSaveError, which the completion handler
 * reports instead of success.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using NReco.PdfGenerator;
using iTextSharp.text.pdf;
using iTextSharp.text;

using SQLiteForensicExplorer.Properties;
using SQLiteForensicExplorer.Common;
using DevComponents.DotNetBar.SuperGrid;
using System.Security.Cryptography;
using TaskDialog = System.Windows.Forms.Application;
using DevComponents.DotNetBar;
using HexViewer;

namespace SQLiteForensicExplorer.View
{
    /// <summary>
    /// A DotNetBar Metro form built around a ViewDTO whose m_objSysPreviewDTO holds the tab flags
    /// and file extension. SetColumnData must run before an export, because it sets m_strFilePath,
    /// the extension and the initial flags that the save path reads.
    /// </summary>
    public class SysPreview : DevComponents.DotNetBar.Metro.MetroForm
    {
        #region Private data members decleration

        /// <summary>
        /// Data array of current column in SQLite view
        /// </summary>
        private byte[] m_objColumnData;

        /// <summary>
        /// Temporary file holding the column data
        /// </summary>
        private string m_strFilePath = string.Empty;

        /// <summary>
        /// PreView of image
        /// </summary>
        private ImageView m_objImageView;

        /// <summary>
        /// Media viewer
        /// </summary>
        private MediaView m_objMediaView;

        /// <summary>
        /// Preview DTO
        /// </summary>
        private ViewDTO m_objViewDTO = null;

        /// <summary>
        /// Hex viewer of PreiView.
        /// </summary>
        public SysHexViewer objSysPreviewHexViewer = null;

        /// <summary>
        /// WaitProgresView.
        /// </summary>
        private SysWaitProgressView m_objWaitProgressView = null;

        /// <summary>
        /// Error raised during the last export, or null if it succeeded.
        /// </summary>
        private System.Exception m_objSaveError = null;
        #endregion

        #region Designer members

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel pnlTabView;
        /// <summary>
        /// Tabs are laid out on the right edge, and SelectedTabIndex 0 makes the PreView tab the
        /// current one when the form opens.
        /// </summary>
        private DevComponents.DotNetBar.SuperTabControl PreviewTabControl;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel2;
        private System.Windows.Forms.Panel pnlPreview;
        /// <summary>
        /// SetColumnData hides this tab when neither IsMedia nor IsImage accepts the detected type.
        /// </summary>
        private DevComponents.DotNetBar.SuperTabItem PreViewTabItem;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel3;
        /// <summary>
        /// This browser sits on the ImageView tab, which the designer hides. ImageViewTabItem_Click
        /// is the only method that navigates it.
        /// </summary>
        private System.Windows.Forms.WebBrowser webBrowser;
        private DevComponents.DotNetBar.SuperTabItem ImageViewTabItem;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel1;
        /// <summary>
        /// No method in this class loads data into this viewer.
        /// </summary>
        public HexViewer.SysHexViewer HexViewerOfClmn;
        private DevComponents.DotNetBar.SuperTabItem HexViewTabItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButtonSave;
        private System.Windows.Forms.ToolStripButton toolStripButtonClose;

        #endregion

        #region Constructor

        /// <summary>
        /// PreView for SQLite Viewer.
        /// </summary>
        /// <param name="p_objViewDto">View Dto.</param>
        public SysPreview(ViewDTO p_objViewDTO)
        {
            // ViewDTO is a reference type, since the field starts as null. Flags and the extension
            // written through it are therefore seen by any other holder of the same object.
            m_objViewDTO = p_objViewDTO;
            // This hex viewer is separate from HexViewerOfClmn on the form. SaveAsPDF reads bytes
            // through it.
            objSysPreviewHexViewer = new HexViewer.SysHexViewer();
            // InitializeComponent must run before SetColumnData, because that method adds controls
            // to pnlPreview and may hide PreViewTabItem.
            InitializeComponent();
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Store byte array of hex viewer and create file to view it  as per appropriate viewer needed
        /// </summary>
        /// <param name="p_objByteArr">byte[]</param>
        public void SetColumnData(byte[] p_objByteArr)
        {
            string strFileFormat = string.Empty;
            FileTypeIdentifier.FileMarkerIdentifier objFileMarkerIdentifier = null;
            string tempPath = string.Empty;
            
            try
            {
                // Only a reference is stored. The bytes go to disk a few lines below, and all
                // later work, preview and export alike, reads that file rather than this array.
                m_objColumnData = p_objByteArr;
                objFileMarkerIdentifier = new FileTypeIdentifier.FileMarkerIdentifier();
                // The returned type code drives everything below: the temporary file's extension,
                // the viewer choice through IsMedia and IsImage, and later the save filter built
                // by GetFilter. A code in neither list falls through to the hex-only branch.
                strFileFormat = objFileMarkerIdentifier.GetFileType(m_objColumnData);
                // The folder sits in the executable's startup directory, so the process needs
                // write access there. CreateDirectory runs only when the folder is missing.
                tempPath = System.Windows.Forms.Application.StartupPath + "\\PreViewTemp";
                if (!System.IO.Directory.Exists(tempPath))
                {
                    System.IO.Directory.CreateDirectory(tempPath);
                }
                // The GUID name keeps previews of different cells from overwriting one another.
                m_strFilePath = tempPath + "\\" + System.Guid.NewGuid() + "." + strFileFormat;
                // The extension is stored in the DTO so the save dialog can build its filter
                // later.
                m_objViewDTO.m_objSysPreviewDTO.m_strFileExtension = strFileFormat;
                // The file is written before a viewer is chosen, because MediaView and the image
                // view are given the path, not the bytes.
                System.IO.File.WriteAllBytes(m_strFilePath, m_objColumnData);
                // Media is tested before images. The two lists share no format, so the order only
                // matters if they come to overlap.
                if (IsMedia(strFileFormat))
                {
                    m_objMediaView = new MediaView(m_strFilePath);
                    m_objMediaView.Dock = DockStyle.Fill;
                    // With the preview flag set, a later export copies the raw bytes instead of
                    // writing a PDF. IsHexTabSelected is left as it was.
                    m_objViewDTO.m_objSysPreviewDTO.IsPreviewTabSelected = true;
                    // pnlPreview lives inside the panel attached to PreViewTabItem, so the player
                    // appears on the PreView tab.
                    pnlPreview.Controls.Add(m_objMediaView);
                }
                else if (IsImage(strFileFormat))
                {
                    m_objImageView = new ImageView();
                    m_objImageView.Dock = DockStyle.Fill;
                    m_objViewDTO.m_objSysPreviewDTO.IsPreviewTabSelected = true;
                    pnlPreview.Controls.Add(m_objImageView);
                    // The image view loads the file by navigating its embedded browser to the
                    // path. Every IsImage type takes this route, PDF, PPT, RTF and XLS included.
                    m_objImageView.webBrowser.Navigate(m_strFilePath);
                }
                else
                {
                    // With no viewer for this type, only the hex tab is left and export becomes a
                    // PDF dump.
                    PreViewTabItem.Visible = false;
                    m_objViewDTO.m_objSysPreviewDTO.IsPreviewTabSelected = false;
                    m_objViewDTO.m_objSysPreviewDTO.IsHexTabSelected = true;
                }

            }
            catch (System.Exception ex)
            {
                // Errors are logged and swallowed, so the caller gets no signal. Which fields,
                // flags and controls were set depends on how far the method got before the
                // exception.
                LogClass.Instance.LogError("SysPreview", "SetColumnData", ex);
            }
        }
        #endregion

        #region Private methods
        #region LoadResources
        
        /// <summary>
        /// Apply all string resources as per the language selected.
        /// </summary>
        private void LoadResources()
        {
            // Any exception from the resource lookups is swallowed, and the designer captions
            // "PreView" and "Hex View" then stay in place.
            try
            {
                HexViewTabItem.Text = MessageClass.f_ClassResourceManager.GetString("TAB_HEX", ResourceMapper.APP_LANGUAGE);
                PreViewTabItem.Text = MessageClass.f_ClassResourceManager.GetString("TAB_PREVIEW", ResourceMapper.APP_LANGUAGE);
            }
            catch (System.Exception)
            {
            }
        }
       
        #endregion
        #region IsImage

        /// <summary>
        /// return true if the file format is images.
        /// </summary>
        /// <param name="FileFormat"></param>
        /// <returns></returns>
        private bool IsImage(string FileFormat)
        {
            // The match is exact and case-sensitive, so "jpg" or "Png" would not count as images.
            // A null code reaches default and returns false.
            switch (FileFormat)
            {
                case "BMP":
                case "GIF":
                case "JPG":
                case "PDF":
                case "PNG":
                case "PPT":
                case "RTF":
                case "TIF":
                case "TIFF":
                case "XLS":
                    return true;
                default:
                    return false;
            }
        }
        #endregion
        #region IsMedia

        /// <summary>
        /// Check type of file format medai or not.
        /// </summary>
        /// <param name="p_strFileFormat">Format of file</param>
        /// <returns>True if it is meida file.</returns>
        private bool IsMedia(string p_strFileFormat)
        {
            // Matching works as in IsImage. Every code listed here also has its own case in
            // GetFilter, so media files are offered a type-specific save filter.
            switch (p_strFileFormat)
            {
                case "3GP":
                case "AVI":
                case "FLV":
                case "M4A":
                case "M4V":
                case "MOV":
                case "MP3":
                case "MP4":
                case "WAV":
                case "WMV":
                    return true;
                default:
                    return false;

            }
        }

        #endregion
        #region WindowsMediaPlayer_Enter

        private void WindowsMediaPlayer_Enter(object sender, EventArgs e)
        {
            try
            {

            }
            catch (System.Exception)
            {
            }
        }
        #endregion

        #region ImageViewTabItem_Click

        /// <summary>
        /// Points the ImageView tab's browser at the same temporary file the preview uses. Any
        /// navigation error is swallowed.
        /// </summary>
        private void ImageViewTabItem_Click(object sender, EventArgs e)
        {
            try
            {
                webBrowser.Navigate(m_strFilePath);
            }
            catch (System.Exception)
            {
            }
        }
        #endregion

        #endregion

        #region toolStripButtonSave_Click
        /// <summary>
        /// Export current column data to a file, raw or as PDF of the hex view.
        /// </summary>
        private void toolStripButtonSave_Click(object sender, EventArgs e)
        {
            try
            {
                // A new dialog is created for each click. The filter chosen below only steers the
                // dialog; the user can still type any path.
                SaveFileDialog objSaveFile = new SaveFileDialog();
                // On the hex tab the export is always a PDF. Otherwise the filter follows the
                // detected file type.
                if (m_objViewDTO.m_objSysPreviewDTO.IsHexTabSelected)
                    objSaveFile.Filter = "PDF(*.pdf)|*.pdf";
                else
                    objSaveFile.Filter = GetFilter(m_objViewDTO.m_objSysPreviewDTO.m_strFileExtension);
                // Cancelling the dialog ends the handler with nothing exported and no worker or
                // wait dialog created.
                if (objSaveFile.ShowDialog() == DialogResult.OK)
                {
                    string strPath = objSaveFile.FileName;
                    // Only the two paths cross to the worker. The tab flags are read later, inside
                    // SaveFile, straight from the shared DTO.
                    ExportThreadParam objParam = new ExportThreadParam();
                    objParam.m_strSourceFilePath = m_strFilePath;
                    objParam.m_strDestFilePath = strPath;

                    // A new worker is created per export. DoWork runs off the UI thread, and
                    // RunWorkerCompleted comes back on the UI thread that started it.
                    BackgroundWorker objWorkerForExport = new BackgroundWorker();
                    objWorkerForExport.DoWork +=
                        new DoWorkEventHandler(objWorkerForExport_DoWork);
                    objWorkerForExport.RunWorkerCompleted +=
                        new RunWorkerCompletedEventHandler(objWorkerForExport_RunWorkerCompleted);
                    m_objWaitProgressView = new SysWaitProgressView();
                    m_objWaitProgressView.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_SAVING", ResourceMapper.APP_LANGUAGE);
                    m_objWaitProgressView.lblHeader.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_SAVING", ResourceMapper.APP_LANGUAGE);
                    m_objWaitProgressView.lblMessage.Text = MessageClass.f_ClassResourceManager.GetString("MESSAGE_SAVING", ResourceMapper.APP_LANGUAGE);
                    // The worker is started before the modal wait dialog opens, because ShowDialog
                    // blocks here. The completion handler closes the dialog.
                    m_objSaveError = null;
                    objWorkerForExport.RunWorkerAsync(objParam);
                    // ShowDialog returns only after the completion handler closes the wait view,
                    // so this click handler stays on the stack for the whole export.
                    m_objWaitProgressView.ShowDialog();
                }


            }
            catch (System.Exception ex)
            {
                // Catches failures in showing the dialog or starting the worker. Errors from the
                // export itself arrive through the completion handler instead.
                LogClass.Instance.LogError("SysPreview", "toolStripButtonSave_Click", ex);
            }

        }

        /// <summary>
        /// Runs on the UI thread after the export. The success message is shown only when no
        /// error was recorded during the export.
        /// </summary>
        private void objWorkerForExport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The success text is the default. e.Error is checked first, then m_objSaveError.
                // If several steps failed, the message shown is that of the last exception stored
                // in the field.
                string strMessage = MessageClass.f_ClassResourceManager.GetString("SAVE_SCCESSFULLY", ResourceMapper.APP_LANGUAGE);
                if (e.Error != null)
                    strMessage = e.Error.Message;
                else if (m_objSaveError != null)
                    strMessage = m_objSaveError.Message;
               

                // The result box is modal on top of the wait dialog, so the wait dialog is closed
                // only after the user dismisses the message.
                SysWarningBox objWarningBox = new SysWarningBox(false);
                objWarningBox.lblMessage.Text = strMessage;
                objWarningBox.ShowDialog();
                if (m_objWaitProgressView != null)
                {
                    // IsStopWorking is set before Close.
                    m_objWaitProgressView.IsStopWorking = true;
                    m_objWaitProgressView.Close();
                }

            }
            catch (System.Exception ex)
            {
                LogClass.Instance.LogError("SysPreview", "objWorkerForExport_RunWorkerCompleted", ex);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. It only unpacks the paths and calls SaveFile. Exceptions
        /// that reach this catch are stored in m_objSaveError, not left for e.Error.
        /// </summary>
        private void objWorkerForExport_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The cast matches the ExportThreadParam passed to RunWorkerAsync in the save
                // handler.
                ExportThreadParam objExportParam = (ExportThreadParam)e.Argument;
                SaveFile(objExportParam.m_strSourceFilePath, objExportParam.m_strDestFilePath);
            }
            catch (System.Exception ex)
            {
                m_objSaveError = ex;
                LogClass.Instance.LogError("SysPreview", "objWorkerForExport_DoWork", ex);
            }
        }

        #endregion
        
        #region toolStripButtonClose_Click
        private void toolStripButtonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs once when the form first loads, after the constructor and any SetColumnData call
        /// made before the form is shown.
        /// </summary>
        private void SysPreview_Load(object sender, EventArgs e)
        {
            try
            {
                toolStripButtonClose.Image = Resources.MENU_CLOSE;
                toolStripButtonSave.Image = Resources.Export;
                // Images are set again at load, and tab captions are set from resources in the
                // selected language.
                LoadResources();

            }
            catch (System.Exception)
            {
                // Rethrows unchanged. Unlike the other handlers, a failure here is neither logged
                // nor swallowed. LoadResources catches its own errors, so only the image
                // assignments can reach this point.
                throw;
            }
        }
        #endregion 

        #region GetFilter
        /// <summary>
        /// Get filter based on File Format.
        /// </summary>
        /// <param name="p_strFileFormat"></param>
        /// <returns></returns>
        private string GetFilter(string p_strFileFormat)
        {
            // Starts empty and stays empty only if the switch itself throws. Every code, including
            // unknown ones and null, gets at least the All files entry.
            string filter = string.Empty;
            try
            {
                // Each filter is a description|pattern pair followed by an All files pair, so the
                // detected type is the dialog's first choice. For "MP3" the dialog first offers
                // *.mp3.
                switch (p_strFileFormat)
                {
                    case "3GP":
                        filter = "3gp(*.3gp)|*.3gp|All files (*.*)|*.*";
                        break;
                    case "AVI":
                        filter = "avi(*.avi)|*.avi|All files (*.*)|*.*";
                        break;
                    case "FLV":
                        filter = "flv(*.flv)|*.flv|All files (*.*)|*.*";
                        break;
                    case "M4A":
                        filter = "M4A(*.m4a)|*.m4a|All files (*.*)|*.*";
                        break;
                    case "M4V":
                        filter = "m4v(*.m4v)|*.m4v|All files (*.*)|*.*";
                        break;
                    case "MOV":
                        filter = "MOV(*.mov)|*.mov|All files (*.*)|*.*";
                        break;
                    case "MP3":
                        filter = "mp3(*.mp3)|*.mp3|All files (*.*)|*.*";
                        break;
                    case "MP4":
                        filter = "mp4(*.mp4)|*.mp4|All files (*.*)|*.*";
                        break;
                    case "WAV":
                        filter = "Wav(*.wav)|*.wav|All files (*.*)|*.*";
                        break;
                    case "WMV":
                        filter = "Wmv(*.wmv)|*.wmv|All files (*.*)|*.*";
                        break;
                    case "BMP":
                        filter = "Bmp(*.bmp)|*.bmp|All files (*.*)|*.*";
                        break;
                    case "GIF":
                        filter = "Gif(*.gif)|*.gif|All files (*.*)|*.*";
                        break;
                    // JPG is offered with the .jpeg extension.
                    case "JPG":
                        filter = "jpeg(*.jpeg)|*.jpeg|All files (*.*)|*.*";
                        break;
                    case "PDF":
                        filter = "pdf(*.pdf)|*.pdf|All files (*.*)|*.*";
                        break;
                    case "PNG":
                        filter = "png(*.png)|*.png|All files (*.*)|*.*";
                        break;
                    case "PPT":
                        filter = "ppt(*.ppt)|*.ppt|All files (*.*)|*.*";
                        break;
                    case "RTF":
                        filter = "rtf(*.rtf)|*.rtf|All files (*.*)|*.*";
                        break;
                    case "TIF":
                        filter = "tif(*.tif)|*.tif|All files (*.*)|*.*";
                        break;
                    case "TIFF":
                        filter = "tiff(*.tiff)|*.tiff|All files (*.*)|*.*";
                        break;
                    case "XLS":
                        filter = "xls(*.xls)|*.xls|All files (*.*)|*.*";
                        break;
                    default:
                        // Unknown codes offer only All files, so the user has to type the
                        // extension.
                        filter = "All files (*.*)|*.*";
                        break;

                }
            }
            catch (System.Exception ex)
            {
                LogClass.Instance.LogError("SysPreview", "GetFilter", ex);
            }
            return filter;
        }
        #endregion

        #region SaveFile
        /// <summary>
        /// Runs on the export worker thread. The flags of the current tab decide the output: on the
        /// preview tab the raw bytes are copied, on the hex tab a PDF hex dump is written. If
        /// neither flag is set, nothing is written.
        /// </summary>
        private void SaveFile(string p_strFilePath, string p_strDestPath)
        {
            try
            {
                
                // The preview flag is tested first, so if both flags were true the raw copy would
                // be taken.
                if(m_objViewDTO.m_objSysPreviewDTO.IsPreviewTabSelected)
                {
                    // FileShare.ReadWrite allows the read while the preview control may still hold
                    // the temporary file open.
                    System.IO.BinaryReader lbinaryReader = new System.IO.BinaryReader(new System.IO.FileStream(p_strFilePath, FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite));
                    // The whole temporary file is read into memory and written to the chosen path.
                    // File.WriteAllBytes replaces any existing file there.
                    System.IO.File.WriteAllBytes(p_strDestPath, lbinaryReader.ReadBytes((Int32)lbinaryReader.BaseStream.Length));
                }
                else if(m_objViewDTO.m_objSysPreviewDTO.IsHexTabSelected)
                {
                    // Only the path is passed on. SaveAsPDF reads the bytes from disk again rather
                    // than using m_objColumnData.
                    SaveAsPDF(p_strFilePath, p_strDestPath);
                }
            }
            catch (System.Exception ex)
            {
                m_objSaveError = ex;
                LogClass.Instance.LogError("SysPreview", "HexViewTabItem_Click", ex);
            }
        }
        /// <summary>
        /// Reads the whole temporary file through the hex viewer in one call, from offset 0 for its
        /// full length, then renders it.
        /// </summary>
        private void SaveAsPDF(string p_strFilePath, string p_strDestPath)
        {
            int offset = 0;
            // CreateDirectory does nothing when the folder exists. ParseData and CreatePDF write
            // their chunk PDFs and HTML files into this folder.
            Directory.CreateDirectory(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Temp");
            FileInfo objFileInfo = new FileInfo(p_strFilePath);
            long size = objFileInfo.Length;
            int hi = (Int32)size;
            // Asks the hex viewer for hi - offset bytes starting at offset, which with offset 0 is
            // the whole file. For a 40-byte file this is GetByteProvider(0, 40, path).
            byte[] p_objData = objSysPreviewHexViewer.GetByteProvider(offset, hi - offset, p_strFilePath);
            // The file is held in memory as one array for the rest of the conversion.
            ParseData(p_objData, p_strDestPath);
            offset = hi;
        }
        /// <summary>
        /// Renders the bytes as a hex dump in PDF form: one row per 16 bytes, hex on the left and
        /// decoded text on the right. Rows are cut into chunks, each chunk becomes its own PDF
        /// under the "Temp" folder beside the assembly, and the chunks are merged into the
        /// destination and then deleted. Any exception is logged, not rethrown.
        /// </summary>
        private void ParseData(byte[] p_objHexData, string p_strDestPath)
        {
            byte[] line = null;
            int count = -1;
            List<string> Files = new List<string>();
            // The hex and text builders each collect one row per 16-byte line of the current
            // chunk. The HTML builder holds only the page being converted.
            StringBuilder objStringBuilderHex = new StringBuilder();
            StringBuilder objStringBuilderText = new StringBuilder();
            StringBuilder objStringBuilderHtml = new StringBuilder();
            try
            {

                // The step is the length of the line just copied, which is assigned in the body
                // before the increment runs. Every step is 16 except the last, which takes the
                // remainder. For 40 bytes the lines are 16, 16 and 8. For empty input the body
                // never runs, so line is never read.
                for (int i = 0; i < p_objHexData.Length; i += line.Length)
                {
                    // count is the zero-based index of the current line, so it starts at -1.
                    count++;
                    // A remainder under 16 gives a short final line. At i = 32 of a 40-byte array,
                    // 8 bytes remain, so line gets 8 bytes and the next step ends the loop.
                    if (16 > (p_objHexData.Length - i))
                        line = new byte[p_objHexData.Length - i];
                    else
                        line = new byte[16];
                    Array.Copy(p_objHexData, i, line, 0, line.Length);
                    string strHex = ByteArrayToString(line);
                    // GetStringFromArray appends the text row into objStringBuilderText itself
                    // through the ref parameter.
                    string strText = GetStringFromArray(line, ref objStringBuilderText);
                    // Appends the matching hex row. One row in each builder per line keeps the two
                    // columns level.
                    ConvertStringInHtml(strHex, ref objStringBuilderHex);
                    // The chunk is written after the current line has been appended. With count
                    // starting at 0, the first chunk holds 114001 lines (1,824,016 bytes) and each
                    // later chunk holds 114000 lines.
                    if ((count % 114000) == 0 && count > 0)
                    {
                        // GetHtml wraps both builders as they stand, so the page holds every row
                        // added since the last chunk, the current line included.
                        string HTMLString = GetHtml(objStringBuilderHex, objStringBuilderText);

                        // The builder was emptied after the last chunk, so this insert makes the
                        // table the whole document.
                        objStringBuilderHtml.Insert(0, HTMLString);
                        // SaveAsPDF creates the "Temp" folder next to the assembly.
                        string file = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Temp\\" + Guid.NewGuid().ToString() + ".pdf";
                        // CreatePDF catches its own errors. A failed chunk is recorded in
                        // m_objSaveError, but the loop goes on and the chunk's path is still added
                        // to Files.
                        CreatePDF(objStringBuilderHtml, file);
                        Files.Add(file);
                        // Setting Length to 0 empties the builders for the next chunk. It keeps
                        // their buffers instead of allocating new ones.
                        objStringBuilderHex.Length = 0;
                        objStringBuilderText.Length = 0;
                        objStringBuilderHtml.Length = 0;
                    }
                }
                // Writes the remaining lines. This always adds at least one file, so empty input
                // still gives a PDF holding an empty table.
                string HTMLString1 = GetHtml(objStringBuilderHex, objStringBuilderText);

                objStringBuilderHtml.Insert(0, HTMLString1);
                string file1 = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Temp\\" + Guid.NewGuid().ToString() + ".pdf";
                // Same steps as a chunk inside the loop, for whatever rows remain. For 40 bytes no
                // chunk is written in the loop, so this single file holds all three rows.
                CreatePDF(objStringBuilderHtml, file1);
                Files.Add(file1);

                // Files are merged in list order, which is the order of the byte offsets.
                Merge(Files, p_strDestPath);
                // The chunk PDFs are removed only after Merge returns. Merge catches its own
                // errors, so deletion runs even when the merge failed.
                foreach (string objFile in Files)
                {                    
                    File.Delete(objFile);
                }
            }
            catch (System.Exception ex)
            {
                m_objSaveError = ex;
                LogClass.Instance.LogError("SysPreview", "ParseData", ex);
            }
        }
        /// <summary>
        /// Appends every page of each input PDF, in list order, into a new file at OutFile. An
        /// existing file at that path is overwritten. Errors are logged as message and stack trace.
        /// </summary>
        public void Merge(List<string> InFiles, String OutFile)
        {
            try
            {
                using (FileStream stream = new FileStream(OutFile, FileMode.Create))
                {
                    using (Document doc = new Document())
                    {
                        // PdfCopy writes whole imported pages into the output stream instead of
                        // laying out content again.
                        using (PdfCopy pdf = new PdfCopy(doc, stream))
                        {
                            // The document must be opened before the copier can add pages.
                            doc.Open();


                            PdfReader reader = null;
                            PdfImportedPage page = null;

                            // ParseData always passes at least one file, in byte-offset order.
                            InFiles.ForEach(file =>
                            {
                                reader = new PdfReader(file);
                                // iTextSharp page numbers are 1-based, hence i + 1.
                                for (int i = 0; i < reader.NumberOfPages; i++)
                                {
                                    page = pdf.GetImportedPage(reader, i + 1);
                                    pdf.AddPage(page);
                                }

                                // The reader is freed from the copier before it is closed, so each
                                // input file is released before the next one is opened.
                                pdf.FreeReader(reader);
                                reader.Close();
                                reader = null;
                            });
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                m_objSaveError = ex;
                // The message and the stack trace go to the log as two separate entries.
                LogClass.Instance.LogError("SysPreview", "Merge", ex.Message);
                LogClass.Instance.LogError("SysPreview", "Merge", ex.StackTrace);
            }
        }
        /// <summary>
        /// Builds a page with a two-column table in a monospace font: hex rows on the left, text
        /// rows on the right. The columns line up only because both builders hold the same number
        /// of "&lt;br&gt;" rows.
        /// </summary>
        private static string GetHtml(StringBuilder objStrHexBuilder, StringBuilder objstrTextBuilder)
        {
            // Both builders are inserted as raw HTML. Text rows therefore have to arrive already
            // HTML-encoded, as GetStringFromArray makes them, while hex rows hold only hex digits
            // and &nbsp;.
            string strHtmlstart = "<html>" +
                                    "<head>" +
                                    "<font face=" + "\"" + "Lucida Console" + "\"" + ">" +
                                        "<table style=" + "\"" + "width:100" + "\"" + " cellspacing=" + "\"" + "20" + "\"" + ">" +
                                         "<tr>" +
                                        "<td>" + objStrHexBuilder + "</td>" +
                                        "<td>" + objstrTextBuilder + "</td>" +
                                        "</tr>" +
                                        "</table>" +
                                        "</font>" +
                                    "</head>" +
                                    "</html>";
            return strHtmlstart;
        }
        /// <summary>
        /// Converts one HTML page to PDF with NReco's HtmlToPdfConverter and writes the bytes to
        /// p_strDestPath. A failure is stored in m_objSaveError and logged, not rethrown, so
        /// ParseData carries on with the next chunk.
        /// </summary>
        private void CreatePDF(StringBuilder objStrHTMLBuilder, string p_strDestPath)
        {
            string strTempFilePath = String.Empty;
            HtmlToPdfConverter htmlToPdf = new HtmlToPdfConverter();
            
            try
            {
               
                // The HTML goes through a temporary file because the converter is given a file
                // path. The temporary file is deleted once the PDF bytes are in memory.
                strTempFilePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Temp\\" + Guid.NewGuid().ToString() + ".html";
                File.WriteAllText(strTempFilePath, objStrHTMLBuilder.ToString());
                var pdfBytes = htmlToPdf.GeneratePdfFromFile(strTempFilePath, null);
                File.Delete(strTempFilePath);
                // The path is a fresh GUID name, so Append creates a new file here rather than
                // adding to an old one.
                FileStream objStreamToWrite = new FileStream(p_strDestPath, FileMode.Append, FileAccess.Write, FileShare.Write);
                objStreamToWrite.Write(pdfBytes, 0, pdfBytes.Length);
                objStreamToWrite.Close();
            }
            catch (System.Exception ex)
            {
                m_objSaveError = ex;
                LogClass.Instance.LogError("SysPreview", "CreatePDF", ex);
            }

        }

        /// <summary>
        /// Formats each byte as two uppercase hex digits followed by a non-breaking space. For
        /// example, {0x0A, 0xFF} gives "0A&amp;nbsp;FF&amp;nbsp;". The capacity is only a starting
        /// size; the builder grows as needed.
        /// </summary>
        public static string ByteArrayToString(byte[] ba)
        {
            StringBuilder hex = null;
            try
            {
                hex = new StringBuilder(ba.Length * 2);

                // Each byte adds 8 characters, two digits plus the six of "&nbsp;". A full 16-byte
                // line therefore gives a 128-character hex row.
                foreach (byte b in ba)
                    hex.AppendFormat("{0:X2}&nbsp;", b);
            }
            catch (System.Exception ex)
            {
                LogClass.Instance.LogError("SysPreview", "ByteArrayToString", ex);
            }
            return hex.ToString();
        }
        /// <summary>
        /// Decodes one line as UTF-8 and appends it, HTML-encoded and ending in "&lt;br&gt;", to
        /// the text column. The string returned does not carry the encoding or the "&lt;br&gt;". A
        /// multi-byte character split across two 16-byte lines decodes as replacement characters on
        /// both lines.
        /// </summary>
        public string GetStringFromArray(byte[] p_objArr, ref StringBuilder p_objStringBuilder)
        {
            string strFromBytes = String.Empty;
            try
            {
                
                // Encoding.UTF8 replaces invalid sequences with U+FFFD instead of throwing. A line
                // can decode to fewer than 16 characters: the bytes C3 A9 give the single
                // character é.
                strFromBytes = Encoding.UTF8.GetString(p_objArr, 0, p_objArr.Length);
                // Control characters are written out as escape text so each 16-byte line stays one
                // row, level with its hex row.
                strFromBytes = strFromBytes.Replace("\n", "\\n").Replace("\r", "\\r").Replace("\0", "\\0");
                // HtmlEncode turns <, > and & into entities, so bytes that look like markup cannot
                // break the table.
                p_objStringBuilder.Append(System.Net.WebUtility.HtmlEncode(strFromBytes) + "<br>");
               
            }
            catch (System.Exception ex)
            {
                LogClass.Instance.LogError("SysPreview", "CheckHexLineIsValid", ex);
            }
            return strFromBytes;
        }
        /// <summary>
        /// Adds one hex row. The "&lt;br&gt;" keeps it level with the matching text row.
        /// </summary>
        public void ConvertStringInHtml(string p_strHexInput, ref StringBuilder p_objStringBuilder)
        {
            try
            {             
                // No encoding is applied here, because the input is already markup built by
                // ByteArrayToString.
                p_objStringBuilder.Append(p_strHexInput+"<br>");
               
            }
            catch (System.Exception ex)
            {
                LogClass.Instance.LogError("SysPreview", "ConvertStringInHtml", ex);
            }
        }
        #endregion

        #region ImageViewTabItem_Click
        /// <summary>
        /// Attached to the ImageView tab's Click in InitializeComponent. It changes neither export
        /// flag, so whichever flags were last set stay in effect.
        /// </summary>
        private void ImageViewTabItem_Click_1(object sender, EventArgs e)
        {
            try
            {
                
            }
            catch (System.Exception ex)
            {
                LogClass.Instance.LogError("SysPreview", "HexViewTabItem_Click", ex);
            }
        }
        #endregion

        #region HexViewTabItem_Click

        /// <summary>
        /// Marks the hex tab as current for export and stops any playing media, so it does not keep
        /// playing behind the hex view.
        /// </summary>
        private void HexViewTabItem_Click(object sender, EventArgs e)
        {
            try
            {
                m_objViewDTO.m_objSysPreviewDTO.IsPreviewTabSelected = false;
                m_objViewDTO.m_objSysPreviewDTO.IsHexTabSelected = true;
                if (m_objMediaView != null)
                {
                    // A media view exists only when SetColumnData took the media branch. For
                    // images or hex-only data nothing is stopped.
                    m_objMediaView.StopMediaFile();
                }

            }
            catch (System.Exception ex)
            {
                LogClass.Instance.LogError("SysPreview", "HexViewTabItem_Click", ex);
            }
        }
        #endregion

        #region PreViewTabItem_Click

        /// <summary>
        /// Marks the preview tab as current, so export copies the raw bytes.
        /// </summary>
        private void PreViewTabItem_Click_1(object sender, EventArgs e)
        {
            try
            {
                // Setting both flags keeps them mutually exclusive, so SaveFile takes the raw-copy
                // branch after this click.
                m_objViewDTO.m_objSysPreviewDTO.IsPreviewTabSelected = true;
                m_objViewDTO.m_objSysPreviewDTO.IsHexTabSelected = false;
            }
            catch (System.Exception ex)
            {
                LogClass.Instance.LogError("SysPreview", "PreViewTabItem_Click_1", ex);
            }
        }

        #endregion
        #region pnlPreview_Paint

        private void pnlPreview_Paint(object sender, PaintEventArgs e)
        {

        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is released here. base.Dispose disposes the child
            // controls through the form's control tree.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a two-row table: a 35-pixel toolbar row above a panel filled by the tab control.
        /// The PreView, Hex View and hidden ImageView tabs each own a panel. PreView and Hex View
        /// clicks go to the handlers that set the export flags, the toolbar buttons go to save and
        /// close, and Load goes to SysPreview_Load.
        /// </summary>
        private void InitializeComponent()
        {
            DevComponents.DotNetBar.Rendering.SuperTabItemColorTable superTabItemColorTable1 = new DevComponents.DotNetBar.Rendering.SuperTabItemColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabColorStates superTabColorStates1 = new DevComponents.DotNetBar.Rendering.SuperTabColorStates();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable superTabItemStateColorTable1 = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable superTabLinearGradientColorTable1 = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemColorTable superTabItemColorTable2 = new DevComponents.DotNetBar.Rendering.SuperTabItemColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabColorStates superTabColorStates2 = new DevComponents.DotNetBar.Rendering.SuperTabColorStates();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable superTabItemStateColorTable2 = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable superTabLinearGradientColorTable2 = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable superTabItemStateColorTable3 = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable superTabLinearGradientColorTable3 = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable superTabItemStateColorTable4 = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable superTabLinearGradientColorTable4 = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable superTabItemStateColorTable5 = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable superTabLinearGradientColorTable5 = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemColorTable superTabItemColorTable3 = new DevComponents.DotNetBar.Rendering.SuperTabItemColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabColorStates superTabColorStates3 = new DevComponents.DotNetBar.Rendering.SuperTabColorStates();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable superTabItemStateColorTable6 = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable superTabLinearGradientColorTable6 = new DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SysPreview));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlTabView = new System.Windows.Forms.Panel();
            this.PreviewTabControl = new DevComponents.DotNetBar.SuperTabControl();
            this.superTabControlPanel2 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.pnlPreview = new System.Windows.Forms.Panel();
            this.PreViewTabItem = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel1 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.HexViewerOfClmn = new HexViewer.SysHexViewer();
            this.HexViewTabItem = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel3 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.ImageViewTabItem = new DevComponents.DotNetBar.SuperTabItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonClose = new System.Windows.Forms.ToolStripButton();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlTabView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PreviewTabControl)).BeginInit();
            this.PreviewTabControl.SuspendLayout();
            this.superTabControlPanel2.SuspendLayout();
            this.superTabControlPanel1.SuspendLayout();
            this.superTabControlPanel3.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.pnlTabView, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.toolStrip1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1213, 714);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // pnlTabView
            // 
            this.pnlTabView.Controls.Add(this.PreviewTabControl);
            this.pnlTabView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTabView.Location = new System.Drawing.Point(0, 35);
            this.pnlTabView.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTabView.Name = "pnlTabView";
            this.pnlTabView.Size = new System.Drawing.Size(1213, 679);
            this.pnlTabView.TabIndex = 0;
            // 
            // PreviewTabControl
            // 
            this.PreviewTabControl.BackColor = System.Drawing.Color.White;
            this.PreviewTabControl.ControlBox.CloseBox.Name = "";
            this.PreviewTabControl.ControlBox.MenuBox.Name = "";
            this.PreviewTabControl.ControlBox.Name = "";
            this.PreviewTabControl.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.PreviewTabControl.ControlBox.MenuBox,
            this.PreviewTabControl.ControlBox.CloseBox});
            this.PreviewTabControl.Controls.Add(this.superTabControlPanel2);
            this.PreviewTabControl.Controls.Add(this.superTabControlPanel1);
            this.PreviewTabControl.Controls.Add(this.superTabControlPanel3);
            this.PreviewTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PreviewTabControl.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.PreviewTabControl.ForeColor = System.Drawing.Color.Black;
            this.PreviewTabControl.Location = new System.Drawing.Point(0, 0);
            this.PreviewTabControl.Margin = new System.Windows.Forms.Padding(0);
            this.PreviewTabControl.Name = "PreviewTabControl";
            this.PreviewTabControl.ReorderTabsEnabled = false;
            this.PreviewTabControl.SelectedTabFont = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.PreviewTabControl.SelectedTabIndex = 0;
            this.PreviewTabControl.Size = new System.Drawing.Size(1213, 679);
            this.PreviewTabControl.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Right;
            this.PreviewTabControl.TabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.PreviewTabControl.TabIndex = 1;
            this.PreviewTabControl.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.PreViewTabItem,
            this.HexViewTabItem,
            this.ImageViewTabItem});
            this.PreviewTabControl.Text = "superTabControl1";
            // 
            // superTabControlPanel2
            // 
            this.superTabControlPanel2.Controls.Add(this.pnlPreview);
            this.superTabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel2.Location = new System.Drawing.Point(0, 0);
            this.superTabControlPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.superTabControlPanel2.Name = "superTabControlPanel2";
            this.superTabControlPanel2.Size = new System.Drawing.Size(1213, 649);
            this.superTabControlPanel2.TabIndex = 0;
            this.superTabControlPanel2.TabItem = this.PreViewTabItem;
            // 
            // pnlPreview
            // 
            this.pnlPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPreview.Location = new System.Drawing.Point(0, 0);
            this.pnlPreview.Name = "pnlPreview";
            this.pnlPreview.Size = new System.Drawing.Size(1213, 649);
            this.pnlPreview.TabIndex = 0;
            this.pnlPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlPreview_Paint);
            // 
            // PreViewTabItem
            // 
            this.PreViewTabItem.AttachedControl = this.superTabControlPanel2;
            this.PreViewTabItem.GlobalItem = false;
            this.PreViewTabItem.Name = "PreViewTabItem";
            superTabLinearGradientColorTable1.Colors = new System.Drawing.Color[] {
            System.Drawing.Color.FromArgb(1, 168, 236)};
            superTabItemStateColorTable1.Background = superTabLinearGradientColorTable1;
            superTabItemStateColorTable1.InnerBorder = System.Drawing.Color.FromArgb(1, 168, 236);
            superTabItemStateColorTable1.OuterBorder = System.Drawing.Color.FromArgb(1, 168, 236);
            superTabItemStateColorTable1.Text = System.Drawing.Color.White;
            superTabColorStates1.Selected = superTabItemStateColorTable1;
            superTabItemColorTable1.Default = superTabColorStates1;
            this.PreViewTabItem.TabColor = superTabItemColorTable1;
            this.PreViewTabItem.Text = "PreView";
            this.PreViewTabItem.Click += new System.EventHandler(this.PreViewTabItem_Click_1);
            // 
            // superTabControlPanel1
            // 
            this.superTabControlPanel1.Controls.Add(this.HexViewerOfClmn);
            this.superTabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel1.Location = new System.Drawing.Point(0, 0);
            this.superTabControlPanel1.Name = "superTabControlPanel1";
            this.superTabControlPanel1.Size = new System.Drawing.Size(1213, 649);
            this.superTabControlPanel1.TabIndex = 1;
            this.superTabControlPanel1.TabItem = this.HexViewTabItem;
            // 
            // HexViewerOfClmn
            // 
            this.HexViewerOfClmn.AutoSize = true;
            this.HexViewerOfClmn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HexViewerOfClmn.Location = new System.Drawing.Point(0, 0);
            this.HexViewerOfClmn.Margin = new System.Windows.Forms.Padding(0);
            this.HexViewerOfClmn.Name = "HexViewerOfClmn";
            this.HexViewerOfClmn.Size = new System.Drawing.Size(1213, 649);
            this.HexViewerOfClmn.TabIndex = 0;
            // 
            // HexViewTabItem
            // 
            this.HexViewTabItem.AttachedControl = this.superTabControlPanel1;
            this.HexViewTabItem.GlobalItem = false;
            this.HexViewTabItem.Name = "HexViewTabItem";
            superTabLinearGradientColorTable2.AdaptiveGradient = true;
            superTabLinearGradientColorTable2.Colors = new System.Drawing.Color[] {
            System.Drawing.Color.FromArgb(238, 238, 238)};
            superTabItemStateColorTable2.Background = superTabLinearGradientColorTable2;
            superTabItemStateColorTable2.CloseMarker = System.Drawing.Color.CornflowerBlue;
            superTabItemStateColorTable2.InnerBorder = System.Drawing.Color.FromArgb(238, 238, 238);
            superTabItemStateColorTable2.OuterBorder = System.Drawing.Color.FromArgb(183, 183, 183);
            superTabColorStates2.Disabled = superTabItemStateColorTable2;
            superTabLinearGradientColorTable3.AdaptiveGradient = true;
            superTabLinearGradientColorTable3.Colors = new System.Drawing.Color[] {
            System.Drawing.Color.FromArgb(201, 201, 201)};
            superTabItemStateColorTable3.Background = superTabLinearGradientColorTable3;
            superTabItemStateColorTable3.InnerBorder = System.Drawing.Color.FromArgb(201, 201, 201);
            superTabItemStateColorTable3.OuterBorder = System.Drawing.Color.FromArgb(183, 183, 183);
            superTabColorStates2.MouseOver = superTabItemStateColorTable3;
            superTabLinearGradientColorTable4.AdaptiveGradient = true;
            superTabLinearGradientColorTable4.Colors = new System.Drawing.Color[] {
            System.Drawing.Color.FromArgb(238, 238, 238)};
            superTabItemStateColorTable4.Background = superTabLinearGradientColorTable4;
            superTabItemStateColorTable4.CloseMarker = System.Drawing.Color.FromArgb(238, 238, 238);
            superTabItemStateColorTable4.InnerBorder = System.Drawing.Color.FromArgb(238, 238, 238);
            superTabItemStateColorTable4.OuterBorder = System.Drawing.Color.FromArgb(183, 183, 183);
            superTabColorStates2.Normal = superTabItemStateColorTable4;
            superTabLinearGradientColorTable5.AdaptiveGradient = true;
            superTabLinearGradientColorTable5.Colors = new System.Drawing.Color[] {
            System.Drawing.Color.FromArgb(1, 168, 236)};
            superTabItemStateColorTable5.Background = superTabLinearGradientColorTable5;
            superTabItemStateColorTable5.CloseMarker = System.Drawing.Color.FromArgb(238, 238, 238);
            superTabItemStateColorTable5.InnerBorder = System.Drawing.Color.FromArgb(1, 168, 236);
            superTabItemStateColorTable5.OuterBorder = System.Drawing.Color.FromArgb(1, 168, 236);
            superTabItemStateColorTable5.Text = System.Drawing.Color.White;
            superTabColorStates2.Selected = superTabItemStateColorTable5;
            superTabItemColorTable2.Default = superTabColorStates2;
            this.HexViewTabItem.TabColor = superTabItemColorTable2;
            this.HexViewTabItem.Text = "Hex View";
            this.HexViewTabItem.Click += new System.EventHandler(this.HexViewTabItem_Click);
            // 
            // superTabControlPanel3
            // 
            this.superTabControlPanel3.Controls.Add(this.webBrowser);
            this.superTabControlPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel3.Location = new System.Drawing.Point(0, 0);
            this.superTabControlPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.superTabControlPanel3.Name = "superTabControlPanel3";
            this.superTabControlPanel3.Size = new System.Drawing.Size(1213, 649);
            this.superTabControlPanel3.TabIndex = 0;
            this.superTabControlPanel3.TabItem = this.ImageViewTabItem;
            // 
            // webBrowser
            // 
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.Location = new System.Drawing.Point(0, 0);
            this.webBrowser.Margin = new System.Windows.Forms.Padding(0);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new System.Drawing.Size(1213, 649);
            this.webBrowser.TabIndex = 0;
            // 
            // ImageViewTabItem
            // 
            this.ImageViewTabItem.AttachedControl = this.superTabControlPanel3;
            this.ImageViewTabItem.GlobalItem = false;
            this.ImageViewTabItem.Name = "ImageViewTabItem";
            superTabLinearGradientColorTable6.Colors = new System.Drawing.Color[] {
            System.Drawing.Color.FromArgb(1, 168, 236)};
            superTabItemStateColorTable6.Background = superTabLinearGradientColorTable6;
            superTabItemStateColorTable6.InnerBorder = System.Drawing.Color.FromArgb(1, 168, 236);
            superTabItemStateColorTable6.OuterBorder = System.Drawing.Color.FromArgb(1, 168, 236);
            superTabItemStateColorTable6.Text = System.Drawing.Color.White;
            superTabColorStates3.Selected = superTabItemStateColorTable6;
            superTabItemColorTable3.Default = superTabColorStates3;
            this.ImageViewTabItem.TabColor = superTabItemColorTable3;
            this.ImageViewTabItem.Text = "ImageView";
            this.ImageViewTabItem.Visible = false;
            this.ImageViewTabItem.Click += new System.EventHandler(this.ImageViewTabItem_Click_1);
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.Transparent;
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonSave,
            this.toolStripButtonClose});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new System.Drawing.Size(1213, 35);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButtonSave
            // 
            this.toolStripButtonSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSave.Image = Resources.Export;
            this.toolStripButtonSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSave.Name = "toolStripButtonSave";
            this.toolStripButtonSave.Size = new System.Drawing.Size(23, 32);
            this.toolStripButtonSave.Text = "Save";
            this.toolStripButtonSave.Click += new System.EventHandler(this.toolStripButtonSave_Click);
            // 
            // toolStripButtonClose
            // 
            this.toolStripButtonClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonClose.Image = Resources.MENU_CLOSE;
            this.toolStripButtonClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonClose.Name = "toolStripButtonClose";
            this.toolStripButtonClose.Size = new System.Drawing.Size(23, 32);
            this.toolStripButtonClose.Text = "Close";
            this.toolStripButtonClose.Click += new System.EventHandler(this.toolStripButtonClose_Click);
            // 
            // SysPreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1213, 714);
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SysPreview";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PrinoVex SQLite Viewer";
            this.Load += new System.EventHandler(this.SysPreview_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.pnlTabView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PreviewTabControl)).EndInit();
            this.PreviewTabControl.ResumeLayout(false);
            this.superTabControlPanel2.ResumeLayout(false);
            this.superTabControlPanel1.ResumeLayout(false);
            this.superTabControlPanel1.PerformLayout();
            this.superTabControlPanel3.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
