/*
 * Decodes a rollback journal header from a byte buffer. readDBHeader reads six big-endian integers
 * at fixed offsets through ReadBigEndian, then narrows each result to its field's type.
 */
using System;

namespace SQLite_JournalFileReader
{
    /// <summary>
    /// Reads the 28-byte header at the start of a rollback journal. Its fields are big-endian.
    /// </summary>
    public class JournalDBFileHeader
    {
        public JournalDB_Header m_objJournalDB_Header;

        public void readDBHeader(byte[] p_objHeaderData)
        {
            // A buffer shorter than 28 bytes throws partway through. The error is logged and not
            // rethrown, so the fields read before it keep their new values and the rest keep their
            // old ones.
            try
            {
                m_objJournalDB_Header.m_iJournal_Magic = (long)ReadBigEndian(p_objHeaderData, 0, 8);
                m_objJournalDB_Header.m_iJurnlRecord_Count = (int)ReadBigEndian(p_objHeaderData, 8, 4);
                m_objJournalDB_Header.m_ijurnlChecksumInitializer = (int)ReadBigEndian(p_objHeaderData, 12, 4);
                m_objJournalDB_Header.m_iDbPageCount = (int)ReadBigEndian(p_objHeaderData, 16, 4);
                m_objJournalDB_Header.m_iSectorSize = (int)ReadBigEndian(p_objHeaderData, 20, 4);
                m_objJournalDB_Header.m_iPageSize = (int)ReadBigEndian(p_objHeaderData, 24, 4);
            }
            catch (Exception ex)
            {
                SQLiteReader.SQLiteLog.Instance.LogError("JournalDBFileHeader", "readDBHeader()", ex);
            }
        }

        private static ulong ReadBigEndian(byte[] p_objData, int p_iOffset, int p_iLength)
        {
            ulong l_ulValue = 0;
            for (int l_iIndex = 0; l_iIndex < p_iLength; l_iIndex++)
            {
                // Each step shifts the running value one byte left and adds the next byte: 00 00
                // 02 00 gives 0x200, which is 512.
                l_ulValue = (l_ulValue << 8) | p_objData[p_iOffset + l_iIndex];
            }
            return l_ulValue;
        }
    }
}
