/*
 * Lists the keyword table's column names as string constants, each tagged with a Custom attribute
 * carrying a flag and a .NET type; keywordId is the only one whose flag is true.
 */
using System;

namespace Forensic.StorageFramework.Table_Column
{
    public class KeywordInfo      
    {
        [Custom(true, typeof(String))]
        public const String keywordId = "KeywordId";
        [Custom(false, typeof(String))]
        public const String keyword = "Keyword";        
        /// <summary>
        /// The constant names are shortened, but the values spell out the full column name, e.g.
        /// Cli_SerilzPath holds "Client_SerializePath".
        /// </summary>
        [Custom(false, typeof(String))]
        public const String Cli_SerilzPath = "Client_SerializePath";
        [Custom(false, typeof(String))]
        public const String Svr_SerilzPath = "Server_SerializePath";
        [Custom(false, typeof(Int32))]
        public const string Cli_HitCount = "Client_HitCount";
        [Custom(false, typeof(Int32))]
        public const string Svr_HitCount = "Server_HitCount";        
        [Custom(false, typeof(String))]
        public const string CaseID = "CaseID"; 
    }
}
