/*
 * Holds per-source-file statistics as strings (page size, record counts, free pages, trigger, view
 * and table counts, file size, MD5 value, path, case ID) plus one untyped object, in a form a
 * data-contract serializer can write. The internal m_ fields carry [DataMember], so they are what
 * the serializer reads and writes. The properties only wrap those fields and tag each with a
 * [Property] key naming the value. The constructor starts every string at String.Empty and the
 * object at null.
 */
using System;
using System.Runtime.Serialization;

namespace Forensic.StorageFramework.Table_Column
{
    /// <summary>
    /// A data-contract serializer does not run this constructor when it rebuilds an instance, so a
    /// field missing from the serialized data comes back null rather than String.Empty.
    /// </summary>
    [DataContract]
    public class SourceFilePropertyValues
    {
        /// <summary>
        /// Counts and sizes are kept as strings, so callers parse them themselves; an empty string
        /// is the value before any setter runs.
        /// </summary>
        [DataMember]
        internal String m_SrcFileID;
        [DataMember]
        internal String m_SrcFileName;
        [DataMember]
        internal String m_PageSize;
        [DataMember]
        internal String m_TotalRecords;
        [DataMember]
        internal String m_TotalDeletedRecords;
        [DataMember]
        internal String m_TotalSecuredRecords;
        [DataMember]
        internal String m_FileSize;
        [DataMember]
        internal String m_NoFreePages;
        [DataMember]
        internal String m_NoOfTriggers;
        [DataMember]
        internal String m_NoOfViews;
        [DataMember]
        internal String m_CaseID;
        [DataMember]
        internal String m_NoOfTables;
        [DataMember]
        internal String m_MD5Value;
        [DataMember]
        internal String m_FilePath;
        /// <summary>
        /// Typed as object, so serializing an instance with a data-contract serializer needs the
        /// runtime type held here to be one the serializer knows.
        /// </summary>
        [DataMember]
        internal object m_DatabaseInfo_Object;

        /// <summary>
        /// SrcFileID and DatabaseInfo_Object are the only public properties; every other one is
        /// internal and so reachable only from inside this assembly, though its backing field is
        /// still serialized.
        /// </summary>
        [Property("SrcFileID")]
        public String SrcFileID
        {
            get { return m_SrcFileID; }
            set { m_SrcFileID = value; }
        }

        [Property("CaseID")]
        internal String CaseID
        {
            get { return m_CaseID; }
            set { m_CaseID = value; }
        }

        [Property("FilePath")]
        internal String FilePath
        {
            get { return m_FilePath; }
            set { m_FilePath = value; }
        }

        [Property("FileSize")]
        internal String FileSize
        {
            get { return m_FileSize; }
            set { m_FileSize = value; }
        }

        [Property("MD5Value")]
        internal String MD5Value
        {
            get { return m_MD5Value; }
            set { m_MD5Value = value; }
        }

        [Property("NoFreePages")]
        internal String NoFreePages
        {
            get { return m_NoFreePages; }
            set { m_NoFreePages = value; }
        }

        [Property("NoOfTables")]
        internal String NoOfTables
        {
            get { return m_NoOfTables; }
            set { m_NoOfTables = value; }
        }

        [Property("NoOfTriggers")]
        internal String NoOfTriggers
        {
            get { return m_NoOfTriggers; }
            set { m_NoOfTriggers = value; }
        }

        [Property("NoOfViews")]
        internal String NoOfViews
        {
            get { return m_NoOfViews; }
            set { m_NoOfViews = value; }
        }

        [Property("PageSize")]
        internal String PageSize
        {
            get { return m_PageSize; }
            set { m_PageSize = value; }
        }

        [Property("SrcFileName")]
        internal String SrcFileName
        {
            get { return m_SrcFileName; }
            set { m_SrcFileName = value; }
        }

        [Property("TotalDeletedRecords")]
        internal String TotalDeletedRecords
        {
            get { return m_TotalDeletedRecords; }
            set { m_TotalDeletedRecords = value; }
        }

        [Property("TotalRecords")]
        internal String TotalRecords
        {
            get { return m_TotalRecords; }
            set { m_TotalRecords = value; }
        }

        [Property("TotalSecuredRecords")]
        internal String TotalSecuredRecords
        {
            get { return m_TotalSecuredRecords; }
            set { m_TotalSecuredRecords = value; }
        }

        /// <summary>
        /// The only property here whose [Property] attribute carries a second argument, true; its
        /// key DataBaseInfo_Object differs in case from the property name DatabaseInfo_Object, so a
        /// case-sensitive match on the key must use the attribute's spelling.
        /// </summary>
        [Property("DataBaseInfo_Object", true)]
        public object DatabaseInfo_Object
        {
            get { return m_DatabaseInfo_Object; }
            set { m_DatabaseInfo_Object = value; }
        }
        
        
        /// <summary>
        /// Sets every string field to String.Empty so the getters return "" rather than null on a
        /// freshly constructed object; DatabaseInfo_Object stays null until assigned.
        /// </summary>
        public SourceFilePropertyValues()
        {
            m_SrcFileID = String.Empty;
            m_SrcFileName = String.Empty;
            m_PageSize = String.Empty;
            m_TotalRecords = String.Empty;
            m_TotalDeletedRecords = String.Empty;
            m_TotalSecuredRecords = String.Empty;
            m_FileSize = String.Empty;
            m_NoFreePages = String.Empty;
            m_NoOfTriggers = String.Empty;
            m_NoOfViews = String.Empty;
            m_CaseID = String.Empty;
            m_NoOfTables = String.Empty;
            m_MD5Value = String.Empty;
            m_FilePath = String.Empty;
            m_DatabaseInfo_Object = null;
        }
    }
}
