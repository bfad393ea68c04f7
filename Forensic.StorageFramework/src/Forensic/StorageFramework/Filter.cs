using System;
using System.Collections.Generic;

namespace Forensic.StorageFramework
{
    //Structure defines the properties of a Where Filter for a SQL statement.
    public struct Filter
    {
        /// <summary>
        /// Names the column the filter compares against; it is a column name as listed in the
        /// Table_Column info classes, not a property name.
        /// </summary>
        public string FieldName;
        public Operator Operator;
        public object Value;
        //Conjunction to apply with other filter objects, (AND/OR)
        public Conjunction Conjunction;

        /// <summary>
        /// Used to store the value of a list.
        /// </summary>
        public List<string> ListValue;

        /// <summary>
        /// Indicates the ADO.NET type of the Value parameter.
        /// </summary>
        public ValueType value_Type;

        //Constructor

        public Filter(string p_FieldName, Operator p_Operator, object p_Value)
        {
            FieldName = p_FieldName;
            Operator = p_Operator;
            Value = p_Value;
            // Every constructor defaults the conjunction to AND, so only the four-argument
            // overload can produce an OR filter.
            Conjunction = Conjunction.AND;
            ListValue = null;
            // Every constructor sets the value type to String regardless of the object passed, so
            // callers must assign value_Type afterwards for other types.
            value_Type = ValueType.String;
        }
        public Filter(string p_FieldName, Operator p_Operator, object p_Value, List<string> p_ListValue)
        {
            FieldName = p_FieldName;
            Operator = p_Operator;
            Value = p_Value;
            Conjunction = Conjunction.AND;
            // Only this overload fills ListValue; the others leave it null, so code reading it
            // must allow for null.
            ListValue = p_ListValue;
            value_Type = ValueType.String;
        }
        public Filter(string p_FieldName, object p_Value)
        {
            FieldName = p_FieldName;
            Value = p_Value;
            // This overload always compares for equality.
            Operator = Operator.EQUALTO;
            Conjunction = Conjunction.AND;
            ListValue = null;
            value_Type = ValueType.String;
        }
        public Filter(string p_FieldName, Operator p_Operator, object p_Value, Conjunction p_Conjunction)
        {
            FieldName = p_FieldName;
            Operator = p_Operator;
            Value = p_Value;
            Conjunction = p_Conjunction;
            ListValue = null;
            value_Type = ValueType.String;
        }
    }
}
