namespace FileItems
{
    /// <summary>
    /// Class defines the View ID and associated file (Application + Consolidated) of that view
    /// Class has complete responsibility to take care of all ID related activites of the view.
    /// </summary>
    /// <parent>Views</parent>
    /// <child>none</child>
    public class ViewID 
    {
        /// <summary>
        /// View name used as its id.
        /// </summary>
        public string m_strViewID;
        /// <summary>
        /// Shared with the caller in the two-argument constructor.
        /// </summary>
        public FileID m_objFileID;

        /// <summary>
        /// Constructor creates the new view id object with provided details
        /// </summary>
        /// <param name="p_strViewID">Name of the view</param>
        /// <param name="p_FileID">File Id which hold this object</param>
        public ViewID(string p_strViewID, FileID p_FileID)
        {
            m_strViewID = p_strViewID;
            m_objFileID = p_FileID;
        }

        /// <summary>
        /// Constructor creates the empty View ID ... DO NOT CALL
        /// </summary>
        public ViewID()
        {
            m_strViewID = null;
            m_objFileID = null;
        }

        /// <summary>
        /// Constructor creates the new view id object with provided details .. i,e Copy Constructor
        /// </summary>
        /// <param name="p_ObjViewID">View id object to be copied</param>
        public ViewID(ViewID p_ObjViewID)
        {
            // Deep-copies the file id so copies do not share it; throws if the source file id is
            // null.
            m_objFileID = new FileID(p_ObjViewID.m_objFileID);
            m_strViewID = p_ObjViewID.m_strViewID;
        }
    }
}
