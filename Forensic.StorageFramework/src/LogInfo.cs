/*
 * Names the log table's columns as constants with Custom attributes; LogID, typed Int32, is the
 * only entry whose flag is true.
 */
using System;

namespace Forensic.StorageFramework.Table_Column
{
    public class LogInfo      
    {
        [Custom(true, typeof(Int32))]
        public const String LogID = "LogID";
        /// <summary>
        /// The constant is called Label but holds "LogLabel", the same string LogValue tags its
        /// LogLabel property with.
        /// </summary>
        [Custom(false, typeof(String))]
        public const String Label = "LogLabel";                
        [Custom(false, typeof(String))]
        public const String Description = "LogDescription";
        [Custom(false, typeof(String))]
        public const String EventTime = "EventTime";        
        [Custom(false, typeof(String))]
        public const string UserName = "UserName";
        [Custom(false, typeof(Boolean))]
        public const string IsCommit = "IsCommit";
        [Custom(false, typeof(String))]
        public const string CaseID = "CaseID";        
    }
}
