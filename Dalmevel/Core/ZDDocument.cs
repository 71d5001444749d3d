/*
 * Builds an in-memory DataSet for one document. The constructor creates eleven tables from compact
 * "Name:Type" column lists and links them through key columns of the same name. TypedTable gives
 * each table its own row class and an AddRow that fills columns by position, skipping an
 * auto-increment key. TypedRow getters throw on DBNull for value-type columns, while most string
 * columns read back as empty text. The parent and child accessors depend on the relation names
 * that Relate builds from the two table names, so renaming a table breaks those lookups.
 */
using System;
using System.Data;

namespace Dalmevel.Core
{
	/// <summary>
	/// Typed DataSet of a document file (.zdd .zdi .zdt .zds .zda): the Document table first,
	/// then sections, pages, images, page graphics, accessory files, fields, fax options,
	/// annotations, delivery information and file attachments.
	/// </summary>
	public class ZDDocument : DataSet
	{
		/// <summary>
		/// Tables must be added before Relate runs, because the DataSet only relates tables it
		/// already holds. The order of adding also sets the order of Tables, starting with
		/// Document.
		/// </summary>
		public ZDDocument()
		{
			DataSetName = "ZDDocument";
			Tables.Add(Document = new DocumentDataTable());
			Tables.Add(Section = new SectionDataTable());
			Tables.Add(Page = new PageDataTable());
			Tables.Add(Image = new ImageDataTable());
			Tables.Add(PageGraphic = new PageGraphicDataTable());
			Tables.Add(File = new FileDataTable());
			Tables.Add(Field = new FieldDataTable());
			Tables.Add(FaxOptions = new FaxOptionsDataTable());
			Tables.Add(Annotation = new AnnotationDataTable());
			Tables.Add(DeliveryInfo = new DeliveryInfoDataTable());
			Tables.Add(FileAttachments = new FileAttachmentsDataTable());
			// DocumentId is copied into six child tables. FaxOptions and DeliveryInfo have no key
			// of their own, so DocumentId is their only link to a document.
			Relate(Document, "DocumentId", Section, File, Field, FaxOptions, DeliveryInfo, FileAttachments);
			// File rows are children of both Document and Section, so a file row can carry a
			// document key, a section key or both.
			Relate(Section, "SectionId", Page, File);
			// Image is the parent of both pages and page graphics, so several pages or graphics
			// can point at one ImageId and share one image's bytes.
			Relate(Image, "ImageId", Page, PageGraphic);
			Relate(Page, "PageId", PageGraphic);
		}

		/// <summary>
		/// Each relation is named "Parent_Child", e.g. Section with Page gives "Section_Page", the
		/// name that GetPageRows and PageRow.SectionRow look up. The false argument creates no
		/// unique or foreign-key constraint. Child rows may therefore hold keys with no parent,
		/// removing a parent neither cascades nor fails, and GetParentRow then returns null.
		/// </summary>
		private void Relate(DataTable parent, string column, params DataTable[] children)
		{
			// The key column must exist with the same name and type in parent and child; every key
			// here is Int64 in each spec that holds it.
			foreach (DataTable child in children)
				Relations.Add(parent.TableName + "_" + child.TableName, parent.Columns[column], child.Columns[column], false);
		}

		/// <summary>
		/// Each table property is set once in the constructor and refers to the same object that
		/// Tables holds.
		/// </summary>
		public DocumentDataTable Document { get; }
		public SectionDataTable Section { get; }
		public PageDataTable Page { get; }
		public ImageDataTable Image { get; }
		public PageGraphicDataTable PageGraphic { get; }
		public FileDataTable File { get; }
		public FieldDataTable Field { get; }
		public FaxOptionsDataTable FaxOptions { get; }
		public AnnotationDataTable Annotation { get; }
		public DeliveryInfoDataTable DeliveryInfo { get; }
		public FileAttachmentsDataTable FileAttachments { get; }

