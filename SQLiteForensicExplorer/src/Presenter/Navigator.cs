/*
 * Builds and hands out the program's views, keeping one shared instance of each reusable view in a
 * hashtable keyed by the view's enum name. NavigateTo is the entry point: it asks
 * createandRegister for the view, which returns the cached object or constructs a new one, then
 * passes it to whoever listens on OnUpdateUI. Some views are cached and return the same object on
 * later calls. Dialog-style views are built anew on every request and never stored. GetViewObject
 * only reads the cache, so it returns just the views that have been registered.
 * ThreadParamsDeletedRecords carries a table, file path and data set together as one object.
 */
using System;
using System.Collections;
using System.Linq;
using System.Data;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.SuperGrid;

using SQLiteForensicExplorer.Common;
using Enumerators = SQLiteForensicExplorer.Common.Enumerators;
using SQLiteForensicExplorer.View;


namespace SQLiteForensicExplorer.Presenter
{
    // This thread param class is used to store the parameters introduced while reading DeletedRecords and Updated records
    class ThreadParamsDeletedRecords
    {
        /// <summary>
        /// Database Table for T he opened file
        /// </summary>
        internal SQLiteReader.DatabaseTable m_objTable;
        /// <summary>
        /// File path for the opened file
        /// </summary>
        internal string m_strFilePath;
        /// <summary>
        /// Data set object to which data is read 
        /// </summary>
        internal DataSet m_objDataSet;
        /// <summary>
        /// Starts with no table or data set and an empty path, so a caller must fill all three
        /// before the object is used.
        /// </summary>
        public ThreadParamsDeletedRecords()
        {
            m_objTable = null;
            m_strFilePath = string.Empty;
            m_objDataSet = null;
        }
    }
    /// <summary>
    /// Caches views by name, builds them on request and reports each navigation to the UI through
    /// OnUpdateUI.
    /// </summary>
    public class Navigator
    {
        #region Local Variables
        /// <summary>
        /// Keys are ViewNames.ToString(), such as "SysTreeView", and values are the view objects.
        /// Only the cached view kinds in createandRegister are ever added.
        /// </summary>
        Hashtable m_ObjHashtable;
        /// <summary>
        /// Each view field holds the last instance createandRegister built for its view kind and is
        /// assigned nowhere else.
        /// </summary>
        SQLiteForensicExplorer.View.SysProgressView m_objProgressView;
        SysTabView m_objTabView;
        SysTreeView m_objTreeView;

        SysPageNaviagatorView m_objPageNaviagator;
        SysFrmMainView m_objMainView;
        SQLiteForensicExplorer.View.SysFrmCreateCaseView m_objCreateCaseView;
        SysGridView m_objGridView;
        SQLiteForensicExplorer.View.SysKeyValueView m_objKeyValueView;
        SQLiteForensicExplorer.View.SysScanProgressView m_objScanProgressView;
        SQLiteForensicExplorer.View.SysTreeListView m_objTreeListView;

        SQLiteForensicExplorer.View.SysFrmAddCustodianView m_objAddCustodian;
        SQLiteForensicExplorer.View.SysFrmAddFileView m_objAddFile;
        SysAddFileDirectView m_objAddDirectFile;
       
        SQLiteForensicExplorer.View.ExportProgressView m_objExportProgressView;
        SQLiteForensicExplorer.View.SysSearchResultView m_objSysSearchResultView;
        SQLiteForensicExplorer.View.SysSearchTreeView m_objSysSearchTreeView;
        SQLiteForensicExplorer.View.SysFrmOpenCaseView m_objSysFrmOpenCaseView;
        SQLiteForensicExplorer.View.SysHomeOverView m_objSysHomeOverView;
        #endregion
        /// <summary>
        /// A handler receives the requested view name and the view object, which is null when no
        /// view could be produced.
        /// </summary>
        public delegate void updateUI(Enumerators.ViewNames p_objView, object obj);
        /// <summary>
        /// With no subscriber, NavigateTo still builds or fetches the view, but nothing displays
        /// it.
        /// </summary>
        public event updateUI OnUpdateUI;

        public Navigator()
        {
            m_ObjHashtable = new Hashtable();
        }

