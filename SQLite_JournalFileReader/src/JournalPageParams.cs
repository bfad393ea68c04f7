/*
 * Holds one journal page's state (number, header, raw bytes, cell offsets, size, type, scan flags
 * and overflow page numbers) as public fields that callers set and read directly; the class has no
 * logic of its own.
 */
using System;
using System.Collections;
using IDatabaseFile;
using SQLiteReader;
using FileItems;

namespace SQLite_JournalFileReader
{
  public class JournalPageParams
  {
    public int m_PageNo;
    public PageHeader m_objPageHeader;
    public byte[] m_objPageData;
    public byte[] m_objCellOffsets;
    public int m_intPageSize;
    public IDatabaseFile.pageType m_objPageType;
    public UInt64 m_intPageStartIndex = 0;

    //PRAGMA encoding
    public int m_intEncodingType = -1;
    /// <summary>
    /// Left null by the constructor, so a caller must create the list before adding to it.
    /// </summary>
    public ArrayList m_OverFlowPageNoList;
    public UInt64 m_intRecordEndIndex;
    public bool m_blIsReadData;
    public bool m_blIsMasterPage;
    public bool m_IsStopScan;

    public JournalPageParams()
    {
    }
  }
}
