/*
 * Lists the column keys for a table record, each with a [Custom] flag and value type; TableID is
 * the only key flagged true, and the keys match the [Property] names on TableValue.
 */
using System;

namespace Forensic.StorageFramework.Table_Column
{
    // Contains the propertu columns that has input for the table
    public class TableInfo
    {
        [Custom(true, typeof(string))]
        public const String TableID = "TableID";

        [Custom(false, typeof(string))]
        public const String Table_Name = "Table_Name";

        [Custom(false, typeof(string))]
        public const String Table_Type = "Table_Type";

        [Custom(false, typeof(int))]
        public const String RecordCount = "RecordCount";

        [Custom(false, typeof(int))]
        public const String DeletedCount = "DeletedCount";

        [Custom(false, typeof(object))]
        public const String Table_Object = "Table_Object";

    }
}