        /// <summary>
        /// This method initializes the viewobject
        /// </summary>
        /// <param name="viewName"></param>
        /// <returns></returns>
        private object createandRegister(Enumerators.ViewNames p_ViewName,Manager p_ManagerObj, ViewDTO p_objViewDTO)
        {
            // A cached view is returned as it is, so the p_objViewDTO and p_ManagerObj passed on
            // later calls are ignored for that view.
            object objView = lookUpHashTable(p_ViewName);
            try
            {

                // Construction and registration happen only when the cache has no entry, so each
                // cached kind is added at most once and Add cannot meet a duplicate key.
                if (objView == null)
                {
                    // A ViewNames value with no case here falls through and returns null.
                    switch (p_ViewName)
                    {
                        case Enumerators.ViewNames.SysTabView:
                            {
                                #region If focus is on Tab View 
                                m_objTabView = new SysTabView(p_objViewDTO, this, p_ManagerObj);
                                // Registering the view makes later NavigateTo and GetViewObject
                                // calls for SysTabView return this same instance.
                                m_ObjHashtable.Add(p_ViewName.ToString(), m_objTabView);
                                return m_objTabView;
                                #endregion
                            }
                        case Enumerators.ViewNames.SysTreeView:
                            {
                                #region If focus is on Tree View
                                m_objTreeView = new SysTreeView(p_objViewDTO, this, p_ManagerObj);
                                m_ObjHashtable.Add(p_ViewName.ToString(), m_objTreeView);
                                return m_objTreeView;
                                #endregion
                            }
                        case Enumerators.ViewNames.SysProgressView:
                            {
                                #region If focus on Progress View
                                // The progress view is built without the DTO, navigator or
                                // manager, unlike most views.
                                m_objProgressView = new SQLiteForensicExplorer.View.SysProgressView();
                                m_ObjHashtable.Add(p_ViewName.ToString(), m_objProgressView);
                                return m_objProgressView;
                                #endregion
                            }
                        case Enumerators.ViewNames.SysPageNaviagatorView:
                            {
                                #region If focus is on Record View - Record Navigation
                                m_objPageNaviagator = new SysPageNaviagatorView();
                                m_ObjHashtable.Add(p_ViewName.ToString(), m_objPageNaviagator);
                                return m_objPageNaviagator;
                                #endregion
                            }
                        // Main, create-case, key-value, scan-progress, export-progress,
                        // add-custodian, add-file and direct add-file views are not cached, so
                        // every request builds a fresh object and GetViewObject returns null for
                        // them.
                        case Enumerators.ViewNames.SysFrmMainView:
                            {
                                m_objMainView = new SysFrmMainView();
                                return m_objMainView;
                            }
                        case Enumerators.ViewNames.SysFrmCreateCaseView:
                            {
                                #region If focus is on Create Case
                                m_objCreateCaseView = new SQLiteForensicExplorer.View.SysFrmCreateCaseView(p_objViewDTO, this, p_ManagerObj);
                                return m_objCreateCaseView;
                                #endregion
                            }
                        case Enumerators.ViewNames.SysGridView:
                            {
                                #region If focus is on Grid View
                                // The grid view gets the DTO and this navigator but no manager.
                                m_objGridView = new SysGridView(p_objViewDTO, this);
                                m_ObjHashtable.Add(p_ViewName.ToString(), m_objGridView);
                                return m_objGridView;
                                #endregion
                            }
                        case Enumerators.ViewNames.SysKeyValueView:
                            {
                                m_objKeyValueView = new SQLiteForensicExplorer.View.SysKeyValueView(p_objViewDTO, this, p_ManagerObj);
                                return m_objKeyValueView;
                            }
                        case Enumerators.ViewNames.SysScanProgressView:
                            {
                                m_objScanProgressView = new View.SysScanProgressView(p_objViewDTO, this, p_ManagerObj);
                                return m_objScanProgressView;
                            }
                        case Enumerators.ViewNames.ExportProgressView:
                            {
                                #region If focus on Export Progress View
                                m_objExportProgressView = new View.ExportProgressView(p_objViewDTO, this, p_ManagerObj);
                                return m_objExportProgressView;
                                #endregion
                            }
                        case Enumerators.ViewNames.SysTreeListView:
                            {
                                #region If focus on TreeLief View
                                m_objTreeListView = new View.SysTreeListView(p_objViewDTO, this, p_ManagerObj);
                                m_ObjHashtable.Add(p_ViewName.ToString(), m_objTreeListView);
                                return m_objTreeListView;
                                #endregion
                            }
                        case Enumerators.ViewNames.SysFrmAddCustodian:
                            {
                                #region If focus is on AddCustodian
                                m_objAddCustodian = new SQLiteForensicExplorer.View.SysFrmAddCustodianView(p_objViewDTO, this);
                                return m_objAddCustodian;
                                #endregion
                            }
                        case Enumerators.ViewNames.SysFrmAddFile:
                            {
                                #region If focus is on AddFile
                                m_objAddFile = new SQLiteForensicExplorer.View.SysFrmAddFileView(p_objViewDTO, this);
                                return m_objAddFile;
                                #endregion
                            }
                        case Enumerators.ViewNames.SysAddFileDirectView:
                            {
                                #region If focus is on direct AddFile
                                m_objAddDirectFile = new SysAddFileDirectView(p_objViewDTO,this);
                                return m_objAddDirectFile;
                                #endregion
                            }
                        case Enumerators.ViewNames.SysSearchTreeView:
                            {
                                #region If focus is on Tree View
                                m_objSysSearchTreeView = new View.SysSearchTreeView(p_objViewDTO, this);
                                m_ObjHashtable.Add(p_ViewName.ToString(), m_objSysSearchTreeView);
                                return m_objSysSearchTreeView;
                                #endregion
                            }
                        case Enumerators.ViewNames.SysSearchResultView:
                            {
                                #region If focus is on Tree View
                                m_objSysSearchResultView = new View.SysSearchResultView(p_objViewDTO, this);
                                m_ObjHashtable.Add(p_ViewName.ToString(), m_objSysSearchResultView);
                                return m_objSysSearchResultView;
                                #endregion
                            }
                        case Enumerators.ViewNames.SysFrmOpenCaseView:
                            {
                                #region If focus is on open case
                                m_objSysFrmOpenCaseView = new SQLiteForensicExplorer.View.SysFrmOpenCaseView(p_objViewDTO, this, p_ManagerObj);
                                m_ObjHashtable.Add(p_ViewName.ToString(), m_objSysFrmOpenCaseView);
                                return m_objSysFrmOpenCaseView;
                                #endregion
                            }
                        // Open-case and home views are cached like the tree views, so reopening
                        // them reuses the first instance.
                        case Enumerators.ViewNames.SysHomeOverView:
                            {
                                #region Home Overview 
                                m_objSysHomeOverView = new View.SysHomeOverView(p_objViewDTO, this, p_ManagerObj);
                                m_ObjHashtable.Add(p_ViewName.ToString(), m_objSysHomeOverView);
                                return m_objSysHomeOverView;
                                #endregion
                            }

                    }
                }

            }
            catch (System.Exception ex)
            {
                // A constructor failure is logged and not rethrown, and the method then returns
                // the lookup result, which is null on this path.
                LogClass.Instance.LogError("Navigator", "createandRegister", ex);
            }
            // Reached with the cached view on a hit, or null when the name matched no case or
            // construction failed.
            return objView;
        }
        /// <summary>
        /// This method is to get the view from Hashtable based on viewname
        /// </summary>
        /// <param name="p_view"></param>
        /// <returns></returns>
        private object lookUpHashTable(Enumerators.ViewNames p_view)
        {
            object Obj = null;
            try
            {

                // The key is the enum name, so the check matches only what createandRegister
                // stored under the same ToString() value.
                if (m_ObjHashtable.ContainsKey(p_view.ToString()))
                {
                    Obj = m_ObjHashtable[p_view.ToString()];
                }
            }
            catch (System.Exception ex)
            {
                LogClass.Instance.LogError("Navigator", "lookUpHashTable", ex);
            }
            return Obj;
        }
        /// <summary>
        /// This method is called from presenter to display particular view 
        /// </summary>
        /// <param name="p_specificView"></param>
        public void NavigateTo(Enumerators.ViewNames p_specificView, Manager p_ManagerObj, ViewDTO p_objViewDTO)
        {
            // Creation happens outside the try, but createandRegister catches its own errors, so
            // currentView is at worst null here.
            object currentView = createandRegister(p_specificView, p_ManagerObj, p_objViewDTO);
            try
            {
                // Checking for subscribers first keeps the event call from running when no handler
                // is attached.
                if (OnUpdateUI != null)
                {
                    OnUpdateUI(p_specificView, currentView);
                }
            }
            catch (System.Exception ex)
            {
                // An exception thrown by a UI handler is logged here and does not reach the
                // presenter that called NavigateTo.
                LogClass.Instance.LogError("Navigator", "NavigateTo", ex);
            }
            finally
            {
                // Only the local reference is cleared. The cached view stays in the hashtable.
                currentView = null;
            }



        }

        /// <summary>
        /// Gets the specified view object
        /// </summary>
        /// <param name="p_ViewName"></param>
        /// <returns></returns>
        internal object GetViewObject(Enumerators.ViewNames p_ViewName)
        {
            // Never creates a view. It returns null when the view has not been navigated to yet,
            // or when it is one of the uncached kinds.
            object objForView = null;
            try
            {
                // Other presenters use this to reach a shared view, for example the tree view,
                // without building a new one.
                objForView = lookUpHashTable(p_ViewName);
            }
            catch (System.Exception ex)
            {
                LogClass.Instance.LogError("Navigator", "GetViewObject", ex);
            }
            return objForView;
        }
    }
  

}