		/// <summary>A table that reports its row type, so Select and GetChildRows give typed arrays.</summary>
		public abstract class TypedTable<TRow> : DataTable where TRow : DataRow
		{
			protected TypedTable(string name, string columns) : base(name)
			{
				// columns: "Name:Type" pairs; a leading '+' marks an auto-increment key
				foreach (string def in columns.Split(' '))
				{
					// E.g. "+DocumentId:Int64" splits into "+DocumentId" and "Int64": the '+'
					// marks the column as auto-increment, and the column is named DocumentId with
					// type System.Int64.
					string[] p = def.Split(':');
					bool auto = p[0].StartsWith("+");
					// The type comes from "System." plus the type word, so "Byte[]" gives the
					// byte-array type used for ImageData.
					DataColumn c = Columns.Add(p[0].TrimStart('+'), System.Type.GetType("System." + p[1]));
					if (auto)
					{
						// Auto-increment keys start at 1 and rise by the default step of 1, so the
						// first row of a fresh table gets id 1 and the next gets 2. As the primary
						// key, the column is also unique and cannot be null.
						c.AutoIncrement = true;
						c.AutoIncrementSeed = 1;
						// Specs with no '+' column, such as FaxOptions and DeliveryInfo, get no
						// primary key, so nothing stops two rows for one document.
						PrimaryKey = new[] { c };
					}
				}
			}

			/// <summary>
			/// The index is a position in Rows, not a key value; the cast holds because every row
			/// is built as TRow.
			/// </summary>
			public TRow this[int index] => (TRow)Rows[index];
			protected override Type GetRowType() => typeof(TRow);
			/// <summary>
			/// These two overrides make DataTable build every row as TRow, including rows from
			/// NewRow and loaded rows, and type the arrays it returns. Activator needs a public
			/// constructor that takes a DataRowBuilder, and each row class here has one.
			/// </summary>
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => (TRow)Activator.CreateInstance(typeof(TRow), builder);

			/// <summary>
			/// Values map to columns in order, shifted by one when column 0 is the auto-increment
			/// key so the table assigns it. E.g. AddSectionRow("Intro", "Text", 1, doc) writes
			/// Name, Type, Order and DocumentId into columns 1 to 4. A null value is skipped, so
			/// the column keeps its default of DBNull; that is how a missing parent row leaves its
			/// key empty.
			/// </summary>
			protected TRow AddRow(params object[] values)
			{
				TRow row = (TRow)NewRow();
				for (int i = 0; i < values.Length; i++)
					if (values[i] != null) row[i + (Columns[0].AutoIncrement ? 1 : 0)] = values[i];
				Rows.Add(row);
				return row;
			}
		}

		/// <summary>Row with typed getters: value types throw StrongTypingException on DBNull.</summary>
		public abstract class TypedRow : DataRow
		{
			protected TypedRow(DataRowBuilder builder) : base(builder) { }

			/// <summary>
			/// The value is unboxed with (T), so T must be the column's exact type: Resolution and
			/// Priority are read as short because their columns are Int16.
			/// </summary>
			protected T Get<T>(string column)
			{
				object o = this[column];
				if (o is DBNull) throw new StrongTypingException("The value for column '" + column + "' is DBNull.", null);
				return (T)o;
			}

			/// <summary>
			/// Text turns DBNull into empty text, so a missing value and an empty one look the
			/// same; TextOrNull returns null for DBNull, which keeps them apart.
			/// </summary>
			protected string Text(string column) => this[column] as string ?? string.Empty;
			protected string TextOrNull(string column) => this[column] as string;
			/// <summary>
			/// The relation name must match one that Relate built, e.g. "Image_Page". GetParentRow
			/// returns null when no parent row holds the key.
			/// </summary>
			protected DataRow Parent(string relation) => GetParentRow(Table.ParentRelations[relation]);
			/// <summary>
			/// SetParentRow copies the parent's key into this row, e.g. setting PageRow.SectionRow
			/// writes the section's SectionId into the page.
			/// </summary>
			protected void SetParent(DataRow parent, string relation) => SetParentRow(parent, Table.ParentRelations[relation]);
		}

		public class DocumentDataTable : TypedTable<DocumentRow>
		{
			/// <summary>
			/// DocumentId auto-increments, so AddDocumentRow takes no id; its seventeen parameters
			/// fill columns 1 to 17.
			/// </summary>
			public DocumentDataTable() : base("Document", "+DocumentId:Int64 Name:String Type:String Version:String Hyperlink:String ArchiveDocument:String ArchiveDocumentType:String SharePointFolder:String SaveAsPDF:String BatchId:Guid HoldState:Int32 ClassType:String ArchiveFolder:String ClientSubfolders:String DeliveryOption:String PrinterName:String ArchiveRequired:Boolean OriginalName:String") { }

