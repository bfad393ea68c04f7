/*
 * Checks that records indexed with SearchManager can be found again by a word, and that
 * Manager.IndexItem handles an index whose lock another writer holds. Records are written through
 * one SearchManager and the index is closed. A second SearchManager then searches it: each hit
 * arrives through OnSearchDocument, while Search returns the total. NewRecord puts every record in
 * the same file and table, so records differ only by id and column text.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CaseManager;
using FileItems;
using Forensic.FileCommon;
using Xunit;

namespace SQLiteForensicExplorer.Tests
{
    /// <summary>
    /// 001: records indexed and searched through SearchManager, as 010's Manager calls it.
    /// </summary>
    public class SearchTests
    {
        /// <summary>
        /// Every record sits in table1 of file1 under the reader id 'reader'; only the record id
        /// and the two column values vary.
        /// </summary>
        private static FileItems.Record NewRecord(string p_strRecordID, string p_strName, string p_strNote)
        {
            TableID l_objTable = new TableID("table1", new FileID("reader", "file1"));
            return new FileItems.Record
            {
                m_objRecordID = new RecordID(p_strRecordID, l_objTable),
                m_ColumnList = new[]
                {
                    new Column { m_strColumnName = "name", m_strColumnValue = p_strName },
                    new Column { m_strColumnName = "note", m_strColumnValue = p_strNote }
                }
            };
        }

        [Fact]
        public void IndexedRecordsAreFoundByTheirWords()
        {
            string l_strIndex = Path.Combine(TestDatabase.NewFolder(), "Index");
            Directory.CreateDirectory(l_strIndex);
            SearchManager l_objIndexer = new SearchManager();
            // The writer is initialised before BuildIndex and closed by CloseIndex before a new
            // SearchManager reads what was written.
            l_objIndexer.InitializeIndexWriter(l_strIndex);
            bool l_blBuilt = l_objIndexer.BuildIndex(new IndexParams { m_strIndexPath = l_strIndex, m_strFileId = "file1", m_objRecord = NewRecord("1", "alice", "likes green apples") });
            l_objIndexer.BuildIndex(new IndexParams { m_strIndexPath = l_strIndex, m_strFileId = "file1", m_objRecord = NewRecord("2", "bob", "green door") });
            l_objIndexer.BuildIndex(new IndexParams { m_strIndexPath = l_strIndex, m_strFileId = "file1", m_objRecord = NewRecord("3", "carol", "red house") });
            l_objIndexer.CloseIndex();

            SearchManager l_objSearcher = new SearchManager();
            var l_objHits = new List<FileItems.Record>();
            l_objSearcher.OnSearchDocument += p_objRecord => l_objHits.Add((FileItems.Record)p_objRecord);
            // 'green' is in the notes of records 1 and 2 only, so two hits are expected.
            int l_iTotal = l_objSearcher.Search(new SearchParams { m_strIndexFilePath = l_strIndex, m_strSearchItem = "green" });

            Assert.True(l_blBuilt);
            Assert.Equal(2, l_iTotal);
            // Each hit carries FileID, the table field and RecordID first, as Manager reads them.
            Assert.Equal(new[] { "1", "2" }, l_objHits.Select(r => r.m_ColumnList[2].m_strColumnValue).OrderBy(s => s).ToArray());
            Assert.All(l_objHits, r => Assert.Equal(SearchManager.IndexPropeties.TABLENAME.ToString(), r.m_ColumnList[1].m_strColumnName));
            // A word found in no record gives a total of 0.
            Assert.Equal(0, l_objSearcher.Search(new SearchParams { m_strIndexFilePath = l_strIndex, m_strSearchItem = "purple" }));
        }

        [Fact]
        public void AnIndexLockedWhenIndexingStartsIsOpenedForTheNextRecord()
        {
            string l_strIndex = Path.Combine(TestDatabase.NewFolder(), "Index");
            Directory.CreateDirectory(l_strIndex);
            SQLiteForensicExplorer.Presenter.Manager l_objManager = TestDatabase.FreshManager();
            var l_objConfig = new Lucene.Net.Index.IndexWriterConfig(Lucene.Net.Util.LuceneVersion.LUCENE_48, new Lucene.Net.Analysis.Standard.StandardAnalyzer(Lucene.Net.Util.LuceneVersion.LUCENE_48));
            // A Lucene IndexWriter on the same folder holds the index's write lock while the first
            // IndexItem runs, and is disposed before the second.
            using (new Lucene.Net.Index.IndexWriter(Lucene.Net.Store.FSDirectory.Open(new DirectoryInfo(l_strIndex)), l_objConfig))
                l_objManager.IndexItem(NewRecord("1", "alice", "green"), l_strIndex);
            l_objManager.IndexItem(NewRecord("2", "bob", "green door"), l_strIndex);

            // Both records hold 'green', yet a single hit is expected: only one of the two records
            // reached the index.
            Assert.Equal(1, new SearchManager().Search(new SearchParams { m_strIndexFilePath = l_strIndex, m_strSearchItem = "green" }));
        }
    }
}
