using System;
using System.Collections.Generic;
using System.Data.Common;
using Forensic.StorageFramework.Table_Column;
using System.Runtime.CompilerServices;

namespace Forensic.StorageFramework.Table_Column
{
    /// <summary>
    /// Carries one parameterised query: the names list and the values array are matched by
    /// position, so both must hold the same count in the same order.
    /// </summary>
    class ParamProperties
    {
        /// <summary>
        /// Gets or Sets the Parameter Names
        /// </summary>
        internal List<String> strParamName;

        /// <summary>
        /// Sets the Query
        /// </summary>
        internal String Query;

        /// <summary>
        /// Gets or Sets the Parameter Values
        /// </summary>
        internal object[] objParamValues;

        /// <summary>
        /// ParamProperties class's Constructor
        /// </summary>
        /// <param name="p_ParamName">String Array contains Parameter Names</param>
        /// <param name="p_Query">SQL Query</param>
        /// <param name="p_ParamValues">Object Array contains Parameter Values</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ParamProperties(List<String> p_ParamName, String p_Query, object[] p_ParamValues)
        {
            // Fields are reset before assignment; the passed list and array are stored as given,
            // so later changes by the caller show through here.
            strParamName = null;
            Query = string.Empty;
            objParamValues = null;
            strParamName = p_ParamName;
            objParamValues = p_ParamValues;
            Query = p_Query;
        }
    }
}
