using System.Windows.Forms;

namespace SysFramework.Tools.SysUtils
{
    /// <summary> Shared helpers of the SysFramework controls. </summary>
    public static class SysUtil
    {
        /// <summary> Shows a message to the user, with its title. </summary>
        public static void ShowAlert(string p_strTitle, string p_strMessage)
        {
            MessageBox.Show(p_strMessage, p_strTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