			/// <summary>
			/// Parameter order must follow the column spec, because AddRow assigns by position.
			/// </summary>
			public DocumentRow AddDocumentRow(string Name, string Type, string Version, string Hyperlink, string ArchiveDocument, string ArchiveDocumentType,
				string SharePointFolder, string SaveAsPDF, Guid BatchId, int HoldState, string ClassType, string ArchiveFolder, string ClientSubfolders,
				string DeliveryOption, string PrinterName, bool ArchiveRequired, string OriginalName)
				=> AddRow(Name, Type, Version, Hyperlink, ArchiveDocument, ArchiveDocumentType, SharePointFolder, SaveAsPDF, BatchId, HoldState,
					ClassType, ArchiveFolder, ClientSubfolders, DeliveryOption, PrinterName, ArchiveRequired, OriginalName);
		}

		/// <summary>
		/// Text columns read back as empty when null, so the Is...Null methods are what show that
		/// ClassType, ArchiveFolder, ClientSubfolders, DeliveryOption, PrinterName or OriginalName
		/// was never set.
		/// </summary>
		public class DocumentRow : TypedRow
		{
			public DocumentRow(DataRowBuilder builder) : base(builder) { }
			public long DocumentId { get => Get<long>("DocumentId"); set => this["DocumentId"] = value; }
			public string Name { get => Text("Name"); set => this["Name"] = value; }
			public string Type { get => Text("Type"); set => this["Type"] = value; }
			public string Version { get => Text("Version"); set => this["Version"] = value; }
			public string Hyperlink { get => Text("Hyperlink"); set => this["Hyperlink"] = value; }
			public string ArchiveDocument { get => Text("ArchiveDocument"); set => this["ArchiveDocument"] = value; }
			public string ArchiveDocumentType { get => Text("ArchiveDocumentType"); set => this["ArchiveDocumentType"] = value; }
			public string SharePointFolder { get => Text("SharePointFolder"); set => this["SharePointFolder"] = value; }
			/// <summary>
			/// SaveAsPDF reads as null when unset, so unset and empty text stay apart.
			/// </summary>
			public string SaveAsPDF { get => TextOrNull("SaveAsPDF"); set => this["SaveAsPDF"] = value; }
			/// <summary>
			/// BatchId, HoldState and ArchiveRequired throw StrongTypingException on DBNull; only
			/// ArchiveRequired has a null test to call first.
			/// </summary>
			public Guid BatchId { get => Get<Guid>("BatchId"); set => this["BatchId"] = value; }
			public int HoldState { get => Get<int>("HoldState"); set => this["HoldState"] = value; }
			public string ClassType { get => Text("ClassType"); set => this["ClassType"] = value; }
			public string ArchiveFolder { get => Text("ArchiveFolder"); set => this["ArchiveFolder"] = value; }
			public string ClientSubfolders { get => Text("ClientSubfolders"); set => this["ClientSubfolders"] = value; }
			public string DeliveryOption { get => Text("DeliveryOption"); set => this["DeliveryOption"] = value; }
			public string PrinterName { get => Text("PrinterName"); set => this["PrinterName"] = value; }
			public bool ArchiveRequired { get => Get<bool>("ArchiveRequired"); set => this["ArchiveRequired"] = value; }
			public string OriginalName { get => Text("OriginalName"); set => this["OriginalName"] = value; }
			public bool IsOriginalNameNull() => IsNull("OriginalName");
			public bool IsClassTypeNull() => IsNull("ClassType");
			public bool IsArchiveFolderNull() => IsNull("ArchiveFolder");
			public bool IsClientSubfoldersNull() => IsNull("ClientSubfolders");
			public bool IsArchiveRequiredNull() => IsNull("ArchiveRequired");
			public bool IsDeliveryOptionNull() => IsNull("DeliveryOption");
			public bool IsPrinterNameNull() => IsNull("PrinterName");
		}

