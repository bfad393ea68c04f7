using System;
using System.Windows.Forms;
using SQLiteForensicExplorer.Common;
using SQLiteForensicExplorer.Presenter;

namespace SQLiteForensicExplorer.View
{
    /// <summary>
    /// Shown while a long read runs; Stop asks it to end.
    /// </summary>
    public partial class SysWaitProgressView : Form
    {
        /// <summary> Set by the work when it is done, before it closes the window. </summary>
        public bool IsStopWorking { get; set; }

        /// <summary> Set when the user stopped the work or closed the window. </summary>
        public bool IsForceStop { get; set; }

        public SysWaitProgressView()
        {
            InitializeComponent();
        }

        public SysWaitProgressView(ViewDTO p_objViewDTO, Navigator p_objNavigator, Manager p_objManager)
            : this()
        {
        }

        /// <summary> Work that ended before the window showed closes it at once. </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (IsStopWorking)
                Close();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (!IsStopWorking)
                IsForceStop = true;
            base.OnFormClosing(e);
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            IsForceStop = true;
            Close();
        }
    }
}
