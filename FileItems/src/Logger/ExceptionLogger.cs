using System;
using System.IO;

namespace Logger
{
    /// <summary>
    /// Writes a part's errors and debug lines to its own log file, Log\&lt;name&gt;.log beside the
    /// running program. A failure to write is swallowed, so logging never stops the caller.
    /// </summary>
    public class ExceptionLogger
    {
        #region Declaration Section

        private static readonly object m_objLock = new object();
        private readonly string m_strLogFilePath;

        #endregion Declaration Section

        #region Constructor

        /// <summary>
        /// An empty name logs to Application.log.
        /// </summary>
        public ExceptionLogger(string p_strLogName)
        {
            string l_strName = string.IsNullOrEmpty(p_strLogName) ? "Application" : p_strLogName;
            m_strLogFilePath = Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log"), l_strName + ".log");
        }

        #endregion Constructor

        #region Public Methods

        public void LogError(string p_strClassName, string p_strMethodName, string p_strMessage)
        {
            Write("ERROR", p_strClassName + "." + p_strMethodName + ": " + p_strMessage);
        }

        public void LogError(string p_strClassName, string p_strMethodName, Exception p_objException)
        {
            Write("ERROR", p_strClassName + "." + p_strMethodName + ": " + p_objException);
        }

        public void LogDebug(string p_strMessage)
        {
            Write("DEBUG", p_strMessage);
        }

        #endregion Public Methods

        #region Private Methods

        private void Write(string p_strLevel, string p_strText)
        {
            try
            {
                lock (m_objLock)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(m_strLogFilePath));
                    File.AppendAllText(m_strLogFilePath, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + p_strLevel + " " + p_strText + Environment.NewLine);
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion Private Methods
    }
}
