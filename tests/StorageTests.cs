/*
 * Exercises StorageBusiness directly against SQLite files in a temporary folder. One test creates
 * the master, case and reader databases and lists their tables. Another inserts custodians, reads
 * them back through Filter lists joined by And or Or, and pages a 1200-row table 500 rows at a
 * time. The last runs raw SQL, where the test expects a bad query's error in the out string rather
 * than an exception. The paging calls keep a position between them, so their order matters.
 */
using System.Data;
using System.IO;
using System.Linq;
using Forensic.StorageFramework;
using Forensic.StorageFramework.Table_Column;
using Xunit;

namespace SQLiteForensicExplorer.Tests
{
    /// <summary>
    /// 005: a case's storage databases, through StorageBusiness as 010's StorageManager calls it.
    /// </summary>
    public class StorageTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every fact gets its own folder and its
        /// own StorageBusiness.
        /// </summary>
        private readonly string m_strFolder = TestDatabase.NewFolder();
        private readonly StorageBusiness m_objStorage = new StorageBusiness();

        private static string[] Tables(string p_strDb)
        {
            var l_objDb = new StorageBusiness();
            string l_strError;
            // The SQL's ORDER BY sorts the table names, so the assertions compare against
            // alphabetical arrays; the error text is ignored.
            DataSet l_objNames = l_objDb.ReadEntriesFromDB(p_strDb, "SELECT name FROM sqlite_master WHERE type='table' ORDER BY name", out l_strError);
            return l_objNames.Tables[0].Rows.Cast<DataRow>().Select(r => (string)r[0]).ToArray();
        }

        [Fact]
        public void CreatesTheGlobalCaseAndReaderStores()
        {
            string l_strGlobal = Path.Combine(m_strFolder, "glb.db");
            string l_strCase = Path.Combine(m_strFolder, "CM.db");
            string l_strReader = Path.Combine(m_strFolder, "reader.db");

            m_objStorage.Create_DataBase_Tables(l_strGlobal, DatabaseType.MASTER_DB);
            m_objStorage.Create_DataBase_Tables(l_strCase, DatabaseType.CASE_DB);
            m_objStorage.Create_DataBase_Tables(l_strReader, DatabaseType.READER_DB);

            Assert.Equal(new[] { "CASETAB" }, Tables(l_strGlobal));
            Assert.Equal(new[] { "CUSTODIAN", "SOURCEFILEPROPERTY", "SOURCEFILES" }, Tables(l_strCase));
            Assert.Equal(new[] { "RECORDINFO", "RECORDINFOPROPERTY", "TABLEINFO", "TABLEINFOPROPERTY" }, Tables(l_strReader));
            string l_strError;
            DataSet l_objColumns = m_objStorage.ReadEntriesFromDB(l_strCase, "PRAGMA table_info(CUSTODIAN)", out l_strError);
            Assert.Contains("Custodain_Name", l_objColumns.Tables[0].Rows.Cast<DataRow>().Select(r => (string)r["name"]));
        }

