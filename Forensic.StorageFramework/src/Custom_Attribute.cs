/*
 * Two attribute types carry table metadata. CustomAttribute marks a column-name constant with its
 * key flag and value type. PropertyAttribute binds a property on a value class to a column name.
 */
using System;

namespace Forensic.StorageFramework.Table_Column
{
    //Custom attribute
    internal class CustomAttribute : Attribute
    {
        public readonly bool IsPrimaryKey;
        public readonly Type ObjectType;
        public CustomAttribute(bool IsPrimaryKey, Type ObjectType)
        {
            this.IsPrimaryKey = IsPrimaryKey;
            this.ObjectType = ObjectType;
        }
    }

    internal class PropertyAttribute : Attribute
    {
        public readonly string PropertyColumnName;
        public readonly bool TypeIsBlob;
        public PropertyAttribute(string PropertyColumnName)
        {
            this.PropertyColumnName = PropertyColumnName;
            TypeIsBlob = false;
        }
        /// <summary>
        /// Only this overload can set TypeIsBlob; the one-argument form always leaves it false.
        /// </summary>
        public PropertyAttribute(string PropertyColumnName, bool TypeIsBLOB)
        {
            this.PropertyColumnName = PropertyColumnName;
            TypeIsBlob = TypeIsBLOB;
        }
    }
}
