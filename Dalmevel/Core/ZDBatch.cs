/*
 * Holds one batch header in a DataSet with a single Batch table, built on the same TypedTable and
 * TypedRow bases as ZDDocument.
 */
using System;
using System.Data;

namespace Dalmevel.Core
{
	/// <summary>
	/// Typed DataSet of a batch file (.zdb): one Batch row. The batch's documents are the .zdi
	/// files that carry its BatchId.
	/// </summary>
	public class ZDBatch : DataSet
	{
		public ZDBatch()
		{
			DataSetName = "ZDBatch";
			Tables.Add(Batch = new BatchDataTable());
		}

		public BatchDataTable Batch { get; }

		public class BatchDataTable : ZDDocument.TypedTable<BatchRow>
		{
			/// <summary>
			/// No column has a '+', so there is no auto-increment or primary key. AddBatchRow
			/// writes BatchId into column 0, and the caller must supply the Guid.
			/// </summary>
			public BatchDataTable() : base("Batch", "BatchId:Guid Name:String Created:DateTime Version:String HoldBatch:Boolean") { }
			public BatchRow AddBatchRow(Guid BatchId, string Name, DateTime Created, string Version, bool HoldBatch) => AddRow(BatchId, Name, Created, Version, HoldBatch);
		}

		public class BatchRow : ZDDocument.TypedRow
		{
			public BatchRow(DataRowBuilder builder) : base(builder) { }
			/// <summary>
			/// BatchId, Created and HoldBatch throw StrongTypingException on DBNull, while Name and
			/// Version read back as empty text.
			/// </summary>
			public Guid BatchId { get => Get<Guid>("BatchId"); set => this["BatchId"] = value; }
			public string Name { get => Text("Name"); set => this["Name"] = value; }
			public DateTime Created { get => Get<DateTime>("Created"); set => this["Created"] = value; }
			public string Version { get => Text("Version"); set => this["Version"] = value; }
			public bool HoldBatch { get => Get<bool>("HoldBatch"); set => this["HoldBatch"] = value; }
		}
	}
}