        [Fact]
        public void StoresRowsAndReadsThemBackWithFiltersAndPages()
        {
            string l_strCase = Path.Combine(m_strFolder, "CM.db");
            m_objStorage.Create_DataBase_Tables(l_strCase, DatabaseType.CASE_DB);
            // Custodians c1 and c2 belong to case1, and c3 to "other".
            for (int l_iRow = 1; l_iRow <= 3; l_iRow++)
            {
                m_objStorage.InsertRecords(l_strCase, TableType.Custodian, new CustodianValue
                {
                    Custodian_Id = "c" + l_iRow, Custodain_Name = "name" + l_iRow, CaseID = l_iRow == 3 ? "other" : "case1"
                });
            }

            // The column list is null; the And query below reads Custodain_Name from a result
            // fetched the same way.
            DataSet l_objEqual = m_objStorage.ReadRecords(l_strCase, TableType.Custodian, null,
                new[] { new Filter(CustodianInfo.CaseID, Operator.Equals, "case1") }, Logical_Operator.And);
            // Or joins the two Id filters, matching c1 and c3; the names are sorted because row
            // order is not fixed.
            DataSet l_objOr = m_objStorage.ReadRecords(l_strCase, TableType.Custodian, new[] { CustodianInfo.Custodain_Name },
                new[] { new Filter(CustodianInfo.Custodian_Id, Operator.Equal_To, "c1"), new Filter(CustodianInfo.Custodian_Id, Operator.Equal_To, "c3") }, Logical_Operator.Or);
            // And needs both filters to match: case1 and c2 leave only name2.
            DataSet l_objAnd = m_objStorage.ReadRecords(l_strCase, TableType.Custodian, null,
                new[] { new Filter(CustodianInfo.CaseID, Operator.Equals, "case1"), new Filter(CustodianInfo.Custodian_Id, Operator.Equals, "c2") }, Logical_Operator.And);
            // In takes its values from the list and null as the single value, matching c2 and c3,
            // so two rows.
            DataSet l_objIn = m_objStorage.ReadRecords(l_strCase, TableType.Custodian, null,
                new[] { new Filter(CustodianInfo.Custodian_Id, Operator.In, null, new System.Collections.Generic.List<string> { "c2", "c3" }) }, Logical_Operator.And);
            // Ids are compared as text: "c1" and "c2" are at most "c2", while "c3" is not, so two
            // rows.
            DataSet l_objLess = m_objStorage.ReadRecords(l_strCase, TableType.Custodian, null,
                new[] { new Filter(CustodianInfo.Custodian_Id, Operator.EqualsOrLessThan, "c2") }, Logical_Operator.And);

            Assert.Equal(2, l_objEqual.Tables[0].Rows.Count);
            Assert.Equal(new[] { "name1", "name3" }, l_objOr.Tables[0].Rows.Cast<DataRow>().Select(r => (string)r[0]).OrderBy(s => s).ToArray());
            Assert.Equal("name2", Assert.Single(l_objAnd.Tables[0].Rows.Cast<DataRow>())[CustodianInfo.Custodain_Name]);
            Assert.Equal(2, l_objIn.Tables[0].Rows.Count);
            Assert.Equal(2, l_objLess.Tables[0].Rows.Count);

            // Pages of 500 rows: the first page, the next, and back.
            string l_strRows = Path.Combine(m_strFolder, "rows.db");
            // The recursive CTE inserts n from 1 to 1200.
            TestDatabase.Run(l_strRows, "CREATE TABLE t(n INTEGER); WITH RECURSIVE c(x) AS (SELECT 1 UNION ALL SELECT x+1 FROM c WHERE x<1200) INSERT INTO t SELECT x FROM c;");
            string l_strError;
            string l_strQuery = "SELECT n FROM t ORDER BY n";
            // The first read returns only the first page, n 1 to 500.
            Assert.Equal(500, m_objStorage.ReadEntriesFromDB(l_strRows, l_strQuery, out l_strError).Tables[0].Rows.Count);
            // Next moves to n 501, previous returns to 1, and next goes to 501 again; values come
            // back as long because SQLite INTEGER reads as Int64.
            Assert.Equal(501L, m_objStorage.GetNextPageData(l_strRows, l_strQuery).Tables[0].Rows[0][0]);
            Assert.Equal(1L, m_objStorage.GetPrevPageData(l_strRows, l_strQuery).Tables[0].Rows[0][0]);
            Assert.Equal(501L, m_objStorage.GetNextPageData(l_strRows, l_strQuery).Tables[0].Rows[0][0]);
            // The third page starts at 1001 and holds only the last 200 rows.
            Assert.Equal(1001L, m_objStorage.GetNextPageData(l_strRows, l_strQuery).Tables[0].Rows[0][0]);
            Assert.Equal(501L, m_objStorage.GetPrevPageData(l_strRows, l_strQuery).Tables[0].Rows[0][0]);
        }

        [Fact]
        public void RunsAGivenQueryAndReportsABadOne()
        {
            string l_strDb = Path.Combine(m_strFolder, "q.db");
            TestDatabase.Run(l_strDb, "CREATE TABLE pet(name TEXT, age INTEGER); INSERT INTO pet VALUES('rex',3);");
            string l_strError;

            DataSet l_objGood = m_objStorage.ReadEntriesFromDB(l_strDb, "SELECT name, age FROM pet", out l_strError);
            Assert.Equal("rex", l_objGood.Tables[0].Rows[0]["name"]);

            // The table does not exist, and the test expects SQLite's "no such table" text in
            // l_strError.
            m_objStorage.ReadEntriesFromDB(l_strDb, "SELECT name FROM nowhere", out l_strError);
            Assert.Contains("no such table", l_strError);
        }
    }
}
