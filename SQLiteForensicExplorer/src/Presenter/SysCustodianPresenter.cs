using SQLiteForensicExplorer.Common;
using SQLiteForensicExplorer.View;
using Forensic.FileCommon;

namespace SQLiteForensicExplorer.Presenter
{
     /// <summary>
     /// Sends custodian additions to storage and tells the manager which custodian to select.
     /// </summary>
     class SysCustodianPresenter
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
        /// Customer View class for refernce purpose
        /// </summary>
        private SysFrmAddCustodianView m_objCustodianview;
        #endregion

        #region Constructors
        /// <summary>
        /// param based Constructor
        /// </summary>
        /// <param name="p_objViewDTO"></param>
        /// <param name="p_objNavigator"></param>
        public SysCustodianPresenter(ViewDTO p_objViewDTO, Navigator p_objNavigator , SysFrmAddCustodianView p_objCustodian)
        {
            m_objViewDTO = p_objViewDTO;
            m_objNavigator = p_objNavigator;
            m_objManager = Manager.Instance;
            m_objCustodianview = p_objCustodian;
        }

        #endregion

        #region Local Functions

        /// <summary>
        /// Add the cutsodian info to storage 
        /// </summary>
        /// <param name="f_objCustodianInfo"></param>
        /// <returns></returns>
        internal void addCustodianInfoToStorage(CustodianInfoParams f_objCustodianInfo)
        {
            try
            {
                // Errors are thrown again so that the view can react, rather than being logged
                // here.
                m_objManager.AddCustodianInfoToStorage(f_objCustodianInfo);
            }
            catch
            {

                throw;
            }
        }

        internal void UpdateCustodian(string p_strCustodianName)
        {
            // This probably raises the manager's custodian list update, which the add file
            // presenters handle by rebuilding their combo boxes.
            m_objManager.SetCustodianList(p_strCustodianName);
        }
        #endregion
    }
}
