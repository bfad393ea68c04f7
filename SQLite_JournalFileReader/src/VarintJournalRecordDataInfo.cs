/*
 * Collects what is decoded from one record: the payload, row ID, column count and first column
 * lengths, flags marking which of those are filled, the column lengths and data, and overflow
 * details. The constructor creates both column lists empty, so callers can append without null
 * checks.
 */
using System.Collections;
using IDatabaseFile;
using FileItems;

namespace SQLite_JournalFileReader
{
  public class VarintJournalRecordDataInfo
  {
    public int m_intPayloadLength;
    public int m_intRowIDLength;
    public int m_intNOOFColumnsLength;
    public int m_intFirstColumnLength;
    public string m_strFirstColumnDataType;
    public bool IsPayloadLengOccupied = false;
    public bool IsRowIDLengOccupied = false;
    public bool IsNoOfColumnsLengOccupied = false;
    public bool IsFirstColumnLengOccupied = false;
    public IDatabaseFile.RecordHeader RecordHeaderStart;
    public ArrayList m_ColumnLengthList;
    public ArrayList m_ColumnDataList;
    public bool IsOverFlowPage = false;
    /// <summary>
    /// Allocated as four zero bytes, so it holds exactly four bytes until replaced.
    /// </summary>
    public byte[] m_OverFlowPageData = new byte[4];
    public int m_intOverFlowPageNo;
    public int m_NoOfColumns;
    public VarintJournalRecordDataInfo()
    {
      m_ColumnLengthList = new ArrayList();
      m_ColumnDataList = new ArrayList();
    }
  }
}
