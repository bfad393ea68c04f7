using System;

namespace SQLite_JournalFileReader
{
  /// <summary>
  /// Jornale file header
  /// </summary>
  public struct JournalDB_Header
  {

    /// <summary>
    /// Eight bytes, unlike the other fields, which are four bytes each.
    /// </summary>
    public Int64 m_iJournal_Magic;
    public Int32 m_iJurnlRecord_Count;   ///Number of pages in this file
    public Int32 m_ijurnlChecksumInitializer;
    /// <summary>
    /// Page count of the database, distinct from the page count of this journal.
    /// </summary>
    public Int32 m_iDbPageCount;
    public Int32 m_iSectorSize;    /// Originally sector size of the device
    public Int32 m_iPageSize;      /// Size of the file pages

  }
}
