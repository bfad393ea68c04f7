using System;
using System.Windows.Forms;
using SQLiteForensicExplorer.Common;
using SQLiteForensicExplorer.Presenter;

namespace SQLiteForensicExplorer
{
    static class Program
    {
        /// <summary>
        /// Creates the master database, then runs the main window with one ViewDTO and one
        /// Navigator.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Manager.Instance.InitialiseApp_Startup();
            Application.Run(new SysFrmMainView(new ViewDTO(), new Navigator()));
        }
    }
}
