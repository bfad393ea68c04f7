using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using SQLiteForensicExplorer.Common;
using SQLiteForensicExplorer.Common.Enumerators;
using SQLiteForensicExplorer.Presenter;
using SQLiteForensicExplorer.View;
using Xunit;

namespace SQLiteForensicExplorer.Tests
{
    /// <summary>
    /// 010: two databases added to a case with the index option, then searched from the main
    /// window's search box.
    /// </summary>
    public class CaseSearchTests
    {
        private readonly Manager m_objManager = TestDatabase.FreshManager();
        private readonly ViewDTO m_objViewDTO = new ViewDTO();
        private readonly Navigator m_objNavigator = new Navigator();

        private void AddIndexed(string p_strName, string p_strSql)
        {
            string l_strDb = Path.Combine(TestDatabase.NewFolder(), p_strName + ".db");
            TestDatabase.Run(l_strDb, p_strSql);
            var l_objDialog = new SysFrmAddFileView(m_objViewDTO, m_objNavigator);
            l_objDialog.txtFileName.Text = l_strDb;
            if (File.Exists(l_strDb + "-journal"))
                l_objDialog.txtJournalFileName.Text = l_strDb + "-journal";
            l_objDialog.chkIndex.Checked = true;
            TestDatabase.Click(l_objDialog, "btnOK_Click");
            m_objManager.SetReader(m_objViewDTO.m_objSysAddFileViewDTO.m_strFileName);
        }

        /// <summary> Types a word into the search box and runs the search, as the menu does. </summary>
        private string[] Search(SysFrmMainView p_objWindow, string p_strWord)
        {
            p_objWindow.txtSearch.Text = p_strWord;
            TestDatabase.Click(p_objWindow, "mnuSearch_Click");
            Application.DoEvents();
            SysSearchTreeView l_objTree = (SysSearchTreeView)m_objNavigator.GetViewObject(ViewNames.SysSearchTreeView);
            return l_objTree.TreeOfNodes.Nodes.Cast<Node>().SelectMany(f => f.Nodes.Cast<Node>().Select(t => f.Text + "/" + t.Text)).OrderBy(s => s).ToArray();
        }

        /// <summary>
        /// Exports the hits of every table of the search tree into a new folder, as the export
        /// menu does with the search tree shown, and gives the files' records.
        /// </summary>
        private string[] ExportSearchTree()
        {
            SysSearchTreeView l_objSearchTree = (SysSearchTreeView)m_objNavigator.GetViewObject(ViewNames.SysSearchTreeView);
            foreach (Node l_objFile in l_objSearchTree.TreeOfNodes.Nodes)
                foreach (Node l_objTable in l_objFile.Nodes)
                    l_objTable.Checked = true;
            m_objViewDTO.m_objSysSearchTreeViewDTO.m_objDicRecords.Clear();
            m_objManager.GetSelectedTablesFromSearchTree();
            string l_strFolder = TestDatabase.ChooseCsvExport(m_objViewDTO);
            var l_objRecords = new System.Collections.Generic.Dictionary<string, System.Collections.ArrayList>();
            l_objRecords.Add(string.Empty, new System.Collections.ArrayList { m_objViewDTO.m_objSysSearchTreeViewDTO.m_objDicRecords, new System.Collections.Generic.Dictionary<string, ViewDTO.RecordList>() });
            new SysFrmMainViewPresenter(m_objViewDTO, m_objNavigator, new SysFrmMainView()).ExportSelectedTables(l_objRecords);
            return Directory.GetFiles(l_strFolder).OrderBy(f => f).Select(f => Path.GetFileName(f) + ": " + string.Join(" / ", File.ReadAllLines(f))).ToArray();
        }

