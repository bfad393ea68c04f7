/*
 * Builds small SQLite files with the sqlite3 program, loads a reader plug-in for each through
 * TestDatabase.CreateReader, and checks what its events report. Open hooks the table and record
 * events into two shared lists. A test first calls Scan to collect DatabaseTable objects, then
 * passes one of them to GetTableRecord with the record type wanted, and reads the records that
 * arrive. xUnit makes a new instance for each test, so the lists start empty for every fact, but a
 * test that opens a second reader clears them first.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using FileItems;
using Forensic.FileCommon;
using IDatabaseFile;
using SQLiteReader;
using Xunit;

namespace SQLiteForensicExplorer.Tests
{
    /// <summary>
    /// 012 and 009: the plug-ins, loaded from the built DLLs through their factories, on
    /// databases that the tests make.
    /// </summary>
    public class SQLiteReaderTests
    {
        /// <summary>
        /// Filled by the eGetTable handler in Open, in the order the reader raises tables; tests
        /// take Single() or index 0 from it, so it must be cleared before another file is scanned.
        /// </summary>
        private readonly List<DatabaseTable> m_objTables = new List<DatabaseTable>();
        /// <summary>
        /// Filled by eRecordFound for every reader opened on this instance, so counts and orderings
        /// over it include everything raised since the last Clear.
        /// </summary>
        private readonly List<FileItems.Record> m_objRecords = new List<FileItems.Record>();

        private IDatabaseReader Open(string p_strDll, string p_strPath)
        {
            // CreateReader returns null when the DLL has no factory class, and the event
            // subscriptions below would then throw NullReferenceException.
            IDatabaseReader l_objReader = TestDatabase.CreateReader(p_strDll, p_strPath);
            l_objReader.eGetTable += p_objTable => m_objTables.Add((DatabaseTable)p_objTable);
            l_objReader.eRecordFound += p_objRecord => m_objRecords.Add((FileItems.Record)p_objRecord);
            return l_objReader;
        }

        /// <summary>
        /// First throws InvalidOperationException when no column has that name, so a misspelt
        /// column fails the test instead of giving null.
        /// </summary>
        private static string Value(FileItems.Record p_objRecord, string p_strColumn)
        {
            return p_objRecord.m_ColumnList.First(c => c.m_strColumnName == p_strColumn).m_strColumnValue;
        }

        [Fact]
        public void ScanRaisesTheSchemaAndTheHeader()
        {
            string l_strDb = Path.Combine(TestDatabase.NewFolder(), "scan.db");
            // Two tables alongside a view, a trigger and an index: only the two tables should come
            // back through eGetTable, and the 2048-byte page size is checked in the header values
            // below.
            TestDatabase.Run(l_strDb, "PRAGMA page_size=2048; CREATE TABLE person(id INTEGER PRIMARY KEY, name TEXT, photo BLOB);"
                + "CREATE TABLE pet(name TEXT, age INTEGER); CREATE VIEW names AS SELECT name FROM person;"
                + "CREATE TRIGGER on_pet AFTER INSERT ON pet BEGIN SELECT 1; END; CREATE INDEX pet_age ON pet(age);");
            IDatabaseReader l_objReader = Open("SQLiteReader.dll", l_strDb);
            var l_objViews = new List<FileItems.View>();
            var l_objTriggers = new List<Trigger>();
            ScanCompletedParams l_objCompleted = null;
            l_objReader.eGetView += p_objView => l_objViews.Add((FileItems.View)p_objView);
            l_objReader.eGetTrigger += p_objTrigger => l_objTriggers.Add((Trigger)p_objTrigger);
            l_objReader.eScanCompleted += p_objParams => l_objCompleted = (ScanCompletedParams)p_objParams;

            // A NORMAL scan of the file alone; eScanCompleted carries the header values as
            // strings.
            l_objReader.Scan(new ScanParams { m_strFilePath = l_strDb, m_ObjScanType = ScanType.NORMAL });

            Assert.Equal(new[] { "person", "pet" }, m_objTables.Select(t => t.m_strTableName).ToArray());
            // ColumnList holds objects, so the expected names are given as an object array for the
            // element-by-element equality to hold.
            Assert.Equal(new object[] { "id", "name", "photo" }, m_objTables[0].ColumnList.ToArray());
            Assert.Equal("names", Assert.Single(l_objViews).m_strViewName);
            Assert.Single(l_objTriggers);
            DataBaseInfo l_objInfo = l_objCompleted.m_objDatabaseInfo;
            Assert.Equal("2048", l_objInfo.Page_Size);
            Assert.Equal("2", l_objInfo.Number_Of_Tables);
            // The header's text encoding field, where 1 means UTF-8 in the SQLite file format.
            Assert.Equal("1", l_objInfo.Text_Encoding);
            // The page count must equal the file length over the 2048-byte page; a 6144-byte file,
            // for example, would have to report 3.
            Assert.Equal(new FileInfo(l_strDb).Length / 2048, long.Parse(l_objInfo.No_Of_Pages));
        }

        [Fact]
        public void ReadsLiveRecordsOfEveryTypeAcrossPagesAndOverflow()
        {
            string l_strDb = Path.Combine(TestDatabase.NewFolder(), "live.db");
            // 1024-byte pages and 300 rows in one transaction make the table span several leaf
            // pages under an interior page.
            var l_objSql = new StringBuilder("PRAGMA page_size=1024; CREATE TABLE t(id INTEGER PRIMARY KEY, v TEXT, n INTEGER, r REAL, b BLOB, z TEXT); BEGIN;");
            for (int l_iRow = 1; l_iRow <= 300; l_iRow++)
                l_objSql.Append("INSERT INTO t VALUES(" + l_iRow + ",'row" + l_iRow + "'," + l_iRow + ",0.5,x'00ff',NULL);");
            // Integers of every stored width, a rowid needing a long varint, and a value spanning
            // several overflow pages.
            l_objSql.Append("INSERT INTO t VALUES(1099511627776,'" + new string('x', 5000) + "',-9000000000000000000,-2.5,NULL,'end');");
            l_objSql.Append("INSERT INTO t VALUES(1099511627777,'w',0,1,NULL,NULL); INSERT INTO t VALUES(1099511627778,'w',200,1,NULL,NULL);");
            l_objSql.Append("INSERT INTO t VALUES(1099511627779,'w',40000,1,NULL,NULL); INSERT INTO t VALUES(1099511627780,'w',8000000,1,NULL,NULL);");
            l_objSql.Append("INSERT INTO t VALUES(1099511627781,'w',2000000000,1,NULL,NULL); INSERT INTO t VALUES(1099511627782,'w',200000000000,1,NULL,NULL);");
            // Negative integers of one, three and six bytes, and empty text.
            l_objSql.Append("INSERT INTO t VALUES(1099511627783,'neg',-1,1,NULL,''); INSERT INTO t VALUES(1099511627784,'neg',-300000,1,NULL,'');");
            l_objSql.Append("INSERT INTO t VALUES(1099511627785,'neg',-100000000000,1,NULL,''); COMMIT;");
            TestDatabase.Run(l_strDb, l_objSql.ToString());
            IDatabaseReader l_objReader = Open("SQLiteReader.dll", l_strDb);
            l_objReader.Scan(new ScanParams { m_strFilePath = l_strDb, m_ObjScanType = ScanType.NORMAL });

            // Asks for the table's records as stored in the database; the assertions then expect
            // every one to be NORMAL.
            l_objReader.GetTableRecord(m_objTables.Single(), new RecordParams { m_RecordType = RecordParams.RECORD_TYPE.DATABASE_RECORD });

            // 300 looped rows, the long-text row, six 'w' rows and three 'neg' rows: 300 + 1 + 6 +
            // 3 = 310.
            Assert.Equal(310, m_objRecords.Count);
            Assert.All(m_objRecords, r => Assert.Equal(RECORD_TYPE.NORMAL, r.m_RecordType));
            FileItems.Record l_objRow = m_objRecords.Single(r => Value(r, "id") == "250");
            Assert.Equal("row250", Value(l_objRow, "v"));
            Assert.Equal("250", Value(l_objRow, "n"));
            Assert.Equal("0.5", Value(l_objRow, "r"));
            // A NULL column is reported as the text <Null>, while empty text stays empty, as the
            // 'neg' rows show.
            Assert.Equal("<Null>", Value(l_objRow, "z"));
            FileItems.Record l_objLong = m_objRecords.Single(r => Value(r, "id") == "1099511627776");
            // 5000 characters cannot fit in a 1024-byte page, so this checks that the overflow
            // chain is followed and joined in order.
            Assert.Equal(new string('x', 5000), Value(l_objLong, "v"));
            Assert.Equal("-9000000000000000000", Value(l_objLong, "n"));
            Assert.Equal("-2.5", Value(l_objLong, "r"));
            Assert.Equal("end", Value(l_objLong, "z"));
            // The 'w' rows are expected in the order they were inserted, which is also ascending
            // rowid order.
            Assert.Equal(new[] { "0", "200", "40000", "8000000", "2000000000", "200000000000" },
                m_objRecords.Where(r => Value(r, "v") == "w").Select(r => Value(r, "n")).ToArray());
            Assert.Equal(new[] { "-1:", "-300000:", "-100000000000:" },
                m_objRecords.Where(r => Value(r, "v") == "neg").Select(r => Value(r, "n") + ":" + Value(r, "z")).ToArray());

            // A table so wide that its record header runs on into the overflow pages.
            string l_strWide = Path.Combine(TestDatabase.NewFolder(), "wide.db");
            // Column 0 is short; each of the other 259 values is 65 characters, whose serial type
            // needs two bytes, so the header alone comes to about 521 bytes and cannot fit in a
            // 512-byte page.
            string[] l_arrValues = Enumerable.Range(0, 260).Select(i => i == 0 ? "changed" : "v0_" + i + "_" + new string('x', 60)).ToArray();
            TestDatabase.Run(l_strWide, "PRAGMA page_size=512; CREATE TABLE w(" + string.Join(",", Enumerable.Range(0, 260).Select(i => "c" + i + " TEXT"))
                + "); INSERT INTO w VALUES('" + string.Join("','", l_arrValues) + "');");
            // The same instance is reused for a second file, so both lists are emptied before the
            // new reader's events arrive.
            m_objTables.Clear();
            m_objRecords.Clear();
            IDatabaseReader l_objWide = Open("SQLiteReader.dll", l_strWide);
            l_objWide.Scan(new ScanParams { m_strFilePath = l_strWide, m_ObjScanType = ScanType.NORMAL });
            l_objWide.GetTableRecord(m_objTables.Single(), new RecordParams { m_RecordType = RecordParams.RECORD_TYPE.DATABASE_RECORD });
            // All 260 values must come back in column order, the first being 'changed'.
            Assert.Equal(l_arrValues, Assert.Single(m_objRecords).m_ColumnList.Select(c => c.m_strColumnValue).ToArray());
        }

        [Fact]
        public void RecoversDeletedRecordsFromFreeBlocks()
        {
            string l_strDb = Path.Combine(TestDatabase.NewFolder(), "deleted.db");
            // secure_delete=OFF leaves the deleted cells' bytes in the page so they can be
            // recovered; 'kim' gives a negative value to recover.
            TestDatabase.Run(l_strDb, "PRAGMA secure_delete=OFF; CREATE TABLE pet(name TEXT, age INTEGER);"
                + "INSERT INTO pet VALUES('rex',3); INSERT INTO pet VALUES('tom',5); INSERT INTO pet VALUES('max',9); INSERT INTO pet VALUES('kim',-300000);"
                + "INSERT INTO pet VALUES('zed',7); INSERT INTO pet VALUES('ann',1); DELETE FROM pet WHERE name IN ('tom','max','kim','ann');");
            IDatabaseReader l_objReader = Open("SQLiteReader.dll", l_strDb);
            l_objReader.Scan(new ScanParams { m_strFilePath = l_strDb, m_ObjScanType = ScanType.NORMAL });

            // 'tom' and 'max' leave free blocks; 'ann', the lowest cell, goes back to the
            // unallocated region instead.
            l_objReader.GetTableRecord(m_objTables.Single(), new RecordParams { m_RecordType = RecordParams.RECORD_TYPE.DELETED_RECORD });

            // Only recovered records may arrive: the live 'rex' and 'zed' must not, and 'ann'
            // cannot.
            Assert.All(m_objRecords, r => Assert.Equal(RECORD_TYPE.DELETED, r.m_RecordType));
            Assert.Equal(new[] { "kim:-300000", "max:9", "tom:5" }, m_objRecords.Select(r => Value(r, "name") + ":" + Value(r, "age")).OrderBy(s => s).ToArray());
            // The table's page (the second) has free space between its cell pointers and cells.
            PageInfo l_objPage = l_objReader.getPageInfo(new PageInfo { m_iPageNo = 1, m_PageType = ReaderType.SQLITE });
            // Page numbers here start at 0, so page 1 is the file's second page; with the default
            // 4096-byte page it covers file bytes 4096 to 8192, so both offsets are positions in
            // the file, not in the page.
            Assert.True(l_objPage.m_PageUnAllocatedStartOffset > 4096 && l_objPage.m_PageUnAllocatedStartOffset < l_objPage.m_PageUnAllocatedEndOffset);
            Assert.True(l_objPage.m_PageUnAllocatedEndOffset <= 8192);
        }

        [Fact]
        public void ReadsARollbackJournalWithItsDatabaseAndOnItsOwn()
        {
            string l_strDb = Path.Combine(TestDatabase.NewFolder(), "journal.db");
            string l_strJournal = l_strDb + "-journal";
            // PERSIST keeps the journal file after commit, and the UPDATE makes it hold the page's
            // earlier content, with the names rex, tom and neg.
            TestDatabase.Run(l_strDb, "PRAGMA journal_mode=PERSIST; CREATE TABLE pet(name TEXT, age INTEGER);"
                + "INSERT INTO pet VALUES('rex',3); INSERT INTO pet VALUES('tom',5); INSERT INTO pet VALUES('neg',-1); UPDATE pet SET name='changed';");
            IDatabaseReader l_objReader = Open("SQLiteReader.dll", l_strDb);
            // m_strAssociateFilePath gives the journal alongside the database, so Scan also raises
            // a table of type Journal.
            l_objReader.Scan(new ScanParams { m_strFilePath = l_strDb, m_strAssociateFilePath = l_strJournal, m_ObjScanType = ScanType.NORMAL });
            DatabaseTable l_objJournalTable = m_objTables.Single(t => t.m_objTableType == DatabaseTable.DatabaseTableTypes.Journal);
            // Records raised so far are dropped, so that only the journal table's records are
            // compared.
            m_objRecords.Clear();

            // The expected values are the names as they were before the UPDATE.
            l_objReader.GetTableRecord(l_objJournalTable, new RecordParams { m_RecordType = RecordParams.RECORD_TYPE.ALL });

            Assert.Equal(new[] { "neg:-1", "rex:3", "tom:5" }, m_objRecords.Select(r => Value(r, "name") + ":" + Value(r, "age")).OrderBy(s => s).ToArray());

            m_objTables.Clear();
            m_objRecords.Clear();
            // The journal plug-in is given only the journal file, with no database beside it.
            IDatabaseReader l_objJournalReader = Open("SQLite_JournalFileReader.dll", l_strJournal);
            // The page size is found by trying 512, 1024 and so on; the scan ends once.
            int l_iCompleted = 0;
            ((Forensic.FileReader.ISysFileReader)l_objJournalReader).eScanCompleted += p_objParams => l_iCompleted++;
            l_objJournalReader.Scan(new ScanParams { m_strFilePath = l_strJournal, m_ObjScanType = ScanType.NORMAL });
            Assert.Equal(1, l_iCompleted);
            Assert.Single(m_objTables);
            // Column 0 is read by position, not by name; the values are again the names before the
            // UPDATE.
            Assert.Equal(new[] { "neg", "rex", "tom" }, m_objRecords.Select(r => r.m_ColumnList[0].m_strColumnValue).OrderBy(s => s).ToArray());
        }
    }
}
