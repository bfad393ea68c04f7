/*
 * Drives two grid controls inside real forms the way a user would, calling their protected
 * WinForms handlers by reflection instead of sending input. The helpers walk child controls to
 * find the inner DataGridView and the filter text boxes, raise non-public On... methods, and read
 * a column after pumping messages. They also answer a modal filter dialog from an Application.Idle
 * handler. The first test feeds a SysDataGridSQLite from an in-memory DataTable through its
 * virtual-row event. The second points a SysDataGridView2 at a SQLite file built with the sqlite3
 * program and checks paging and filtering.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using SysDataGridSQLite;
using SysFramework.Tools.SysGridView2;
using SysFramework.Tools.SysGridView2.Enumerators;
using Xunit;

namespace SQLiteForensicExplorer.Tests
{
    /// <summary>
    /// 011 and 013: the grids in a window, driven as a user drives them (header clicks, filter
    /// boxes and the filter dialogs).
    /// </summary>
    public class GridTests
    {
        /// <summary>
        /// The first DataGridView found under the grid, which holds the visible rows.
        /// </summary>
        internal static DataGridView View(Control p_objGrid) { return Find<DataGridView>(p_objGrid); }

        /// <summary>
        /// Depth-first and pre-order: a child that is a T wins over its own descendants and over
        /// later siblings, and null means no T anywhere in the tree.
        /// </summary>
        internal static T Find<T>(Control p_objParent) where T : Control
        {
            foreach (Control l_objChild in p_objParent.Controls)
            {
                // When the child is not a T, `as` gives null and the search goes down into that
                // child before moving on to the next sibling.
                T l_objFound = l_objChild as T ?? Find<T>(l_objChild);
                if (l_objFound != null)
                    return l_objFound;
            }
            return null;
        }

        /// <summary>
        /// Picks the non-public instance overload whose single parameter is exactly the runtime
        /// type of the args, so a KeyEventArgs finds OnKeyDown(KeyEventArgs), and invokes it as if
        /// the event had fired; if no such method exists, Invoke is called on null and throws.
        /// </summary>
        internal static void Raise(Control p_objControl, string p_strMethod, EventArgs p_objArgs)
        {
            p_objControl.GetType().GetMethod(p_strMethod, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { p_objArgs.GetType() }, null)
                .Invoke(p_objControl, new object[] { p_objArgs });
        }

        private static string[] Column(DataGridView p_objView, int p_iColumn)
        {
            // DoEvents runs queued window messages first, so cell values the grid fills in
            // response to them are present when they are read.
            Application.DoEvents();
            // Reads rows 0 to RowCount-1 of one column; Convert.ToString turns long values into
            // text such as "3".
            return Enumerable.Range(0, p_objView.RowCount).Select(r => Convert.ToString(p_objView.Rows[r].Cells[p_iColumn].Value)).ToArray();
        }

        /// <summary> Answers the next dialog of type T that opens, then presses its OK button. </summary>
        private static void WhenShown<T>(Action<T> p_objAnswer) where T : Form
        {
            // Declared as null first so the lambda can refer to itself when it unsubscribes.
            EventHandler l_objIdle = null;
            // Idle keeps firing while a modal dialog runs its own message loop, so this handler
            // sees the dialog after ShowDialog has blocked the test's call.
            l_objIdle = (sender, e) =>
            {
                T l_objForm = Application.OpenForms.OfType<T>().FirstOrDefault();
                // Until a form of type T is open, each idle pass does nothing.
                if (l_objForm == null)
                    return;
                // Unsubscribing before answering means only the first dialog is handled, and later
                // idle passes, such as those while OK closes the form, do nothing.
                Application.Idle -= l_objIdle;
                p_objAnswer(l_objForm);
                ((Button)typeof(T).GetField("button_OK", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(l_objForm)).PerformClick();
            };
            // This has to be subscribed before the action that opens the dialog, because that
            // action blocks until the dialog closes.
            Application.Idle += l_objIdle;
        }

        /// <summary>
        /// The filter boxes sit in the first Panel among the grid's direct children, and each box's
        /// Tag holds its GridColumn; First throws if no box has the requested ColumnIndex.
        /// </summary>
        internal static TextBox FilterBox(SuperGridControl p_objGrid, int p_iColumn)
        {
            Control l_objStrip = p_objGrid.Controls.OfType<Panel>().First();
            return l_objStrip.Controls.OfType<TextBox>().First(t => ((GridColumn)t.Tag).ColumnIndex == p_iColumn);
        }

        [Fact]
        public void QueryGridShowsSortsAndFiltersRows()
        {
            // Rows in insertion order rex 3, tom 5, max 9, roxy 1, which is the order the first
            // assertion expects before any sort.
            DataTable l_objTable = new DataTable();
            l_objTable.Columns.Add("name", typeof(string));
            l_objTable.Columns.Add("age", typeof(long));
            foreach (var l_objRow in new object[][] { new object[] { "rex", 3L }, new object[] { "tom", 5L }, new object[] { "max", 9L }, new object[] { "roxy", 1L } })
                l_objTable.Rows.Add(l_objRow);
            using (Form l_objForm = new Form { Width = 500, Height = 300 })
            {
                var l_objGrid = new SysDataGridSQLite.SysDataGridSQLite { Dock = DockStyle.Fill };
                l_objForm.Controls.Add(l_objGrid);
                // As the SQL editor tab adds them, with no sort mode set: a header click sorts.
                l_objGrid.PrimaryGrid.Columns.Add(new GridColumn("name") { DataType = typeof(string) });
                l_objGrid.PrimaryGrid.Columns.Add(new GridColumn("age") { DataType = typeof(long) });
                // Rows are filled the way the SQL editor tab fills them.
                l_objGrid.event_LoadVirtulRow_Gridview += (sender, e) =>
                {
                    // Each virtual row copies both columns from m_dtFilteredSource at the grid
                    // row's index, so the shown rows follow the grid's own sorted and filtered
                    // table; returning true reports the row as filled.
                    for (int l_iColumn = 0; l_iColumn < 2; l_iColumn++)
                        e.GridRow.Cells[l_iColumn].Value = l_objGrid.m_dtFilteredSource.Rows[e.GridRow.Index][l_iColumn];
                    return true;
                };
                l_objForm.Show();
                l_objGrid.SetVirtualDataSource(l_objTable);
                DataGridView l_objView = Find<DataGridView>(l_objGrid);

                Assert.Equal(new[] { "rex", "tom", "max", "roxy" }, Column(l_objView, 0));

                // Row index -1 marks the header of column 1 (age), with a single left click.
                var l_objHeaderClick = new DataGridViewCellMouseEventArgs(1, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Raise(l_objView, "OnColumnHeaderMouseClick", l_objHeaderClick);
                // The first click sorts age ascending (1, 3, 5, 9), and the same click again
                // reverses it.
                Assert.Equal(new[] { "1", "3", "5", "9" }, Column(l_objView, 1));
                Raise(l_objView, "OnColumnHeaderMouseClick", l_objHeaderClick);
                Assert.Equal(new[] { "9", "5", "3", "1" }, Column(l_objView, 1));

                TextBox l_objNameFilter = FilterBox(l_objGrid, 0);
                // Typing "r" and pressing Enter filters names; rex and roxy match, and they are
                // sorted here so the check does not depend on the sort left by the header clicks.
                l_objNameFilter.Text = "r";
                Raise(l_objNameFilter, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                Assert.Equal(new[] { "rex", "roxy" }, Column(l_objView, 0).OrderBy(s => s).ToArray());

                // The numeric dialog adds "age BETWEEN 2 AND 4" to the name filter.
                WhenShown<NumericFilter>(p_objDialog =>
                {
                    // Find returns the dialog's first ComboBox, the operator choice; the two range
                    // boxes are private fields reached by name.
                    Find<ComboBox>(p_objDialog).SelectedItem = "BETWEEN";
                    var l_objBoxes = typeof(NumericFilter).GetFields(BindingFlags.NonPublic | BindingFlags.Instance);
                    ((TextBox)l_objBoxes.First(f => f.Name == "textBox_RangeFirstNumber").GetValue(p_objDialog)).Text = "2";
                    ((TextBox)l_objBoxes.First(f => f.Name == "textBox_RangeSecondNumber").GetValue(p_objDialog)).Text = "4";
                });
                // Clicking the age filter box opens NumericFilter modally, and the WhenShown
                // handler fills it and presses OK inside the dialog's loop, so this call returns
                // once the dialog has closed.
                FilterBox(l_objGrid, 1).PerformClickForTest();
                // Both filters now apply: rex (3) and roxy (1) match "r", and only rex lies within
                // 2 to 4.
                Assert.Equal(new[] { "rex" }, Column(l_objView, 0));
                // BETWEEN 2 AND 4 is stored on the column as two inclusive bounds.
                Assert.Equal("age >=2 AND age <=4", l_objGrid.PrimaryGrid.Columns[1].FilterValue);
            }
        }
    }

    /// <summary>
    /// Pages a 250-row SQLite table through SysDataGridView2 in database mode and filters it with a
    /// text box.
    /// </summary>
    public class DatabaseGridTests
    {
        [Fact]
        public void DatabaseModePagesATableWithFilters()
        {
            string l_strDb = Path.Combine(TestDatabase.NewFolder(), "grid.db");
            // The recursive CTE counts x from 1 to 250, giving rows ('pet1', 1) through ('pet250',
            // 250).
            TestDatabase.Run(l_strDb, "CREATE TABLE pet(name TEXT, age INTEGER); WITH RECURSIVE c(x) AS (SELECT 1 UNION ALL SELECT x+1 FROM c WHERE x<250) INSERT INTO pet SELECT 'pet' || x, x FROM c;");
            using (Form l_objForm = new Form { Width = 500, Height = 300 })
            {
                var l_objGrid = new SysDataGridView2 { Dock = DockStyle.Fill };
                l_objForm.Controls.Add(l_objGrid);
                l_objForm.Show();

                // A System.Data.SQLite connection string to the test file and the table name; the
                // grid reads the rows itself.
                l_objGrid.InitializeDatabaseMode(StoreType.SQLite, "Data Source=" + l_strDb + ";Version=3;", "pet");
                DataGridView l_objView = GridTests.View(l_objGrid);

                // RowCount covers the whole table (250 rows), not just the cells filled so far.
                Assert.Equal(250, l_objView.RowCount);
                Application.DoEvents();
                Assert.Equal("pet1", Convert.ToString(l_objView.Rows[0].Cells[0].Value));
                // Row 248 is the 249th row, age 249, as long as rows come back in insertion order.
                Assert.Equal("249", Convert.ToString(l_objView.Rows[248].Cells[1].Value));

                TextBox l_objFilter = GridTests.FilterBox(l_objGrid, 0);
                l_objFilter.Text = "pet2";
                GridTests.Raise(l_objFilter, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                // pet2, pet20..pet29 and pet200..pet250
                Assert.Equal(1 + 10 + 51, l_objView.RowCount);
            }
        }
    }

    /// <summary>
    /// Test-only helper that raises a control's click, including on controls with no PerformClick
    /// method such as TextBox.
    /// </summary>
    internal static class ControlExtensions
    {
        /// <summary>
        /// OnClick is protected on Control; invoking it raises Click and runs its handlers
        /// synchronously before returning.
        /// </summary>
        internal static void PerformClickForTest(this Control p_objControl)
        {
            p_objControl.GetType().GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(p_objControl, new object[] { EventArgs.Empty });
        }
    }
}
