using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Forensic.FileCommon;
using IDatabaseFile;

namespace SQLiteForensicExplorer.Tests
{
    /// <summary>
    /// Makes databases with the sqlite3 program in a temporary folder, and loads a reader
    /// plug-in from the built output the way the host does.
    /// </summary>
    internal static class TestDatabase
    {
        internal static string NewFolder()
        {
            string l_strFolder = Path.Combine(Path.GetTempPath(), "sfe-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(l_strFolder);
            return l_strFolder;
        }

        /// <summary>
        /// A new Manager for a test that drives the program's windows: presenters of earlier
        /// tests stay subscribed to the Manager they were made with.
        /// </summary>
        internal static SQLiteForensicExplorer.Presenter.Manager FreshManager()
        {
            typeof(SQLiteForensicExplorer.Presenter.Manager).GetField("m_objManager", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            SQLiteForensicExplorer.Presenter.Manager.Instance.InitialiseApp_Startup();
            return SQLiteForensicExplorer.Presenter.Manager.Instance;
        }

        /// <summary> A new folder chosen as an export's destination, with CSV and the live records ticked. </summary>
        internal static string ChooseCsvExport(SQLiteForensicExplorer.Common.ViewDTO p_objViewDTO)
        {
            string l_strFolder = NewFolder();
            p_objViewDTO.m_objExportViewDTO.m_strDestPath = l_strFolder;
            p_objViewDTO.m_objExportViewDTO.m_objExportType = SQLiteForensicExplorer.Common.Enumerators.ExportType.CSV;
            p_objViewDTO.m_objExportViewDTO.IsActiveRecordsExport = true;
            return l_strFolder;
        }

        /// <summary> Presses a dialog's button as a click would, without showing the dialog. </summary>
        internal static void Click(object p_objView, string p_strHandler)
        {
            p_objView.GetType().GetMethod(p_strHandler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(p_objView, new object[] { null, EventArgs.Empty });
        }

        /// <summary> Presses a button whose handler shows a dialog, closes the dialog at once and gives it. </summary>
        internal static Form DialogOf(object p_objView, string p_strHandler)
        {
            Form l_objDialog = null;
            EventHandler l_objClose = (sender, e) =>
            {
                if (l_objDialog == null && (l_objDialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !(f is SysFrmMainView))) != null)
                    l_objDialog.Close();
            };
            Application.Idle += l_objClose;
            Click(p_objView, p_strHandler);
            Application.Idle -= l_objClose;
            return l_objDialog;
        }

        /// <summary> The text drawing operators of each page of a PDF, decompressed. </summary>
        internal static string PdfText(string p_strPdfPath)
        {
            iTextSharp.text.pdf.PdfReader l_objReader = new iTextSharp.text.pdf.PdfReader(p_strPdfPath);
            System.Text.StringBuilder l_objText = new System.Text.StringBuilder();
            for (int l_iPage = 1; l_iPage <= l_objReader.NumberOfPages; l_iPage++)
                l_objText.Append(System.Text.Encoding.GetEncoding(28591).GetString(l_objReader.GetPageContent(l_iPage)));
            l_objReader.Close();
            return l_objText.ToString();
        }

        /// <summary> Runs SQL on a database file with the sqlite3 program. </summary>
        internal static void Run(string p_strDbPath, string p_strSql)
        {
            ProcessStartInfo l_objInfo = new ProcessStartInfo("sqlite3", "\"" + p_strDbPath + "\"")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false
            };
            using (Process l_objProcess = Process.Start(l_objInfo))
            {
                l_objProcess.StandardInput.Write(p_strSql);
                l_objProcess.StandardInput.Close();
                l_objProcess.StandardOutput.ReadToEnd();
                string l_strError = l_objProcess.StandardError.ReadToEnd();
                l_objProcess.WaitForExit();
                if (l_objProcess.ExitCode != 0)
                    throw new InvalidOperationException(l_strError);
            }
        }

        /// <summary>
        /// Loads the DLL beside the tests, takes the class whose abstract base is
        /// IDatabaseReaderFactory and calls CreateInstance(CreateDatabaseParams, string).
        /// </summary>
        internal static IDatabaseReader CreateReader(string p_strDllName, string p_strSourcePath)
        {
            string l_strDll = Path.Combine(Path.GetDirectoryName(typeof(TestDatabase).Assembly.Location), p_strDllName);
            foreach (Type l_objType in Assembly.LoadFrom(l_strDll).GetTypes())
            {
                if (l_objType.IsClass && l_objType.BaseType != null && l_objType.BaseType.IsAbstract && l_objType.BaseType.Name == "IDatabaseReaderFactory")
                {
                    CreateDatabaseParams l_objParams = new CreateDatabaseParams { m_strSourcePath = p_strSourcePath, m_strEncoding = EncodingTypes.UTF8 };
                    object l_objFactory = Activator.CreateInstance(l_objType);
                    MethodInfo l_objMethod = l_objType.GetMethod("CreateInstance", new[] { typeof(CreateDatabaseParams), typeof(string) });
                    return (IDatabaseReader)l_objMethod.Invoke(l_objFactory, new object[] { l_objParams, "SQLITE-JOURNAL" });
                }
            }
            return null;
        }
    }
}
