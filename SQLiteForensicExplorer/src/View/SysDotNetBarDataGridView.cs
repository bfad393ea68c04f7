/*
 * Shows a DataTable in a DevComponents grid in virtual mode, so the grid holds no row data of its
 * own. SetVirtualDataSource adds one grid column per table column and keeps the table. It then
 * calls UpdateSysGridView, which sets RowCount. After that, the grid asks CellValueNeeded for each
 * visible cell, and that handler reads the cell from the kept table by row and column index.
 * Clicking a boolean checkbox column flips the value in the table and repaints. Header cells are
 * painted by hand, with an arrow image when the column shows a sort direction.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DateTime = System.DateTime;

namespace SQLiteForensicExplorer.View
{
    public class SysDotNetBarDataGridView : DevComponents.DotNetBar.Controls.DataGridViewX
    {

        DataTable m_PageTable = null;
        /// <summary>
        /// Row source for every cell lookup; after replacing it or changing its row count, call
        /// UpdateSysGridView so RowCount matches.
        /// </summary>
        public DataTable m_dtCacheSource;

        public SysDotNetBarDataGridView()
        {
            InitializeComponent();
            m_PageTable = null;
            m_dtCacheSource = null;
            // Runs after InitializeComponent, so its GridColor replaces the one set there.
            SetGridProperties();
        }

        public void SetVirtualDataSource(DataTable p_objDataTable)
        {
            try
            {
                // Each table column adds exactly one grid column, so grid and table column indices
                // match, which CellValueNeeded and CellClick rely on.
                Columns.Clear();

                foreach (DataColumn dt in p_objDataTable.Columns)
                {
                    if (dt.DataType.Equals(typeof(bool)))
                    {
                        DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn dgvcc = new DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn();
                        dgvcc.HeaderText = "";
                        // A frozen column stays in place when the grid scrolls horizontally.
                        dgvcc.Frozen = true;
                        dgvcc.Resizable = DataGridViewTriState.False;
                        dgvcc.Width = 19;
                        Columns.Add(dgvcc);
                    }
                    else
                        Columns.Add(dt.ColumnName, dt.ColumnName);
                }

                // The table is stored only after the columns exist, so the RowCount set next
                // queries cells against a complete column set.
                m_dtCacheSource = p_objDataTable;
                UpdateSysGridView();
            }
            catch { }
        }

        public void UpdateSysGridView()
        {
            try
            {
                // With no table, the grid shows zero rows instead of querying cells.
                if (m_dtCacheSource != null && m_dtCacheSource.Rows != null)
                    RowCount = m_dtCacheSource.Rows.Count;
                else
                    RowCount = 0;

            }
            catch (Exception)
            {
                RowCount = 0;
            }
        }

        private void SetGridProperties()
        {
            try
            {
                GridColor = System.Drawing.Color.FromArgb(190, 218, 255);
                ReadOnly = true;
                // The rows come from m_dtCacheSource through CellValueNeeded.
                VirtualMode = true;
                AllowUserToResizeColumns = true;
                BackgroundColor = Color.White;
                ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
                AllowUserToResizeColumns = true;
                AllowUserToResizeRows = false;
                AllowUserToAddRows = false;
                AllowUserToDeleteRows = false;


                this.CellPainting += SysDotNetBarDataGridView_CellPainting;
                this.CellClick += SysDotNetBarDataGridView_CellClick;
                this.CellValueNeeded += SysDotNetBarDataGridView_CellValueNeeded;
                this.CurrentCellDirtyStateChanged += SysDotNetBarDataGridView_CurrentCellDirtyStateChanged;

            }
            catch (Exception)
            {
            }
        }

        void SysDotNetBarDataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Commits at once only for column index 1, so a checkbox change there takes effect
            // without leaving the cell.
            if (CurrentCell.ColumnIndex == 1 && IsCurrentCellDirty)
            {
                CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        void SysDotNetBarDataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            Image img = null;

            try
            {
                // Row index -1 is the column header row, including the top-left corner cell when
                // the column index is also -1.
                if (e.RowIndex == -1)
                {
                    Rectangle newRect = new Rectangle(e.CellBounds.X + 1, e.CellBounds.Y + 1, e.CellBounds.Width - 4, e.CellBounds.Height - 4);

                    using (Brush gridBrush = new SolidBrush(ColorTranslator.FromHtml("#565656")), backColorBrush = new SolidBrush(Color.White))
                    using (Pen gridLine = new Pen(gridBrush))
                    {

                        e.Graphics.FillRectangle(backColorBrush, e.CellBounds);

                        e.Graphics.DrawLine(gridLine, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);

                        if (e.Value != null)
                        {
                            Brush columnFontBrush = new SolidBrush(ColorTranslator.FromHtml("#4c4c4c"));
                            e.Graphics.DrawString((String)e.Value, e.CellStyle.Font, columnFontBrush, e.CellBounds.X + 2, e.CellBounds.Y + 1, StringFormat.GenericDefault);
                        }

                        // Marking the event handled stops the default header drawing from painting
                        // over this one.
                        e.Handled = true;
                    }

                }

                // For a sorted column, the arrow is drawn 15 px in from the right edge and centred
                // vertically; a 24 px header with an 8 px image puts it at Y + 12 - 4 = Y + 8.
                if (e.RowIndex == -1 && e.ColumnIndex >= 0)
                {

                    if (Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.None)
                    {

                        if (Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection == SortOrder.Ascending)
                        {
                            img = Properties.Resources.ARROW_DOWN;
                        }
                        else if (Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection == SortOrder.Descending)
                        {
                            img = Properties.Resources.ARROW_UP;
                        }

                        SolidBrush back = new SolidBrush(Color.FromKnownColor(KnownColor.Control));
                        e.Graphics.DrawImage(img, new Point(e.CellBounds.X + e.CellBounds.Width - 15, e.CellBounds.Y + (e.CellBounds.Height / 2) - (img.Height / 2)));
                        e.Handled = true;
                    }
                }

            }
            catch (Exception)
            {
            }

        }

        void SysDotNetBarDataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Only checkbox columns, matched by exact type, toggle; the grid column index is
                // used directly as the table column index.
                if (Columns[e.ColumnIndex].GetType() == typeof(DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn))
                {
                    bool isChecked = Convert.ToBoolean(this.m_dtCacheSource.Rows[e.RowIndex][e.ColumnIndex]);
                    this.m_dtCacheSource.Rows[e.RowIndex][e.ColumnIndex] = !isChecked;
                    // Repainting makes CellValueNeeded read the flipped value back from the table.
                    this.Refresh();
                }

            }
            catch (Exception)
            {
            }

        }

        void SysDotNetBarDataGridView_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                // Any exception here, such as a missing table or index out of range, leaves the
                // cell value unset.
                object obj = m_dtCacheSource.Rows[e.RowIndex][e.ColumnIndex];
                if (obj.GetType() == typeof(Image) || obj.GetType() == typeof(Bitmap))
                    e.Value = (Bitmap)obj;
                else
                    e.Value = obj;

            }
            catch (Exception)
            {
            }
        }

        #region 폼의 컨트롤에 사용하는 메서드
        /// <summary>
        /// Sets the default cell style: left-aligned, non-wrapping, 8.25 pt font, black text on the
        /// window colour.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // SysDotNetBarDataGridView
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DefaultCellStyle = dataGridViewCellStyle1;
            this.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
