/*
 * Hands out one shared ExceptionLogger that writes to SQLiteForensicExplorer.log. The constructor
 * is private, so callers reach the log only through the static Instance property.
 */
using System;
using Logger;

namespace SQLiteForensicExplorer.Common
{
    /// <summary>
    /// The program's log, written to Log\SQLiteForensicExplorer.log beside the exe.
    /// </summary>
    public class LogClass
    {
        #region Declaration Section

        private static ExceptionLogger objLogFile;

        private LogClass()
        {
        }
        #endregion Declaration Section

        #region Properties Set And Get

        public static ExceptionLogger Instance
        {
            get
            {
                // The logger is built on the first read only; every later read returns that same
                // logger.
                if (objLogFile == null)
                {
                    objLogFile = new ExceptionLogger("SQLiteForensicExplorer");
                }
                return objLogFile;
            }
        }
        #endregion Properties Set And Get
    }
}
