namespace FileItems
{
    /// <summary>
    /// Class defines the Trigger ID and associated file (Application + Consolidated) of that Trigger
    /// Class has complete responsibility to take care of all ID related activites of the Trigger
    /// </summary>
    /// <parent>triggers</parent>
    /// <child>none</child>
    public class TriggerID 
    {
        /// <summary>
        /// Trigger name used as its id.
        /// </summary>
        public string m_strTriggerID;
        public FileID m_objFileID;

        /// <summary>
        /// Constructor creates the new Trigger id object with provided details
        /// </summary>
        /// <param name="p_strTriggerID">Name of the Trigger</param>
        /// <param name="p_FileID">File Id which hold this object</param>
        public TriggerID(string p_strTriggerID, FileID p_FileID)
        {
            // File id is shared with the caller here; use the copy constructor for an independent
            // copy.
            m_strTriggerID = p_strTriggerID;
            m_objFileID = p_FileID;
        }

        /// <summary>
        /// Constructor creates the empty Trigger ID ... DO NOT CALL
        /// </summary>
        public TriggerID()
        {
            m_strTriggerID = null;
            m_objFileID = null;
        }

        /// <summary>
        /// Constructor creates the new trigger id object with provided details .. i,e Copy Constructor
        /// </summary>
        /// <param name="p_ObjTriggerID">Trigger id object to be copied</param>
        public TriggerID(TriggerID p_ObjTriggerID)
        {
            // Deep-copies the file id; throws if the source file id is null.
            m_objFileID = new FileID(p_ObjTriggerID.m_objFileID);
            m_strTriggerID = p_ObjTriggerID.m_strTriggerID;
        }
    }
}
