using System;

namespace FileItems
{
    /// <summary>
    /// Class defines the Table ID and associated file (Application + Consolidated) of that Table
    /// Class has complete responsibility to take care of all ID related activites of the Table
    /// </summary>
    /// <parent> tables</parent>
    /// <child>none</child>
    [Serializable]
    public class TableID
    {
        /// <summary>
        /// Table name used as its id.
        /// </summary>
        public string m_strTableID;
        public FileID m_objFileID;

        /// <summary>
        /// Constructor creates the new table id object with provided details
        /// </summary>
        /// <param name="p_strTableID">Name of the Table</param>
        /// <param name="p_FileID">File Id which hold this object</param>
        public TableID(string p_strTableID, FileID p_FileID)
        {
            // File id reference is shared with the caller.
            m_strTableID = p_strTableID;
            m_objFileID = p_FileID;
        }

        /// <summary>
        /// Constructor creates the empty Table ID ... DO NOT CALL
        /// </summary>
        public TableID()
        {
            // Both fields stay null; code using this id must assign them first.
            m_strTableID = null;
            m_objFileID = null;
        }

        /// <summary>
        /// Constructor creates the new table id object with provided details .. i,e Copy Constructor
        /// </summary>
        /// <param name="p_ObjTableID">Table id object to be copied</param>
        public TableID(TableID p_ObjTableID)
        {
            // Deep-copies the file id; throws if the source file id is null.
            m_objFileID = new FileID(p_ObjTableID.m_objFileID);
            m_strTableID = p_ObjTableID.m_strTableID;
        }

        /// <summary>
        /// Compares the object with provided Object: a copy made by the copy constructor equals
        /// its source, so a record's table id finds what is kept under its table's id.
        /// </summary>
        /// <param name="obj">object to be compared with</param>
        /// <returns>True when both name the same table of the same file, else false</returns>
        public override bool Equals(object obj)
        {
            TableID objTableID = obj as TableID;
            return objTableID != null && string.Equals(objTableID.m_strTableID, m_strTableID) && Equals(objTableID.m_objFileID, m_objFileID);
        }

        /// <summary>
        /// Hash code that agrees with Equals: ids that are equal have the same table id string.
        /// </summary>
        public override int GetHashCode()
        {
            return m_strTableID == null ? 0 : m_strTableID.GetHashCode();
        }
    }
}
