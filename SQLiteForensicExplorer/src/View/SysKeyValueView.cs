/*
 * Shows one Property/Value row, taken from the key-value DTO when the control is built.
 */
using System.Windows.Forms;
using SQLiteForensicExplorer.Common;
using SQLiteForensicExplorer.Presenter;

namespace SQLiteForensicExplorer.View
{
    /// <summary>
    /// A property and its value, from the key-value DTO.
    /// </summary>
    public partial class SysKeyValueView : UserControl
    {
        public SysKeyValueView(ViewDTO p_objViewDTO, Navigator p_objNavigator, Manager p_objManager)
        {
            InitializeComponent();
            // Columns 0 and 1 exist because the designer sets ColumnCount to 2. A later change to
            // the DTO is not shown unless a new control is built.
            dgvKeyValue.Columns[0].HeaderText = "Property";
            dgvKeyValue.Columns[1].HeaderText = "Value";
            dgvKeyValue.Rows.Add(p_objViewDTO.m_objSysKeyValueViewDTO.m_strPropertyKey, p_objViewDTO.m_objSysKeyValueViewDTO.m_strPropertyValue);
        }
    }
}
