/*
 * Defines a search contract that builds an index, runs searches, and reports found documents
 * through an event.
 */
using Microsoft.Win32;

namespace ISearch
{
				public interface ISearchReader
			{
				bool BuildIndex(Forensic.FileCommon.IndexParams p_objIndexParams);

				int Search(Forensic.FileCommon.SearchParams p_objSearchParams);
          
				event SearchDocumentFound OnSearchDocument;
			}
		
	
		/// <summary>
		/// Handlers receive the found record untyped, as object.
		/// </summary>
		public delegate void SearchDocumentFound(object p_objRecord);
}