		public class SectionDataTable : TypedTable<SectionRow>
		{
			/// <summary>
			/// SectionId auto-increments; Order is an int that places the section within its
			/// document.
			/// </summary>
			public SectionDataTable() : base("Section", "+SectionId:Int64 Name:String Type:String Order:Int32 DocumentId:Int64") { }
			public DataColumn SectionIdColumn => Columns["SectionId"];
			public DataColumn TypeColumn => Columns["Type"];
			public DataColumn OrderColumn => Columns["Order"];
			/// <summary>
			/// NewRow assigns the next SectionId at once, but the row joins the table only when it
			/// is passed to AddSectionRow(row).
			/// </summary>
			public SectionRow NewSectionRow() => (SectionRow)NewRow();
			public void AddSectionRow(SectionRow row) => Rows.Add(row);
			/// <summary>
			/// With a null parent, DocumentId stays DBNull, and reading SectionRow.DocumentId then
			/// throws.
			/// </summary>
			public SectionRow AddSectionRow(string Name, string Type, int Order, DocumentRow parentDocumentRowByDocument_Section)
				=> AddRow(Name, Type, Order, parentDocumentRowByDocument_Section?.DocumentId);
		}

		public class SectionRow : TypedRow
		{
			public SectionRow(DataRowBuilder builder) : base(builder) { }
			public long SectionId { get => Get<long>("SectionId"); set => this["SectionId"] = value; }
			public string Name { get => Text("Name"); set => this["Name"] = value; }
			public string Type { get => Text("Type"); set => this["Type"] = value; }
			public int Order { get => Get<int>("Order"); set => this["Order"] = value; }
			public long DocumentId { get => Get<long>("DocumentId"); set => this["DocumentId"] = value; }
			/// <summary>
			/// The rows are the children under "Section_Page"; the cast to PageRow[] holds because
			/// GetRowType types the array. The rows are not sorted by Order here.
			/// </summary>
			public PageRow[] GetPageRows() => (PageRow[])GetChildRows("Section_Page");
		}

		public class PageDataTable : TypedTable<PageRow>
		{
			/// <summary>
			/// A page stores no bitmap of its own: ImageId points at an Image row, and each axis
			/// has its own float resolution.
			/// </summary>
			public PageDataTable() : base("Page", "+PageId:Int64 ImageId:Int64 Order:Int32 SectionId:Int64 HorizontalResolution:Single VerticalResolution:Single") { }
			public DataColumn PageIdColumn => Columns["PageId"];
			public DataColumn SectionIdColumn => Columns["SectionId"];
			public DataColumn OrderColumn => Columns["Order"];
			public PageRow NewPageRow() => (PageRow)NewRow();
			public void AddPageRow(PageRow row) => Rows.Add(row);
		}

		public class PageRow : TypedRow
		{
			public PageRow(DataRowBuilder builder) : base(builder) { }
			public long PageId { get => Get<long>("PageId"); set => this["PageId"] = value; }
			public long ImageId { get => Get<long>("ImageId"); set => this["ImageId"] = value; }
			public int Order { get => Get<int>("Order"); set => this["Order"] = value; }
			public long SectionId { get => Get<long>("SectionId"); set => this["SectionId"] = value; }
			public float HorizontalResolution { get => Get<float>("HorizontalResolution"); set => this["HorizontalResolution"] = value; }
			public float VerticalResolution { get => Get<float>("VerticalResolution"); set => this["VerticalResolution"] = value; }
			/// <summary>
			/// The setters write the parent's key into ImageId or SectionId; the getters return
			/// null when no such parent row exists.
			/// </summary>
			public ImageRow ImageRow { get => (ImageRow)Parent("Image_Page"); set => SetParent(value, "Image_Page"); }
			public SectionRow SectionRow { get => (SectionRow)Parent("Section_Page"); set => SetParent(value, "Section_Page"); }
			public PageGraphicRow[] GetPageGraphicRows() => (PageGraphicRow[])GetChildRows("Page_PageGraphic");
		}

		public class ImageDataTable : TypedTable<ImageRow>
		{
			/// <summary>
			/// ImageData is a byte-array column, and ImageId auto-increments from 1.
			/// </summary>
			public ImageDataTable() : base("Image", "+ImageId:Int64 ImageData:Byte[] Type:String") { }
			public ImageRow AddImageRow(byte[] ImageData, string Type) => AddRow(ImageData, Type);
			/// <summary>
			/// With no constraints, pages and graphics that use the removed image keep its ImageId,
			/// and their ImageRow then reads as null.
			/// </summary>
			public void RemoveImageRow(ImageRow row) => Rows.Remove(row);
		}

