using System;
using System.Drawing;
using System.Windows.Forms;

namespace SysFramework.Tools.SysGridView2
{
    /// <summary>
    /// The small modal window that the grid shows while it reads or filters rows in the
    /// background.
    /// </summary>
    public class SysSuperGridProgress : Form
    {
        private bool m_blShown;
        private bool m_blClosePending;

        public SysSuperGridProgress()
        {
            ProgressBar l_objBar = new ProgressBar { Style = ProgressBarStyle.Marquee, Dock = DockStyle.Bottom };
            Label l_objLabel = new Label { Text = "Loading...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
            Controls.Add(l_objLabel);
            Controls.Add(l_objBar);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(240, 60);
            ControlBox = false;
            Text = "Please wait";
        }

        /// <summary>
        /// The work can end before the window has shown: the close then waits for it.
        /// </summary>
        public new void Close()
        {
            if (m_blShown)
                base.Close();
            else
                m_blClosePending = true;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            m_blShown = true;
            if (m_blClosePending)
                base.Close();
        }
    }
}
