namespace FileItems
{
    /// <summary>
    /// Class defines the Procedure ID and associated file (Application + Consolidated) of that Stored Procedure
    /// Class has complete responsibility to take care of all ID related activites of the Stored Procedure
    /// </summary>
    /// <parent>StoredProcedure</parent>
    /// <child>none</child>
    public class StoredProcedureID 
    {
        /// <summary>
        /// Procedure name used as its id.
        /// </summary>
        public string m_strProcedureID;
        public FileID m_objFileID;

        /// <summary>
        /// Constructor creates the new Procedure id object with provided details
        /// </summary>
        /// <param name="p_strProcedureID">Name of the Procedure</param>
        /// <param name="p_objFileID">File Id which hold this object</param>
        public StoredProcedureID(string p_strProcedureID, FileID p_objFileID)
        {
            // File id is shared with the caller here; the copy constructor makes an independent
            // copy.
            m_strProcedureID = p_strProcedureID;
            m_objFileID = p_objFileID;
        }

        /// <summary>
        /// Constructor creates the empty Procedure ID ... DO NOT CALL
        /// </summary>
        public StoredProcedureID()
        {
            // Both fields stay null; code using this id must assign them first.
            m_strProcedureID = null;
            m_objFileID = null;
        }

        /// <summary>
        /// Constructor creates the new Procedure id object with provided details .. i,e Copy Constructor
        /// </summary>
        /// <param name="p_objProcedureID">Procedure id object to be copied</param>
        public StoredProcedureID(StoredProcedureID p_objProcedureID)
        {
            // Deep-copies the file id; throws if the source file id is null.
            m_objFileID = new FileID(p_objProcedureID.m_objFileID);
            m_strProcedureID = p_objProcedureID.m_strProcedureID;
        }
    }
}
