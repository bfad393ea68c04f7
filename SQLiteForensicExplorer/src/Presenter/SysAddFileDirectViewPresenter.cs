using System;
using SQLiteForensicExplorer.Common;
using SQLiteForensicExplorer.View;

namespace SQLiteForensicExplorer.Presenter
{
    /// <summary>
    /// Backs the direct add file view by checking whether a file was scanned already and by
    /// resetting the file names the view has entered.
    /// </summary>
    class SysAddFileDirectViewPresenter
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
        private SysAddFileDirectView m_objSysAddFileDirectView;
        #endregion

        #region Constructors
        /// <summary>
        /// param based Constructor
        /// </summary>
        /// <param name="p_objViewDTO"></param>
        /// <param name="p_objNavigator"></param>
        public SysAddFileDirectViewPresenter(ViewDTO p_objViewDTO, Navigator p_objNavigator, SysAddFileDirectView p_objSysAddFileDirectView)
        {
            m_objViewDTO = p_objViewDTO;
            m_objNavigator = p_objNavigator;
            m_objManager = Manager.Instance;
            m_objSysAddFileDirectView = p_objSysAddFileDirectView;
       }

        #endregion

        #region Local Functions
        /// <summary>
        /// Returns false both when the file has not been scanned and when the check throws, so a
        /// failure looks the same as "not read".
        /// </summary>
        internal bool IsFileRead(string f_strTextFileName)
        {
            bool f_bResult = false;
            try
            {
                f_bResult= m_objManager.CheckScanFileExistOrNot(f_strTextFileName);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysAddFileDirectViewPresenter", "IsFileRead", ex);
            }
            return f_bResult;
        }
        /// <summary>
        /// Clears the addfile dataview class 
        /// </summary>
        internal void ClearAddFileViewDTO()
        {
            try
            {
                // Both the database file name and the journal file name are reset, so the next add
                // does not reuse the last pair.
                m_objViewDTO.m_objSysAddFileViewDTO.m_strFileName = string.Empty;
                m_objViewDTO.m_objSysAddFileViewDTO.m_strJournalFileName = string.Empty;
            }
            catch
            {

                // Any error, for example a null DTO part, is thrown again to the view unchanged.
                throw;
            }
        }
        #endregion
    }
}
