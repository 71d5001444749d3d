using System;
using System.Runtime.Serialization;
using Dalmevel.DataModel.Enums;
using System.Runtime.InteropServices;

namespace Dalmevel.DataModel.Data
{
    /// <summary>
    /// Represents a key-condition statement
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true), ComVisible(false)]
    public class QueryConditionStatement : QueryStatement
    {
        /// <summary>
        /// Gets the field name for the query condition
        /// </summary>
        [DataMember]
        public string FieldName { get; private set; }
        /// <summary>
        /// Gets the key value for the query condition
        /// </summary>
        [DataMember]
        public object Value { get; private set; }
        /// <summary>
        /// Gets the query condition
        /// </summary>
        [DataMember]
        public QueryConditionStatementTypes Condition { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="QueryConditionStatement"/> class
        /// </summary>
        public QueryConditionStatement(string fieldName, object value, QueryConditionStatementTypes condition)
            : this(fieldName, value, condition, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="QueryConditionStatement"/> class
        /// </summary>
        public QueryConditionStatement(string fieldName, object value, QueryConditionStatementTypes condition, bool negate)
        {
            // The setters are private, so values change only here or during deserialization.
            this.FieldName = fieldName;
            this.Value = value;
            this.Condition = condition;
            this.Negate = negate;
        }

        /// <summary>
        /// Valid only with a non-empty field name and a non-null value. For example, ("Status",
        /// null, any condition) is invalid. Condition and Negate are not checked.
        /// </summary>
        public override bool Validate()
        {
            if (string.IsNullOrEmpty(this.FieldName))
            {
                return false;
            }
            if (this.Value == null)
            {
                return false;
            }
            return true;
        }
    }
}
