using System;
using System.Collections.Generic;

namespace FileItems
{
    /// <summary>
    /// One column of a record, with its offsets in the page data and any overflow pages.
    /// </summary>
    [Serializable]
    public class Column
    {
        /// <summary>
        /// Hold the Column ID object associated with the Column 
        /// </summary>
        public ColumnID m_objColumnID;

        /// <summary>
        /// Contratins the Column Constraints associated with the column
        /// </summary>
        public string m_ColumnConstraints;

        /// <summary>
        /// Represents the Data Type of the data present in  the column
        /// </summary>
        public string m_ColumnDataType;

        /// <summary>
        /// Represents length assicoated with the column
        /// </summary>
        public int m_iColumnLength;

        /// <summary>
        /// Contains the data representated as the string
        /// </summary>
        public string m_strColumnValue;

        /// <summary>
        /// holds the name of a column present in a record
        /// </summary>
        public string m_strColumnName;

        /// <summary>
        /// Variable holds the starting index of data present in a column.
        /// </summary>
        public ulong m_iColumnStartIndex;

        /// <summary>
        /// Variable represents end offset of actual data present in a column.
        /// </summary>
        public ulong m_iColumnEndIndex;

        /// <summary>
        /// Variable represent the the paylaod index of a actual payload data(data excluding the dummy bytes).  
        /// </summary>
        public ulong m_iColumnPaylodIndex;



        /// <summary>
        /// flag indicating whether the column overflows.
        /// </summary>
        public bool m_bIsOverFlowPage;

        /// <summary>
        /// Page number of the overflow page; only read when m_bIsOverFlowPage is true.
        /// </summary>
        public Int32 m_iOverFlowPageNo;

        /// <summary>
        /// the page data corresponds to the overflow pages if the column overflows
        /// </summary>
        public Dictionary<Int32,OverFlowPageDataInfo> m_ListOfOverFlowPageData;


        /// <summary>
        /// Constructors creates the empty object .. DO NOT CALL
        /// </summary>
        public Column()
        {
            // Name, value, offsets and overflow data stay null or zero.
            m_objColumnID = null;
            m_ColumnConstraints = string.Empty;
            m_ColumnDataType = string.Empty;
            m_iColumnLength = 0;
        }

        /// <summary>
        /// Constructor creates the new colum with provided details
        /// </summary>
        /// <param name="p_objColumnID">Column ID asscoaited with the column</param>
        /// <param name="p_ColumnConstraints"> constraint assignsed for the column</param>
        /// <param name="p_ColumnDataType">Data Type of the column</param>
        /// <param name="p_iColumnLen">length of the columns</param>
        public Column(ColumnID p_objColumnID, string p_ColumnConstraints, string p_ColumnDataType, int p_iColumnLen)
        {
            // Column id reference is kept as given, not copied.
            m_objColumnID = p_objColumnID;
            m_ColumnConstraints = p_ColumnConstraints;
            m_ColumnDataType = p_ColumnDataType;
            m_iColumnLength = p_iColumnLen;
        }

    }
}
