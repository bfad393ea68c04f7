/*
 * Carries one keyword row, with the client and server serialize paths and hit counts kept as
 * separate pairs. Each Property string equals a column constant in KeywordInfo, and the Int32 hit
 * counts match the Int32 types declared there. The class is marked Serializable, and the
 * constructor sets every string to String.Empty and both counts to 0.
 */
using System;

namespace Forensic.StorageFramework.Table_Column
{
    [Serializable]
    public class KeywordValue      
    {
        internal String m_keywordId;
        internal String m_Keyword;
        internal String m_CliSerializePath;
        internal String m_SvrSerializePath;
        /// <summary>
        /// Client and server counts are stored apart, and nothing here combines them.
        /// </summary>
        internal Int32 m_CliHitCount;
        internal Int32 m_SvrHitCount;
        internal String m_CaseID;
        [Property("KeywordId")]
        public String KeywordId
        {
            get { return m_keywordId; }            
            set { m_keywordId = value; }
        }
        [Property("Keyword")]
        public String Keyword
        {
            get { return m_Keyword; }            
            set { m_Keyword = value; }
        }        
        [Property("Client_SerializePath")]
        public String Client_SerializePath
        {
            get { return m_CliSerializePath; }            
            set { m_CliSerializePath = value; }
        }
        [Property("Server_SerializePath")]
        public String Server_SerializePath
        {
            get { return m_SvrSerializePath; }
            set { m_SvrSerializePath = value; }
        }
        [Property("Client_HitCount")]
        public Int32 ClientHitCount
        {
            get { return m_CliHitCount; }
            set { m_CliHitCount = value; }
        }
        [Property("Server_HitCount")]
        public Int32 ServerHitCount
        {
            get { return m_SvrHitCount; }
            set { m_SvrHitCount = value; }
        }
        [Property("CaseID")]
        public String CaseID
        {
            get { return m_CaseID; }
            set { m_CaseID = value; }
        }

        /// <summary>
        /// Starting strings at String.Empty rather than null lets callers compare or concatenate
        /// them without null checks.
        /// </summary>
        public KeywordValue()
        {
            m_keywordId = String.Empty;
            m_Keyword = String.Empty;
            m_CliSerializePath = String.Empty;
            m_SvrSerializePath = String.Empty;
            m_CliHitCount = 0;
            m_SvrHitCount = 0;
            m_CaseID = String.Empty;
        }        
    }
}
