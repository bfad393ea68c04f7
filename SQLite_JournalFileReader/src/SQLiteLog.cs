/*
 * Gives the SQLite reader one shared ExceptionLogger through the static Instance property,
 * creating it on first access. The private constructor prevents instances.
 */
using Logger;

namespace SQLiteReader
{
    public class SQLiteLog
    {
        #region Declaration Section

        private static ExceptionLogger objLogFile;

        private SQLiteLog()
        {
        }
        #endregion Declaration Section
        #region Properties Set And Get

        public static ExceptionLogger Instance
        {
            get
            {
                if (objLogFile == null)
                {
                    // Every caller logs under the "SQLiteReader" name.
                    objLogFile = new ExceptionLogger("SQLiteReader");
                }
                return objLogFile;
            }

        }
        #endregion Properties Set And Get

    }
}
