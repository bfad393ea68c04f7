using System;
using System.Net;
using System.Runtime.InteropServices;
using Logger;

namespace SQLiteReader
{
    /// <summary>
    /// The 100-byte header at the start of a SQLite database file, laid out as on disk. The raw
    /// fields hold the big-endian bytes as read; the M_ properties give them in host order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct DB_Header
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] m_Header_String;
        public short m_pageSize;
        public byte m_write_version;
        public byte m_read_version;
        public byte m_reserved_space;
        public byte m_max_payload_fraction;
        public byte m_min_payload_fraction;
        public byte m_leaf_payload_fraction;
        public int m_File_change_counter;
        public int m_num_of_pages;
        public int m_first_freelist_trunk_page;
        public int m_free_pages;
        public int m_schema_cookie;
        public int m_schema_format_number;
        public int m_default_page_cache_size;
        public int m_Page_number_largest_Root_bTree;
        public int m_Text_Encoding;
        public int m_user_version;
        public int m_incremental_vacuum_mode_flag;
        public int m_application_id;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public byte[] m_reserved;
        public int m_version_valid_for_number;
        public int m_SQLite_Version_Number;

        /// <summary> 1 stands for 65536, which does not fit in the two bytes. </summary>
        public ushort M_pageSize { get { return (ushort)IPAddress.NetworkToHostOrder(m_pageSize); } }
        public uint M_File_change_counter { get { return (uint)IPAddress.NetworkToHostOrder(m_File_change_counter); } }
        public uint M_num_of_pages { get { return (uint)IPAddress.NetworkToHostOrder(m_num_of_pages); } }
        public uint M_first_freelist_trunk_page { get { return (uint)IPAddress.NetworkToHostOrder(m_first_freelist_trunk_page); } }
        public uint M_num_of_free_pages { get { return (uint)IPAddress.NetworkToHostOrder(m_free_pages); } }
        public uint m_num_of_free_pages { get { return M_num_of_free_pages; } }
        public uint M_schema_cookie { get { return (uint)IPAddress.NetworkToHostOrder(m_schema_cookie); } }
        public uint M_schema_format_number { get { return (uint)IPAddress.NetworkToHostOrder(m_schema_format_number); } }
        public uint M_Page_number_largest_Root_bTree { get { return (uint)IPAddress.NetworkToHostOrder(m_Page_number_largest_Root_bTree); } }
        /// <summary> 1 UTF-8, 2 UTF-16le, 3 UTF-16be. </summary>
        public int M_Text_Encoding { get { return IPAddress.NetworkToHostOrder(m_Text_Encoding); } }
        public uint M_user_version { get { return (uint)IPAddress.NetworkToHostOrder(m_user_version); } }
        public uint M_incremental_vacuum_mode_flag { get { return (uint)IPAddress.NetworkToHostOrder(m_incremental_vacuum_mode_flag); } }
        public uint M_version_valid_for_number { get { return (uint)IPAddress.NetworkToHostOrder(m_version_valid_for_number); } }
        public uint M_SQLite_Version_Number { get { return (uint)IPAddress.NetworkToHostOrder(m_SQLite_Version_Number); } }
    }

    /// <summary>
    /// Reads the database header from the first 100 bytes of a database file.
    /// </summary>
    public class DBFileHeader
    {
        private static readonly ExceptionLogger m_objLogFile = new ExceptionLogger("SQLiteReader");

        public DB_Header m_db_Header;

        /// <summary>
        /// Fills m_db_Header from the bytes; fewer than 100 bytes are logged and leave it unset.
        /// </summary>
        public void readDBHeader(byte[] p_objHeaderData)
        {
            GCHandle l_objHandle = GCHandle.Alloc(p_objHeaderData, GCHandleType.Pinned);
            try
            {
                if (p_objHeaderData.Length < Marshal.SizeOf(typeof(DB_Header)))
                {
                    throw new ArgumentException("A database header is 100 bytes long.");
                }
                m_db_Header = (DB_Header)Marshal.PtrToStructure(l_objHandle.AddrOfPinnedObject(), typeof(DB_Header));
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("DBFileHeader", "readDBHeader", ex);
            }
            finally
            {
                l_objHandle.Free();
            }
        }
    }

    /// <summary>
    /// Progress of a scan, raised by the readers' eScanProgress: the percentage done, the object
    /// being read, and the counts of the objects found so far.
    /// </summary>
    public class DatabaseProgressParam
    {
        public double m_intPercent;
        public string m_strObjectType;
        public string m_strObjectName;
        public int m_intTotalObject;
        public int NO_OF_TABLES;
        public int NO_OF_TRIGGERS;
        public int NO_OF_VIEW;
    }
}
