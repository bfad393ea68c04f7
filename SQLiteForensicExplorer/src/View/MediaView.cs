/*
 * Wraps an embedded Windows Media Player that plays the file path given at construction; the path
 * is loaded into the player only when the player gets focus, and StopMediaFile halts playback.
 */
using System;
using SQLiteForensicExplorer.Common;

namespace SQLiteForensicExplorer.View
{
    public partial class MediaView
    {
        public string m_strFilePath;

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public MediaView()
            : base()
        {
            m_strFilePath = String.Empty;
            InitializeComponent();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="p_strFileName"></param>
        public MediaView(string p_strFileName)
            : base()
        {
            m_strFilePath = String.Empty;
            m_strFilePath = p_strFileName;
            InitializeComponent();
        }

        #endregion

        private void WindowsMediaPlayer_Enter(object sender, EventArgs e)
        {
            // Assigning URL loads the stored path, so nothing opens until the player is entered;
            // with the default constructor the path is empty.
            this.WindowsMediaPlayer.URL = this.m_strFilePath;
        }

        public void StopMediaFile()
        {
            try
            {
                WindowsMediaPlayer.Ctlcontrols.stop();
            }
            catch (Exception)
            {
            }
        }
    }
}