		public class ImageRow : TypedRow
		{
			public ImageRow(DataRowBuilder builder) : base(builder) { }
			public long ImageId { get => Get<long>("ImageId"); set => this["ImageId"] = value; }
			/// <summary>
			/// ImageData throws StrongTypingException when the column is DBNull.
			/// </summary>
			public byte[] ImageData { get => Get<byte[]>("ImageData"); set => this["ImageData"] = value; }
			public string Type { get => Text("Type"); set => this["Type"] = value; }
		}

		public class PageGraphicDataTable : TypedTable<PageGraphicRow>
		{
			/// <summary>
			/// A graphic sits on a page through PageId and draws an image through ImageId; X, Y,
			/// Width and Height are floats.
			/// </summary>
			public PageGraphicDataTable() : base("PageGraphic", "+PageGraphicId:Int64 Name:String Type:String X:Single Y:Single Width:Single Height:Single RenderOrder:Int32 PageId:Int64 ImageId:Int64") { }
			public DataColumn PageGraphicIdColumn => Columns["PageGraphicId"];
			public DataColumn PageIdColumn => Columns["PageId"];
			public PageGraphicRow NewPageGraphicRow() => (PageGraphicRow)NewRow();
			public void AddPageGraphicRow(PageGraphicRow row) => Rows.Add(row);
			public void RemovePageGraphicRow(PageGraphicRow row) => Rows.Remove(row);
		}

		public class PageGraphicRow : TypedRow
		{
			public PageGraphicRow(DataRowBuilder builder) : base(builder) { }
			public long PageGraphicId { get => Get<long>("PageGraphicId"); set => this["PageGraphicId"] = value; }
			public string Name { get => Text("Name"); set => this["Name"] = value; }
			public string Type { get => Text("Type"); set => this["Type"] = value; }
			public float X { get => Get<float>("X"); set => this["X"] = value; }
			public float Y { get => Get<float>("Y"); set => this["Y"] = value; }
			public float Width { get => Get<float>("Width"); set => this["Width"] = value; }
			public float Height { get => Get<float>("Height"); set => this["Height"] = value; }
			public int RenderOrder { get => Get<int>("RenderOrder"); set => this["RenderOrder"] = value; }
			/// <summary>
			/// RenderOrder throws on DBNull, so IsRenderOrderNull is the check to make first.
			/// </summary>
			public bool IsRenderOrderNull() => IsNull("RenderOrder");
			public PageRow PageRow { get => (PageRow)Parent("Page_PageGraphic"); set => SetParent(value, "Page_PageGraphic"); }
			public ImageRow ImageRow { get => (ImageRow)Parent("Image_PageGraphic"); set => SetParent(value, "Image_PageGraphic"); }
		}

		public class FileDataTable : TypedTable<FileRow>
		{
			/// <summary>
			/// A file row can belong to a document, a section or both. Offset and
			/// StationeryRenderOrder are ints that throw on DBNull when read.
			/// </summary>
			public FileDataTable() : base("File", "+FileId:Int64 File:String Applied:Boolean Type:String DocumentId:Int64 Offset:Int32 SectionId:Int64 Stationery:String StationeryRenderOrder:Int32") { }
			public DataColumn OffsetColumn => Columns["Offset"];
			public DataColumn SectionIdColumn => Columns["SectionId"];
			public DataColumn TypeColumn => Columns["Type"];
			/// <summary>
			/// With parentSectionRow null, SectionId stays DBNull: FileRow.SectionId then throws,
			/// while FileRow.SectionRow reads null.
			/// </summary>
			public FileRow AddFileRow(string File, bool Applied, string Type, DocumentRow parentDocumentRow, int Offset, SectionRow parentSectionRow, string Stationery, int StationeryRenderOrder)
				=> AddRow(File, Applied, Type, parentDocumentRow?.DocumentId, Offset, parentSectionRow?.SectionId, Stationery, StationeryRenderOrder);
			public void RemoveFileRow(FileRow row) => Rows.Remove(row);
		}

