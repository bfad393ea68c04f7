using SQLiteForensicExplorer.Common;
using SQLiteForensicExplorer.View;

namespace SQLiteForensicExplorer.Presenter
{
    /// <summary>
    /// Holds the DTO, the navigator, the shared manager and the record view; it has no behaviour of
    /// its own.
    /// </summary>
    class RecordViewPresenter 
    {
        #region Private Variables
        /// <summary>
        /// Databse view class. common class , which is used to communicate between all view classes
        /// </summary>
        private ViewDTO m_objViewDTO;
        /// <summary>
        /// navigates between views based on the type of view requested
        /// </summary>
        private Navigator m_objNavigator;
        /// <summary>
        /// Invokes service class (underlying minning logic)
        /// </summary>
        private Manager m_objManager;
        /// <summary>
        /// ReFrence of view, passess tom presenter
        /// </summary>
        private RecordView m_objRecordView;

        #endregion

        #region Constructors
        /// <summary>
        /// param based constructor
        /// </summary>
        /// <param name="p_objViewDTO"></param>
        /// <param name="p_objNavigator"></param>
        public RecordViewPresenter(ViewDTO p_objViewDTO, Navigator p_objNavigator, RecordView p_objRecordView)
        {
            m_objViewDTO = p_objViewDTO;
            m_objNavigator = p_objNavigator;
            // The manager comes from the shared instance, not from a constructor argument.
            m_objManager = Manager.Instance;
            m_objRecordView = p_objRecordView;
        }

        #endregion
    }
}
