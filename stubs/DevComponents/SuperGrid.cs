// Stand-in for DevComponents DotNetBar's SuperGrid: a grid on a DataGridView in virtual mode.
// Rows are asked for through LoadVirtualRow as they come into view; a strip of boxes above the
// grid holds each column's filter; a click on a header sorts by that column.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.SuperGrid
{
    /// <summary>
    /// A SuperGridControl wraps a DataGridView that is always in virtual mode. Each cell it needs
    /// is read from GridPanel's cache of GridRows, keyed by row index; a row not yet cached is made
    /// with one empty cell per column and handed to LoadVirtualRow for the handler to fill. Setting
    /// VirtualRowCount, adding a column or clicking a sortable header empties that cache, so rows
    /// are asked for again when next needed; after a header click, SortColumns holds only the
    /// clicked column. Columns should be added before rows load, since a row keeps the cell count
    /// it was made with. The filter strip is rebuilt when widths change, when the grid scrolls and
    /// when the strip is shown; Enter in a text column's box stores the filter and raises
    /// FilterEndEdit, and Escape raises FilterCancelEdit. Row-count and column changes made off the
    /// window's thread are passed to it through Invoke.
    /// </summary>
    public enum ActiveRowIndicatorStyle { None, Highlight }
    public enum ColumnAutoSizeMode { None, Fill, AllCells }
    public enum ColumnResizeMode { None, MoveFollowingElements }
    public enum GridLines { None, Both }
    public enum ImageVisibility { Never, Always }
    public enum FilterEditType { Auto, Custom }
    public enum ColumnSortMode { None, Single }
    public enum SortDirection { None, Ascending, Descending }

    public class SuperGridControl : UserControl
    {
        internal readonly DataGridView m_objView;
        internal readonly Panel m_objFilterStrip;

        public SuperGridControl()
        {
            m_objView = new DataGridView
            {
                Dock = DockStyle.Fill, VirtualMode = true, ReadOnly = true, AllowUserToAddRows = false,
                AllowUserToDeleteRows = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                BackgroundColor = Color.White
            };
            m_objFilterStrip = new Panel { Dock = DockStyle.Top, Height = 24, Visible = false };
            Controls.Add(m_objView);
            Controls.Add(m_objFilterStrip);
            PrimaryGrid = new GridPanel(this);
            FilterExprColors = new FilterExprColors();
            m_objView.CellValueNeeded += (sender, e) =>
            {
                GridRow l_objRow = PrimaryGrid.GetVirtualRow(e.RowIndex);
                if (e.ColumnIndex < l_objRow.Cells.Count)
                    e.Value = l_objRow.Cells[e.ColumnIndex].Value;
            };
            m_objView.ColumnHeaderMouseClick += (sender, e) =>
            {
                GridColumn l_objColumn = PrimaryGrid.Columns[e.ColumnIndex];
                if (e.Button == MouseButtons.Left && l_objColumn.ColumnSortMode != ColumnSortMode.None)
                {
                    l_objColumn.SortDirection = l_objColumn.SortDirection == SortDirection.Ascending ? SortDirection.Descending : SortDirection.Ascending;
                    PrimaryGrid.SortColumns.Clear();
                    PrimaryGrid.SortColumns.Add(l_objColumn);
                    PrimaryGrid.VirtualRows.Clear();
                    m_objView.Invalidate();
                }
                if (ColumnHeaderClick != null)
                    ColumnHeaderClick(this, new GridColumnHeaderClickEventArgs(PrimaryGrid, l_objColumn, e));
            };
            m_objView.CellClick += (sender, e) =>
            {
                if (e.RowIndex >= 0 && CellClick != null)
                    CellClick(this, new GridCellClickEventArgs(PrimaryGrid, Cell(e.RowIndex, e.ColumnIndex)));
            };
            m_objView.CellDoubleClick += (sender, e) =>
            {
                if (e.RowIndex >= 0 && CellDoubleClick != null)
                    CellDoubleClick(this, new GridCellDoubleClickEventArgs(PrimaryGrid, Cell(e.RowIndex, e.ColumnIndex)));
            };
            m_objView.ColumnWidthChanged += (sender, e) => LayoutFilterStrip();
            m_objView.Scroll += (sender, e) => LayoutFilterStrip();
        }

        public GridPanel PrimaryGrid { get; private set; }
        public FilterPanel ActiveFilterPanel { get; private set; }
        public FilterExprColors FilterExprColors { get; private set; }
        public string LicenseKey { get; set; }

        /// <summary>
        /// Nothing in this stub raises CellInfoClick, and it draws no info images; the real grid
        /// raises it when a cell's info image is clicked.
        /// </summary>
        public event EventHandler<GridVirtualRowEventArgs> LoadVirtualRow;
        public event EventHandler<GridFilterEndEditEventArgs> FilterEndEdit;
        public event EventHandler<GridFilterHeaderClickEventArgs> FilterHeaderClick;
        public event EventHandler<GridFilterCancelEditEventArgs> FilterCancelEdit;
        public event EventHandler<GridColumnHeaderClickEventArgs> ColumnHeaderClick;
        public event EventHandler<GridCellClickEventArgs> CellClick;
        public event EventHandler<GridCellDoubleClickEventArgs> CellDoubleClick;
        public event EventHandler<GridCellInfoClickEventArgs> CellInfoClick;

        public void BeginUpdate() { m_objView.SuspendLayout(); }
        public void EndUpdate() { m_objView.ResumeLayout(); m_objView.Invalidate(); }

        internal GridCell Cell(int p_iRow, int p_iColumn)
        {
            GridRow l_objRow = PrimaryGrid.GetVirtualRow(p_iRow);
            return p_iColumn >= 0 && p_iColumn < l_objRow.Cells.Count ? l_objRow.Cells[p_iColumn] : new GridCell { GridRow = l_objRow };
        }

        internal void RaiseLoadVirtualRow(GridRow p_objRow)
        {
            if (LoadVirtualRow != null)
                LoadVirtualRow(this, new GridVirtualRowEventArgs(PrimaryGrid, p_objRow, p_objRow.Index));
        }

        /// <summary> Rebuilds the filter boxes, one under each visible column. </summary>
        internal void LayoutFilterStrip()
        {
            m_objFilterStrip.Controls.Clear();
            foreach (GridColumn l_objColumn in PrimaryGrid.Columns)
            {
                if (!l_objColumn.Visible)
                    continue;
                Rectangle l_objBounds = m_objView.GetColumnDisplayRectangle(l_objColumn.ColumnIndex, false);
                if (l_objBounds.Width == 0)
                    continue;
                GridColumn l_objTarget = l_objColumn;
                TextBox l_objBox = new TextBox { Left = l_objBounds.Left, Width = l_objBounds.Width, Top = 1, Text = Convert.ToString(l_objColumn.FilterDisplayValue ?? l_objColumn.FilterValue), Tag = l_objColumn };
                bool l_blTyped = l_objColumn.DataType == null || l_objColumn.DataType == typeof(string);
                l_objBox.ReadOnly = !l_blTyped;
                l_objBox.KeyDown += (sender, e) =>
                {
                    if (e.KeyCode == Keys.Enter && l_blTyped)
                    {
                        l_objTarget.FilterValue = l_objBox.Text;
                        l_objTarget.FilterDisplayValue = l_objBox.Text;
                        ActiveFilterPanel = new FilterPanel(l_objTarget);
                        if (FilterEndEdit != null)
                            FilterEndEdit(this, new GridFilterEndEditEventArgs(PrimaryGrid, l_objTarget));
                    }
                    else if (e.KeyCode == Keys.Escape && FilterCancelEdit != null)
                        FilterCancelEdit(this, new GridFilterCancelEditEventArgs(PrimaryGrid, l_objTarget));
                };
                l_objBox.Click += (sender, e) =>
                {
                    if (l_blTyped)
                        return;
                    // A boolean filter steps through Checked, Unchecked and none, as a three-state
                    // box would; the other types open their own filter dialog.
                    if (l_objTarget.DataType == typeof(bool))
                        l_objTarget.FilterValue = Convert.ToString(l_objTarget.FilterValue) == "Checked" ? "Unchecked"
                            : Convert.ToString(l_objTarget.FilterValue) == "Unchecked" ? null : "Checked";
                    ActiveFilterPanel = new FilterPanel(l_objTarget);
                    if (FilterHeaderClick != null)
                        FilterHeaderClick(this, new GridFilterHeaderClickEventArgs(PrimaryGrid, l_objTarget));
                    l_objBox.Text = Convert.ToString(l_objTarget.FilterDisplayValue ?? l_objTarget.FilterValue);
                };
                m_objFilterStrip.Controls.Add(l_objBox);
            }
        }
    }

    public class FilterExprColors
    {
        public Color SysFunction { get; set; }
    }

    /// <summary> Base of the grid's parts: each knows the panel it belongs to. </summary>
    public abstract class GridElement
    {
        public GridPanel GridPanel { get { return (GridPanel)this; } }
    }

    /// <summary> The rows, columns and settings of the grid. </summary>
    public class GridPanel : GridElement
    {
        private readonly SuperGridControl m_objGrid;
        private readonly Dictionary<int, GridRow> m_objLoaded = new Dictionary<int, GridRow>();

        internal GridPanel(SuperGridControl p_objGrid)
        {
            m_objGrid = p_objGrid;
            Columns = new GridColumnCollection(p_objGrid);
            Rows = new GridItemsCollection();
            SortColumns = new List<GridColumn>();
            VirtualRows = new VirtualRowCollection(m_objLoaded);
            Filter = new GridFilter(p_objGrid);
            ColumnHeader = new GridColumnHeader();
            DefaultVisualStyles = new DefaultVisualStyles();
        }

        public GridColumnCollection Columns { get; private set; }
        public GridItemsCollection Rows { get; private set; }
        public List<GridColumn> SortColumns { get; private set; }
        public VirtualRowCollection VirtualRows { get; private set; }
        public GridFilter Filter { get; private set; }
        public GridColumnHeader ColumnHeader { get; private set; }
        public DefaultVisualStyles DefaultVisualStyles { get; private set; }
        /// <summary>
        /// VirtualMode is only stored here, because the DataGridView is virtual whatever this
        /// holds. The real panel uses VirtualRowCount and LoadVirtualRow only once VirtualMode is
        /// true.
        /// </summary>
        public bool VirtualMode { get; set; }
        /// <summary>
        /// Both filtering switches are only stored, and the filter boxes appear through
        /// Filter.Visible alone. The real panel shows no filter row unless filtering is enabled.
        /// </summary>
        public bool EnableFiltering { get; set; }
        public bool EnableColumnFiltering { get; set; }
        public bool ShowRowGridIndex { get; set; }
        public bool ShowRowHeaders { get { return m_objGrid.m_objView.RowHeadersVisible; } set { m_objGrid.m_objView.RowHeadersVisible = value; } }
        public int RowHeaderWidth { get { return m_objGrid.m_objView.RowHeadersWidth; } set { m_objGrid.m_objView.RowHeadersWidth = value; } }
        /// <summary>
        /// GridLines, ActiveRowIndicatorStyle and ColumnAutoSizeMode are only stored and change
        /// nothing on screen, unlike the real panel, which draws and sizes by them.
        /// </summary>
        public GridLines GridLines { get; set; }
        public ActiveRowIndicatorStyle ActiveRowIndicatorStyle { get; set; }
        public ColumnAutoSizeMode ColumnAutoSizeMode { get; set; }

        /// <summary> Sets how many rows the grid has; the rows already loaded are asked for again. </summary>
        public int VirtualRowCount
        {
            get { return m_objGrid.m_objView.RowCount; }
            set
            {
                // The grid's own workers set the count too: it is changed on the window's thread.
                if (m_objGrid.InvokeRequired)
                {
                    m_objGrid.Invoke((Action)(() => VirtualRowCount = value));
                    return;
                }
                m_objLoaded.Clear();
                m_objGrid.m_objView.RowCount = value;
                m_objGrid.m_objView.Invalidate();
            }
        }

        /// <summary> The selected rows, each loaded. </summary>
        public GridRow[] SelectedRows
        {
            get
            {
                List<GridRow> l_objRows = new List<GridRow>();
                foreach (DataGridViewRow l_objRow in m_objGrid.m_objView.SelectedRows)
                    l_objRows.Add(GetVirtualRow(l_objRow.Index));
                return l_objRows.ToArray();
            }
        }

        public GridRow FirstSelectableRow
        {
            get { return m_objGrid.m_objView.RowCount > 0 ? GetVirtualRow(0) : null; }
        }

        /// <summary> The row at an index, loaded through LoadVirtualRow the first time. </summary>
        internal GridRow GetVirtualRow(int p_iIndex)
        {
            GridRow l_objRow;
            if (!m_objLoaded.TryGetValue(p_iIndex, out l_objRow))
            {
                l_objRow = new GridRow(m_objGrid, p_iIndex, Columns.Count);
                m_objLoaded[p_iIndex] = l_objRow;
                m_objGrid.RaiseLoadVirtualRow(l_objRow);
            }
            return l_objRow;
        }
    }

    public class VirtualRowCollection
    {
        private readonly Dictionary<int, GridRow> m_objLoaded;
        internal VirtualRowCollection(Dictionary<int, GridRow> p_objLoaded) { m_objLoaded = p_objLoaded; }
        public void Clear() { m_objLoaded.Clear(); }
    }

    public class GridFilter
    {
        private readonly SuperGridControl m_objGrid;
        internal GridFilter(SuperGridControl p_objGrid) { m_objGrid = p_objGrid; }
        public bool Visible
        {
            get { return m_objGrid.m_objFilterStrip.Visible; }
            set { m_objGrid.m_objFilterStrip.Visible = value; if (value) m_objGrid.LayoutFilterStrip(); }
        }
    }

    public class GridColumnHeader
    {
        /// <summary>
        /// The filter image and its visibility are only stored, and no header shows them here,
        /// unlike the real column header.
        /// </summary>
        public ImageVisibility FilterImageVisibility { get; set; }
        public Image FilterImage { get; set; }
    }

    public class DefaultVisualStyles
    {
        public DefaultVisualStyles() { FilterColumnHeaderStyles = new VisualStylesTable(); }
        public VisualStylesTable FilterColumnHeaderStyles { get; private set; }
    }

    public class VisualStylesTable
    {
        public VisualStylesTable() { Default = new Style.VisualStyle(); }
        public Style.VisualStyle Default { get; private set; }
    }

    /// <summary> A column; it shows as a column of the DataGridView. </summary>
    public class GridColumn
    {
        internal DataGridViewColumn m_objViewColumn = new DataGridViewTextBoxColumn { SortMode = DataGridViewColumnSortMode.Programmatic };

        public GridColumn() { }
        public GridColumn(string p_strName) { Name = p_strName; }

        public string Name { get { return m_objViewColumn.Name; } set { m_objViewColumn.Name = value; m_objViewColumn.HeaderText = value; } }
        public string HeaderText { get { return m_objViewColumn.HeaderText; } set { m_objViewColumn.HeaderText = value; } }
        public bool Visible { get { return m_objViewColumn.Visible; } set { m_objViewColumn.Visible = value; } }
        public int Width { get { return m_objViewColumn.Width; } set { m_objViewColumn.Width = value; } }
        public int ColumnIndex { get { return m_objViewColumn.Index; } }
        public Type DataType { get; set; }
        public bool FilterAutoScan { get; set; }
        /// <summary> A header click sorts the column unless its caller sets None. </summary>
        public ColumnSortMode ColumnSortMode { get; set; } = ColumnSortMode.Single;
        public Type EditorType { get; set; }
        public FilterEditType FilterEditType { get; set; }
        public object FilterValue { get; set; }
        public object FilterDisplayValue { get; set; }
        public SortDirection SortDirection { get; set; }
        public bool ReadOnly { get; set; }
        public ColumnAutoSizeMode AutoSizeMode { get; set; }
        public ColumnResizeMode ResizeMode { get; set; }
        /// <summary>
        /// These styles are only stored; no cell or header is painted by them here, unlike the real
        /// grid.
        /// </summary>
        public Style.CellVisualStyles CellStyles { get; } = new Style.CellVisualStyles();
        public Style.CellVisualStyles HeaderStyles { get; } = new Style.CellVisualStyles();
    }

    public class GridColumnCollection : IEnumerable
    {
        private readonly SuperGridControl m_objGrid;
        private readonly List<GridColumn> m_objColumns = new List<GridColumn>();

        internal GridColumnCollection(SuperGridControl p_objGrid) { m_objGrid = p_objGrid; }

        public int Count { get { return m_objColumns.Count; } }
        public GridColumn this[int p_iIndex] { get { return m_objColumns[p_iIndex]; } }
        public GridColumn this[string p_strName] { get { return m_objColumns.Find(c => c.Name == p_strName); } }

        public void Add(GridColumn p_objColumn)
        {
            if (m_objGrid.InvokeRequired)
            {
                m_objGrid.Invoke((Action)(() => Add(p_objColumn)));
                return;
            }
            m_objColumns.Add(p_objColumn);
            m_objGrid.m_objView.Columns.Add(p_objColumn.m_objViewColumn);
            m_objGrid.PrimaryGrid.VirtualRows.Clear();
            m_objGrid.LayoutFilterStrip();
        }

        public void Clear()
        {
            if (m_objGrid.InvokeRequired)
            {
                m_objGrid.Invoke((Action)Clear);
                return;
            }
            m_objColumns.Clear();
            m_objGrid.m_objView.Columns.Clear();
            m_objGrid.LayoutFilterStrip();
        }

        public IEnumerator GetEnumerator() { return m_objColumns.GetEnumerator(); }
    }

    /// <summary>
    /// Rows added to this list are never shown, because the view draws only VirtualRowCount rows
    /// loaded through LoadVirtualRow. The real grid shows the rows of this collection when it is
    /// not in virtual mode.
    /// </summary>
    public class GridItemsCollection : List<GridRow>
    {
    }

    /// <summary> A row of the grid, with one cell a column. </summary>
    public class GridRow
    {
        private readonly SuperGridControl m_objGrid;

        internal GridRow(SuperGridControl p_objGrid, int p_iIndex, int p_iColumns)
        {
            m_objGrid = p_objGrid;
            Index = p_iIndex;
            Cells = new GridCellCollection(this);
            for (int l_iColumn = 0; l_iColumn < p_iColumns; l_iColumn++)
                Cells.Add(new GridCell { GridRow = this });
        }

        public int Index { get; private set; }
        public GridCellCollection Cells { get; private set; }
        public object Tag { get; set; }

        public bool IsSelected
        {
            get { return Index < m_objGrid.m_objView.RowCount && m_objGrid.m_objView.Rows[Index].Selected; }
            set { if (Index < m_objGrid.m_objView.RowCount) m_objGrid.m_objView.Rows[Index].Selected = value; }
        }
    }

    public class GridCellCollection : List<GridCell>
    {
        private readonly GridRow m_objRow;
        internal GridCellCollection(GridRow p_objRow) { m_objRow = p_objRow; }

        public new GridCell this[int p_iIndex]
        {
            get { return base[p_iIndex]; }
            set { value.GridRow = m_objRow; base[p_iIndex] = value; }
        }
    }

    public class GridCell
    {
        public GridCell() { }
        public GridCell(object p_objValue) { Value = p_objValue; }

        public object Value { get; set; }
        public object Tag { get; set; }
        public GridRow GridRow { get; internal set; }
        public int RowIndex { get { return GridRow == null ? -1 : GridRow.Index; } }
        public int ColumnIndex { get { return GridRow == null ? -1 : GridRow.Cells.IndexOf(this); } }
    }

    public class FilterPanel
    {
        internal FilterPanel(GridColumn p_objColumn) { GridColumn = p_objColumn; }
        public GridColumn GridColumn { get; private set; }
    }

    public class GridEventArgs : EventArgs
    {
        internal GridEventArgs(GridPanel p_objPanel) { GridPanel = p_objPanel; }
        public GridPanel GridPanel { get; private set; }
    }

    public class GridVirtualRowEventArgs : GridEventArgs
    {
        internal GridVirtualRowEventArgs(GridPanel p_objPanel, GridRow p_objRow, int p_iIndex) : base(p_objPanel) { GridRow = p_objRow; Index = p_iIndex; }
        public GridRow GridRow { get; private set; }
        public int Index { get; private set; }
    }

    public class GridColumnHeaderClickEventArgs : GridEventArgs
    {
        internal GridColumnHeaderClickEventArgs(GridPanel p_objPanel, GridColumn p_objColumn, MouseEventArgs p_objMouse) : base(p_objPanel) { GridColumn = p_objColumn; MouseEventArgs = p_objMouse; }
        public GridColumn GridColumn { get; private set; }
        public MouseEventArgs MouseEventArgs { get; private set; }
    }

    public class GridCellClickEventArgs : GridEventArgs
    {
        internal GridCellClickEventArgs(GridPanel p_objPanel, GridCell p_objCell) : base(p_objPanel) { GridCell = p_objCell; }
        public GridCell GridCell { get; private set; }
    }

    public class GridCellDoubleClickEventArgs : GridCellClickEventArgs
    {
        internal GridCellDoubleClickEventArgs(GridPanel p_objPanel, GridCell p_objCell) : base(p_objPanel, p_objCell) { }
    }

    public class GridCellInfoClickEventArgs : GridCellClickEventArgs
    {
        internal GridCellInfoClickEventArgs(GridPanel p_objPanel, GridCell p_objCell) : base(p_objPanel, p_objCell) { }
    }

    public class GridFilterEndEditEventArgs : GridEventArgs
    {
        internal GridFilterEndEditEventArgs(GridPanel p_objPanel, GridColumn p_objColumn) : base(p_objPanel) { GridColumn = p_objColumn; }
        public GridColumn GridColumn { get; private set; }
    }

    public class GridFilterHeaderClickEventArgs : GridFilterEndEditEventArgs
    {
        internal GridFilterHeaderClickEventArgs(GridPanel p_objPanel, GridColumn p_objColumn) : base(p_objPanel, p_objColumn) { }
    }

    public class GridFilterCancelEditEventArgs : GridFilterEndEditEventArgs
    {
        internal GridFilterCancelEditEventArgs(GridPanel p_objPanel, GridColumn p_objColumn) : base(p_objPanel, p_objColumn) { }
    }

    /// <summary> Editor types named by columns; the stand-in grid shows every cell as text. </summary>
    public class GridCheckBoxXEditControl { }
    public class GridDateTimePickerEditControl { }
}

namespace DevComponents.DotNetBar.SuperGrid.Style
{
    public enum Alignment { NotSet, TopLeft, MiddleLeft, MiddleCenter }

    public class VisualStyle
    {
        public VisualStyle() { Background = new Background(); }
        public Background Background { get; private set; }
        public Alignment Alignment { get; set; }
        public Alignment ImageAlignment { get; set; }
        public System.Drawing.Image Image { get; set; }
        public Color TextColor { get; set; }
    }

    /// <summary> A column's cell or header styles, by state. </summary>
    public class CellVisualStyles
    {
        public VisualStyle Default { get; } = new VisualStyle();
        public VisualStyle ReadOnly { get; } = new VisualStyle();
    }

    public class Background
    {
        public Color Color1 { get; set; }
    }
}
