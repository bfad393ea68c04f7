/*
 * Holds one log entry whose Property strings match the constants in LogInfo. It is Serializable,
 * and the constructor sets every string field to String.Empty. m_LogID is left at 0 and can only
 * be read, not set, through its internal property, so assembly code that assigns it must write the
 * field directly.
 */
using System;


namespace Forensic.StorageFramework.Table_Column
{
    [Serializable]
    public class LogValue      
    {
        internal Int32 m_LogID;       
        internal String m_LogDescription;
        internal String m_LogLabel;        
        /// <summary>
        /// The event time is stored as text, so any ordering or parsing depends on the format
        /// callers write.
        /// </summary>
        internal String m_EventTime;
        internal String m_UserName;
        /// <summary>
        /// Stored as a String and starts at String.Empty.
        /// </summary>
        internal String m_IsCommit;
        internal String m_CaseID;
        [Property("LogID")]
        internal Int32 LogID
        {
            get { return m_LogID; }          
        }
        [Property("LogLabel")]
        public String LogLabel
        {
            get { return m_LogLabel; }            
            set { m_LogLabel = value; }
        }        
        [Property("LogDescription")]
        public String LogDescription
        {
            get { return m_LogDescription; }            
            set { m_LogDescription = value; }
        }
        [Property("EventTime")]
        public String EventTime
        {
            get { return m_EventTime; }
            set { m_EventTime = value; }
        }        
        [Property("UserName")]
        public String UserName
        {
            get { return m_UserName; }            
            set { m_UserName = value; }
        }
        [Property("IsCommit")]
        public String IsCommit
        {
            get { return m_IsCommit; }
            set { m_IsCommit = value; }
        }
        [Property("CaseID")]
        public String CaseID
        {
            get { return m_CaseID; }
            set { m_CaseID = value; }
        }

        public LogValue()
        {
            m_LogDescription = String.Empty;
            m_LogLabel = String.Empty;   
            m_EventTime = String.Empty;
            m_UserName = String.Empty;
            m_IsCommit = String.Empty;
            m_CaseID = String.Empty;
        }        
    }
}
