/*
 * Lists the column keys for table items, reusing the same strings as TableInfo under different
 * constant names (TableItemID is "TableID", TableItem_Name is "Table_Name"). It adds keys for the
 * secured-deleted count, data page number list, start offset and unallocated-region offsets.
 */
using System;

namespace Forensic.StorageFramework.Table_Column
{
    public class TableInfoProperty
    {
        [Custom(true, typeof(string))]
        public const String TableItemID = "TableID";

        [Custom(false, typeof(string))]
        public const String TableItem_Name = "Table_Name";

        [Custom(false, typeof(string))]
        public const String TableItem_Type = "Table_Type";

        [Custom(false, typeof(int))]
        public const String RecordCount = "RecordCount";

        [Custom(false, typeof(int))]
        public const String DeletedCount = "DeletedCount";

        [Custom(false, typeof(int))]
        public const String Secured_Deleted_Count = "Secured_Deleted_Count";

        [Custom(false, typeof(object))]
        public const String Table_Object = "Table_Object";

        /// <summary>
        /// Typed object, as are Table_Object and Table_UnAllocatedRegionOffsetList, so the [Custom]
        /// attribute records no more specific type for them.
        /// </summary>
        [Custom(false, typeof(object))]
        public const String Table_DataPageNoList = "Table_DataPageNoList";

        [Custom(false, typeof(int))]
        public const String Table_StartOffset = "Table_StartOffset";

        [Custom(false, typeof(object))]
        public const String Table_UnAllocatedRegionOffsetList = "Table_UnAllocatedRegionOffsetList";
    }
}
