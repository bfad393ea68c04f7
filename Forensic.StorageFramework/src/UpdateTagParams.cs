/*
 * Carries data and filter strings, which start null, with IsConcat and IsReplace flags that the
 * constructor sets false.
 */
namespace Forensic.StorageFramework.Table_Column
{
    public class UpdateTagParams
    {
        #region Constructors

        public UpdateTagParams()
        {
            this.IsConcat = false;
            this.IsReplace = false;
        }

        #endregion

        #region Members

        public string data;

        public string filter;

        public bool IsConcat;

        public bool IsReplace;

        #endregion
    }
}
