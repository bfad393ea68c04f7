/*
 * Drives case management through the presenters and views the way the dialogs use them, all
 * against the shared Manager.Instance. Startup runs first so the master database exists beside the
 * assembly. Two cases are then created in turn, which leaves the second as the current case. A
 * custodian added through the custodian dialog's OK handler therefore lands in the second case and
 * is expected in the combo box of an add-file view made before the click. The open-case dialog
 * then lists both cases, and opening the first makes it current again, which its empty custodian
 * list confirms, so the order of steps matters.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SQLiteForensicExplorer.Common;
using SQLiteForensicExplorer.Presenter;
using SQLiteForensicExplorer.View;
using Xunit;

namespace SQLiteForensicExplorer.Tests
{
    /// <summary>
    /// 010 cases: the master database, creating and opening cases, and custodians, through the
    /// presenters and Manager as the dialogs call them.
    /// </summary>
    public class CaseTests
    {
        /// <summary>
        /// glb.db and the Temp case folders are looked for in the folder of the assembly that holds
        /// Manager.
        /// </summary>
        private static readonly string m_strExeFolder = Path.GetDirectoryName(typeof(Manager).Assembly.Location);

        /// <summary>
        /// Every value of one column as a string, in row order; Convert.ToString turns DBNull into
        /// an empty string.
        /// </summary>
        private static string[] Column(DataTable p_objTable, string p_strColumn)
        {
            return p_objTable.Rows.Cast<DataRow>().Select(r => Convert.ToString(r[p_strColumn])).ToArray();
        }

        [Fact]
        public void CasesAreCreatedListedOpenedAndGetCustodians()
        {
            Manager.Instance.InitialiseApp_Startup();
            Assert.True(File.Exists(Path.Combine(m_strExeFolder, "glb.db")));
            ViewDTO l_objViewDTO = new ViewDTO();
            Navigator l_objNavigator = new Navigator();
            // The "N" Guid suffix of 32 hex digits keeps case names unique across runs that share
            // the master database, so the Single lookup below finds exactly one row.
            string l_strFirst = "first-" + Guid.NewGuid().ToString("N");
            string l_strSecond = "second-" + Guid.NewGuid().ToString("N");

            var l_objCreate = new SysFrmCreateCaseViewPresenter(l_objViewDTO, l_objNavigator, Manager.Instance);
            l_objCreate.InitializeCaseDB(l_strFirst, TestDatabase.NewFolder());
            l_objCreate.InitializeCaseDB(l_strSecond, TestDatabase.NewFolder());

            // The test expects CM.db under the exe folder's Temp\<case name>, not in the folder
            // passed to InitializeCaseDB.
            string l_strFirstFolder = Path.Combine(Path.Combine(m_strExeFolder, "Temp"), l_strFirst);
            Assert.True(File.Exists(Path.Combine(l_strFirstFolder, "CM.db")));

            // The second case is the current one: a custodian added now belongs to it.
            var l_objCustodianView = new SysFrmAddCustodianView(l_objViewDTO, l_objNavigator);
            l_objCustodianView.txtName.Text = "Carol";
            l_objCustodianView.txtEmail.Text = "carol@example.org";
            // Built before the custodian is added, so the assertions below check that an already
            // open add-file view picks up and selects the new name.
            var l_objAddFileView = new SysFrmAddFileView(l_objViewDTO, l_objNavigator);
            // btnOK_Click is private, so reflection calls it with a null sender and empty args, as
            // a click would, without showing the dialog.
            l_objCustodianView.GetType().GetMethod("btnOK_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(l_objCustodianView, new object[] { null, EventArgs.Empty });
            Assert.Equal(new[] { "Carol" }, Column(Manager.Instance.GetCustodianList().Tables[0], "Custodain_Name"));
            Assert.Contains("Carol", l_objAddFileView.combBoxCustodian.Items.Cast<object>().Select(Convert.ToString));
            Assert.Equal("Carol", l_objAddFileView.combBoxCustodian.Text);

            using (var l_objOpenView = new SysFrmOpenCaseView(l_objViewDTO, l_objNavigator, Manager.Instance))
            {
                l_objOpenView.Show();
                var l_objOpen = new SysFrmOpenCasePresenter(l_objViewDTO, l_objNavigator, l_objOpenView);
                l_objOpen.GetAllCases();
                // Single throws if the first case is listed zero times or more than once, so this
                // also checks it appears exactly once.
                DataGridViewRow l_objFirstRow = l_objOpenView.dgvCaseDetails.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["CaseName"].Value) == l_strFirst);
                Assert.Contains(l_objOpenView.dgvCaseDetails.Rows.Cast<DataGridViewRow>(), r => Convert.ToString(r.Cells["CaseName"].Value) == l_strSecond);

                // The chosen row is handed to the presenter before OpenCase, which then opens that
                // case.
                l_objOpen.GetFiles(l_objFirstRow);
                l_objOpenView.OpenCase();
            }

            // Opened, the first case is current again: it has no custodian of its own.
            Assert.Equal(Path.GetFullPath(l_strFirstFolder), Path.GetFullPath(l_objViewDTO.m_objOpenCaseViewDTO.m_strCaseDirectory));
            // Custodians are read from the current case, and none were added to the first one.
            Assert.Empty(Manager.Instance.GetCustodianList().Tables[0].Rows);
        }
    }
}
