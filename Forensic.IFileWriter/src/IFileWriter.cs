using System;

namespace Forensic.IFileWriter
{
    /// <summary>
    /// Export successful event handler
    /// </summary>
    /// <param name="p_objItemInfo">The exported item's information</param>
    public delegate void ExportSuccess(ItemInfo p_objItemInfo);

    /// <summary>
    /// Export failed event handler
    /// </summary>
    /// <param name="p_objItemInfo">The failed item's information</param>
    public delegate void ExportFailure(ItemInfo p_objItemInfo);

    /// <summary>
    /// File name has been changed due to some invalid character or because a file
    /// was already exported with the same name, but has different content
    /// </summary>
    /// <param name="p_objEptFileInfo">New file information</param>
    public delegate void ExportFileNameChanged(ExportFileInfo p_objEptFileInfo);

    /// <summary>
    /// Drive Full occured during export
    /// </summary>
    public delegate void ExportDriveFull();

    /// <summary>
    /// Handlers attached after an item is added miss the events already raised for it, so subscribe
    /// first.
    /// </summary>
    public interface IFileWriter
    {
        // Event to indicate the successful export
        event ExportSuccess OnExportSuccess;
        // Event to indicate the failure in export
        event ExportFailure OnExportFailure;
        // Event which reports that the export drive has ran out of space
        event ExportDriveFull OnExportDriveFull;
        /// <summary>
        /// This event's name starts in lower case, unlike the others; implementers must match it
        /// exactly.
        /// </summary>
        event ExportFileNameChanged onExportFileNameChanged;
        
        void RaiseOnExportSuccess(ItemInfo p_Info);
        void RaiseOnExportFailure(ItemInfo p_Info);
        /// <summary>
        /// The drive full event carries no data, so handlers learn only that space ran out.
        /// </summary>
        void RaiseOnExportDriveFull();
        void RaiseOnFileNameChanged(ExportFileInfo p_objEptFileInfo);
        
        #region public methods
        void Initialize(Forensic.FileCommon.InitializeParams p_objInitializeParams);
        /// <summary>
        /// The bool result covers the call itself; each item's outcome arrives through the success
        /// and failure events.
        /// </summary>
        bool AddItem(Forensic.FileCommon.AddItemParams p_objParams);
        bool AddItemList(Forensic.FileCommon.AddItemParams[] p_objParams);
        Guid GetWriterID();
        bool Commit(string FilePath);
        void Release();
        #endregion
    }
}
