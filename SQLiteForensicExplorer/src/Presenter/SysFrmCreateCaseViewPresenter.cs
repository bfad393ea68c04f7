using System;

using SQLiteForensicExplorer.Common;
using Enumerators = SQLiteForensicExplorer.Common.Enumerators;
using SQLiteForensicExplorer.View;

namespace SQLiteForensicExplorer.Presenter
{
    /// <summary>
    /// Unlike the other presenters, this one takes the manager as an argument instead of using the
    /// shared instance.
    /// </summary>
    public class SysFrmCreateCaseViewPresenter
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

        #endregion

        #region Constructors
        /// <summary>
        /// param based constructor
        /// </summary>
        /// <param name="p_objViewDTO"></param>
        /// <param name="p_objNavigator"></param>
        public SysFrmCreateCaseViewPresenter(ViewDTO p_objViewDTO, Navigator p_objNavigator, Manager p_objManager)
        {
            m_objViewDTO = p_objViewDTO;
            m_objNavigator = p_objNavigator;
            m_objManager = p_objManager;
        }

        #endregion

        #region Local Functions

        /// <summary>
        /// It calls the navigator and inturn GUI call
        /// open the case into sysTreeView file
        /// </summary>
        public void NavigateToSysTreeView()
        {

            try
            {

                // The tree view is cached, so later calls reuse the first instance along with its
                // original DTO.
                m_objNavigator.NavigateTo(Enumerators.ViewNames.SysTreeView, m_objManager, m_objViewDTO);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysFrmCreateCaseViewPresenter", "CreatePresenterObjects", ex);
            }
        }

        /// <summary>
        /// Adds the case information to storage
        /// </summary>
        /// <param name="p_strCaseName"></param>
        /// <param name="p_strCaseDirectory"></param>
        public void InitializeCaseDB(string p_strCaseName, string p_strCaseDirectory)
        {
            try
            {
                SysTreeView l_objTreeView = m_objNavigator.GetViewObject(Enumerators.ViewNames.SysTreeView) as SysTreeView;
                if (l_objTreeView != null)
                    l_objTreeView.m_objSysTreeViewPresenter.ClearCase();
                // A failure is logged and passed on to the caller, so it does not go on to open the
                // tree view for a case that was never stored.
                this.m_objManager.AddCaseInfoToStorage(p_strCaseName, p_strCaseDirectory);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysFrmCreateCaseViewPresenter", "InitializeCaseDB", ex);
                throw;
            }

        }
      


        #endregion
    }

    
}
