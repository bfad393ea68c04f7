/*
 * Serializable holder for one overflow page's number and its start and end offsets.
 */
using System;

namespace FileItems
{
    [Serializable]
    public class OverFlowPageDataInfo
    {
        public Int32 m_iOverFlowPageNo;
        public ulong m_iOverFlowPageStartOffset;
        public ulong m_iOverFlowPageEndOffset;
    }
}
