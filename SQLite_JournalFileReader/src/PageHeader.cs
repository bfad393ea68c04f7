/*
 * Parses the SQLite page header at the start of a page's bytes. The first eight bytes are
 * marshalled into the Page_Header struct, whose packed layout matches them exactly, and the cell
 * pointer array that follows is then split into two-byte entries. Multi-byte fields stay in file
 * byte order inside the struct and are converted to host order only through the M_ property
 * getters. ReadHeader fills m_objPageHeader, m_RightPointer and m_cellOffsets, and it logs errors
 * instead of throwing, so these fields can be left partly filled.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;

namespace SQLiteReader
{
    /// <summary>
    /// contains cell offset informaions
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct Page_Header
    {
        /// <summary>
        /// Pack = 1 keeps these five fields at exactly eight bytes with no padding, matching the
        /// eight bytes copied in ReadHeader.
        /// </summary>
        public byte m_Page_Type;
        public short m_FreeBlock_offset;
        public short m_Cell_Number;
        public short m_Content_area_offset;
        public byte m_fragments;
        /// <summary>
        /// The getter swaps from big-endian file order to host order, so header values should be
        /// read through these properties rather than the raw fields.
        /// </summary>
        public short M_FreeBlock_offset
        {
            get
            {
                return System.Net.IPAddress.NetworkToHostOrder(m_FreeBlock_offset);
            }
            set
            {
                m_FreeBlock_offset = value;
            }
        }
        public short M_Cell_Number
        {
            get
            {
                return System.Net.IPAddress.NetworkToHostOrder(m_Cell_Number);
            }
            set
            {
                m_Cell_Number = value;
            }
        }

        public short M_Content_area_offset
        {
            get
            {
                return System.Net.IPAddress.NetworkToHostOrder(m_Content_area_offset);
            }
            set
            {
                m_Content_area_offset = value;
            }
        }
    }

    /// <summary>
    /// class responsible for dealing with 
    /// page header        
    /// </summary>
    public class PageHeader
    {
        public int m_intPageNo;
        /// <summary>
        /// Set only for interior pages and left null for every other page type.
        /// </summary>
        public byte[] m_RightPointer;
        /// <summary>
        /// Each entry is a raw two-byte array, still in file byte order, kept in pointer-array
        /// order; ReadHeader appends without clearing, so a second call on the same instance adds
        /// to the existing entries.
        /// </summary>
        public ArrayList m_cellOffsets;
        public Page_Header m_objPageHeader;

        /// <summary>
        /// Constructor 
        /// </summary>
        public PageHeader()
        {
            m_cellOffsets = new ArrayList();
        }

        /// <summary>
        /// Read the page header 
        /// from byte[] 
        /// </summary>
        /// <param name="f_objPageData"> page data </param>
        public void ReadHeader(Byte[] f_objPageData)
        {
            SQLiteLog.Instance.LogDebug("\nIN: Fun ReadHeader\n");
            Byte[] cell_offset = null;
            Byte[] pageheader = null;
            try
            {
                Page_Header objPGHeader = new Page_Header();
                pageheader = new Byte[8];
                // If the page is shorter than eight bytes, this throws, and the outer catch logs
                // it and leaves the header unset.
                Array.Copy(f_objPageData, 0, pageheader, 0, 8);
                // Pinning gives a stable address from which PtrToStructure reads the bytes into
                // the struct layout; the handle is freed once the read is done.
                GCHandle structHandle = GCHandle.Alloc(pageheader, GCHandleType.Pinned);
                IntPtr bufferPtr = structHandle.AddrOfPinnedObject();
                try
                {
                    Marshal.Copy(pageheader, 0, bufferPtr, pageheader.Length);
                    objPGHeader = (Page_Header)Marshal.PtrToStructure(
                     bufferPtr, typeof(Page_Header));
                }
                catch (Exception e)
                {
                    SQLiteLog.Instance.LogError("PageHeader", "ReadHeader()", e);
                }
                structHandle.Free();
                m_objPageHeader = objPGHeader;

                // Enum.Parse accepts the numeric string, so a type byte with no named enum member
                // still parses to a value, fails both comparisons and takes the else branch.
                IDatabaseFile.pageType pagetype = (IDatabaseFile.pageType)Enum.Parse(typeof(IDatabaseFile.pageType), objPGHeader.m_Page_Type.ToString());
                if (pagetype.Equals(IDatabaseFile.pageType.Interior_index_page) || pagetype.Equals(IDatabaseFile.pageType.TABLE_INTERIOR_PAGE))
                {
                    // Interior pages, index and table alike, carry a 4-byte right-child pointer
                    // after the 8 header bytes, so their cell pointer array starts at 12 instead
                    // of 8.
                    m_RightPointer = new Byte[4];
                    Array.Copy(f_objPageData, 8, m_RightPointer, 0, 4);
                    // For example, M_Cell_Number 3 copies 6 bytes starting at offset 12, which the
                    // loop below splits into three entries.
                    cell_offset = new Byte[objPGHeader.M_Cell_Number * 2];
                    Array.Copy(f_objPageData, 12, cell_offset, 0, objPGHeader.M_Cell_Number * 2);
                }
                else
                {
                    // On non-interior pages, the pointer array starts directly after the eight
                    // header bytes.
                    cell_offset = new Byte[objPGHeader.M_Cell_Number * 2];
                    Array.Copy(f_objPageData, 8, cell_offset, 0, objPGHeader.M_Cell_Number * 2);
                }
                try
                {
                    // Steps two bytes at a time, and each entry gets its own new array, so no two
                    // entries share storage.
                    for (int intLoopCounter = 0; intLoopCounter < cell_offset.Length; intLoopCounter += 2)
                    {
                        byte[] bytCellOffset = new byte[2];
                        Array.Copy(cell_offset, intLoopCounter, bytCellOffset, 0, 2);
                        m_cellOffsets.Add(bytCellOffset);
                    }
                }
                catch (Exception e)
                {
                    SQLiteLog.Instance.LogError("PageHeader", "ReadHeader()", e);
                }
            }
            catch (Exception e)
            {
                SQLiteLog.Instance.LogError("PageHeader", "ReadHeader()", e);
            }            
            SQLiteLog.Instance.LogDebug("\nOUT:Fun ReadHeader()\n");
        }

    }
}
