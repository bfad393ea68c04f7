using System;

namespace FileItems
{
    /// <summary>
    /// Holds the information about a page object.
    /// </summary>
    public class PageInfo
    {

        /// <summary>
        /// Start Offset of holding unallocated space present in a page.
        /// </summary>
        public ulong m_PageUnAllocatedStartOffset;

        /// <summary>
        /// End Offset of holding unallocated space present in a page.
        /// </summary>        
        public ulong m_PageUnAllocatedEndOffset;       

        /// <summary>
        /// Type of the page
        /// </summary>
        public ReaderType m_PageType;

        /// <summary>
        /// Page number
        /// </summary>
        public Int32 m_iPageNo;
    }
}
