/*
 * Indexes case records into a Lucene index on disk and runs free-text searches over it, handing
 * each hit back as a Record through the OnSearchDocument event. InitializeIndexWriter opens the
 * writer, and it must run before BuildIndex, because the indexing methods write through that
 * shared writer. BuildIndex sends each record through AddDocumentsToIndex, which writes up to two
 * documents. The first holds the file, table and record IDs plus the trimmed columns. The second
 * holds only the custom properties. CloseIndex merges, commits and releases the writer. Search
 * opens its own reader on whatever path the search parameters name.
 */
using Lucene.Net.Analysis;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.QueryParsers.Classic;
using Lucene.Net.Search;
using Lucene.Net.Store;
using Lucene.Net.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Forensic.FileCommon;
using ISearch;
using FileItems;
using System.Collections;
using Directory = Lucene.Net.Store.Directory;
using Version = Lucene.Net.Util.LuceneVersion;

namespace CaseManager
{
    public class SearchManager : ISearchReader
    {
        private IndexWriter m_ObjWriter = null;
        private Analyzer m_ObjAnalyzer = null;
        private Directory m_Indexdirectory = null;
        private string m_strIndexDirPath = null;
        /// <summary>
        /// Raised once for each hit that Search rebuilds, in score order, with a Record whose
        /// columns are the hit's stored fields.
        /// </summary>
        public event SearchDocumentFound OnSearchDocument;

        public enum IndexPropeties
        {
            FileID = 0,
            RecordID = 1,
            TableID = 2,
            // The host's name for the table field.
            TABLENAME = TableID,
        }

        static log4net.ILog m_objLogFile = log4net.LogManager.GetLogger("CaseManager");

        public SearchManager()
        {
            m_ObjAnalyzer = new StandardAnalyzer(Version.LUCENE_48);
        }

        /// <summary>
        /// Sets the analyzer and also stores the path. The indexing and search methods shown take
        /// their paths from their own parameters instead.
        /// </summary>
        public SearchManager(string p_strIndexDirPath)
        {
            m_ObjAnalyzer = new StandardAnalyzer(Version.LUCENE_48);
            m_strIndexDirPath = p_strIndexDirPath;
        }

