/*
 * Combines child query statements under one logic type, optionally negated. The statement is valid
 * only when it holds at least two children and each of them validates in turn.
 */
namespace Dalmevel.DataModel.Data
{
	using Dalmevel.DataModel.Enums;
	using System;
	using System.Collections.ObjectModel;
	using System.Runtime.Serialization;
	using System.Runtime.InteropServices;

	[Serializable]
	[ComVisible(false)]
	[DataContract(IsReference = true)]
	public class QueryLogicStatement : QueryStatement
	{
		[DataMember]
		public QueryLogicStatementTypes QueryLogicStatementType { get; private set; }

		[DataMember]
		public Collection<QueryStatement> QueryStatements { get; private set; }

		/// <summary>
		/// Chains to the two-argument constructor with negate set to false.
		/// </summary>
		public QueryLogicStatement(QueryLogicStatementTypes queryLogicStatementType)
			: this(queryLogicStatementType, false)
		{ }

		public QueryLogicStatement(QueryLogicStatementTypes queryLogicStatementType, bool negate)
		{
			QueryLogicStatementType = queryLogicStatementType;
			// The list starts empty, so a new statement fails Validate until two children are
			// added.
			QueryStatements = new Collection<QueryStatement>();
			Negate = negate;
		}

		public override bool Validate()
		{
			// Fewer than two children fail here, so a statement with three children passes on to
			// the loop.
			if (QueryStatements == null || QueryStatements.Count < 2)
			{
				return false;
			}

			// Each child validates itself, so nested logic statements are checked down to their
			// leaves, and the first failure stops the loop.
			foreach (var query in QueryStatements)
			{
				if (!query.Validate())
				{
					return false;
				}
			}

			return true;
		}
	}
}
