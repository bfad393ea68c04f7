using System;
namespace FileItems
{
    /// <summary>
    /// Class defines the file ID and File Path of that File . Class has complete responsibility to take care of all ID related activites 
    /// </summary>
    /// <parent>Iphone Image</parent>
    /// <child>none</child>
    [Serializable]
    public class FileID
    {
        /// <summary>
        /// The Reader ID of the application that created this object of file. For Example "Register"
        /// </summary>
        public string m_strReaderID;

        /// <summary>
        /// The File ID .. .for example sms.db or addressbook.sqlite
        /// </summary>
        public string m_strFileID;

        /// <summary>
        /// Constructor creates the new fileid object with provided details 
        /// </summary>
        /// <param name="p_ObjFileID">File Id Object to be copy for creating the new object with same values. i,e copy constructor</param>
        public FileID(FileID p_ObjFileID)
        {
            // Strings are immutable, so copying the references gives a fully independent id.
            m_strReaderID = p_ObjFileID.m_strReaderID;
            m_strFileID = p_ObjFileID.m_strFileID;
        }

        /// <summary>
        /// Constructor creates the new fileid object with provided details 
        /// </summary>
        /// <param name="p_strReaderID">Reader id of the Reader</param>
        /// <param name="p_strFileID">File id for which the object belong to</param>
        public FileID(string p_strReaderID, string p_strFileID)
        {
            this.m_strReaderID = p_strReaderID;
            this.m_strFileID = p_strFileID;
        }

        /// <summary>
        /// Constructor creates the empty file id object ... DO NOT CALL
        /// </summary>
        public FileID()
        {
            // Both fields stay null; Equals throws on such an object.
            m_strReaderID = null;
            m_strFileID = null;
        }

        /// <summary>
        /// Compares the object with provided Object
        /// </summary>
        /// <param name="obj">object to be compared with</param>
        /// <returns>return bool ... True if the object is completly match with the provided object, else false</returns>
        public override bool Equals(object obj)
        {
            // Exact type match, so a subclass instance never equals a FileID.
            if (obj == null || obj.GetType() != typeof(FileID))
            {
                return false;
            }

            FileID objFileID = (FileID)obj;

            // Throws if either field of the other object is null; GetHashCode is not overridden to
            // match this equality.
            if (objFileID.m_strFileID.Equals(this.m_strFileID) && objFileID.m_strReaderID.Equals(this.m_strReaderID))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets teh unique ID key represented as string..here i,e concatanation of reader id and file id 
        /// </summary>
        /// <returns>unique id represented as the string</returns>
        public string GetUniqueID()
        {
            // For example reader "Register" and file "sms.db" give "Register_sms.db"; a null part
            // becomes an empty string.
            string l_strFileID= string.Empty;
            l_strFileID = this.m_strReaderID + "_" + this.m_strFileID;
            return l_strFileID;
        }
    }
}
