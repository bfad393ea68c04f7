namespace FileItems
{
    /// <summary>
    /// Class Holds the complete information about the trigger.
    /// </summary>
    /// <parent>File</parent>
    /// <child>Trigger id</child>
    public class Trigger 
    {
        /// <summary>
        /// Name of the trigger as read from the file.
        /// </summary>
        public string m_strTriggerName;
        public TriggerID m_ObjTriggerID;
        public string m_strTriggerSchema;
        /// <summary>
        /// Not set by either constructor; a caller must assign the table the trigger belongs to.
        /// </summary>
        public string m_strTableName;

        /// <summary>
        /// Constructor created the object of trigger type with provided details
        /// </summary>
        /// <param name="p_strTriggerName">name of the trigger</param>
        /// <param name="p_ObjTriggerID">Trigger ID which represent the type of the trigger</param>
        /// <param name="p_strTriggerSchema">Schmea of the trigger</param>
        public Trigger(string p_strTriggerName, TriggerID p_ObjTriggerID, string p_strTriggerSchema)
        {
            // Trigger id reference is stored as given, not copied.
            m_strTriggerName = p_strTriggerName;
            m_ObjTriggerID = p_ObjTriggerID;
            m_strTriggerSchema = p_strTriggerSchema;
        }

        /// <summary>
        /// Constructor creates the empty obbect of Trigger ... DO NOT CALL
        /// </summary>
        public Trigger()
        {
            m_strTriggerSchema = null;
            m_strTriggerName = null;
            m_ObjTriggerID = null;
        }
    }
}