        /// <summary> Clicks a row's tick box in the search grid as the mouse does. </summary>
        private static void ClickTick(DataGridView p_objGrid, int p_iRow)
        {
            System.Drawing.Rectangle l_objCell = p_objGrid.GetCellDisplayRectangle(0, p_iRow, false);
            MouseEventArgs l_objArgs = new MouseEventArgs(MouseButtons.Left, 1, l_objCell.X + l_objCell.Width / 2, l_objCell.Y + l_objCell.Height / 2, 0);
            foreach (string l_strEvent in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
                typeof(DataGridView).GetMethod(l_strEvent, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(p_objGrid, new object[] { l_objArgs });
            Application.DoEvents();
        }

        [Fact]
        public void IndexedRecordsAreFoundInTheirTablesAndBackReturnsToTheCaseTree()
        {
            using (SysFrmMainView l_objWindow = new SysFrmMainView(m_objViewDTO, m_objNavigator))
            {
                l_objWindow.Show();
                new SysFrmCreateCaseViewPresenter(m_objViewDTO, m_objNavigator, m_objManager).InitializeCaseDB("case-" + Guid.NewGuid().ToString("N"), "");
                // The orders row with "green" is left only in the journal, which lists it once, under its own table.
                AddIndexed("shop", "PRAGMA journal_mode=PERSIST; CREATE TABLE customer(id INTEGER PRIMARY KEY, name TEXT); CREATE TABLE orders(id INTEGER PRIMARY KEY, item TEXT);"
                    + "INSERT INTO customer VALUES(1,'alice green'); INSERT INTO customer VALUES(2,'bob'); INSERT INTO customer VALUES(3,'alice brown'); INSERT INTO orders VALUES(1,'green apple'); UPDATE orders SET item='brown apple';");
                AddIndexed("notes", "CREATE TABLE note(id INTEGER PRIMARY KEY, body TEXT); INSERT INTO note VALUES(1,'buy green tea'); INSERT INTO note VALUES(2,'call bob');");

                Assert.Equal(new[] { "notes.db/note", "shop.db/customer", "shop.db/orders" }, Search(l_objWindow, "green"));

                // The checked tables' hits export a file a table, as the export menu does with the search tree shown.
                string[] l_arrFiles = ExportSearchTree();
                Assert.Contains("note.csv: id,body / 1,buy green tea", l_arrFiles);
                Assert.Contains("orders.csv: id,item / 1,green apple", l_arrFiles);
                // The database's orders and its journal's, of one name, export a file each.
                Assert.Equal(new[] { "shop.db/orders", "shop.db/orders" }, Search(l_objWindow, "apple"));
                Assert.Equal(new[] { "id,item / 1,brown apple", "id,item / 1,green apple" }, ExportSearchTree().Select(f => f.Substring(f.IndexOf(' ') + 1)).OrderBy(f => f));

                Assert.Equal(new[] { "shop.db/customer" }, Search(l_objWindow, "alice"));
                SysTabView l_objTabs = (SysTabView)m_objNavigator.GetViewObject(ViewNames.SysTabView);
                // The first table's hits show in the search grid.
                string[] l_arrNames = l_objTabs.dataGridViewForSearch.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["name"].Value)).ToArray();
                Assert.Equal(new[] { "alice brown", "alice green" }, l_arrNames.OrderBy(n => n));
                // A hit ticked and unticked again is not exported from the search tab's own buttons, another ticked one is.
                int l_iGreen = Array.IndexOf(l_arrNames, "alice green");
                foreach (int l_iRow in new[] { l_iGreen, l_iGreen, 1 - l_iGreen })
                    ClickTick(l_objTabs.dataGridViewForSearch, l_iRow);
                string l_strFolder;
                m_objViewDTO.m_objExportViewDTO.m_strDestPath = l_strFolder = TestDatabase.NewFolder();
                l_objTabs.GetType().GetMethod("ExportSearchRecords", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(l_objTabs, null);
                Assert.Equal(new[] { "id,name", "3,alice brown" }, File.ReadAllLines(Directory.GetFiles(l_strFolder).Single()));

                // Back leaves none of the search's ticks to the Tabular tab's CSV.
                TestDatabase.Click(l_objTabs, "btnBack_Click");
                Assert.False(m_objNavigator.GetViewObject(ViewNames.SysSearchTreeView) is Control l_objSearch && l_objSearch.Visible);
                Assert.True(((Control)m_objNavigator.GetViewObject(ViewNames.SysTreeView)).Visible);
                Assert.IsType<SysWarningBox>(TestDatabase.DialogOf(l_objTabs, "btnExportTableCSV_Click"));

                Assert.Empty(Search(l_objWindow, "purple"));
                Assert.Equal(0, l_objTabs.dataGridViewForSearch.Rows.Count);
            }
        }
    }
}