        /// <summary>
        /// used to initialize the index Writer
        /// </summary>
        public void InitializeIndexWriter(string p_strDirPath)
        {
            try
            {
                m_Indexdirectory = FSDirectory.Open(new DirectoryInfo(p_strDirPath));
                // Every token of long column values is kept: the writer does not truncate fields.
                m_ObjWriter = new IndexWriter(m_Indexdirectory, new IndexWriterConfig(Version.LUCENE_48, m_ObjAnalyzer));
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("CaseManager -> InitializeIndexWriter() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Returns true whenever the index path exists. The indexing steps below catch and log
        /// their own errors, so true does not show that any document was written. A path that does
        /// not exist returns false without writing anything.
        /// </summary>
        public bool BuildIndex(IndexParams p_objIndexParams)
        {
            bool bRetVal = false ;
            string strIndexPath = p_objIndexParams.m_strIndexPath;
            try
            {
                if (System.IO.Directory.Exists(strIndexPath))
                {
                    AddDocumentsToIndex(p_objIndexParams);
                    bRetVal = true;
                }
                else
                {
                }
            }
            catch (LockObtainFailedException ex)
            {
                m_objLogFile.Fatal(ex.StackTrace);
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("CaseManager -> BuildIndex() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            return bRetVal;
        }

        /// <summary>
        /// The column document is written and committed first. The custom-property document is
        /// added after that commit, so it is only committed by the next record's commit or by
        /// CloseIndex.
        /// </summary>
        private void AddDocumentsToIndex(IndexParams p_objIndexParams)
        {
            try
            {
                Record m_objRecord = p_objIndexParams.m_objRecord;
                BuildIndexOnRecordColumns(p_objIndexParams.m_strFileId, m_objRecord);
                BuildIndexOnCustomProperty(m_objRecord);
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("CaseManager -> AddDocumentsToIndex() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }

        /// <summary>
        /// Adds the three ID fields in the order FileID, TableID, RecordID, naming each field with
        /// the enum member's text. These fields make the first columns of any hit that Search
        /// rebuilds from this document.
        /// </summary>
        private void BuildIndexOnRecordID(string p_strFileId, Record record, ref Document ObjDoc)
        {
            try
            {
                string strFieldKey = IndexPropeties.FileID.ToString();
                string strFieldValue = p_strFileId;
                AddKeyValue(strFieldKey, strFieldValue, ref ObjDoc);

                strFieldKey = IndexPropeties.TableID.ToString();
                strFieldValue = record.m_objRecordID.m_ObjTableID.m_strTableID ;
                AddKeyValue(strFieldKey, strFieldValue, ref ObjDoc);

                strFieldKey = IndexPropeties.RecordID.ToString();
                strFieldValue = record.m_objRecordID.m_strRecordID;
                AddKeyValue(strFieldKey, strFieldValue, ref ObjDoc);
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("SearchManager -> BuildIndexOnRecordID() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }

        /// <summary>
        /// The custom properties are read as DictionaryEntry pairs, so the collection is enumerated
        /// as a non-generic dictionary. The document carries no ID fields, so nothing in it links
        /// it back to its record.
        /// </summary>
        private void BuildIndexOnCustomProperty(Record record)
        {
            Document ObjDoc = new Document();
            try
            {
                if (record.m_ObjCustomProperties != null)
                {
                    string strColumnName, strColumnValue ;
                    foreach (DictionaryEntry de in record.m_ObjCustomProperties)
                    {
                        strColumnName = de.Key.ToString();
                        // A null value throws here, and the catch drops the whole document,
                        // including properties already added.
                        strColumnValue = de.Value.ToString();
                        AddKeyValue(strColumnName, strColumnValue, ref ObjDoc);
                    }
                    // A record with an empty property collection adds no document.
                    if(ObjDoc.Fields.Count != 0)m_ObjWriter.AddDocument(ObjDoc);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("SearchManager -> BuildIndexOnCustomProperty() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }

        private void BuildIndexOnRecordColumns( string p_strFileID , Record p_objRecord)
        {
            Document ObjDoc = new Document();
            try
            {
                // If the ID step fails partway, it logs the error and the columns are still added
                // to the same document.
                BuildIndexOnRecordID(p_strFileID, p_objRecord, ref ObjDoc);
                string strColumnName, strColumnValue;
                for (int iColumnIndex = 0; iColumnIndex < p_objRecord.m_ColumnList.Length; iColumnIndex++)
                {
                    // Names and values are trimmed, so a stored value of "  abc " comes back from
                    // a search as "abc". A null name or value throws, and the catch then skips
                    // both AddDocument and Commit for this record.
                    strColumnName = p_objRecord.m_ColumnList[iColumnIndex].m_strColumnName.Trim();
                    strColumnValue = p_objRecord.m_ColumnList[iColumnIndex].m_strColumnValue.Trim();
                    AddKeyValue(strColumnName, strColumnValue, ref ObjDoc);
                }

                if(ObjDoc.Fields.Count != 0)m_ObjWriter.AddDocument(ObjDoc);
                // Commits after every record, so the column document becomes visible to a newly
                // opened reader without waiting for CloseIndex.
                m_ObjWriter.Commit();
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("CaseManager -> BuildIndexOnRecordColumns() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }

        private void AddKeyValue(string p_strFeildKey, string p_strFeildVal, ref Document p_ObjDoc)
        {
            try
            {
                // Stored so that Search can read the value back. Analyzed so that the
                // StandardAnalyzer splits it into searchable terms. Term vectors keep positions
                // and offsets. If building the field fails, only this field is skipped and the
                // rest of the document is still added.
                Field oFeild = new Field(p_strFeildKey, p_strFeildVal, Field.Store.YES, Field.Index.ANALYZED, Field.TermVector.WITH_POSITIONS_OFFSETS);
                p_ObjDoc.Add(oFeild);
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("SearchManager -> AddKeyValue() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }

        public void CloseIndex()
        {
            // Does nothing unless InitializeIndexWriter succeeded. The fields are not cleared
            // afterwards, so the disposed writer stays referenced.
            if (m_ObjWriter != null && m_Indexdirectory != null)
            {
                // ForceMerge(1, false) returns without waiting for the merge; the commit and the
                // writer's Dispose follow, and the directory is released last because the writer
                // uses it.
                m_ObjWriter.ForceMerge(1, false);
                m_ObjWriter.Commit();
                m_ObjWriter.Dispose();
                m_Indexdirectory.Dispose();
            }
        }

        /// <summary>
        /// The returned count comes from TotalHits and can exceed the number of events raised. For
        /// example, with 250 matches it returns 250, but the collector keeps only the top 100, so
        /// OnSearchDocument fires 100 times. Any error is logged and 0 is returned.
        /// </summary>
        public int Search(    SearchParams p_objSearchParams)
        {
            int iTotalDocsFound = 0;
            try
            {
                string strIndexDirPath = p_objSearchParams.m_strIndexFilePath;
                Directory objDirForIndex = FSDirectory.Open(new DirectoryInfo(strIndexDirPath));

                IndexReader indexReader = DirectoryReader.Open(objDirForIndex);
                Query strQuery = BuildQuery(p_objSearchParams, indexReader);
                IndexSearcher searcher = new IndexSearcher(indexReader);

                // This top-10 search is used only for its TotalHits. The hits themselves come from
                // the 100-document collector below.
                TopDocs topDocs = searcher.Search(strQuery, 10);

                TopScoreDocCollector collector = TopScoreDocCollector.Create(100, true);
                searcher.Search(strQuery, collector);

                ScoreDoc[] hits = collector.GetTopDocs().ScoreDocs;
                iTotalDocsFound = topDocs.TotalHits;

                for (int i = 0; i < hits.Length; i++)
                {
                    int docId = hits[i].Doc;
                    Document dDocument = searcher.Doc(docId);
                    IList<IIndexableField> lstField = dDocument.Fields;
                    // One column per stored field, in stored order. A column document gives three
                    // ID columns followed by the record's own columns.
                    Column[] column = new Column[lstField.Count];
                    Record objRecord = new Record();
                    for (int fields = 0; fields < lstField.Count; fields++)
                    {
                        column[fields] = new Column();
                        column[fields].m_strColumnName = lstField[fields].Name;
                        column[fields].m_strColumnValue = lstField[fields].GetStringValue();
                    }
                    objRecord.m_ColumnList = column;

                    if (OnSearchDocument != null)
                        OnSearchDocument(objRecord);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("SearchManager -> Search() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
            return iTotalDocsFound ;
        }

        /// <summary>
        /// Opens a fresh searcher on the given path, runs the query through a 100-hit collector and
        /// reads the total hit count into a local.
        /// </summary>
        private void PerformSearch(Query p_objQuery, SearchParams p_objSearchParams)
        {
            try
            {
                Directory objDirForIndex = FSDirectory.Open(new DirectoryInfo(p_objSearchParams.m_strIndexFilePath));
                IndexSearcher searcher = new IndexSearcher(DirectoryReader.Open(objDirForIndex));

                TopScoreDocCollector collector = TopScoreDocCollector.Create(100, true);
                searcher.Search(p_objQuery, collector);

                int hitCount = collector.GetTopDocs().TotalHits;
            }
            catch (Exception ex)
            {
                m_objLogFile.Fatal("SearchManager -> PerformSearch() :: " + ex.Message);
                m_objLogFile.Fatal(ex.StackTrace);
            }
        }

        /// <summary>
        /// Reads every indexed field name from the reader, so the search text is matched against
        /// all fields at once, the ID fields and custom-property names included. A parse failure is
        /// swallowed and null is returned.
        /// </summary>
        private Query BuildQuery(SearchParams p_objSearchParams, IndexReader p_objIndexReader)
        {
            Query objQuery = null;
            try
            {
                Analyzer analyzer = new StandardAnalyzer(Version.LUCENE_48);

                QueryParser queryParser = new MultiFieldQueryParser(Version.LUCENE_48, MultiFields.GetIndexedFields(p_objIndexReader).ToArray(), analyzer);

                // Parsed with the classic query syntax, so the search text may use field prefixes,
                // quotes and boolean operators.
                objQuery = queryParser.Parse(p_objSearchParams.m_strSearchItem);
            }
            catch (Exception)
            {
            }
            return objQuery;
        }
    }
}
