/*
 * Names two MD5 columns for a temporary table and holds one row of them in TempValues, whose
 * properties carry matching Property tags.
 */
namespace Forensic.StorageFramework.Table_Column
{
    public class TempTableInfo
    {
        #region Members

        /// <summary>
        /// Neither column gets true as the first Custom argument.
        /// </summary>
        [Custom(false, typeof(string))]
        public const string MD5Text = "MD5Text";
        [Custom(false, typeof(string))]
        public const string MD5ID = "MD5ID";

        #endregion
    }

    /// <summary>
    /// With no constructor, both fields start null.
    /// </summary>
    public class TempValues
    {
        #region Members

        internal string m_MD5Text;
        internal string m_MD5ID;
        #endregion

        #region Properties

        [Property("MD5Text")]
        public string MD5Text
        {
            get { return this.m_MD5Text; }
            set { this.m_MD5Text = value; }
        }

        [Property("MD5ID")]
        public string MD5ID
        {
            get { return this.m_MD5ID; }
            set { this.m_MD5ID = value; }
        }

        #endregion
    }
}
