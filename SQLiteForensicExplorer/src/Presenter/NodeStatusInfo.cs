using System;
using System.Collections.Generic;
using System.Linq;

using SQLiteForensicExplorer.Common;

namespace SQLiteForensicExplorer.Presenter
{
    /// <summary>
    /// Keeps one StatusInfo per tree node id and removes it when the manager raises
    /// eClearStatusInfo.
    /// </summary>
    public class NodeStatusInfo
    {
        #region Global Variables

        public const string CLASS_NAME = "NodeStatusInfo";
         
        /// <summary>
        /// it holds the node status information relate to particular node
        /// </summary>
        Dictionary<String, StatusInfo> m_DicObjStatusInfo;
        /// <summary>
        /// Instnace of nodeinformation class
        /// </summary>
        static NodeStatusInfo m_objNodeStatusInfo = null;
        Manager m_objManager;
        #endregion

        # region Constructor

        /// <summary>
        /// The constructor is public, so more than one instance can exist, and each subscribes to
        /// the manager event on its own.
        /// </summary>
        public NodeStatusInfo()
        {
            m_objManager = Manager.Instance;
            m_DicObjStatusInfo = new Dictionary<string, StatusInfo>();
            // Registration must come after the dictionary is created, because the handler reads
            // it.
            registerManagerEvent();

        }
        # endregion
        /// <summary>
        /// register the managher event
        /// </summary>
        private void registerManagerEvent()
        {
            m_objManager.eClearStatusInfo += new Manager.ClearStatusInfo(m_objManager_eClearStatusInfo);
        }
        /// <summary>
        /// In case of remove user action from IIC node, then remove the node status also
        /// </summary>
        /// <param name="Id"></param>
        void m_objManager_eClearStatusInfo(string Id)
        {
            // Ids that are not known are ignored, so the same id can be cleared twice without
            // error.
            if (m_DicObjStatusInfo.ContainsKey(Id))
                m_DicObjStatusInfo.Remove(Id);
        }
        /// <summary>
        /// This method returns the instance of NodeStatusInfo 
        /// </summary>
        public static NodeStatusInfo NodeStatusInfoInstance
        {
            // This lazy creation has no lock, so the first access is meant to happen on a single
            // thread.
            get
            {
                if (m_objNodeStatusInfo == null)
                {
                    m_objNodeStatusInfo = new NodeStatusInfo();

                }
                return m_objNodeStatusInfo;
            }
        }
        /// <summary>
        /// Return the particular node information 
        /// </summary>
        /// <param name="p_strNodeID"></param>
        /// <returns></returns>
        public StatusInfo GetNodeStatusInfo(string p_strNodeID)
        {
            StatusInfo f_objNodeInfo = null;
            try
            {
                // A null or empty id gives null without a lookup. An id that is unknown throws
                // KeyNotFoundException, which is logged, and null is returned.
                if (!string.IsNullOrEmpty(p_strNodeID))
                    f_objNodeInfo = m_DicObjStatusInfo[p_strNodeID];
            }
            catch (Exception ex)
            {

                LogClass.Instance.LogError(CLASS_NAME,"GetNodeStatusInfo", ex);
            }
            return f_objNodeInfo;
        }
        /// <summary>
        /// Add the status Info to nodeinfo object
        /// </summary>
        /// <param name="p_strNodeID"></param>
        public void AddNodeStatusInfo(string p_strNodeID)
        {
            StatusInfo objStatusInfo = null;
            try
            {
                // Adding the same id again does nothing and keeps the existing status. A null id
                // throws inside the try and is only logged.
                if (!m_DicObjStatusInfo.ContainsKey(p_strNodeID))
                {
                    objStatusInfo = new StatusInfo();
                    m_DicObjStatusInfo.Add(p_strNodeID, objStatusInfo);
                }
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError(CLASS_NAME, "AddNodeStatusInfo", ex);
            }
        }
        /// <summary>
        /// Update the existing node information
        /// </summary>
        /// <param name="p_strNodeID"></param>
        /// <param name="p_objStatusInfo"></param>
        public void UpdateNodeStatusInfo(string p_strNodeID, StatusInfo p_objStatusInfo)
        {
            try
            {
                // Only ids already added can be updated; for other ids the call is silently
                // dropped instead of adding the entry.
                if (m_DicObjStatusInfo.ContainsKey(p_strNodeID))
                {
                    m_DicObjStatusInfo[p_strNodeID] = p_objStatusInfo;
                }
            }
            catch (Exception ex)
            {
                LogClass.Instance.LogError(CLASS_NAME, "UpdateNodeStatusInfo", ex);
            }
        }
    }

    /// <summary>
    /// Status information is store to the dictionary with respect to particular node id.
    ///  That means they are unique DTO stored. so that avoids the lot of memory loss
    /// </summary>
    public class StatusInfo
    {
        #region Global Variables

        /// <summary>
        /// serlial number and record navigation information
        /// </summary>
        public ViewDTO.HexViewInfo m_objHexViewDTO;
        /// <summary>
        /// Holds the particular view status information
        /// </summary>
        public Forensic.FileCommon.DataBaseInfo m_objDataBaseInfo;
        #endregion

        #region Constructors

        /// <summary>
        /// The database info is left null until the caller sets it; only the hex view info is
        /// created here.
        /// </summary>
        public StatusInfo()
        {
            m_objHexViewDTO = new ViewDTO.HexViewInfo();
        }
        #endregion
    }
}