		public class FileRow : TypedRow
		{
			public FileRow(DataRowBuilder builder) : base(builder) { }
			public long FileId { get => Get<long>("FileId"); set => this["FileId"] = value; }
			public string File { get => Text("File"); set => this["File"] = value; }
			public bool Applied { get => Get<bool>("Applied"); set => this["Applied"] = value; }
			public string Type { get => Text("Type"); set => this["Type"] = value; }
			public long DocumentId { get => Get<long>("DocumentId"); set => this["DocumentId"] = value; }
			public int Offset { get => Get<int>("Offset"); set => this["Offset"] = value; }
			public long SectionId { get => Get<long>("SectionId"); set => this["SectionId"] = value; }
			public string Stationery { get => Text("Stationery"); set => this["Stationery"] = value; }
			public int StationeryRenderOrder { get => Get<int>("StationeryRenderOrder"); set => this["StationeryRenderOrder"] = value; }
			public SectionRow SectionRow { get => (SectionRow)Parent("Section_File"); set => SetParent(value, "Section_File"); }
		}

		public class FieldDataTable : TypedTable<FieldRow>
		{
			/// <summary>
			/// Fields are key and value pairs per document. Key has no unique constraint, so the
			/// same key can be added twice for one document.
			/// </summary>
			public FieldDataTable() : base("Field", "+FieldId:Int64 Key:String Value:String DocumentId:Int64 Archive:Boolean Type:Int32 Publish:Boolean") { }
			public DataColumn KeyColumn => Columns["Key"];
			public FieldRow AddFieldRow(string Key, string Value, DocumentRow parentDocumentRow, bool Archive, int Type, bool Publish)
				=> AddRow(Key, Value, parentDocumentRow?.DocumentId, Archive, Type, Publish);
		}

		public class FieldRow : TypedRow
		{
			public FieldRow(DataRowBuilder builder) : base(builder) { }
			public long FieldId { get => Get<long>("FieldId"); set => this["FieldId"] = value; }
			public string Key { get => Text("Key"); set => this["Key"] = value; }
			public string Value { get => Text("Value"); set => this["Value"] = value; }
			public long DocumentId { get => Get<long>("DocumentId"); set => this["DocumentId"] = value; }
			public bool Archive { get => Get<bool>("Archive"); set => this["Archive"] = value; }
			public int Type { get => Get<int>("Type"); set => this["Type"] = value; }
			public bool Publish { get => Get<bool>("Publish"); set => this["Publish"] = value; }
		}

		public class FaxOptionsDataTable : TypedTable<FaxOptionsRow>
		{
			/// <summary>
			/// There is no auto-increment column, so AddRow writes from column 0, with DocumentId
			/// first and then the seven options. Resolution and Priority are Int16, the type under
			/// ResolutionType and PriorityType, so (short)ResolutionType.High stores 1.
			/// </summary>
			public FaxOptionsDataTable() : base("FaxOptions", "DocumentId:Int64 Coversheet:String Letterhead:String ChargeCode:String HoldForPreview:Boolean Resolution:Int16 Priority:Int16 From:String") { }
			public FaxOptionsRow AddFaxOptionsRow(DocumentRow parentDocumentRow, string Coversheet, string Letterhead, string ChargeCode, bool HoldForPreview, short Resolution, short Priority, string From)
				=> AddRow(parentDocumentRow?.DocumentId, Coversheet, Letterhead, ChargeCode, HoldForPreview, Resolution, Priority, From);
		}

		/// <summary>
		/// HoldForPreview, Resolution and Priority throw StrongTypingException on DBNull; the text
		/// options read as empty.
		/// </summary>
		public class FaxOptionsRow : TypedRow
		{
			public FaxOptionsRow(DataRowBuilder builder) : base(builder) { }
			public string Coversheet { get => Text("Coversheet"); set => this["Coversheet"] = value; }
			public string Letterhead { get => Text("Letterhead"); set => this["Letterhead"] = value; }
			public string ChargeCode { get => Text("ChargeCode"); set => this["ChargeCode"] = value; }
			public bool HoldForPreview { get => Get<bool>("HoldForPreview"); set => this["HoldForPreview"] = value; }
			public short Resolution { get => Get<short>("Resolution"); set => this["Resolution"] = value; }
			public short Priority { get => Get<short>("Priority"); set => this["Priority"] = value; }
			public string From { get => Text("From"); set => this["From"] = value; }
		}

		public class AnnotationDataTable : TypedTable<AnnotationRow>
		{
			/// <summary>
			/// Annotations carry a PageId, but the constructor makes no relation for them, so a
			/// page's child-row lookups never reach them.
			/// </summary>
			public AnnotationDataTable() : base("Annotation", "+AnnotationId:Int64 PageId:Int64 Text:String") { }
		}

