using System.Runtime.InteropServices;

namespace SQLiteReader
{
    /// <summary>
    /// The 4-byte header of a free block on a B-tree page: the offset of the next free block
    /// (0 for the last) and this block's size, both big-endian as read.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct DeleteRecord_Header
    {
        public short m_FreeBlock_offset;
        public short m_FreeBlock_Size;

        public short M_FreeBlock_offset
        {
            get
            {
                return System.Net.IPAddress.NetworkToHostOrder(m_FreeBlock_offset);
            }
        }

        public short M_FreeBlock_Size
        {
            get
            {
                return System.Net.IPAddress.NetworkToHostOrder(m_FreeBlock_Size);
            }
        }
    }
}
