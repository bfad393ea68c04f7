namespace FileItems
{
    /// <summary>
    /// Class Holds the complete information about View.
    /// </summary>
    /// <parent>File</parent>
    /// <child>ViewID</child>
    public class View 
    {
        /// <summary>
        /// Name of the view as read from the file.
        /// </summary>
        public string m_strViewName;
        /// <summary>
        /// Reference is stored as given, not copied.
        /// </summary>
        public ViewID m_ObjViewID;
        /// <summary>
        /// Schema text of the view; null from the parameterless constructor.
        /// </summary>
        public string m_strViewSchema;

        /// <summary>
        /// Constructor created the object of View type with provided details
        /// </summary>
        /// <param name="p_strViewName">name of the view</param>
        /// <param name="p_ObjViewID">View ID which represent the type of the view</param>
        /// <param name="p_strViewSchema">Schmea of the view</param>
        public View(string p_strViewName, ViewID p_ObjViewID, string p_strViewSchema)
        {
            m_strViewName = p_strViewName;
            m_ObjViewID = p_ObjViewID;
            m_strViewSchema = p_strViewSchema;
        }

        /// <summary>
        /// Constructor creates the empty obbect of View ... DO NOT CALL
        /// </summary>
        public View()
        {
            m_strViewSchema = null;
            m_strViewName = null;
            m_ObjViewID = null;
        }
    }
}
