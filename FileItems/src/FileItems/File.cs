namespace FileItems
{
    /// <summary>
    /// Class Holds the complete information of file abstracted from IPhone Image or SQLite
    /// All the filer specfic classes derives from this class 
    /// It holds the name of the file and id of the file which represents the object belong to this file
    /// </summary>
    /// <parent>none</parent>
    /// <child>Tables, Views , Triggers, Stored Procedures</child>
    public class File 
    {
        /// <summary>
        /// Name of the file as given; may be null from the parameterless constructor.
        /// </summary>
        public string m_strFileName;

        /// <summary>
        /// Id linking this file to its reader; not copied, so the reference is shared with the
        /// caller.
        /// </summary>
        public FileID m_FileID;

        /// <summary>
        /// Constructor created the object of File type with provided details
        /// </summary>
        /// <param name="p_strFileName">name of the file</param>
        /// <param name="p_FileMagicID">File ID which represent this file live in the system</param>
        public File(string p_strFileName, FileID p_FileMagicID)
        {
            this.m_strFileName = p_strFileName;
            this.m_FileID = p_FileMagicID;
        }

        /// <summary>
        /// Constructor creates the empty obbect of File ... DO NOT CALL
        /// </summary>
        public File()
        {
            m_strFileName = null;
            m_FileID = null;
        }
    }
}
