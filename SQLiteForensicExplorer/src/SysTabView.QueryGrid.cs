/*
 * Turns a DataTable into a read-only virtual SuperGrid and opens a hex preview of the raw record
 * bytes behind a clicked cell. loadSysGridView maps each DataTable column type to a ColumnType and
 * calls addColToGridView to append one typed column per column. It then replaces spaces with
 * underscores in the DataTable column names, records each name's grid position in
 * m_ColumnNameAndColIndex, and hands the table to SetVirtualDataSource. When the grid asks for a
 * row, the virtual-row handler calls AddRowObject, which uses that map to place each value in its
 * cell. There it decodes blobs into images, shows nulls as "<Null>" and shortens long text. The
 * map must be built before any row is loaded, and failures at each step are logged through
 * LogClass rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.Eventing.Reader;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Linq;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using System.Reflection;
using Microsoft.Win32;
using SQLiteForensicExplorer.Common;

namespace SQLiteForensicExplorer
{
    public partial class SysTabView : UserControl
    {
        /// <summary>
        /// Appends one read-only column to sysDataGridSQLite1.PrimaryGrid, with its data type,
        /// alignment and header set by p_ColType. The column's Name is p_ColName with spaces turned
        /// into underscores. A ColumnType with no case here adds nothing. Each type that uses
        /// ColumnImage puts it in the header, and for CheckBox, Image and DateTime a non-null image
        /// also blanks the header text.
        /// </summary>
        private void addColToGridView(string p_ColName, string p_ColText,ColumnType p_ColType,Image ColumnImage,bool Visible,DataTable p_objDT)
        {
            DevComponents.DotNetBar.SuperGrid.GridColumn objColumn = null;
            try
            {
                switch (p_ColType)
                {
                    // String columns always show p_ColName as header text, even when ColumnImage
                    // is also placed in the header.
                    case ColumnType.String:
                      
                        objColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
                        objColumn.DataType = typeof(System.String);
                        objColumn.Visible = Visible;
                         objColumn.HeaderStyles.Default.Image = ColumnImage;
                        objColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.AllCells;
                        objColumn.ReadOnly = true;
                        objColumn.CellStyles.ReadOnly.TextColor = System.Drawing.Color.Black;
                        objColumn.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.TopLeft;
                        objColumn.HeaderText = p_ColName;
                        // Underscored names match the DataTable names after loadSysGridView
                        // renames them, for example "File Name" becomes "File_Name".
                        objColumn.Name = p_ColName.Replace(" ","_");
                        // Columns are appended, so a column's position follows call order;
                        // loadSysGridView depends on this when it later sets Columns[ind].Name.
                        sysDataGridSQLite1.PrimaryGrid.Columns.Add(objColumn);
                        break;
                    case ColumnType.CheckBox:
                        objColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
                        objColumn.DataType = typeof(System.Boolean);
                        objColumn.FilterEditType = FilterEditType.Auto;
                        objColumn.HeaderStyles.Default.Image = ColumnImage;
                        objColumn.ResizeMode = DevComponents.DotNetBar.SuperGrid.ColumnResizeMode.None;
                        objColumn.ReadOnly = true;
                        objColumn.Visible = Visible;
                        // With a header image the text is cleared, so only the top-left image
                        // marks the column; without one the column name is shown.
                        if (ColumnImage != null)
                        {
                            
                            objColumn.HeaderText = "";                          
                            objColumn.HeaderStyles.Default.ImageAlignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.TopLeft;

                        }                           
                        else
                        {                            
                            objColumn.HeaderText = p_ColName;
                        }                          
                        objColumn.Name = p_ColName.Replace(" ", "_");                       
                        objColumn.CellStyles.ReadOnly.TextColor = System.Drawing.Color.Black;
                        sysDataGridSQLite1.PrimaryGrid.Columns.Add(objColumn);
                        break;
                    case ColumnType.Image:
                        objColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
                        // Both editor and data type are Image, so cells are expected to hold Image
                        // objects; loadSysGridView never passes this type.
                        objColumn.EditorType = typeof(Image);
                        objColumn.Visible = Visible;
                        objColumn.ResizeMode = DevComponents.DotNetBar.SuperGrid.ColumnResizeMode.None;
                        objColumn.ReadOnly = true;
                        objColumn.DataType = typeof(Image);
                        if (ColumnImage!=null)
                        {
                            objColumn.HeaderText = "";
                            objColumn.HeaderStyles.Default.ImageAlignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.TopLeft;
                        }
                        else
                        {
                            objColumn.HeaderText = p_ColName;
                        }
                        objColumn.Name = p_ColName.Replace(" ", "_");
                        objColumn.CellStyles.ReadOnly.TextColor = System.Drawing.Color.Black;
                        sysDataGridSQLite1.PrimaryGrid.Columns.Add(objColumn);
                        break;
                    case ColumnType.DateTime:
                        objColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
                        // The header text is set again by the ColumnImage check below, so the
                        // final header is either empty or p_ColName.
                        objColumn.HeaderText = p_ColText;
                        objColumn.Visible = Visible;  
                      
                        objColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.AllCells;
                        objColumn.HeaderStyles.Default.Image = ColumnImage;
                        objColumn.ReadOnly = true;
                        objColumn.DataType = typeof(System.DateTime);
                        objColumn.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.TopLeft;
                                              
                        if (ColumnImage != null)
                        {
                            objColumn.HeaderText = "";
                            objColumn.HeaderStyles.Default.ImageAlignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.TopLeft;
                        }
                        else
                        {
                            objColumn.HeaderText = p_ColName;
                        }
                        objColumn.Name = p_ColName.Replace(" ", "_");
                        objColumn.CellStyles.ReadOnly.TextColor = System.Drawing.Color.Black;
                        sysDataGridSQLite1.PrimaryGrid.Columns.Add(objColumn);
                        break;
                    case ColumnType.Double:
                        objColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
                        objColumn.DataType = typeof(System.Double);
                        objColumn.Visible = Visible;
                        objColumn.HeaderStyles.Default.Image = ColumnImage;
                        objColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.AllCells;
                        objColumn.ReadOnly = true;                        
                        objColumn.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.TopLeft;
                        objColumn.HeaderText = p_ColName;
                        objColumn.Name = p_ColName.Replace(" ", "_");
                        objColumn.CellStyles.ReadOnly.TextColor = System.Drawing.Color.Black;
                        sysDataGridSQLite1.PrimaryGrid.Columns.Add(objColumn);
                        break;
                    // loadSysGridView sends every signed and unsigned integer width here, so all
                    // of them share an Int64 column.
                    case ColumnType.INT64:
                        objColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
                        objColumn.DataType = typeof(System.Int64);
                        objColumn.Visible = Visible;
                        objColumn.HeaderStyles.Default.Image = ColumnImage;
                        objColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.AllCells;
                        objColumn.ReadOnly = true;
                        objColumn.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.TopLeft;
                        objColumn.HeaderText = p_ColName;
                        objColumn.Name = p_ColName.Replace(" ", "_");
                        objColumn.CellStyles.ReadOnly.TextColor = System.Drawing.Color.Black;
                        sysDataGridSQLite1.PrimaryGrid.Columns.Add(objColumn);
                        break;

                    case ColumnType.ByteArray:
                        objColumn = new DevComponents.DotNetBar.SuperGrid.GridColumn();
                        // ByteArray columns get no header image, so ColumnImage has no effect for
                        // this type. AddRowObject may later swap these cells for image cells.
                        objColumn.DataType = typeof(byte[]);
                        objColumn.Visible = Visible;
                        objColumn.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.AllCells;
                        objColumn.ReadOnly = true;
                        objColumn.CellStyles.Default.TextColor = System.Drawing.Color.Black;
                        objColumn.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.TopLeft;
                        objColumn.CellStyles.ReadOnly.TextColor = System.Drawing.Color.Black;
                        objColumn.HeaderText = p_ColName;
                        objColumn.Name = p_ColName.Replace(" ", "_");
                        sysDataGridSQLite1.PrimaryGrid.Columns.Add(objColumn);
                        break;

                }

            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so the caller carries on with its next column.
                LogClass.Instance.LogError(this.GetType().Name, "addColToTreeListView", ex);
            }
        }

        /// <summary>
        /// Fills a grid row when the virtual grid requests it. The data comes from the grid's
        /// m_dtFilteredSource field, not from a table passed in by loadSysGridView.
        /// </summary>
        private bool sysDataGridSQLite1_event_LoadVirtulRow_Gridview(object sender, GridVirtualRowEventArgs e)
        {
            try
            {
                AddRowObject(sysDataGridSQLite1.m_dtFilteredSource, e);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            // Returns true whether or not filling the row threw.
            return true;
        }

        /// <summary>
        /// NoInlining keeps this method as its own frame in stack traces. For each DataTable column
        /// it finds the grid cell through m_ColumnNameAndColIndex. It reads the value from the
        /// table row with the same index as the grid row, so grid row 5 shows p_dataTable.Rows[5].
        /// A null table leaves the row blank, and the method always returns true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool AddRowObject(DataTable p_dataTable, GridVirtualRowEventArgs e)
        {
            try
            {
                GridRow objGridRow = e.GridRow;
                GridPanel gridExpandRow = e.GridPanel;
                int colIndex = -1;

                if (p_dataTable != null)
                {
                    int treeColumnIndex = -1;
                    int p_RowIndex = objGridRow.Index;

                    foreach (DataColumn p_objColumn in p_dataTable.Columns)
                    {
                        try
                        {
                            colIndex = colIndex + 1;
                            // If the name is not in the map, TryGetValue leaves treeColumnIndex at
                            // 0.
                            m_ColumnNameAndColIndex.TryGetValue(p_objColumn.ColumnName, out treeColumnIndex);
                            Image imagedata = null;
                            // The switch uses the CLR short type name, for example "Int64" or
                            // "Byte[]". Types such as Int32, String and Double fall to the default
                            // case.
                            switch (p_objColumn.DataType.Name)
                            {
                               
                                case "Int64":
                                    objGridRow.Cells[treeColumnIndex].Value = p_dataTable.Rows[objGridRow.Index][p_objColumn];
                                    break;
                                case "Byte[]":
                                    // A non-null blob is first tried as an image. DBNull and null
                                    // values take the else branch.
                                    if ((p_dataTable.Rows[objGridRow.Index][p_objColumn] != DBNull.Value) && (p_dataTable.Rows[objGridRow.Index][p_objColumn] != null))
                                    {
                                        imagedata = GetImageFromByteArray((byte[])p_dataTable.Rows[objGridRow.Index][p_objColumn]);
                                        // A decoded picture goes into a new GridCell that replaces
                                        // the existing cell. Bytes that do not decode are stored
                                        // unchanged.
                                        if (imagedata != null)
                                            objGridRow.Cells[treeColumnIndex] = new GridCell(imagedata);
                                        else
                                            objGridRow.Cells[treeColumnIndex].Value = p_dataTable.Rows[objGridRow.Index][p_objColumn];
                                    }
                                    else
                                    {
                                        objGridRow.Cells[treeColumnIndex].Value = p_dataTable.Rows[objGridRow.Index][p_objColumn];
                                        // DBNull.ToString() returns an empty string, so a missing
                                        // blob is shown as the text "<Null>".
                                        if (string.IsNullOrEmpty(objGridRow.Cells[treeColumnIndex].Value.ToString()))
                                        {
                                            objGridRow.Cells[treeColumnIndex].Value = "<Null>";
                                        }
                                    }   //if ((p_dataTable.Rows[objGridRow.Index][p_objColumn] != DBNull.Value) && (p_dataTable.Rows[objGridRow.Index][p_objColumn] != null))

                                    break;

                                case "Image":
                                    // Only null values get special handling here: DBNull becomes
                                    // "<Null>", the same as for blobs.
                                    if ((p_dataTable.Rows[objGridRow.Index][p_objColumn] != DBNull.Value) && (p_dataTable.Rows[objGridRow.Index][p_objColumn] != null))
                                    {
                                        objGridRow.Cells[treeColumnIndex].Value = imagedata;
                                    }
                                    else
                                    {
                                        objGridRow.Cells[treeColumnIndex].Value = p_dataTable.Rows[objGridRow.Index][p_objColumn];
                                        if (string.IsNullOrEmpty(objGridRow.Cells[treeColumnIndex].Value.ToString()))
                                        {
                                            objGridRow.Cells[treeColumnIndex].Value = "<Null>";
                                        }
                                    }
                                    break;

                                case "Boolean":
                                  
                                    if ((p_dataTable.Rows[objGridRow.Index][p_objColumn] != DBNull.Value) && (p_dataTable.Rows[objGridRow.Index][p_objColumn] != null))
                                    {
                                        // Convert.ToBoolean turns stored values into true or
                                        // false. For example, a numeric 1 shows as true and 0 as
                                        // false.
                                        objGridRow.Cells[treeColumnIndex].Value = Convert.ToBoolean(p_dataTable.Rows[objGridRow.Index][p_objColumn]);
                                       
                                    }
                                    else
                                    {
                                        objGridRow.Cells[treeColumnIndex].Value = p_dataTable.Rows[objGridRow.Index][p_objColumn];
                                        
                                        if (string.IsNullOrEmpty(objGridRow.Cells[treeColumnIndex].Value.ToString()))
                                        {
                                            objGridRow.Cells[treeColumnIndex].Value = "<Null>";
                                        }
                                    }
                                    break;
                                // All other types are shown as they are, apart from the length cap
                                // below.
                                default:

                                    objGridRow.Cells[treeColumnIndex].Value = p_dataTable.Rows[objGridRow.Index][p_objColumn];

                                    if (objGridRow.Cells[treeColumnIndex].Value != null)
                                    {
                                        // Text over 256 characters is cut for display, and the
                                        // full value is kept in the cell's Tag. A 300-character
                                        // value shows its first 256 characters, and Tag holds all
                                        // 300.
                                        if (objGridRow.Cells[treeColumnIndex].Value.ToString().Length > 256)
                                        {
                                            objGridRow.Cells[treeColumnIndex].Tag = objGridRow.Cells[treeColumnIndex].Value;
                                            objGridRow.Cells[treeColumnIndex].Value = objGridRow.Cells[treeColumnIndex].Value.ToString().Substring(0, 256);
                                        }
                                    }
                                    break;
                            }
                        }
                        catch (Exception e1)
                        {
                            // This per-column catch lets one bad value be logged without stopping
                            // the rest of the row.
                            LogClass.Instance.LogError(this.GetType().Name, " AddRowObject", e1);
                        }
                    }
                }
                        
            }
            catch (IndexOutOfRangeException exp)
            {
                LogClass.Instance.LogError(this.GetType().Name, " AddRowObject", exp);
            }
            catch (ArgumentOutOfRangeException exp)
            {
                LogClass.Instance.LogError(this.GetType().Name, " AddRowObject", exp);
            }
            catch (Exception exp)
            {
                LogClass.Instance.LogError(this.GetType().Name, " AddRowObject", exp);
            }
            return true;
        }
        /// <summary>
        /// Tries to decode a blob into an Image with GDI+. It returns null when the bytes are not a
        /// recognised image format.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Image GetImageFromByteArray(byte[] imageBytes)
        {
            try
            {
                // The MemoryStream is not disposed here, because an Image made by Image.FromStream
                // reads from its stream for as long as the Image exists.
                MemoryStream ms = new MemoryStream(imageBytes);
                Image returnImage = Image.FromStream(ms);
                return returnImage;
            }
            catch (System.Exception ex)
            {
                // Non-image bytes make Image.FromStream throw. Each such blob is logged and yields
                // null, and AddRowObject then shows the raw bytes.
                LogClass.Instance.LogError(this.GetType().Name, " GetImageFromByteArray", ex);
            }
            return null;          
        }

        /// <summary>
        /// Builds the grid for a DataTable in three ordered steps: add typed columns, normalise
        /// names and build m_ColumnNameAndColIndex, then set the virtual data source. A null table
        /// does nothing. Each step has its own catch, so a failure in one step does not skip the
        /// steps after it.
        /// </summary>
        private void loadSysGridView(DataTable p_objDataTable)
        {
            string p_NewColName = string.Empty;

            try
            {
                if (p_objDataTable != null)
                {
                    // The map is rebuilt on every load, so indices from an earlier table never
                    // carry over.
                    m_ColumnNameAndColIndex = new Dictionary<string, int>();
                    for (int i = 0; i < p_objDataTable.Columns.Count; i++)
                    {
                        try
                        {
                            // The DataTable type decides the ColumnType: text gives String,
                            // integer widths give INT64, byte[] gives ByteArray, bool gives
                            // CheckBox, floating and decimal types give Double, and DateTime gives
                            // DateTime.
                            if ( p_objDataTable.Columns[i].DataType == typeof(System.String))
                            {
                                this.addColToGridView(p_objDataTable.Columns[i].ColumnName, "", ColumnType.String, null, true, p_objDataTable);
                            }
                            else if (p_objDataTable.Columns[i].DataType == typeof(System.Int64) || p_objDataTable.Columns[i].DataType == typeof(System.Int16) || p_objDataTable.Columns[i].DataType == typeof(System.Int32) || p_objDataTable.Columns[i].DataType == typeof(System.Int32) || p_objDataTable.Columns[i].DataType == typeof(System.UInt16) || p_objDataTable.Columns[i].DataType == typeof(System.UInt32) || p_objDataTable.Columns[i].DataType == typeof(System.UInt64) || p_objDataTable.Columns[i].DataType == typeof(System.UInt32))
                            {
                                this.addColToGridView(p_objDataTable.Columns[i].ColumnName, "", ColumnType.INT64, null, true, p_objDataTable);
                            }
                            else if (p_objDataTable.Columns[i].DataType == typeof(System.Byte[]))
                            {
                                this.addColToGridView(p_objDataTable.Columns[i].ColumnName, "", ColumnType.ByteArray, null, true, p_objDataTable);
                            }
                            else if (p_objDataTable.Columns[i].DataType == typeof(bool))
                            {
                                this.addColToGridView(p_objDataTable.Columns[i].ColumnName, "", ColumnType.CheckBox, null, true, p_objDataTable);
                            }
                            else if (p_objDataTable.Columns[i].DataType == typeof(double) || p_objDataTable.Columns[i].DataType == typeof(float))
                            {
                                // Both float and double are shown in a Double column.
                                this.addColToGridView(p_objDataTable.Columns[i].ColumnName, "", ColumnType.Double, null, true, p_objDataTable);
                            }
                            else if (p_objDataTable.Columns[i].DataType == typeof(System.Decimal))
                            {
                                // Decimal values also go to a Double-typed grid column.
                                this.addColToGridView(p_objDataTable.Columns[i].ColumnName, "", ColumnType.Double, null, true, p_objDataTable);
                            }
                            else if (p_objDataTable.Columns[i].DataType == typeof(DateTime))
                            {
                                this.addColToGridView(p_objDataTable.Columns[i].ColumnName, "", ColumnType.DateTime, null, true, p_objDataTable);
                            }
                            else
                            {
                                
                                // Any type not matched above, such as object or Guid, is shown as
                                // a String column.
                                this.addColToGridView(p_objDataTable.Columns[i].ColumnName, "", ColumnType.String, null, true, p_objDataTable);
                            }
                        }
                        catch (Exception exp)
                        {
                            LogClass.Instance.LogError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, exp);
                        }
                    }

                    // Renames DataTable columns so they match the underscored grid names, then
                    // records each name with its position.
                    try
                    {
                        if ((p_objDataTable != null) && (p_objDataTable.Columns != null))
                        {
                            if (p_objDataTable.Columns.Count > 0)
                            {
                                // ind counts only names added to the map, so it follows the order
                                // in which grid columns were appended.
                                int ind = 0;     
                                foreach (DataColumn dc in p_objDataTable.Columns)
                                {                                
                                    if (dc != null)
                                    {
                                        if (!string.IsNullOrEmpty(dc.ColumnName))
                                        {
                                            try
                                            {
                                                // Renaming throws if the underscored name already
                                                // belongs to another column; the catch then asks
                                                // GetNewColName for a free name.
                                                dc.ColumnName = dc.ColumnName.Replace(" ", "_");
                                            }
                                            catch (Exception ex)
                                            {
                                                p_NewColName = dc.ColumnName;
                                                dc.ColumnName = GetNewColName(p_NewColName, p_objDataTable);
                                            }                                           

                                            // The ContainsKey check means a name is never added to
                                            // the map twice.
                                            if (!m_ColumnNameAndColIndex.ContainsKey(dc.ColumnName))
                                            {
                                                m_ColumnNameAndColIndex.Add(dc.ColumnName, ind);                                                
                                                // Sets the grid column Name to the final DataTable
                                                // name, so the grid and the map use the same key.
                                                sysDataGridSQLite1.PrimaryGrid.Columns[ind].Name = dc.ColumnName;
                                                ind++;
                                            }
                                        }
                                    }
                                }

                                // AcceptChanges marks all rows as unchanged in the DataTable.
                                p_objDataTable.AcceptChanges();
                            }
                        }
                    }
                    catch (Exception exp)
                    {
                        LogClass.Instance.LogError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, exp);
                    }

                    try
                    {
                        // The data source is set only after the map exists, because AddRowObject
                        // needs it for every row it fills.
                        sysDataGridSQLite1.SetVirtualDataSource(p_objDataTable);
                    }
                    catch (Exception exp)
                    {
                        LogClass.Instance.LogError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, exp);
                    }
                }

            }
            catch (Exception exp)
            {
                LogClass.Instance.LogError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, exp);
            }

        }

        /// <summary>
        /// Returns the underscored name, with counters added until it is not a column name of
        /// p_objDataTable. For example, if "a_b" and "a_b1" both exist, "a b" becomes "a_b1" and
        /// then "a_b12". The counter is added to the growing string, not to the base name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string GetNewColName(string p_strColName, DataTable p_objDataTable)
        {
            string cs = string.Empty;
            int count = 1;
            try
            {
                cs = p_strColName.Replace(" ", "_");
                while (p_objDataTable.Columns.Contains(cs))
                {
                    cs = cs + count;
                    count++;
                }
            }
            catch (Exception exp)
            {
                LogClass.Instance.LogError(this.GetType().Name, "loadSysGridView", exp);
            }
            // If the lookup throws, the last candidate built so far is returned.
            return cs;
        }


        private void loadSysGridView_Backup(DataTable p_objDataTable)
        {
        }

        private void dgvForQueryResult_CellClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Once attached, even an empty DataError handler stops DataGridView from showing its own
        /// error dialog.
        /// </summary>
        private void dgvForQueryResult_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// Opens a modal hex preview of the raw bytes behind a clicked cell of a DataGridViewX. The
        /// cell's Tag must hold a RecordLengInfo with a file path and start and end offsets. The
        /// bytes are copied to a temporary file, which the hex viewer then shows. Errors, including
        /// a Tag of another type, are logged.
        /// </summary>
        private void dgvForQueryResult_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            byte[] l_bytData = null;
            SQLiteForensicExplorer.View.SysPreview l_objPreview = null;
            MemoryStream msDelCellData = null;
            string strStorageFolder = string.Empty;
            try
            {
                // A RowIndex below zero means the header row was clicked, so nothing is read.
                if (e.RowIndex < 0)
                    return;
                msDelCellData = new MemoryStream();
                l_objPreview = new View.SysPreview(this.m_objViewDTO);

                // The position comes from the sender's CurrentCell rather than from e, so the cell
                // that has focus decides which Tag is read.
                int p_rowIndex = ((DevComponents.DotNetBar.Controls.DataGridViewX)sender).CurrentCell.RowIndex;
                int p_colIndex = ((DevComponents.DotNetBar.Controls.DataGridViewX)sender).CurrentCell.ColumnIndex;

                RecordLengInfo objRecordLenInfo = (RecordLengInfo)((DevComponents.DotNetBar.Controls.DataGridViewX)sender).Rows[p_rowIndex].Cells[p_colIndex].Tag;

                string p_sFilePath = objRecordLenInfo.m_strFilePath;
                ulong p_iStartOffset = objRecordLenInfo.RecordStartOffset;
                ulong p_iEndOffset = objRecordLenInfo.RecordEndOffset;

                // Temporary copies go in a PreViewTemp folder under the application's startup
                // path, and the folder is created if it is missing.
                strStorageFolder = Application.StartupPath + "\\PreViewTemp";
                if (!Directory.Exists(strStorageFolder))
                    Directory.CreateDirectory(strStorageFolder);
                // A new GUID for each click keeps previews from overwriting each other's temporary
                // files.
                string strCellreaderFile = strStorageFolder + "\\" + Guid.NewGuid() + ".txt";

                // The length is end minus start cast to int. For example, offsets 4096 and 4160
                // read 64 bytes from p_sFilePath.
                l_bytData = readData(p_iStartOffset, (int)(p_iEndOffset - p_iStartOffset), p_sFilePath);
               
                msDelCellData.Write(l_bytData, 0, l_bytData.Length);
                
                byte[] byteCel = msDelCellData.ToArray();
                File.WriteAllBytes(strCellreaderFile, byteCel);
                // When no bytes were read, no dialog is opened.
                if (byteCel.Length > 0)
                {
                    // The hex view shows the whole temporary file, from 0 to its length.
                    l_objPreview.HexViewerOfClmn.HexViewOfNode(0, byteCel.Length, HexViewer.STREAM_POSITION.STREAM_START, strCellreaderFile);
                    // The bytes given to SetColumnData are those returned by GetByteProvider,
                    // which replace the ones read above.
                    l_bytData = l_objPreview.HexViewerOfClmn.GetByteProvider(0, byteCel.Length,p_sFilePath);
                    // Both tab flags are cleared on the shared view DTO before the preview opens.
                    m_objViewDTO.m_objSysPreviewDTO.IsHexTabSelected = false;
                    m_objViewDTO.m_objSysPreviewDTO.IsPreviewTabSelected = false;
                    l_objPreview.SetColumnData(l_bytData);
                    // ShowDialog blocks until the preview is closed.
                    l_objPreview.ShowDialog();
                }

                

            }
            catch (System.Exception ex)
            {
                LogClass.Instance.LogError(this.GetType().Name, "dataGridViewX1_CellContentClick_1", ex);
            }
        }
    }
}
