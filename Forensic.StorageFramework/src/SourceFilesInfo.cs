/*
 * Defines the scan-status and upload-action enums for source files and a set of string keys naming
 * source-file columns, each tagged with a [Custom] attribute giving a flag and a value type.
 * SrcFileID is the only key whose flag is true. The key strings match the [Property] names on
 * SourceFilesValue, so code can pair a column key with the property that holds its value.
 */
using System;
using System.ComponentModel;

namespace Forensic.StorageFramework.Table_Column
{
    public class SourceFilesInfo
    {
        /// <summary>
        /// Members take consecutive values from Completed = 0, so Downloading is 1 and
        /// Check_Duplicate is 11; inserting a member shifts every later value. The [Description]
        /// text differs from the member name for InProgress, Synching and Check_Duplicate.
        /// </summary>
        public enum FileScanStatus
        {
            [Description("Completed")]
            Completed = 0,
            [Description("Downloading")]
            Downloading,
            [Description("Deleted")]
            Deleted,
            [Description("Failed")]
            Failed,
            [Description("Pending")]
            Pending,
            [Description("Resume")]
            Resume,
            [Description("Scanning")]
            Scanning,
            [Description("Cancelled")]
            Cancelled,
            [Description("In Progress")]
            InProgress,
            [Description("Syncing")]
            Synching,
            [Description("Duplicate")]
            Duplicate,
            [Description("Check for Duplicate")]
            Check_Duplicate,       
        }

        public enum FileUploadAction
        {
            [Description("Sync")]
            Sync=0,
        }
        [Custom(true, typeof(string))]
        public const String SrcFileID = "SrcFileID";

        [Custom(false, typeof(string))]
        public const String SrcFileName = "SrcFileName";

        [Custom(false, typeof(string))]
        public const String ReaderName = "ReaderName";

        [Custom(false, typeof(string))]
        public const String FileSize = "FileSize";

        [Custom(false, typeof(string))]
        public const String ReaderType = "ReaderType";

        /// <summary>
        /// The constant's name is SrcFileInUse but its value is "SrcIsInUse", the key used on
        /// SourceFilesValue.SrcIsInUse; it is the only key here typed bool.
        /// </summary>
        [Custom(false, typeof(bool))]
        public const String SrcFileInUse = "SrcIsInUse";

        [Custom(false, typeof(string))]
        public const String ScanType = "ScanType";

        [Custom(false, typeof(string))]
        public const String ScanStatus = "ScanStatus";

        /// <summary>
        /// Typed string, not a number, matching SourceFilesValue.PercentCompleted.
        /// </summary>
        [Custom(false, typeof(string))]
        public const String PercentCompleted = "PercentCompleted";

        [Custom(false, typeof(string))]
        public const String StatusMessage = "StatusMessage";

        [Custom(false, typeof(string))]
        public const String CaseID = "CaseID";

        [Custom(false, typeof(string))]
        public const String SourceFileDBPath = "SourceFileDBPath";

        [Custom(false, typeof(string))]
        public const String ItemCount = "ItemCount";

        [Custom(false, typeof(string))]
        public const String DupItemCount = "DupItemCount";
        
        [Custom(false, typeof(string))]
        public const String ScanStartTime = "ScanStartTime";

        [Custom(false, typeof(string))]
        public const String ScanEndTime = "ScanEndTime";

        [Custom(false, typeof(string))]
        public const String MD5Value = "MD5Value";

        [Custom(false, typeof(string))]
        public const String UploadStatus = "UploadStatus";

        [Custom(false, typeof(string))]
        public const String SrcFilePath = "SrcFilePath";

    }
}
