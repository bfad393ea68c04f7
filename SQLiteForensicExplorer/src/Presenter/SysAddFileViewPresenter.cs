using System;
using System.Linq;
using SQLiteForensicExplorer.Common;
using Enumerators = SQLiteForensicExplorer.Common.Enumerators;
using SQLiteForensicExplorer.View;

namespace SQLiteForensicExplorer.Presenter
{
    /// <summary>
    /// Backs the add file view and keeps its custodian combo box in step with the custodians held
    /// by the manager.
    /// </summary>
    class SysAddFileViewPresenter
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
        private SysFrmAddFileView m_objSysAddFileView;
        #endregion

        #region Constructors
        /// <summary>
        /// param based Constructor
        /// </summary>
        /// <param name="p_objViewDTO"></param>
        /// <param name="p_objNavigator"></param>
        public SysAddFileViewPresenter(ViewDTO p_objViewDTO, Navigator p_objNavigator, SysFrmAddFileView p_objSysAddFileView)
        {
            m_objViewDTO = p_objViewDTO;
            m_objNavigator = p_objNavigator;
            m_objManager = Manager.Instance;
            m_objSysAddFileView = p_objSysAddFileView;
            // Every instance subscribes to the manager event and never unsubscribes, so presenters
            // created earlier still receive updates.
            RegisterManagerEvents();
        }

        #endregion

        #region Local Functions

        private void RegisterManagerEvents() 
        {
            try
            {
                m_objManager.OnUpdateCustodianList += new Manager.UpdateCustodianList(m_objManager_OnUpdateCustodianList);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysAddFileViewPresenter", "RegisterManagerEvents", ex);
            
            }
               
        }

        void m_objManager_OnUpdateCustodianList(string p_strCustodianList)
        {
            string f_strMethodName = "m_objManager_OnUpdateCustodianList";
            try
            {
                // The list is cleared before it is rebuilt, so entries are not repeated. After
                // that the text selects the custodian that was named.
                m_objSysAddFileView.combBoxCustodian.Items.Clear();
                addCustodianItemsFromDataBase();
                m_objSysAddFileView.combBoxCustodian.Text = p_strCustodianList;
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysAddFileViewPresenter", f_strMethodName, ex);
            }
        }

        /// <summary>
        /// This method is to navigate bepassion the screens
        /// </summary>
        internal void NavigateToAddCustodian()
        {
            m_objNavigator.NavigateTo(Enumerators.ViewNames.SysFrmAddCustodian, m_objManager, m_objViewDTO);
        }

        /// <summary>
        /// This method is used to get the existing custodian list
        /// </summary>
        internal void addCustodianItemsFromDataBase()
        {
            String f_strMethodName = "addCustodianItemsFromDataBase";
            try
            {
                // The order is always Default first, then the stored custodians, then Add New
                // last, and the view depends on these sentinel entries.
                m_objSysAddFileView.combBoxCustodian.Items.Add(CustodianItems.DEFAULT);
                System.Data.DataSet f_objCustodianList = m_objManager.GetCustodianList();
                String f_strCustodianId, f_strCustodianName;
                foreach (System.Data.DataTable f_dataTable in f_objCustodianList.Tables)
                {
                    foreach (System.Data.DataRow f_dataRow in f_dataTable.Rows)
                    {
                        // The id is read but not used; only the names go into the list. The column
                        // name is spelled Custodain_Name to match the stored column.
                        f_strCustodianId = f_dataRow["Custodian_Id"].ToString();
                        f_strCustodianName = f_dataRow["Custodain_Name"].ToString();
                        m_objSysAddFileView.combBoxCustodian.Items.Add(f_strCustodianName);
                    }
                }

                m_objSysAddFileView.combBoxCustodian.Items.Add(CustodianItems.NEW_CUSTODIAN);
            }
            catch (Exception ex)
            {
                // If loading fails after Default was added, the list is left without Add New.
                LogClass.Instance.LogError("SysAddFileViewPresenter", f_strMethodName, ex);
            }
        }
        /// <summary>
        /// This method is used to check the file is already read or not
        /// </summary>
        /// <param name="f_strTextFileName"></param>
        /// <returns></returns>
        internal bool IsFileRead(string f_strTextFileName)
        {
            // Returns false both when the file is not in storage and when the check throws.
            bool f_bResult = false;
            try
            {
                // This checks storage, while the direct add presenter uses the scan record check.
                f_bResult = m_objManager.CheckFileInStorage(f_strTextFileName);
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError("SysAddFileViewPresenter", "IsFileRead", ex);
            }
            return f_bResult;

        }
        #endregion
    }

    /// <summary>
    /// Custodian items are created while loading from DB
    /// and also helps to decide while setting the custodian in dropdownbox
    /// </summary>
    public  class CustodianItems
    {
        /// <summary>
        /// Default custodian name
        /// </summary>
        public static string DEFAULT;

        /// <summary>
        /// Add custodian name
        /// </summary>
        public static string NEW_CUSTODIAN;

        /// <summary>
        /// The sentinel entries are compared as text, so a stored custodian with the name "Default"
        /// or "Add New" cannot be told apart from them.
        /// </summary>
        static CustodianItems()
        {
            DEFAULT = "Default";
            NEW_CUSTODIAN = "Add New";
        }
    }
}
