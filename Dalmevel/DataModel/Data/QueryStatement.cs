using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace Dalmevel.DataModel.Data
{
    /// <summary>
    /// The KnownType entries let DataContractSerializer handle subclasses held through
    /// QueryStatement references, such as Statements. IsReference keeps shared instances shared.
    /// </summary>
    [KnownType(typeof(QueryLogicStatement))]
    [KnownType(typeof(QueryConditionStatement))]
    [KnownType(typeof(QueryRangeStatement))]
    [Serializable]
    [DataContract(IsReference = true), ComVisible(false)]
    public abstract class QueryStatement
    {
        /// <summary>
        /// Gets or sets whether the statement result should be inverted
        /// </summary>
        [DataMember()]
        public bool Negate { get; set; }

        /// <summary>
        /// Determines whether the statement is valid.
        /// </summary>
        public virtual bool Validate()
        {
            // A subclass that does not override this is never valid.
            return false;
        }
    }
}
