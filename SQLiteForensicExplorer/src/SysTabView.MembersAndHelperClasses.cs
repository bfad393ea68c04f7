/*
 * Declares the SysTabView control's tab and column enums and its callback delegate types, the
 * members that show or hide its tabs, and its back-button handler, plus small data holders used
 * alongside the control. setTabVisibility toggles the deleted, hex and tabular tabs together,
 * while the two single-tab setters change one tab each. The back button clears search info on the
 * manager first and then asks the presenter to switch views. The helper classes carry page
 * properties for display, record offsets, highlight positions with a line-then-column ordering,
 * and parameter bundles whose constructors start strings empty and page numbers at -1.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SQLiteForensicExplorer.Common;
using SQLiteForensicExplorer.Presenter;
using DevComponents.DotNetBar;

namespace SQLiteForensicExplorer
{
    public partial class SysTabView : UserControl
    {
        #region DataMember

        /// <summary>
        /// Values are numbered explicitly from 0 to 8. The int parameter of SelectedTabName can
        /// carry them as plain numbers, so renumbering or reordering them would change what such an
        /// int means.
        /// </summary>
        public enum SelectedMenuItem
        {
            PROPERTY = 0,
            HEX = 1,
            TABULAR = 2,
            DELETED = 3,
            NORMAL = 4,
            SECURRED = 5,
            UNALLOCATED = 6,
            SEARCH = 7,
            SQLEditor=8
        } ;

        internal enum ColumnType
        {
            String = 0,
            Image = 1,
            CheckBox = 2,
            DateTime = 3,
            Double = 4,
            INT = 5,
            INT64 = 6,
            ByteArray = 7
        }

        #endregion

        #region Delegate

        public delegate void SelectedTabName(int p_eSelectedTab);
        public delegate void SelectedRecordInfo(RecordLengInfo p_objRecordLengInfo);
        public delegate void HexViewOFPage(DataTable p_objDatabaseTable, int p_iPageNo);

        #endregion

        #region Control Function Members

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void setTabVisibility(bool p_isVisible)
        {
            // An exception while setting the three tabs is logged under the control and method
            // names and is not rethrown. A failure part-way can therefore leave some tabs changed
            // and others not.
            try
            {
                this.DeletedTabItem.Visible = p_isVisible;
                this.HexViewTabItem.Visible = p_isVisible;
                this.TabularTabItem.Visible = p_isVisible;
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysTabView", "setTabVisibility", ex);
            }
        }
        

        /// <summary>
        /// Unlike setTabVisibility, this setter and the next have no try/catch, so any exception
        /// reaches the caller.
        /// </summary>
        public void setHexVisibility(bool p_isVisible)
        {
            this.HexViewTabItem.Visible = p_isVisible;
        }

        public void setTabulerVisibilty(bool p_isVisible)
        {
            this.TabularTabItem.Visible = p_isVisible;
        }

        #endregion

        #region BackButton Click

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnBack_Click(object sender, EventArgs e)
        {
            // Search info is cleared before the presenter switches, so the old search state is
            // already reset when the switch runs.
            m_objManager.ClearSearchInfo();
            m_objSysTabViewPresenter.SwichOnBackClicked();
        }
        #endregion
    }

}

#region HelperClassesAndEnums

#region class PagePropertiesInfo
/// <summary>
/// Page number, size and offsets are stored as strings. The Category, DisplayName and ReadOnly
/// attributes are what a PropertyGrid reads to group, label and lock these properties.
/// </summary>
class PagePropertiesInfo
{
    private string m_iPageSize;
    private string m_iPageNo;
    private string m_iPageStartOffset;
    private string m_iPageEndOffset;

    [Category("Page Properties"), DisplayName("Page Size"), Description("")
    , ReadOnly(true)]
    public string PAGE_SIZE
    {
        get { return m_iPageSize; }
        set { m_iPageSize = value; }
    }

    [Category("Page Properties"), DisplayName("Page No"), Description("")
    , ReadOnly(true)]
    public string PAGE_N0
    {
        get { return m_iPageNo; }
        set { m_iPageNo = value; }
    }

    [Category("Page Properties"), DisplayName("Page StartOffset"), Description("")
    , ReadOnly(true)]
    public string PAGE_STARTOFFEST
    {
        get { return m_iPageStartOffset; }
        set { m_iPageStartOffset = value; }
    }

    [Category("Page Properties"), DisplayName("Page EndOffset"), Description("")
    , ReadOnly(true)]
    public string PAGE_ENDOFFSET
    {
        get { return m_iPageEndOffset; }
        set { m_iPageEndOffset = value; }
    }

}
#endregion

#region class RecordLengInfo

/// <summary>
/// Has no constructor, so offsets and lengths stay 0 and the references stay null until code sets
/// the internal fields directly.
/// </summary>
public class RecordLengInfo
{
    #region "Datamember"

    internal UInt64 RecordStartOffset;
    internal UInt64 RecordEndOffset;
    internal int PayloadLength;
    internal int IsOverFlowPage;
    internal FileItems.Record m_objSQLiteRecord;
    internal string m_strFilePath;
    internal object m_strCellValue;
    #endregion
}
#endregion

#region class RecordHighlightInfo

public class RecordHighlightInfo : IEquatable<RecordHighlightInfo>
{
    #region Datamember

    internal UInt64 RecordStartOffset;
    internal UInt64 RecordEndOffset;
    internal int StartLineNo;
    internal int StartColumnNo;
    internal int EndLineNo;
    internal int EndColumnNo;
    internal string ColorCode;
    internal int StartHighlightedTagPos;
    internal int EndHighlightedTagPos;
    internal int StartTagLeng;
    internal string StartTag;
    
    #endregion

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static int SortObjRecordHighlightInfo(RecordHighlightInfo x, RecordHighlightInfo y)
    {
        int iFinalResult = -1;
        try
        {
            iFinalResult = x.StartLineNo.CompareTo(y.StartLineNo);
            if (iFinalResult == 0)
            {
                iFinalResult = x.StartColumnNo.CompareTo(y.StartColumnNo);
            }
        }
        catch (Exception) { }
        
        return iFinalResult;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    bool IEquatable<RecordHighlightInfo>.Equals(RecordHighlightInfo other)
    {
        if (this.StartLineNo == other.StartLineNo & this.StartColumnNo == other.StartColumnNo
            & this.EndLineNo == other.EndLineNo & this.EndColumnNo == other.EndColumnNo)
            return true;
        else
            return false;
    }
}
#endregion

#region class ExecuteQueryThreadParams
/// <summary>
/// The constructor starts all three strings as empty rather than null.
/// </summary>
class ExecuteQueryThreadParams
{
   
    #region Datamember

    internal string m_strTabName;
    internal string m_strQueryText;
    internal string m_strDBFilePath;
    #endregion

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public ExecuteQueryThreadParams()
    {
        this.m_strTabName = string.Empty;
        this.m_strQueryText = string.Empty;
        this.m_strDBFilePath = string.Empty;
    }
}
#endregion

#region class HexViewParseDataThreadParms
/// <summary>
/// The byte buffer starts null and the page number starts at -1 until a caller assigns them.
/// </summary>
class HexViewParseDataThreadParams
{
    #region Datamember
    internal byte[] m_objData;
    internal int m_iPageNo;
    #endregion

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public HexViewParseDataThreadParams()
    {   
        m_objData=null;
        m_iPageNo = -1;
    }
}
#endregion

#region class HexViewLoadThreadParms
/// <summary>
/// The table starts null and the page number starts at -1 until a caller fills them in.
/// </summary>
class HexViewLoadThreadParams
{
    #region Datamember

    internal SQLiteReader.DatabaseTable m_objDatabaseTable;
    internal int m_iPageNo;
    #endregion

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public HexViewLoadThreadParams()
    {
        m_objDatabaseTable = null;
        m_iPageNo = -1;
    }
}
#endregion

#region class UnallocatedThreadParams
/// <summary>
/// The iterator type starts empty and the page number starts at -1.
/// </summary>
class UnallocatedParams
{
    #region Datamember

    internal string m_strIteratorType;
    internal int m_iPageNo;
    #endregion

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public UnallocatedParams()
    {
        this.m_strIteratorType = string.Empty;
        this.m_iPageNo = -1;
    }
}

#endregion
#endregion
