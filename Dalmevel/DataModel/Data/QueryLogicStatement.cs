using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Dalmevel.DataModel.Enums;
using System.Runtime.InteropServices;

namespace Dalmevel.DataModel.Data
{
    /// <summary>
    /// Represents a logic query
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true), ComVisible(false)]
    public class QueryLogicStatement : QueryStatement
    {
        /// <summary>
        /// Gets the logic for the query condition
        /// </summary>
        [DataMember]
        public LogicOperator Logic { get; private set; }
        /// <summary>
        /// Gets the child query statements
        /// </summary>
        [DataMember]
        public Collection<QueryStatement> Statements { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="QueryLogicStatement"/> class
        /// </summary>
        public QueryLogicStatement(LogicOperator logic)
            : this(logic, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="QueryLogicStatement"/> class
        /// </summary>
        /// <param name="logic"></param>
        /// <param name="negate"></param>
        public QueryLogicStatement(LogicOperator logic, bool negate)
        {
            this.Logic = logic;
            // Starts empty. Children are added through this collection after construction. With no
            // children, Validate returns false.
            this.Statements = new Collection<QueryStatement>();
            this.Negate = negate;
        }

        /// <summary>
        /// Determines whether the logic statement is valid.
        /// A statement is valid if at least one of its child statements is valid.
        /// </summary>
        public override bool Validate()
        {
            // Invalid children are tolerated, not removed. An AND holding one valid condition and
            // one with an empty field name still validates. Logic and Negate do not affect the
            // result, and nested logic statements are checked recursively.
            var valid = false;
            for (int i = 0; i < this.Statements.Count; i++)
            {
                if (this.Statements[i].Validate() == false)
                {
                    continue;
                }
                valid = true;
                // Stops at the first valid child, so later children are not validated.
                break;
            }
            return valid;
        }
    }
}