		public class AnnotationRow : TypedRow
		{
			public AnnotationRow(DataRowBuilder builder) : base(builder) { }
		}

		public class DeliveryInfoDataTable : TypedTable<DeliveryInfoRow>
		{
			/// <summary>
			/// With no auto-increment column, values start at column 0, so the parent's DocumentId
			/// goes into the eighth column, matching its place in the spec.
			/// </summary>
			public DeliveryInfoDataTable() : base("DeliveryInfo", "EmailTo:String EmailCc:String EmailBcc:String FaxNumber:String PrinterName:String DateSent:DateTime ShowConfirmation:Boolean DocumentId:Int64 Subject:String BodyText:String Publish:String EmailFormat:String EmailFrom:String") { }
			public DeliveryInfoRow AddDeliveryInfoRow(string EmailTo, string EmailCc, string EmailBcc, string FaxNumber, string PrinterName, DateTime DateSent, bool ShowConfirmation,
				DocumentRow parentDocumentRow, string Subject, string BodyText, string Publish, string EmailFormat, string EmailFrom)
				=> AddRow(EmailTo, EmailCc, EmailBcc, FaxNumber, PrinterName, DateSent, ShowConfirmation, parentDocumentRow?.DocumentId, Subject, BodyText, Publish, EmailFormat, EmailFrom);
		}

		public class DeliveryInfoRow : TypedRow
		{
			public DeliveryInfoRow(DataRowBuilder builder) : base(builder) { }
			public string EmailTo { get => Text("EmailTo"); set => this["EmailTo"] = value; }
			public string EmailCc { get => Text("EmailCc"); set => this["EmailCc"] = value; }
			public string EmailBcc { get => Text("EmailBcc"); set => this["EmailBcc"] = value; }
			/// <summary>
			/// FaxNumber, unlike the other text columns here, throws StrongTypingException on
			/// DBNull; IsFaxNumberNull is the check to make first.
			/// </summary>
			public string FaxNumber { get => Get<string>("FaxNumber"); set => this["FaxNumber"] = value; }
			public string PrinterName { get => Text("PrinterName"); set => this["PrinterName"] = value; }
			/// <summary>
			/// DateSent and ShowConfirmation also throw when DBNull.
			/// </summary>
			public DateTime DateSent { get => Get<DateTime>("DateSent"); set => this["DateSent"] = value; }
			public bool ShowConfirmation { get => Get<bool>("ShowConfirmation"); set => this["ShowConfirmation"] = value; }
			public string Subject { get => Text("Subject"); set => this["Subject"] = value; }
			public string BodyText { get => Text("BodyText"); set => this["BodyText"] = value; }
			public string Publish { get => Text("Publish"); set => this["Publish"] = value; }
			/// <summary>
			/// EmailFormat reads as null when unset, so unset and empty text stay apart.
			/// </summary>
			public string EmailFormat { get => TextOrNull("EmailFormat"); set => this["EmailFormat"] = value; }
			public string EmailFrom { get => Text("EmailFrom"); set => this["EmailFrom"] = value; }
			public bool IsFaxNumberNull() => IsNull("FaxNumber");
		}

		public class FileAttachmentsDataTable : TypedTable<FileAttachmentsRow>
		{
			public FileAttachmentsDataTable() : base("FileAttachments", "+FileAttachmentsId:Int64 DocumentId:Int64 Path:String") { }
			/// <summary>
			/// FileAttachmentsId auto-increments, so DocumentId goes into column 1 and Path into
			/// column 2.
			/// </summary>
			public FileAttachmentsRow AddFileAttachmentsRow(DocumentRow parentDocumentRow, string Path) => AddRow(parentDocumentRow?.DocumentId, Path);
			public void RemoveFileAttachmentsRow(FileAttachmentsRow row) => Rows.Remove(row);
		}

		public class FileAttachmentsRow : TypedRow
		{
			public FileAttachmentsRow(DataRowBuilder builder) : base(builder) { }
			/// <summary>
			/// Path reads as empty text when the column is DBNull.
			/// </summary>
			public string Path { get => Text("Path"); set => this["Path"] = value; }
		}
	}
}
