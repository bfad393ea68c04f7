/*
 * Runs the application's real entry point on the test thread and closes the main window from an
 * Application.Idle handler once it is visible. Before closing, the handler records the type names
 * of the controls in the tree and tab panels. When Main returns, the test checks that layout, that
 * no main window remains open, and that glb.db exists beside the assembly.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SQLiteForensicExplorer.Tests
{
    /// <summary> 010: the program starts through its own Main, shows its main window, and ends when it closes. </summary>
    public class ProgramTests
    {
        [Fact]
        public void MainOpensTheWindowWithTreeAndTabsAndEndsWhenItCloses()
        {
            string l_strSeen = null;
            EventHandler l_objIdle = null;
            l_objIdle = (sender, e) =>
            {
                SysFrmMainView l_objWindow = Application.OpenForms.OfType<SysFrmMainView>().FirstOrDefault();
                // Idle can fire before the window exists or is shown, and those passes are
                // skipped.
                if (l_objWindow == null || !l_objWindow.Visible)
                    return;
                // Unsubscribing first keeps later idle passes from running this handler again.
                Application.Idle -= l_objIdle;
                l_strSeen = string.Join(",", l_objWindow.pnlTree.Controls.Cast<Control>().Select(c => c.GetType().Name))
                    + "|" + string.Join(",", l_objWindow.pnlTabs.Controls.Cast<Control>().Select(c => c.GetType().Name));
                l_objWindow.Close();
            };
            Application.Idle += l_objIdle;

            // Main is called with no arguments and blocks in its message loop until the window
            // closes.
            typeof(SysFrmMainView).Assembly.EntryPoint.Invoke(null, null);

            Assert.Equal("SysTreeView|SysTabView", l_strSeen);
            Assert.Empty(Application.OpenForms.OfType<SysFrmMainView>());
            Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(typeof(SysFrmMainView).Assembly.Location), "glb.db")));
        }
    }
}
