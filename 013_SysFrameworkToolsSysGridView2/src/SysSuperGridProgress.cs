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
    }
}
