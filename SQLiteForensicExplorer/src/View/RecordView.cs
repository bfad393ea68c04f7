using System.Windows.Forms;
using SQLiteForensicExplorer.Common;
using SQLiteForensicExplorer.Presenter;

namespace SQLiteForensicExplorer.View
{
    /// <summary>
    /// The record panel below the tabs: the selected record's bytes in hex, and its columns.
    /// </summary>
    public partial class RecordView : UserControl
    {
        private RecordViewPresenter m_objRecordViewPresenter = null;

        public RecordView()
        {
            InitializeComponent();
        }

        /// <summary> Builds the presenter once the window's ViewDTO and Navigator exist. </summary>
        internal void InitializeCommonObjects(ViewDTO p_objViewDTO, Navigator p_objNavigator)
        {
            m_objRecordViewPresenter = new RecordViewPresenter(p_objViewDTO, p_objNavigator, this);
        }
    }
}
