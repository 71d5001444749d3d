using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace Dalmevel.DataModel.Data
{
    /// <summary>
    /// Represents a key-range statement
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true), ComVisible(false)]
    public class QueryRangeStatement : QueryStatement
    {
        /// <summary>
        /// Gets the field name for the query condition
        /// </summary>
        [DataMember()]
        public string FieldName { get; private set; }
        /// <summary>
        /// Gets the key value where the range starts
        /// </summary>
        [DataMember()]
        public object FromValue { get; private set; }
        /// <summary>
        /// Gets the key value where the range ends
        /// </summary>
        [DataMember()]
        public object ToValue { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="QueryRangeStatement"/> class
        /// </summary>
        public QueryRangeStatement(string fieldName, object fromValue, object toValue)
            : this(fieldName, fromValue, toValue, false)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="QueryRangeStatement"/> class
        /// </summary>
        public QueryRangeStatement(string fieldName, object fromValue, object toValue, bool negate)
        {
            // The setters are private, so values change only here or during deserialization, which
            // does not run this constructor.
            this.FieldName = fieldName;
            this.FromValue = fromValue;
            this.ToValue = toValue;
            this.Negate = negate;
        }

        /// <summary>
        /// Valid only with a non-empty field name and both bounds non-null. The order and types of
        /// the bounds are not compared, so FromValue 10 and ToValue 5 still pass. Negate plays no
        /// part.
        /// </summary>
        public override bool Validate()
        {
            if (string.IsNullOrEmpty(this.FieldName))
            {
                return false;
            }
            if (this.FromValue == null)
            {
                return false;
            }
            if (this.ToValue == null)
            {
                return false;
            }
            return true;
        }
    }
}
