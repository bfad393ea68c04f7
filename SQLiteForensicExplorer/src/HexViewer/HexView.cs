/*
 * Builds the hex page view in code: a hex viewer filling the space, a property grid docked right,
 * and a bottom strip holding previous and next buttons whose clicks are passed on as this
 * control's own events.
 */
using System;
using System.Windows.Forms;

namespace HexViewer
{
    /// <summary>
    /// A page of the file in hex, with previous and next page buttons and a property grid beside it.
    /// </summary>
    public class HexView : UserControl
    {
        public delegate void NextButtonClicked();
        public delegate void PreviousButtonClicked();
        public event NextButtonClicked OnNextButtonClicked;
        public event PreviousButtonClicked OnPreviousButtonClicked;

        public SysHexViewer sysHexViewer1;
        public PropertyGrid propertyGrid1;
        private Button btnPrevious;
        private Button btnNext;

        public HexView()
        {
            sysHexViewer1 = new SysHexViewer { Dock = DockStyle.Fill };
            propertyGrid1 = new PropertyGrid { Dock = DockStyle.Right, Width = 240, HelpVisible = false, ToolbarVisible = false };
            btnPrevious = new Button { Text = "< Previous page", Dock = DockStyle.Left, Width = 110 };
            btnNext = new Button { Text = "Next page >", Dock = DockStyle.Left, Width = 110 };
            Panel l_objButtons = new Panel { Dock = DockStyle.Bottom, Height = 28 };
            // Docking runs from the last-added control, so Previous, added after Next, sits at the
            // far left with Next beside it.
            l_objButtons.Controls.Add(btnNext);
            l_objButtons.Controls.Add(btnPrevious);
            // The Fill viewer is added first, so it is docked last and takes only the space the
            // grid and button strip leave.
            Controls.Add(sysHexViewer1);
            Controls.Add(propertyGrid1);
            Controls.Add(l_objButtons);
            btnNext.Click += (sender, e) => { if (OnNextButtonClicked != null) OnNextButtonClicked(); };
            btnPrevious.Click += (sender, e) => { if (OnPreviousButtonClicked != null) OnPreviousButtonClicked(); };
        }
    }
}
