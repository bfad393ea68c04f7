/*
 * Turns an enum value into display text by reading the DescriptionAttribute on the enum field
 * whose name matches the value, and falls back to the value's own name when there is none.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.Runtime.CompilerServices;
namespace Forensic.StorageFramework.Table_Column
{
    class MessageClass_DAL
    {
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static string GetEnumDescription(System.Enum value) 
        {
            var samp0 = value.GetType().GetField(value.ToString());
            var attributes = (DescriptionAttribute[])samp0.GetCustomAttributes(typeof(DescriptionAttribute), false);
            // Only the first Description found is used, and inherited attributes are not searched.
            if (attributes != null && attributes.Length > 0)
                return attributes[0].Description;
            else
                return value.ToString();
        }
    }
}
