/*
 * Drives the explorer's main window end to end against a small SQLite database that the
 * constructor writes afresh for every test, since xUnit makes a new instance per test. Each test
 * opens that database, either through a case or directly, and then checks the tree, the tabs, the
 * grids and the exported files. Helpers act as the user would: they invoke private handlers
 * through reflection and pump the message loop with Application.DoEvents, so work started by a
 * click runs before the assertions. Views and presenters share state through the Manager, ViewDTO
 * and Navigator fields. Background work is waited for by polling, and a 30-second timer closes any
 * dialog left open.
 */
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
    /// 010 with the reader plug-ins loaded through Readers.xml: a database added from the
    /// dialogs is scanned into the main window's tree.
    /// </summary>
    public class AddDatabaseTests
    {
        /// <summary>
        /// Not readonly: the later-run test replaces the Manager, the ViewDTO and the Navigator
        /// together, so that nothing from the first window survives.
        /// </summary>
        private Manager m_objManager = TestDatabase.FreshManager();
        /// <summary>
        /// The DTO carries what dialogs hand to views; the export tests write its destination path
        /// and export type directly instead of going through the options dialog.
        /// </summary>
        private ViewDTO m_objViewDTO = new ViewDTO();
        /// <summary>
        /// Every view the tests inspect is fetched from here by its ViewNames key and cast to its
        /// type.
        /// </summary>
        private Navigator m_objNavigator = new Navigator();
        /// <summary>
        /// A fresh folder per instance keeps each test's database and its "-journal" file apart
        /// from every other test's.
        /// </summary>
        private readonly string m_strDb = Path.Combine(TestDatabase.NewFolder(), "shop.db");

        public AddDatabaseTests()
        {
            // secure_delete=OFF leaves the deleted id 2 row's bytes in its page for the Deleted
            // tab to recover. journal_mode=PERSIST keeps the rollback journal file on disk after
            // commit, so the "-journal" path the tests pass exists. The net result is customer
            // with live ids 1 and 3, orders with one row whose item is 'pear', and a view that is
            // not a table.
            TestDatabase.Run(m_strDb, "PRAGMA secure_delete=OFF; PRAGMA journal_mode=PERSIST; CREATE TABLE customer(id INTEGER PRIMARY KEY, name TEXT);"
                + "CREATE TABLE orders(id INTEGER PRIMARY KEY, item TEXT); CREATE VIEW v AS SELECT item FROM orders; INSERT INTO customer VALUES(1,'Alice');"
                + "INSERT INTO customer VALUES(2,'Bob'); INSERT INTO customer VALUES(3,'Carol'); INSERT INTO orders VALUES(1,'apple'); DELETE FROM customer WHERE id=2;"
                + "UPDATE orders SET item='pear';");
        }

        /// <summary> The tree's nodes as "parent/child" paths. </summary>
        private string[] Tree()
        {
            // The Navigator hands views back as object, so each lookup is cast to the view type it
            // is known to hold.
            SysTreeView l_objTree = (SysTreeView)m_objNavigator.GetViewObject(ViewNames.SysTreeView);
            // Flattens every root and all its descendants, parent first. FullPath joins names with
            // the tree's PathSeparator, which the expected arrays show to be ';'.
            return l_objTree.TreeOfNodes.Nodes.Cast<TreeNode>().SelectMany(Paths).ToArray();
        }

        /// <summary>
        /// Recursive iterator: it yields a node's path, then each child's subtree in tree order,
        /// giving a depth-first pre-order listing.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<string> Paths(TreeNode p_objNode)
        {
            yield return p_objNode.FullPath;
            foreach (TreeNode l_objChild in p_objNode.Nodes)
                foreach (string l_strPath in Paths(l_objChild))
                    yield return l_strPath;
        }

        /// <summary> Clicks a tree node as the mouse does, and lets the window handle what it started unless told not to. </summary>
        internal static void ClickNode(TreeView p_objTree, TreeNode p_objNode, bool p_blHandleEvents = true)
        {
            // OnNodeMouseClick is protected, so it is reached through reflection; it raises
            // NodeMouseClick as a real left single click at 0,0 would, with no visible tree or
            // mouse needed.
            typeof(TreeView).GetMethod("OnNodeMouseClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(p_objTree, new object[] { new TreeNodeMouseClickEventArgs(p_objNode, MouseButtons.Left, 1, 0, 0) });
            // With false, whatever the click posted stays queued; the export helper relies on this
            // to start exporting while the table is still being read.
            if (p_blHandleEvents)
                Application.DoEvents();
        }

        private SysFrmMainView ShowMainWindow()
        {
            // After this window exists, the tests fetch the tree and tab views from the Navigator,
            // so it must be shown before any database is opened.
            SysFrmMainView l_objWindow = new SysFrmMainView(m_objViewDTO, m_objNavigator);
            l_objWindow.Show();
            // Pumps the queue once so the window's load and shown handlers run before the caller
            // continues.
            Application.DoEvents();
            return l_objWindow;
        }

        /// <summary>
        /// Closes the windows besides the main one that are still open after 30 seconds, so that
        /// one that never closes fails the test instead of hanging it.
        /// </summary>
        private static Timer CloseDialogsLater()
        {
            // A Windows Forms timer ticks on the UI thread, and only while messages are pumped. A
            // dialog's modal loop pumps them, which is how the guard reaches a dialog that is
            // blocking the test.
            Timer l_objGuard = new Timer { Interval = 30000 };
            // ToList takes a snapshot first, because closing a form changes Application.OpenForms
            // while it is being enumerated.
            l_objGuard.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(f => !(f is SysFrmMainView)).ToList().ForEach(f => f.Close());
            l_objGuard.Start();
            // Returned so the caller disposes it in a using block, which also stops it once the
            // guarded step is over.
            return l_objGuard;
        }

        /// <summary>
        /// Creates a case and adds the test database to it through the main window's menu. The
        /// dialog is filled in as it shows; the main window then scans the database while the
        /// scan window shows.
        /// </summary>
        private SysFrmAddFileView AddToNewCase(SysFrmMainView p_objWindow, string p_strCase, string p_strJournal)
        {
            // Creating the case makes it the current one, so the database added next belongs to
            // it.
            new SysFrmCreateCaseViewPresenter(m_objViewDTO, m_objNavigator, m_objManager).InitializeCaseDB(p_strCase, "");
            // Stays null until the add-file dialog first appears; the fill handler uses that to
            // act only once.
            SysFrmAddFileView l_objDialog = null;
            EventHandler l_objFill = (sender, e) =>
            {
                // The assignment inside the condition captures the dialog on the first idle after
                // it opens. Later idles, and idles before it exists, return at once.
                if (l_objDialog != null || (l_objDialog = Application.OpenForms.OfType<SysFrmAddFileView>().FirstOrDefault()) == null)
                    return;
                l_objDialog.txtFileName.Text = m_strDb;
                l_objDialog.txtJournalFileName.Text = p_strJournal;
                // Pressing OK from within the dialog's own modal loop closes it and lets the main
                // window go on to scan.
                TestDatabase.Click(l_objDialog, "btnOK_Click");
            };
            using (CloseDialogsLater())
            {
                // Attached before the menu click because that click does not return until the
                // dialog and the scan are over, so the handler can only run from inside those
                // modal loops.
                Application.Idle += l_objFill;
                TestDatabase.Click(p_objWindow, "mnuAddFileToCase_Click");
                // Detached so that later idles in the same test do not refill or re-press a
                // dialog.
                Application.Idle -= l_objFill;
            }
            // May be null if the dialog never opened; callers check IsDisposed to see that it was
            // closed.
            return l_objDialog;
        }

        /// <summary> Opens a stored case as Case > Open Case does. </summary>
        private void OpenCase(string p_strCase)
        {
            // The open-case form is disposed when done; only its grid and its OpenCase call are
            // needed.
            using (var l_objOpenView = new SysFrmOpenCaseView(m_objViewDTO, m_objNavigator, m_objManager))
            {
                l_objOpenView.Show();
                var l_objOpen = new SysFrmOpenCasePresenter(m_objViewDTO, m_objNavigator, l_objOpenView);
                // Fills dgvCaseDetails with every stored case, so the row for p_strCase can be
                // looked up by name.
                l_objOpen.GetAllCases();
                // Single throws if the name matches no row or several rows; the GUID in each case
                // name keeps it unique across runs.
                l_objOpen.GetFiles(l_objOpenView.dgvCaseDetails.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["CaseName"].Value) == p_strCase));
                l_objOpenView.OpenCase();
                // Lets the main window handle what OpenCase posted before the tree is read.
                Application.DoEvents();
            }
        }

        [Fact]
        public void ADatabaseWithItsJournalIsAddedToTheOpenCaseAndScanned()
        {
            using (SysFrmMainView l_objWindow = ShowMainWindow())
            {
                string l_strCase = "case-" + Guid.NewGuid().ToString("N");
                // IsDisposed shows that OK was pressed and the dialog closed, not left waiting for
                // input.
                Assert.True(AddToNewCase(l_objWindow, l_strCase, m_strDb + "-journal").IsDisposed);

                // Counts read "(0)" because no table has been opened in the Tabular tab yet. The
                // Journal node lists the orders table with one record, taken from the journal file
                // passed in.
                Assert.Equal(new[] { "shop", "shop;Tables", "shop;Tables;customer (0)", "shop;Tables;orders (0)", "shop;Journal", "shop;Journal;orders (1)", "shop;Deleted Records" }, Tree());
                // The presenter reports the file as already read, which a second add of the same
                // file would be checked against.
                Assert.True(new SysAddFileViewPresenter(m_objViewDTO, m_objNavigator, new SysFrmAddFileView(m_objViewDTO, m_objNavigator)).IsFileRead(m_strDb));
                StatusInfo l_objStatus = NodeStatusInfo.NodeStatusInfoInstance.GetNodeStatusInfo(m_objManager.m_objCommon.CurrentFileID);
                // 4096 is the page size SQLite gives a new database by default, read here from the
                // node status stored for the current file.
                Assert.Equal("4096", l_objStatus.m_objDataBaseInfo.Page_Size);

                // Another case starts from an empty tree; the first, opened again, shows its database alone, with its Journal node.
                new SysFrmCreateCaseViewPresenter(m_objViewDTO, m_objNavigator, m_objManager).InitializeCaseDB("other-" + Guid.NewGuid().ToString("N"), "");
                // A new case starts from an empty tree.
                Assert.Empty(Tree());
                OpenCase(l_strCase);
                // The regex drops a trailing count such as " (0)", so "shop;Tables;customer (0)"
                // becomes "shop;Tables;customer" whatever count the reopened case shows.
                Assert.Equal(new[] { "shop", "shop;Tables", "shop;Tables;customer", "shop;Tables;orders", "shop;Journal", "shop;Journal;orders", "shop;Deleted Records" },
                    Tree().Select(p => System.Text.RegularExpressions.Regex.Replace(p, " \\(\\d+\\)$", "")));
            }
        }

        [Fact]
        public void ACaseOpenedInALaterRunReadsItsDatabaseThroughANewReader()
        {
            // The case name is kept outside the first window so the later run can open it.
            string l_strCase = "case-" + Guid.NewGuid().ToString("N");
            using (SysFrmMainView l_objWindow = ShowMainWindow())
                AddToNewCase(l_objWindow, l_strCase, m_strDb + "-journal");

            // A later run: a new Manager with no reader, new windows, and no node status kept.
            m_objManager = TestDatabase.FreshManager();
            // The private static singleton field is set to null so no node status from the first
            // run remains. The page-size assertion below shows the status is there again after the
            // case is reopened.
            typeof(NodeStatusInfo).GetField("m_objNodeStatusInfo", c_Private | System.Reflection.BindingFlags.Static).SetValue(null, null);
            m_objViewDTO = new ViewDTO();
            m_objNavigator = new Navigator();
            using (ShowMainWindow())
            {
                OpenCase(l_strCase);
                // The journal, not scanned in this run, shows none of its tables.
                Assert.Equal(new[] { "shop", "shop;Tables", "shop;Tables;customer (0)", "shop;Tables;orders (0)", "shop;Deleted Records" }, Tree());
                Assert.Equal("4096", NodeStatusInfo.NodeStatusInfoInstance.GetNodeStatusInfo(m_objManager.m_objCommon.CurrentFileID).m_objDataBaseInfo.Page_Size);

                SysTreeView l_objTree = (SysTreeView)m_objNavigator.GetViewObject(ViewNames.SysTreeView);
                SysTabView l_objTabs = (SysTabView)m_objNavigator.GetViewObject(ViewNames.SysTabView);
                // Nodes[0].Nodes[0].Nodes[0] is shop, then Tables, then the customer table.
                ClickNode(l_objTree.TreeOfNodes, l_objTree.TreeOfNodes.Nodes[0].Nodes[0].Nodes[0]);
                ClickTab(l_objTabs, l_objTabs.TabularTabItem);
                // The grid fills in the background; this waits until the two live rows are in.
                WaitFor(() => l_objTabs.sysDotNetBarDataGridView1.RowCount == 2);
                DataGridView l_objGrid = l_objTabs.sysDotNetBarDataGridView1;
                // Reads the name column of every row in grid order; the deleted id 2 row must not
                // be among them.
                Assert.Equal(new[] { "Alice", "Carol" }, Enumerable.Range(0, l_objGrid.RowCount).Select(r => Convert.ToString(l_objGrid.Rows[r].Cells[l_objGrid.Columns["name"].Index].Value)).ToArray());
            }
        }

        [Fact]
        public void ADatabaseScannedInThisRunIsScannedAgainIntoAnotherCase()
        {
            using (SysFrmMainView l_objWindow = ShowMainWindow())
            {
                AddToNewCase(l_objWindow, "first-" + Guid.NewGuid().ToString("N"), "");
                AddToNewCase(l_objWindow, "second-" + Guid.NewGuid().ToString("N"), "");
                // Only the second case's tree is shown, holding the database once, with its tables
                // as in a first scan; no Journal node, as no journal path was given.
                Assert.Equal(new[] { "shop", "shop;Tables", "shop;Tables;customer (0)", "shop;Tables;orders (0)", "shop;Deleted Records" }, Tree());
            }
        }

        /// <summary> Opens a database without a case, as Database > Open Database does. </summary>
        private void OpenDatabase(string p_strDb)
        {
            // The dialog is never shown; its OK handler is invoked directly.
            // AJournalIsOpenedOnItsOwn shows that this handler stores the file name in
            // m_objSysAddFileViewDTO.
            var l_objDialog = new SysAddFileDirectView(m_objViewDTO, m_objNavigator);
            l_objDialog.txtFileName.Text = p_strDb;
            TestDatabase.Click(l_objDialog, "btnOK_Click");
            // A new presenter over an unshown main view starts the read; the tree it fills is the
            // one the Navigator hands back.
            new SysFrmMainViewPresenter(m_objViewDTO, m_objNavigator, new SysFrmMainView()).initReading(p_strDb);
        }

        /// <summary> Opens the test database without a case and clicks one of its tree nodes. </summary>
        private SysTabView OpenAndSelect(Func<TreeNode, TreeNode> p_objChoose, out SysTreeView p_objTree)
        {
            OpenDatabase(m_strDb);
            p_objTree = (SysTreeView)m_objNavigator.GetViewObject(ViewNames.SysTreeView);
            // p_objChoose gets the database's root node: n => n keeps the root, and n =>
            // n.Nodes[0].Nodes[0] takes the first table under Tables.
            ClickNode(p_objTree.TreeOfNodes, p_objChoose(p_objTree.TreeOfNodes.Nodes[0]));
            return (SysTabView)m_objNavigator.GetViewObject(ViewNames.SysTabView);
        }

        /// <summary> Selects a tab and clicks it, as a click on its header does. </summary>
        private static void ClickTab(SysTabView p_objTabs, DevComponents.DotNetBar.SuperTabItem p_objTab)
        {
            // Selecting alone does not run the tab's Click handlers, so the click is raised as
            // well, then handled by DoEvents.
            p_objTabs.tabControl.SelectedTab = p_objTab;
            p_objTab.RaiseClick();
            Application.DoEvents();
        }

        private static void WaitFor(Func<bool> p_objDone)
        {
            // At most 50 rounds of 100 ms, about five seconds. It returns silently on timeout, so
            // the assertions that follow are what fail.
            for (int l_iWait = 0; l_iWait < 50 && !p_objDone(); l_iWait++)
            {
                // Sleeps first, then pumps, so results a worker posted to the UI thread meanwhile
                // are handled before the next check.
                System.Threading.Thread.Sleep(100);
                Application.DoEvents();
            }
        }

        [Fact]
        public void TheDeletedTabListsATablesDeletedRecordsAndARecordShowsInTheRecordView()
        {
            using (SysFrmMainView l_objWindow = ShowMainWindow())
            {
                SysTreeView l_objTree;
                SysTabView l_objTabs = OpenAndSelect(n => n.Nodes[0].Nodes[0], out l_objTree);
                ClickTab(l_objTabs, l_objTabs.DeletedTabItem);
                SysTreeListView l_objDeleted = (SysTreeListView)m_objNavigator.GetViewObject(ViewNames.SysTreeListView);
                // Waits until the Deleted tab has a table node and at least one record under it.
                WaitFor(() => l_objDeleted.nodeDataBase.Nodes.Count > 0 && l_objDeleted.nodeDataBase.Nodes[0].Nodes.Count > 0);

                TreeNode l_objTable = l_objDeleted.nodeDataBase.Nodes[0];
                Assert.Equal("customer", ((Node)l_objTable).Text);
                // Exactly one recovered record, the id 2 row deleted in the constructor.
                TreeNode l_objRecord = Assert.Single(l_objTable.Nodes.Cast<TreeNode>());
                Assert.Contains("Bob", l_objRecord.Text);

                // Clicking the record fills the record view with its columns.
                ClickNode(l_objDeleted.advTreeListView, l_objRecord);
                WaitFor(() => l_objWindow.recordView1.dataGridViewOfRecords.RowCount > 0);
                DataGridView l_objColumns = l_objWindow.recordView1.dataGridViewOfRecords;
                // Cell 1 holds the column value; at least one row must show the deleted name.
                Assert.Contains(l_objColumns.Rows.Cast<DataGridViewRow>(), r => Convert.ToString(r.Cells[1].Value) == "Bob");

                // The deleted tab's CSV button exports the ticked records, a file a table.
                l_objRecord.Checked = true;
                System.Collections.Queue l_objChecked = new System.Collections.Queue();
                // Collects the ticked nodes into the queue passed by ref, as the export button's
                // handler does.
                l_objDeleted.getCheckedNode(l_objDeleted.nodeDataBase, ref l_objChecked);
                string l_strFolder = TestDatabase.NewFolder();
                m_objViewDTO.m_objExportViewDTO.m_strDestPath = l_strFolder;
                m_objViewDTO.m_objExportViewDTO.m_objExportType = ExportType.CSV;
                l_objTabs.ExportDeletedRecords();
                Assert.Contains("Bob", File.ReadAllLines(Path.Combine(l_strFolder, "customer.csv"))[1]);
            }
        }

        [Fact]
        public void TheSecureDeletedTabListsTheWipedRecordsAndTheDeletedTabTheOthers()
        {
            // Dave lies between Carol and Eve, so his wiped space stays a free block.
            TestDatabase.Run(m_strDb, "INSERT INTO customer VALUES(4,'Dave Davidson'); INSERT INTO customer VALUES(5,'Eve Everton'); PRAGMA secure_delete=ON; DELETE FROM customer WHERE id=4;");
            using (ShowMainWindow())
            {
                SysTreeView l_objTree;
                SysTabView l_objTabs = OpenAndSelect(n => n.Nodes[0].Nodes[0], out l_objTree);
                SysTreeListView l_objDeleted = (SysTreeListView)m_objNavigator.GetViewObject(ViewNames.SysTreeListView);
                Func<string[]> l_objRecords = () => l_objDeleted.nodeDataBase.Nodes.Cast<TreeNode>().SelectMany(t => t.Nodes.Cast<TreeNode>().Select(r => r.Text)).ToArray();
                // The secure-delete tab item is private and is read by reflection.
                ClickTab(l_objTabs, (DevComponents.DotNetBar.SuperTabItem)typeof(SysTabView).GetField("SecureDeleteTabItem", c_Private).GetValue(l_objTabs));
                WaitFor(() => l_objRecords().Length > 0);

                // The wiped record's columns are all empty.
                Assert.DoesNotContain(Assert.Single(l_objRecords()).Replace("<Null>", ""), char.IsLetterOrDigit);
                ClickTab(l_objTabs, l_objTabs.DeletedTabItem);
                WaitFor(() => l_objRecords().Any(r => r.Contains("Bob")));
                // The Deleted tab shows only the row deleted with secure_delete off, not the wiped
                // one.
                Assert.Contains("Bob", Assert.Single(l_objRecords()));
            }
        }

        [Fact]
        public void ThePropertyTabShowsTheDatabaseHeaderAndATablesSchema()
        {
            using (ShowMainWindow())
            {
                SysTreeView l_objTree;
                // Selecting the root shows the database header in the property grid.
                SysTabView l_objTabs = OpenAndSelect(n => n, out l_objTree);
                ClickTab(l_objTabs, l_objTabs.PropertyTabItem);
                Forensic.FileCommon.DataBaseInfo l_objHeader = Assert.IsType<Forensic.FileCommon.DataBaseInfo>(l_objTabs.propertyGrid1.SelectedObject);
                Assert.Equal("4096", l_objHeader.Page_Size);
                // The view v is not counted: only customer and orders make the expected 2.
                Assert.Equal("2", l_objHeader.Number_Of_Tables);

                ClickNode(l_objTree.TreeOfNodes, l_objTree.TreeOfNodes.Nodes[0].Nodes[0].Nodes[0]);
                TableProperties l_objTable = Assert.IsType<TableProperties>(l_objTabs.propertyGrid1.SelectedObject);
                Assert.Equal("customer", l_objTable.TABLE_NAME);
                Assert.StartsWith("CREATE TABLE customer", l_objTable.TABLE_SCHEMA);
                // Another database's table of the same name shows its own schema.
                string l_strOther = Path.Combine(TestDatabase.NewFolder(), "other.db");
                TestDatabase.Run(l_strOther, "CREATE TABLE customer(code TEXT);");
                OpenDatabase(l_strOther);
                ClickNode(l_objTree.TreeOfNodes, l_objTree.TreeOfNodes.Nodes[1].Nodes[0].Nodes[0]);
                // The second database sits at Nodes[1]; its customer table has its own one-column
                // schema, not the first database's.
                Assert.Equal("CREATE TABLE customer(code TEXT)", ((TableProperties)l_objTabs.propertyGrid1.SelectedObject).TABLE_SCHEMA);
                // The first customer table is selected again so the export below writes its
                // properties.
                ClickNode(l_objTree.TreeOfNodes, l_objTree.TreeOfNodes.Nodes[0].Nodes[0].Nodes[0]);

                // The property tab's export writes what it shows.
                string l_strFolder = TestDatabase.NewFolder();
                m_objViewDTO.m_objExportViewDTO.m_strDestPath = l_strFolder;
                m_objViewDTO.m_objExportViewDTO.m_objExportType = ExportType.PDF;
                l_objTabs.ExportProperties();
                // PdfText extracts the PDF's text, and the schema must appear in it.
                Assert.Contains("(CREATE TABLE customer", TestDatabase.PdfText(Assert.Single(Directory.GetFiles(l_strFolder, "*.pdf"))));
            }
        }

        [Fact]
        public void TheHexTabShowsATablesPage()
        {
            using (ShowMainWindow())
            {
                SysTreeView l_objTree;
                SysTabView l_objTabs = OpenAndSelect(n => n.Nodes[0].Nodes[0], out l_objTree);
                ClickTab(l_objTabs, l_objTabs.HexViewTabItem);
                // The hex view fills its property grid in the background.
                WaitFor(() => l_objTabs.hexView1.propertyGrid1.SelectedObject != null);

                PagePropertiesInfo l_objPage = Assert.IsType<PagePropertiesInfo>(l_objTabs.hexView1.propertyGrid1.SelectedObject);
                Assert.Equal("4096", l_objPage.PAGE_SIZE);
                // customer was created first, so its root is page 2, which starts at (2 - 1) *
                // 4096 = 4096.
                Assert.Equal("4096", l_objPage.PAGE_STARTOFFEST);
                // The page's live records, Alice and Carol, are coloured as their type.
                var l_objOffsets = (System.Collections.IDictionary)typeof(SysTabView).GetField("m_objDicOffestList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(l_objTabs);
                // m_objDicOffestList maps a record kind to the in-page offsets of those records.
                Assert.Equal(2, ((System.Collections.ICollection)l_objOffsets["NORMAL"]).Count);
                // Bob, deleted, is read with the page too.
                Assert.Equal(1, ((System.Collections.ICollection)l_objOffsets["DELETED"]).Count);

                // A click on a byte of a record lists that record in the record panel; a click outside any record empties it.
                ulong l_iInPage = (ulong)((System.Collections.IList)l_objOffsets["NORMAL"])[0];
                System.Reflection.MethodInfo l_objClick = typeof(SysTabView).GetMethod("sysHexViewer1_OnGetPosition", c_Private);
                // Absolute positions: two bytes into that record, then 4096 + 100, a spot the test
                // expects to be outside any record, then the record again to check the panel fills
                // again.
                foreach (long l_iPosition in new[] { (long)(4096 + l_iInPage + 2), 4096 + 100, (long)(4096 + l_iInPage + 2) })
                {
                    l_objClick.Invoke(l_objTabs, new object[] { l_iPosition });
                    Application.DoEvents();
                    // A record shows its two columns, id and name; a position outside any record
                    // leaves none.
                    Assert.Equal(l_iPosition == 4096 + 100 ? 0 : 2, ((SysGridView)m_objNavigator.GetViewObject(ViewNames.SysGridView)).dgvGrid.ColumnCount);
                }
                // Only the last click's record remains in the grid data.
                System.Data.DataRow l_objRow = Assert.Single(m_objViewDTO.m_objSysGridViewDTO.m_objGridData.Rows.Cast<System.Data.DataRow>());
                // Cells hold FileItems.Column objects; the value text is in m_strColumnValue.
                Assert.Contains(((FileItems.Column)l_objRow["name"]).m_strColumnValue, new[] { "Alice", "Carol" });

                // Its export options: with all ticked, unticking hex leaves the records view alone ticked.
                using (ContextExport l_objExport = new ContextExport(m_objViewDTO))
                {
                    // The options panel's first child is the ExportHexTab control whose private
                    // check boxes are read below.
                    Control l_objOptions = l_objExport.Controls.Find("pnlOptions", true)[0].Controls[0];
                    Func<string, DevComponents.DotNetBar.Controls.CheckBoxX> l_objBox = n => (DevComponents.DotNetBar.Controls.CheckBoxX)typeof(ExportHexTab).GetField(n, c_Private).GetValue(l_objOptions);
                    l_objBox("chbxSelectAll").Checked = true;
                    l_objBox("chbxHex").Checked = false;
                    // Unticking hex after select-all clears the hex flag and leaves the
                    // records-view flag set.
                    Assert.Equal(new[] { false, true }, new[] { m_objViewDTO.m_objExportViewDTO.IsHexExport, m_objViewDTO.m_objExportViewDTO.IsRecordsViewExport });
                }

                // The hex export writes the page shown to a PDF.
                string l_strFolder = TestDatabase.NewFolder();
                m_objViewDTO.m_objExportViewDTO.m_strDestPath = l_strFolder;
                l_objTabs.ExportHex();
                // The PDF may be written into a subfolder, hence AllDirectories.
                Assert.Single(Directory.GetFiles(l_strFolder, "*.pdf", SearchOption.AllDirectories));
            }
        }

        [Fact]
        public void SelectingATableShowsItsLiveRecordsInTheTabularTab()
        {
            using (ShowMainWindow())
            {
                OpenDatabase(m_strDb);
                SysTreeView l_objTree = (SysTreeView)m_objNavigator.GetViewObject(ViewNames.SysTreeView);
                SysTabView l_objTabs = (SysTabView)m_objNavigator.GetViewObject(ViewNames.SysTabView);

                ClickNode(l_objTree.TreeOfNodes, l_objTree.TreeOfNodes.Nodes[0].Nodes[0].Nodes[0]);
                ClickTab(l_objTabs, l_objTabs.TabularTabItem);
                // Waits for both the two rows and the tree label ending in "(2)", which is updated
                // once the read finishes.
                for (int l_iWait = 0; l_iWait < 50 && (l_objTabs.sysDotNetBarDataGridView1.RowCount < 2 || !((TreeNode)l_objTree.TreeOfNodes.Nodes[0].Nodes[0].Nodes[0]).Text.EndsWith("(2)")); l_iWait++)
                {
                    System.Threading.Thread.Sleep(100);
                    Application.DoEvents();
                }

                DataGridView l_objGrid = l_objTabs.sysDotNetBarDataGridView1;
                Assert.Equal(new[] { "Alice", "Carol" }, Enumerable.Range(0, l_objGrid.RowCount).Select(r => Convert.ToString(l_objGrid.Rows[r].Cells[l_objGrid.Columns["name"].Index].Value)).ToArray());
                Assert.Equal("customer (2)", ((TreeNode)l_objTree.TreeOfNodes.Nodes[0].Nodes[0].Nodes[0]).Text);
            }
        }

        [Fact]
        public void TheTabularTabExportsItsTableToCsvAndPdf()
        {
            using (SysFrmMainView l_objWindow = ShowMainWindow())
            {
                SysTreeView l_objTree;
                SysTabView l_objTabs = OpenAndSelect(n => n.Nodes[0].Nodes[0], out l_objTree);
                ClickTab(l_objTabs, l_objTabs.TabularTabItem);
                WaitFor(() => l_objTabs.sysDotNetBarDataGridView1.RowCount == 2);
                DataGridView l_objGrid = l_objTabs.sysDotNetBarDataGridView1;
                // OnCellClick is protected; c_Private's flags include non-public instance members,
                // so reflection finds it.
                System.Reflection.MethodInfo l_objRaise = typeof(DataGridView).GetMethod("OnCellClick", c_Private);

                // A row clicked shows its values in the record panel.
                l_objGrid.CurrentCell = l_objGrid.Rows[1].Cells[l_objGrid.Columns["name"].Index];
                // Raising Click with CurrentCell on row 1 fills the record panel with that row.
                typeof(Control).GetMethod("OnClick", c_Private).Invoke(l_objGrid, new object[] { EventArgs.Empty });
                Application.DoEvents();
                System.Data.DataTable l_objShown = (System.Data.DataTable)l_objWindow.recordView1.dataGridViewOfRecords.DataSource;
                // Row 1 is the second live row, id 3.
                Assert.Equal(new[] { "id=3", "name=Carol" }, l_objShown.Rows.Cast<System.Data.DataRow>().Select(r => r[0] + "=" + r[1]).ToArray());

                // Both rows ticked and the first unticked again, as clicks on the tick column do: only the second exports.
                string l_strFolder = TestDatabase.NewFolder();
                m_objViewDTO.m_objExportViewDTO.m_strDestPath = l_strFolder;
                // Column 0 is the tick column: row 0 ticked, row 1 ticked, row 0 unticked, leaving
                // row 1 alone.
                foreach (int l_iRow in new[] { 0, 1, 0 })
                    l_objRaise.Invoke(l_objGrid, new object[] { new DataGridViewCellEventArgs(0, l_iRow) });
                m_objViewDTO.m_objExportViewDTO.m_objExportType = ExportType.CSV;
                l_objTabs.ExportActiveRecords();
                Assert.Equal(new[] { "id,name", "3,Carol" }, File.ReadAllLines(Path.Combine(l_strFolder, "customer.csv")));

                // As ContextExport leaves the DTO, with the select-all box ticked.
                m_objViewDTO.m_objExportViewDTO.m_strDestPath = l_strFolder = TestDatabase.NewFolder();
                // The select-all box exports every row whatever is ticked.
                l_objTabs.chBoxTabuler.Checked = true;
                foreach (ExportType l_objType in new[] { ExportType.CSV, ExportType.PDF })
                {
                    m_objViewDTO.m_objExportViewDTO.m_objExportType = l_objType;
                    // CSV and PDF go into the same folder, one file per format.
                    l_objTabs.ExportActiveRecords();
                }

                Assert.Equal(new[] { "id,name", "1,Alice", "3,Carol" }, File.ReadAllLines(Path.Combine(l_strFolder, "customer.csv")));
                string l_strPdf = TestDatabase.PdfText(Path.Combine(l_strFolder, "customer.pdf"));
                Assert.Contains("Alice", l_strPdf);
                Assert.Contains("Carol", l_strPdf);

                // Another table starts with nothing ticked: its CSV warns and opens no export dialog.
                ClickNode(l_objTree.TreeOfNodes, l_objTree.TreeOfNodes.Nodes[0].Nodes[0].Nodes[1]);
                WaitFor(() => l_objGrid.RowCount == 1);
                // No row is ticked in the new table, so the handler opens a warning box and no
                // export dialog.
                Assert.IsType<SysWarningBox>(TestDatabase.DialogOf(l_objTabs, "btnExportTableCSV_Click"));
            }
        }

        /// <summary>
        /// Checks the tables in the tree, the last with a click that reads it into the Tabular
        /// tab, and exports them as the export menu does after the options dialog, on a worker
        /// of its own; p_objOnProgress sees each progress report.
        /// </summary>
        private string ExportCheckedTables(Action<Forensic.FileCommon.ExportParams> p_objOnProgress)
        {
            SysTreeView l_objTree;
            // The root is selected first so that the table read below comes from the click on the
            // last table.
            SysTabView l_objTabs = OpenAndSelect(n => n, out l_objTree);
            ClickTab(l_objTabs, l_objTabs.TabularTabItem);
            foreach (TreeNode l_objTable in l_objTree.TreeOfNodes.Nodes[0].Nodes[0].Nodes)
                l_objTable.Checked = true;
            // Passing false leaves that table's read pending, so the export below starts while it
            // is still loading.
            ClickNode(l_objTree.TreeOfNodes, l_objTree.TreeOfNodes.Nodes[0].Nodes[0].LastNode, false);
            // Cleared, then refilled from the ticked tree nodes.
            m_objViewDTO.m_objSysTreeViewDTO.m_objSelectedTableList.Clear();
            m_objManager.GetSelectedTablesFormTree();
            string l_strFolder = TestDatabase.ChooseCsvExport(m_objViewDTO);
            // Deleted records are also exported, into a Deleted subfolder.
            m_objViewDTO.m_objExportViewDTO.IsDeletedRecordsExport = true;
            // The Action is wrapped in the Manager's delegate type and kept, so it can be
            // unsubscribed afterwards.
            Manager.ExportPercentage l_objHandler = p => p_objOnProgress(p);
            m_objManager.OnExportPercentage += l_objHandler;
            SysFrmMainViewPresenter l_objPresenter = new SysFrmMainViewPresenter(m_objViewDTO, m_objNavigator, new SysFrmMainView());
            // The worker exports a copy of the selected list. IsBackground keeps a hung worker
            // from holding the process open.
            System.Threading.Thread l_objWorker = new System.Threading.Thread(() => l_objPresenter.ExportSelectedTables(new System.Collections.ArrayList(m_objViewDTO.m_objSysTreeViewDTO.m_objSelectedTableList))) { IsBackground = true };
            l_objWorker.Start();
            using (CloseDialogsLater())
                for (DateTime l_dtEnd = DateTime.Now.AddSeconds(60); l_objWorker.IsAlive && DateTime.Now < l_dtEnd; )
                    Application.DoEvents();
            m_objManager.OnExportPercentage -= l_objHandler;
            // Exports are written into a subfolder named after the database.
            return Path.Combine(l_strFolder, "shop");
        }

        [Fact]
        public void CheckedTablesAreExportedAFileATableWithTheirDeletedRecordsApart()
        {
            // A table long to read, still read into the Tabular tab when the export starts: its file holds each record once.
            TestDatabase.Run(m_strDb, "CREATE TABLE big(id INTEGER PRIMARY KEY, name TEXT); WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 5000) INSERT INTO big SELECT i, 'row ' || i FROM n;");
            using (ShowMainWindow())
            {
                string l_strFolder = ExportCheckedTables(p => { });
                string[] l_arrBig = File.ReadAllLines(Path.Combine(l_strFolder, "big.csv"));
                // 5001 lines are the header plus 5000 records.
                Assert.Equal(5001, l_arrBig.Length);
                // 5000 distinct data lines prove no record was written twice despite the
                // concurrent read.
                Assert.Equal(5000, l_arrBig.Skip(1).Distinct().Count());
                Assert.Equal(new[] { "id,name", "1,Alice", "3,Carol" }, File.ReadAllLines(Path.Combine(l_strFolder, "customer.csv")));
                Assert.Equal(new[] { "id,item", "1,pear" }, File.ReadAllLines(Path.Combine(l_strFolder, "orders.csv")));
                Assert.Contains(File.ReadAllLines(Path.Combine(l_strFolder, "Deleted", "customer.csv")), l => l.Contains("Bob"));
            }
        }

        [Fact]
        public void ACancelledExportStopsBeforeTheNextTable()
        {
            using (ShowMainWindow())
            {
                // Cancel once the first table is written.
                string l_strFolder = ExportCheckedTables(p => { if (p.m_intExportPercent > 0) m_objManager.ExportCanceled(); });
                Assert.True(File.Exists(Path.Combine(l_strFolder, "customer.csv")));
                Assert.False(File.Exists(Path.Combine(l_strFolder, "orders.csv")));
            }
        }

        [Fact]
        public void WithTheMediaOptionEachBlobIsWrittenAsAFileOfItsType()
        {
            // A PNG that fits its page and a WAV that overflows it.
            TestDatabase.Run(m_strDb, "CREATE TABLE files(id INTEGER PRIMARY KEY, data BLOB); INSERT INTO files VALUES(1, X'89504E470D0A1A0A0000000D49484452');"
                + "INSERT INTO files VALUES(2, CAST(X'524946462400000057415645666D7420' || zeroblob(6000) AS BLOB));");
            // The media option is set before any window is shown.
            m_objViewDTO.m_objExportViewDTO.IsAllMedia = true;
            using (ShowMainWindow())
            {
                string l_strMedia = Path.Combine(ExportCheckedTables(p => { }), "Media Files", "files");
                string[] l_arrFiles = Directory.GetFiles(l_strMedia).OrderBy(f => f).ToArray();

                // The extensions are sorted so the order of the files on disk does not matter.
                Assert.Equal(new[] { ".PNG", ".WAV" }, l_arrFiles.Select(Path.GetExtension).OrderBy(e => e).ToArray());
                // The written sizes equal the blob lengths, so the overflowing blob is reassembled
                // whole.
                Assert.Equal(new long[] { 16, 6016 }, l_arrFiles.Select(f => new FileInfo(f).Length).OrderBy(l => l).ToArray());
            }
        }

        [Fact]
        public void TheOverviewListsTheDatabasesTablesAndExportsTheirCounts()
        {
            using (SysFrmMainView l_objWindow = ShowMainWindow())
            {
                SysTreeView l_objTree;
                // The customer table's records read in the Tabular tab give the counts stored for it, after another database was opened.
                SysTabView l_objTabs = OpenAndSelect(n => n, out l_objTree);
                string l_strOther = Path.Combine(TestDatabase.NewFolder(), "other.db");
                TestDatabase.Run(l_strOther, "CREATE TABLE note(id INTEGER PRIMARY KEY);");
                OpenDatabase(l_strOther);
                ClickNode(l_objTree.TreeOfNodes, l_objTree.TreeOfNodes.Nodes[0].Nodes[0].Nodes[0]);
                ClickTab(l_objTabs, l_objTabs.TabularTabItem);
                WaitFor(() => l_objTabs.sysDotNetBarDataGridView1.RowCount == 2);
                TestDatabase.Click(l_objWindow, "mnuOverview_Click");
                SysHomeOverView l_objOverview = (SysHomeOverView)m_objNavigator.GetViewObject(ViewNames.SysHomeOverView);
                // The overview tree is a private AdvTree field read by reflection.
                var l_objDatabases = ((AdvTree)typeof(SysHomeOverView).GetField("treeOfDBOverview", c_Private).GetValue(l_objOverview)).Nodes.Cast<Node>().ToArray();

                // One node per opened database, in the order they were opened, labelled with the
                // full path.
                Assert.Equal(new[] { m_strDb, l_strOther }, l_objDatabases.Select(n => n.Text));
                // Sorted because table order under a database is not fixed.
                Assert.Equal(new[] { "customer", "orders" }, l_objDatabases[0].Nodes.Cast<Node>().Select(n => n.Text).OrderBy(t => t));
                string l_strFolder = TestDatabase.NewFolder();
                m_objViewDTO.m_objExportViewDTO.m_strDestPath = l_strFolder;
                m_objViewDTO.m_objExportViewDTO.m_objExportType = ExportType.CSV;
                l_objTabs.ExportHomeStatisticsRecords();
                string[] l_arrLines = File.ReadAllLines(Directory.GetFiles(l_strFolder).Single());
                Assert.Equal("Table_Name,DeletedCount,RecordCount,Secured_Deleted_Count", l_arrLines[0]);
                // customer has 2 records from its Tabular read, and 0 deleted and 0 secure-deleted
                // counts.
                Assert.Contains("customer,0,2,0", l_arrLines);
            }
        }

        /// <summary>
        /// Finds private and protected instance members alike, for the handlers and fields reached
        /// by reflection.
        /// </summary>
        private const System.Reflection.BindingFlags c_Private = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;

        /// <summary> Runs a query in the SQL editor's selected tab and waits for its rows. </summary>
        private static string[] RunQuery(SysTabView p_objTabs, string p_strQuery, int p_iRows)
        {
            QueryEditorCntrl l_objEditor = QueryTabEditor(p_objTabs);
            // Passing null runs the text already in the editor, such as a query just opened from
            // the saved list.
            if (p_strQuery != null)
                l_objEditor.txtbxQuery.Text = p_strQuery;
            typeof(SysTabView).GetMethod("ExecuteSelectedQuery", c_Private).Invoke(p_objTabs, null);
            var l_objGrid = (Control)typeof(SysTabView).GetField("sysDataGridSQLite1", c_Private).GetValue(p_objTabs);
            // Searches only the grid control's children and their children for the first
            // DataGridView.
            DataGridView l_objView = l_objGrid.Controls.OfType<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.OfType<Control>())).OfType<DataGridView>().First();
            WaitFor(() => l_objView.RowCount == p_iRows);
            // Returns the last column's values, which for these one-column queries is the selected
            // name.
            return Enumerable.Range(0, l_objView.RowCount).Select(r => Convert.ToString(l_objView.Rows[r].Cells[l_objView.ColumnCount - 1].Value)).ToArray();
        }

        private static QueryEditorCntrl QueryTabEditor(SysTabView p_objTabs)
        {
            var l_objQueryTabs = (DevComponents.DotNetBar.SuperTabControl)typeof(SysTabView).GetField("QueryTabControl", c_Private).GetValue(p_objTabs);
            // The editor is the first control in the selected query tab.
            return (QueryEditorCntrl)l_objQueryTabs.SelectedTab.AttachedControl.Controls[0];
        }

        [Fact]
        public void TheSqlEditorRunsAQueryOnTheSelectedDatabaseAndReportsABadOne()
        {
            using (ShowMainWindow())
            {
                SysTreeView l_objTree;
                SysTabView l_objTabs = OpenAndSelect(n => n, out l_objTree);

                // Brackets around the table name must still be accepted.
                Assert.Equal(new[] { "Alice", "Carol" }, RunQuery(l_objTabs, "select name from [customer] order by name", 2));
                // The table name is taken from the query's FROM clause.
                Assert.Equal("customer", m_objViewDTO.m_objAddQueryViewDTO.m_strQueryTableName);
                // Only the table after FROM is quoted, not an alias that holds its name.
                using (CloseDialogsLater())
                    Assert.Equal(new[] { "Carol" }, RunQuery(l_objTabs, "select name as customer_name from customer where id = 3", 1));
                // 1024 rows: back from the short last page, Next is offered again.
                RunQuery(l_objTabs, "select a.name from customer a, customer b, customer c, customer d, customer e, customer f, customer g, customer h, customer i, customer j", 500);
                foreach (string l_strButton in new[] { "btnNextPageRecord_Click", "btnNextPageRecord_Click", "btnPrevPageRecords_Click" })
                    TestDatabase.Click(l_objTabs, l_strButton);
                Assert.True(((Control)typeof(SysTabView).GetField("btnNextPageRecord", c_Private).GetValue(l_objTabs)).Enabled);
                string l_strError;
                // A bad query returns null and gives SQLite's message through l_strError.
                Assert.Null(m_objManager.GetQueryResult(m_strDb, "select * from nosuch", out l_strError));
                Assert.Contains("no such table", l_strError);
            }
        }

        [Fact]
        public void AQueryIsSavedOpenedInItsOwnTabAndTheTabsAreCleared()
        {
            // The saved-query file is shared with the program, so its content is kept here and put
            // back at the end.
            string l_strSaved = File.Exists(Constants.QueryXmlFilePath) ? File.ReadAllText(Constants.QueryXmlFilePath) : null;
            using (ShowMainWindow())
            {
                SysTreeView l_objTree;
                SysTabView l_objTabs = OpenAndSelect(n => n, out l_objTree);
                RunQuery(l_objTabs, "select name from customer where id = 3", 1);
                AddQuery l_objAddQuery = new AddQuery(m_objManager, m_objNavigator, m_objViewDTO);
                ((TextBox)typeof(AddQuery).GetField("txtQueryName", c_Private).GetValue(l_objAddQuery)).Text = "third";
                // Saves the running query under the name "third".
                TestDatabase.Click(l_objAddQuery, "btnSave_Click");
                // Opens a new query tab, where a different query then runs.
                TestDatabase.Click(l_objTabs, "AddQueryMenuItem_Click");
                RunQuery(l_objTabs, "select name from customer", 2);

                TestDatabase.Click(l_objTabs, "OpenQueryMenuItems_Click");
                SysOpenQuery l_objOpen = Application.OpenForms.OfType<SysOpenQuery>().First();
                DataGridView l_objQueries = (DataGridView)typeof(SysOpenQuery).GetField("dgvQueries", c_Private).GetValue(l_objOpen);
                l_objQueries.ClearSelection();
                // The query just saved is the last row of the list.
                l_objQueries.Rows.Cast<DataGridViewRow>().Last().Selected = true;
                TestDatabase.Click(l_objOpen, "btnOpen_Click");
                Assert.Equal(new[] { "Carol" }, RunQuery(l_objTabs, null, 1));
                Assert.Equal("select name from customer where id = 3", QueryTabEditor(l_objTabs).txtbxQuery.Text);

                // Closing the query tabs leaves an empty editor.
                m_objManager.CloseQueryTabs();
                Assert.Equal(string.Empty, QueryTabEditor(l_objTabs).txtbxQuery.Text);
            }
            // Restores the file, or deletes it if it did not exist before.
            if (l_strSaved == null)
                File.Delete(Constants.QueryXmlFilePath);
            else
                File.WriteAllText(Constants.QueryXmlFilePath, l_strSaved);
        }

        [Fact]
        public void AQueryResultIsExportedToCsv()
        {
            using (ShowMainWindow())
            {
                SysTreeView l_objTree;
                SysTabView l_objTabs = OpenAndSelect(n => n, out l_objTree);
                RunQuery(l_objTabs, "select name from customer order by name", 2);
                string l_strFolder = TestDatabase.NewFolder();
                m_objViewDTO.m_objExportViewDTO.m_strDestPath = l_strFolder;
                // The worker's "exported" message shows on the UI thread, where a timer answers it.
                bool l_blShownOnWorker = false;
                // Closes each warning box the export shows; the timer ticks on the UI thread while
                // WaitFor pumps.
                using (Timer l_objAnswer = new Timer { Interval = 100, Enabled = true })
                {
                    l_objAnswer.Tick += (sender, e) =>
                    {
                        // A box created on the worker thread needs InvokeRequired; BeginInvoke
                        // then returns a result, which sets the flag.
                        foreach (SysWarningBox l_objBox in Application.OpenForms.OfType<SysWarningBox>().ToArray())
                            if (l_objBox.InvokeRequired)
                                l_blShownOnWorker = l_objBox.BeginInvoke((MethodInvoker)l_objBox.Close) != null;
                            else
                                l_objBox.Close();
                    };
                    // Runs the DoWork handler on a plain thread with a null sender, CSV as its
                    // argument, as the background worker would.
                    var l_objWorker = new System.Threading.Thread(() => typeof(SysTabView).GetMethod("objBgExportQueryResult_DoWork", c_Private).Invoke(l_objTabs, new object[] { null, new System.ComponentModel.DoWorkEventArgs(ExportType.CSV) }));
                    l_objWorker.IsBackground = true;
                    l_objWorker.Start();
                    WaitFor(() => !l_objWorker.IsAlive);
                }
                // False means the message box was made on the UI thread, not on the worker.
                Assert.False(l_blShownOnWorker);

                Assert.Equal(new[] { "name", "Alice", "Carol" }, File.ReadAllLines(Path.Combine(l_strFolder, "Query.csv")));
            }
        }

        [Fact]
        public void ADatabaseIsOpenedWithoutACase()
        {
            using (SysFrmMainView l_objWindow = ShowMainWindow())
            {
                // The case shown is left; databases opened one after another show together.
                AddToNewCase(l_objWindow, "case-" + Guid.NewGuid().ToString("N"), "");
                string l_strFolder = TestDatabase.NewFolder();
                foreach (string l_strName in new[] { "first", "second" })
                {
                    // Copies under new names, so the two tree roots are told apart by file name.
                    File.Copy(m_strDb, Path.Combine(l_strFolder, l_strName + ".db"));
                    OpenDatabase(Path.Combine(l_strFolder, l_strName + ".db"));
                }
                Assert.Equal(new[] { "first", "first;Tables", "first;Tables;customer (0)", "first;Tables;orders (0)", "first;Deleted Records",
                    "second", "second;Tables", "second;Tables;customer (0)", "second;Tables;orders (0)", "second;Deleted Records" }, Tree());
            }
        }

        [Fact]
        public void AJournalIsOpenedOnItsOwn()
        {
            using (ShowMainWindow())
            {
                var l_objDialog = new SysAddFileDirectView(m_objViewDTO, m_objNavigator);
                l_objDialog.txtFileName.Text = m_strDb + "-journal";
                // Journal-only mode reads the journal without its database.
                l_objDialog.chkJournalOnly.Checked = true;
                TestDatabase.Click(l_objDialog, "btnOK_Click");

                // Reads the name that the dialog's OK handler stored in the DTO.
                new SysFrmMainViewPresenter(m_objViewDTO, m_objNavigator, new SysFrmMainView()).initReading(m_objViewDTO.m_objSysAddFileViewDTO.m_strFileName);

                // The journal alone gives a single table, Table1, with one record, under the name
                // shop.
                Assert.Equal(new[] { "shop", "shop;Tables", "shop;Tables;Table1 (1)", "shop;Deleted Records" }, Tree());
            }
        }
    }
}
