/*
 * Wraps a query text box in a user control and, when F5 is pressed in it, asks the shared Manager
 * to run the query.
 */
using System.Windows.Forms;
using SQLiteForensicExplorer.Presenter;

namespace SQLiteForensicExplorer.View
{
    /// <summary>
    /// The text of one query tab; F5 runs it.
    /// </summary>
    public partial class QueryEditorCntrl : UserControl
    {
        private readonly Manager m_objManager = null;

        public QueryEditorCntrl(Manager p_objManager, Navigator p_objNavigator)
        {
            InitializeComponent();
            m_objManager = p_objManager;
        }

        private void txtbxQuery_KeyDown(object sender, KeyEventArgs e)
        {
            // Only F5 triggers execution; other keys pass through, and the event is not marked
            // handled.
            if (e.KeyCode == Keys.F5)
                m_objManager.ExecuteQueryOnKeyPressEvent();
        }
    }
}
