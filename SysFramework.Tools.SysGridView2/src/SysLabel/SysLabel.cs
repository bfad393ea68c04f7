using System.Drawing;
using System.Windows.Forms;

namespace SysFramework.Tools.SysLabel
{
    /// <summary>
    /// A label that, when Movable, drags its borderless form around with the mouse, as a title
    /// bar would.
    /// </summary>
    public class SysLabel : Label
    {
        private Point m_objGrabPoint;

        public bool Movable { get; set; }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            m_objGrabPoint = e.Location;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Form l_objForm = FindForm();
            if (Movable && e.Button == MouseButtons.Left && l_objForm != null)
            {
                l_objForm.Location = new Point(l_objForm.Left + e.X - m_objGrabPoint.X, l_objForm.Top + e.Y - m_objGrabPoint.Y);
            }
        }
    }
}
