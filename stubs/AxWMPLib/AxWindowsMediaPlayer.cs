// Stand-in for AxWMPLib.AxWindowsMediaPlayer, the Windows Media Player ActiveX control. It plays
// nothing: it keeps the URL it is given, shows which file it holds, and can stop.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AxWMPLib
{
    public class AxWindowsMediaPlayer : Control, ISupportInitialize
    {
        private string m_strURL = string.Empty;

        public AxWindowsMediaPlayer()
        {
            Ctlcontrols = new MediaControls(this);
            BackColor = Color.Black;
            ForeColor = Color.White;
        }

        /// <summary> The media file the player holds. </summary>
        public string URL
        {
            get { return m_strURL; }
            set { m_strURL = value ?? string.Empty; Ctlcontrols.IsPlaying = m_strURL.Length > 0; Invalidate(); }
        }

        public MediaControls Ctlcontrols { get; private set; }

        /// <summary> The control's saved state; the stand-in keeps none. </summary>
        public AxHost.State OcxState { get; set; }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>
        /// As the ActiveX control is activated in place when it is first shown, it takes the focus,
        /// so its Enter handlers run and a URL set there shows at once.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            BeginInvoke((MethodInvoker)delegate { Focus(); });
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            string l_strState = m_strURL.Length == 0 ? "No media" : (Ctlcontrols.IsPlaying ? "Media: " : "Stopped: ") + System.IO.Path.GetFileName(m_strURL);
            TextRenderer.DrawText(e.Graphics, l_strState, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }

    public class MediaControls
    {
        private readonly Control m_objOwner;
        internal MediaControls(Control p_objOwner) { m_objOwner = p_objOwner; }

        /// <summary> True from the moment a URL is set until stop. </summary>
        public bool IsPlaying { get; internal set; }

        public void stop()
        {
            IsPlaying = false;
            m_objOwner.Invalidate();
        }
    }
}
