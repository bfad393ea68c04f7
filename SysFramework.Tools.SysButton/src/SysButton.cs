/*
 * Derives a Windows Forms Button that adds no behavior of its own.
 */
using System.Windows.Forms;

namespace SysFramework.Tools.SysButton
{
    public class SysButton : Button
    {

        public SysButton()
            : base()
        {

        }


    }
}
