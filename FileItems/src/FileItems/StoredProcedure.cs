namespace FileItems
{
    /// <summary>
    /// Class Holds the complete information about the Stored Procedures.
    /// </summary>
    /// <parent>File</parent>
    /// <child>Storedprocedureid</child>
    public class StoredProcedure 
    {
        /// <summary>
        /// Procedure id reference is stored as given, not copied.
        /// </summary>
        public StoredProcedureID m_objProcedureID;
        public string m_ProcedureName;
        public string m_ProcedureSchema;

        /// <summary>
        /// Constructor created the object of stored procedure type with provided details
        /// </summary>
        /// <param name="p_ProcedureName">name of the stored procedure</param>
        /// <param name="p_objProcedureID">Procedure ID which represent the stored procedure</param>
        /// <param name="p_strProcedureSchema">Schmea of the stored procedure</param>
        public StoredProcedure(string p_ProcedureName, StoredProcedureID p_objProcedureID, string p_strProcedureSchema)
        {
            // Name, id and schema are assigned as given, with no checks.
            m_ProcedureName = p_ProcedureName;
            m_objProcedureID = p_objProcedureID;
            m_ProcedureSchema = p_strProcedureSchema;
        }

        /// <summary>
        /// Constructor creates the empty obbect of Stored Procedure ... DO NOT CALL
        /// </summary>
        public StoredProcedure()
        {
            // All three fields stay null until set by a caller.
            m_ProcedureName = null;
            m_objProcedureID = null;
            m_ProcedureSchema = null;
        }
    }
}
