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
        private readonly Manager m_objManager = TestDatabase.FreshManager();
        private readonly ViewDTO m_objViewDTO = new ViewDTO();
        private readonly Navigator m_objNavigator = new Navigator();
        private readonly string m_strDb = Path.Combine(TestDatabase.NewFolder(), "shop.db");

        public AddDatabaseTests()
        {
            TestDatabase.Run(m_strDb, "PRAGMA secure_delete=OFF; PRAGMA journal_mode=PERSIST; CREATE TABLE customer(id INTEGER PRIMARY KEY, name TEXT);"
                + "CREATE TABLE orders(id INTEGER PRIMARY KEY, item TEXT); CREATE VIEW v AS SELECT item FROM orders; INSERT INTO customer VALUES(1,'Alice');"
                + "INSERT INTO customer VALUES(2,'Bob'); INSERT INTO orders VALUES(1,'apple'); DELETE FROM customer WHERE id=2; UPDATE orders SET item='pear';");
        }

        /// <summary> The tree's nodes as "parent/child" paths. </summary>
        private string[] Tree()
        {
            SysTreeView l_objTree = (SysTreeView)m_objNavigator.GetViewObject(ViewNames.SysTreeView);
            return l_objTree.TreeOfNodes.Nodes.Cast<TreeNode>().SelectMany(Paths).ToArray();
        }

        private static System.Collections.Generic.IEnumerable<string> Paths(TreeNode p_objNode)
        {
            yield return p_objNode.FullPath;
            foreach (TreeNode l_objChild in p_objNode.Nodes)
                foreach (string l_strPath in Paths(l_objChild))
                    yield return l_strPath;
        }

        private SysFrmMainView ShowMainWindow()
        {
            SysFrmMainView l_objWindow = new SysFrmMainView(m_objViewDTO, m_objNavigator);
            l_objWindow.Show();
            Application.DoEvents();
            return l_objWindow;
        }

        [Fact]
        public void ADatabaseWithItsJournalIsAddedToTheOpenCaseAndScanned()
        {
            using (ShowMainWindow())
            {
                new SysFrmCreateCaseViewPresenter(m_objViewDTO, m_objNavigator, m_objManager).InitializeCaseDB("case-" + Guid.NewGuid().ToString("N"), "");
                var l_objDialog = new SysFrmAddFileView(m_objViewDTO, m_objNavigator);
                l_objDialog.txtFileName.Text = m_strDb;
                l_objDialog.txtJournalFileName.Text = m_strDb + "-journal";
                TestDatabase.Click(l_objDialog, "btnOK_Click");
                Assert.Equal(DialogResult.OK, l_objDialog.DialogResult);

                // As the main window does after the dialog; the scan window shows until the scan ends.
                m_objManager.SetReader(m_objViewDTO.m_objSysAddFileViewDTO.m_strFileName);

                Assert.Equal(new[] { "shop", "shop;Tables", "shop;Tables;customer (0)", "shop;Tables;orders (0)", "shop;Journal", "shop;Journal;orders (2)", "shop;Deleted Records" }, Tree());
                Assert.True(new SysAddFileViewPresenter(m_objViewDTO, m_objNavigator, new SysFrmAddFileView(m_objViewDTO, m_objNavigator)).IsFileRead(m_strDb));
                StatusInfo l_objStatus = NodeStatusInfo.NodeStatusInfoInstance.GetNodeStatusInfo(m_objManager.m_objCommon.CurrentFileID);
                Assert.Equal("4096", l_objStatus.m_objDataBaseInfo.Page_Size);
            }
        }

        [Fact]
        public void ADatabaseIsOpenedWithoutACase()
        {
            using (ShowMainWindow())
            {
                var l_objDialog = new SysAddFileDirectView(m_objViewDTO, m_objNavigator);
                l_objDialog.txtFileName.Text = m_strDb;
                TestDatabase.Click(l_objDialog, "btnOK_Click");

                new SysFrmMainViewPresenter(m_objViewDTO, m_objNavigator, new SysFrmMainView()).initReading(m_strDb);

                Assert.Equal(new[] { "shop", "shop;Tables", "shop;Tables;customer (0)", "shop;Tables;orders (0)", "shop;Deleted Records" }, Tree());
            }
        }

        [Fact]
        public void AJournalIsOpenedOnItsOwn()
        {
            using (ShowMainWindow())
            {
                var l_objDialog = new SysAddFileDirectView(m_objViewDTO, m_objNavigator);
                l_objDialog.txtFileName.Text = m_strDb + "-journal";
                l_objDialog.chkJournalOnly.Checked = true;
                TestDatabase.Click(l_objDialog, "btnOK_Click");

                new SysFrmMainViewPresenter(m_objViewDTO, m_objNavigator, new SysFrmMainView()).initReading(m_objViewDTO.m_objSysAddFileViewDTO.m_strFileName);

                Assert.Equal(new[] { "shop", "shop;Tables", "shop;Tables;Table1 (2)", "shop;Deleted Records" }, Tree());
            }
        }
    }
}
