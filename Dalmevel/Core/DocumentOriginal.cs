using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Dalmevel.Controllers.Utilities;
using Dalmevel.DataModel.Enums;
using Dalmevel.Utilities;

namespace Dalmevel.Core
{
	/// <summary>
	/// Represents an Xml based structured document
	/// </summary>
	[ComVisible(false)]
	public class DocumentOriginal : IDisposable
	{
		#region Private Variables

		/// <summary>
		/// Written into new documents and into every loaded one. Load rejects files whose version
		/// reaches the next whole number above it.
		/// </summary>
		private const string DocumentFileVersion = "1.07";
		/// <summary>
		/// Used only in the incompatible-version error message.
		/// </summary>
		private const string ApplicationVersion = "9.4.2803";

		private string fileName = string.Empty;
		private bool isDeleted;
		private bool isFormatSet;
		private bool isDisposed;
		private ZDDocument dsDocument;

		/// <summary>
		/// Page objects keyed by page id.
		/// </summary>
		private readonly Hashtable pageCache = new Hashtable();
		/// <summary>
		/// Page objects keyed by zero-based position across all sections; cleared by
		/// Save(true), Dispose and whenever section orders are renumbered.
		/// </summary>
		private readonly Hashtable pageIndexCache = new Hashtable();
		/// <summary>
		/// PDF renderers keyed by section id; an entry is disposed when its section is deleted and
		/// on Dispose.
		/// </summary>
		private readonly Hashtable pdfRendererCache = new Hashtable();

		#endregion

		#region Constructors

		/// <summary>
		/// Instansiates a new instance of the Document object
		/// </summary>
		/// <param name="_fileName">The fully qualified file to load this Document instance from</param>
		public DocumentOriginal(string _fileName)
		{
			fileName = _fileName;
			// Load throws for a file whose version is incompatible.
			Load(fileName);
		}

		/// <summary>
		/// Instansiates a new instance of the Document object
		/// </summary>
		/// <param name="docName">The name of the document</param>
		/// <param name="docType">The type of the document</param>
		public DocumentOriginal(string docName, DocumentType docType)
		{
			InitialiseDocument(docName, docType, true);
		}

		/// <summary>
		/// Instansiates a new instance of the Document object
		/// </summary>
		/// <param name="docName">The name of the document</param>
		/// <param name="docType">The type of the document</param>
		/// <param name="createRootSection">Should the root section be created</param>
		public DocumentOriginal(string docName, DocumentType docType, bool createRootSection)
		{
			InitialiseDocument(docName, docType, createRootSection);
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Expose the internal document dataset
		/// </summary>
		public ZDDocument ZDDocument
		{
			get { return dsDocument; }
		}

		/// <summary>
		/// The root section of the document
		/// </summary>
		public Section RootSection
		{
			get
			{
				// The root is the Root-typed section with the lowest order. It is null for a
				// document created without one.
				string filter = String.Format("{0} = '{1}'", dsDocument.Section.TypeColumn.ToString(),
					SectionType.Root.ToString());
				string sort = String.Format("{0} ASC", dsDocument.Section.OrderColumn.ToString());

				ZDDocument.SectionRow[] rows =
					(ZDDocument.SectionRow[]) dsDocument.Section.Select(filter, sort);
				if (rows.Length == 0)
				{
					return null;
				}
				return new Section(this, rows[0]);
			}
		}

		/// <summary>
		/// The document row
		/// </summary>
		public ZDDocument.DocumentRow RootDocumentRow
		{
			get { return dsDocument.Document[0]; }
		}

		/// <summary>
		/// The name of the document
		/// </summary>
		public string Name
		{
			get { return RootDocumentRow.Name; }
			set
			{
				// Every assignment saves the document when it has a file name. Templates keep
				// their root section name, while other types rename the root section too.
				RootDocumentRow.Name = value;
				if (Type != DocumentType.Template)
				{
					// Don't update root section for 'templates'
					if (RootSection != null)
					{
						RootSection.SectionRow.Name = value;
					}
				}
				Save();
			}
		}

		/// <summary>
		/// Flag to check whether the Document Name was taken from email communication, emailCommName format
		/// of the Zf template.
		/// </summary>
		public bool NameFromEmbComm { get; set; }

		/// <summary>
		/// The version of the document
		/// </summary>
		public string Version
		{
			get { return RootDocumentRow.Version; }
			set
			{
				// Empty or unchanged values are ignored, so no change is recorded for them.
				if (value.Length > 0 && value != RootDocumentRow.Version)
				{
					RootDocumentRow.Version = value;
				}
			}
		}

		/// <summary>
		///
		/// </summary>
		public BatchDocumentStateType HoldState
		{
			get { return (BatchDocumentStateType) RootDocumentRow.HoldState; }
			set { RootDocumentRow.HoldState = (int) value; }
		}

		/// <summary>
		///
		/// </summary>
		public Guid BatchId
		{
			get { return RootDocumentRow.BatchId; }
			set { RootDocumentRow.BatchId = value; }
		}

		/// <summary>
		/// Returns a DeliveryInfo object
		/// </summary>
		public DeliveryInfo DeliveryInfo
		{
			get { return new DeliveryInfo(this, dsDocument.DeliveryInfo[0]); }
		}

		/// <summary>
		/// Returns a FileAttachments object
		/// </summary>
		public AccessoryFiles AccessoryFiles
		{
			get { return new AccessoryFiles(this, dsDocument.File); }
		}

		/// <summary>
		/// Returns a FaxOptions object
		/// </summary>
		public FaxOptions FaxOptions
		{
			get
			{
				// A document whose file has no fax options row gets the default row on first
				// access, which adds a change for the next Save.
				if (dsDocument.FaxOptions.Rows.Count == 0)
				{
					AddDefaultFaxOptionRow();
				}
				return new FaxOptions(dsDocument.FaxOptions[0]);
			}
		}

		/// <summary>
		///
		/// </summary>
		public FileAttachments FileAttachments
		{
			get { return new FileAttachments(this, dsDocument.FileAttachments); }
		}

		/// <summary>
		/// Gets or sets the FileName of this document
		/// </summary>
		public string FileName
		{
			get { return fileName; }
			set { fileName = value; }
		}

		/// <summary>
		/// Gets or sets the original name of this document
		/// </summary>
		public string OriginalName
		{
			get
			{
				if (RootDocumentRow.IsOriginalNameNull())
				{
					return string.Empty;
				}
				return RootDocumentRow.OriginalName;
			}
			set
			{
				RootDocumentRow.OriginalName = value;
				Save();
			}
		}

		/// <summary>
		///
		/// </summary>
		public string HyperLink
		{
			get { return RootDocumentRow.Hyperlink; }
			set { RootDocumentRow.Hyperlink = value; }
		}

		/// <summary>
		///
		/// </summary>
		public string ArchiveDocument
		{
			get { return RootDocumentRow.ArchiveDocument; }
			set { RootDocumentRow.ArchiveDocument = value; }
		}

		/// <summary>
		///
		/// </summary>
		public string ArchiveStoreLocation
		{
			get { return RootDocumentRow.SharePointFolder; }
			set { RootDocumentRow.SharePointFolder = value; }
		}

		/// <summary>
		///
		/// </summary>
		public string ArchiveDocumentType
		{
			get { return RootDocumentRow.ArchiveDocumentType; }
			set { RootDocumentRow.ArchiveDocumentType = value; }
		}

		/// <summary>
		///
		/// </summary>
		public string SaveAsPdf
		{
			get
			{
				if ( RootDocumentRow.SaveAsPDF == null)
				{
					return string.Empty;
				}
				return RootDocumentRow.SaveAsPDF;
			}
			set { RootDocumentRow.SaveAsPDF = value; }
		}

		/// <summary>
		///
		/// </summary>
		public DocumentType Type
		{
			// Parsed case-insensitively; a stored name that matches no DocumentType throws.
			get { return (DocumentType) Enum.Parse(typeof (DocumentType), RootDocumentRow.Type, true); }
			set { RootDocumentRow.Type = value.ToString(); }
		}

		/// <summary>
		///
		/// </summary>
		public string ClassType
		{
			get
			{
				if (RootDocumentRow.IsClassTypeNull())
				{
					return string.Empty;
				}
				return RootDocumentRow.ClassType;
			}
			set
			{
				// Null or empty values are ignored, so the class type cannot be cleared through
				// this setter.
				if (value != null && value.Length > 0)
				{
					RootDocumentRow.ClassType = value.ToString();
				}
			}
		}

		/// <summary>
		///
		/// </summary>
		public string ArchiveFolder
		{
			get
			{
				if (RootDocumentRow.IsArchiveFolderNull())
				{
					return string.Empty;
				}
				return RootDocumentRow.ArchiveFolder;
			}
			set
			{
				// Null or empty values are ignored, so the folder cannot be cleared through this
				// setter.
				if (value != null && value.Length > 0)
				{
					RootDocumentRow.ArchiveFolder = value;
				}
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public string ClientSubfolders
		{
			get
			{
				// A missing value reads as "NO", but an empty string reads as "YES".
				if (RootDocumentRow.IsClientSubfoldersNull())
				{
					return "NO";
				}
				else
				{
					if (RootDocumentRow.ClientSubfolders == string.Empty)
					{
						return "YES";
					}
					else
					{
						return RootDocumentRow.ClientSubfolders;
					}
				}
			}
			set
			{
				if (value != null)
				{
					RootDocumentRow.ClientSubfolders = value;
				}
			}
		}

		/// <summary>
		///
		/// </summary>
		public bool ArchiveRequired
		{
			get
			{
				if (RootDocumentRow.IsArchiveRequiredNull())
				{
					return false;
				}
				return RootDocumentRow.ArchiveRequired;
			}
			set { RootDocumentRow.ArchiveRequired = value; }
		}

		/// <summary>
		///
		/// </summary>
		public List<DeliveryType> DeliveryOption
		{
			get
			{
				List<DeliveryType> deliveryOptions;
				if (RootDocumentRow.IsDeliveryOptionNull() || RootDocumentRow.DeliveryOption.Length == 0)
				{
					deliveryOptions = new List<DeliveryType>();
					return deliveryOptions;
				}
				else
				{
					List<DeliveryType> deliveryOption = new List<DeliveryType>();
					// Stored as enum names joined by '_', e.g. email and fax are stored as
					// "email_fax". Parsing is case-sensitive, and an unknown name throws from
					// Enum.Parse.
					string option = RootDocumentRow.DeliveryOption;
					option = option.Trim();
					char seperator = '_';
					string[] options = option.Split(seperator);
					if (options.Length > 0)
					{
						DeliveryType deliveryType;
						foreach (string opt in options)
						{
							deliveryType = (DeliveryType) Enum.Parse(typeof (DeliveryType), opt, false);
							deliveryOption.Add(deliveryType);
						}
					}
					return deliveryOption;
				}
			}
			set
			{
				// A null or empty list leaves the stored value unchanged, so this setter cannot
				// clear the options.
				if (value != null && value.Count > 0)
				{
					StringBuilder deliveryOptions = new StringBuilder();
					foreach (DeliveryType option in value)
					{
						deliveryOptions.Append(option.ToString() + "_");
					}
					// Drops the '_' appended after the last name.
					deliveryOptions.Remove(deliveryOptions.Length - 1, 1);
					RootDocumentRow.DeliveryOption = deliveryOptions.ToString();
				}
			}
		}

		/// <summary>
		///
		/// </summary>
		public string PrinterName
		{
			get
			{
				// The delivery info printer wins. When it is empty, the document row's printer is
				// copied into the delivery info row and returned.
				if (dsDocument.DeliveryInfo[0].PrinterName != string.Empty)
				{
					return dsDocument.DeliveryInfo[0].PrinterName;
				}
				if (RootDocumentRow.IsPrinterNameNull())
				{
					return string.Empty;
				}
				else
				{
					dsDocument.DeliveryInfo[0].PrinterName = RootDocumentRow.PrinterName;
					return dsDocument.DeliveryInfo[0].PrinterName;
				}
			}
			set
			{
				// A null value is ignored; an empty string clears the printer.
				if (value != null)
				{
					dsDocument.DeliveryInfo[0].PrinterName = value.ToString();
				}
			}
		}

		/// <summary>
		///  
		/// </summary>
		public bool IsDeleted
		{
			get { return isDeleted; }
			set { isDeleted = value; }
		}

		/// <summary>
		///  
		/// </summary>
		public bool IsFormatSet
		{
			get { return isFormatSet; }
			set { isFormatSet = value; }
		}

		/// <summary>
		///  
		/// </summary>
		public bool IsDisposed
		{
			get { return isDisposed; }
		}

		/// <summary>
		///
		/// </summary>
		public Fields Fields
		{
			get { return new Fields(this, dsDocument.Field); }
		}


		/// <summary>
		/// The number of fields currently stored in the Document.
		/// </summary>
		/// <value></value>
		public int FieldCount
		{
			get { return new Fields(this, dsDocument.Field).Count; }
		}

		#endregion

		#region Public Methods
		/// <summary>
		/// Indicates whether the current document is empty, document is 
		/// considerd empty if does not have any pages in it, normally the default
		/// Dalmevel document, however if the document has *.rtf templates
		/// then it attempts to open them and checks them as well. Because some of 
		/// the rtf templates could have VariableStart and VariableEnd fields defined 
		/// it still considers the document as empty.
		/// </summary>
		/// <returns>True if document is considered empty. False otherwise.</returns>
		public bool IsEmpty()
		{
			bool isEmpty = false;
			if (this.PageCount == 0)
			{
				// With no pages, the document counts as empty only when every accessory is
				// stationery or a template that is itself empty. Templates are checked recursively
				// by loading them, and any other accessory makes the document non-empty.
				if (this.AccessoryFiles.Count == 0)
				{
					return true;
				}

				isEmpty = true;
				for (int i = 0; i < this.AccessoryFiles.Count; i++)
				{
					//Get accessory file type and check if it is of type Stationary
					if (this.AccessoryFiles.GetAccessoryFile(i).Type != DocumentType.Stationery)
					{
						//If the file is not of type Stationary then need to check if it a 
						//template, if it is a template then need to create the template object 
						//and call the IsEmpty on it as well, because it could contain vairiable
						//fields that are empty.

						//Get accessory file type and check if it is of type Template
						//, if it is a template then create a template object and call 
						//the IsEmpty on it as well
						if (this.AccessoryFiles.GetAccessoryFile(i).Type == DocumentType.Template)
						{
							//Template file is of type Template, need to create a new Template 
							//object and call the IsEmpty on it

							string templateFile =
								this.AccessoryFiles.GetAccessoryFile(i).FilePath;

							//Need to check if full path to the file was specified, if not add the
							//Dalmevel Local documents folder is prepended
							if (Path.GetDirectoryName(templateFile) == string.Empty)
							{
								// A template listed by bare name is looked up in the local
								// documents folder.
								templateFile = Path.Combine(ZDFileInfo.GetLocalFolder(),
								                            templateFile);
							}

							DocumentOriginal templateDoc = new DocumentOriginal(templateFile);
							if (templateDoc.IsEmpty())
							{
								continue;
							}
							else
							{
								isEmpty = false;
								break;
							}
						}
						else
						{
							//Found at least one file of another type, break out of loop
							isEmpty = false;
							break;
						}
					}
				}
			}
			return isEmpty;
		}

		/// <summary>
		/// Determines whether the specified <see cref="T:System.Object"></see> is equal to the current <see cref="T:System.Object"></see>.
		/// </summary>
		/// <param name="obj">The <see cref="T:System.Object"></see> to compare with the current <see cref="T:System.Object"></see>.</param>
		/// <returns>
		/// true if the specified object  is equal to the current object; otherwise, false.
		/// </returns>
		public override bool Equals(object obj)
		{
			DocumentOriginal other = obj as DocumentOriginal;
			return this == other;
		}

		/// <summary>
		/// Returns the hash code for this instance.
		/// </summary>
		/// <returns>
		/// A 32-bit signed integer that is the hash code for this instance.
		/// </returns>
		public override int GetHashCode()
		{
			// Based on FileName, so changing FileName changes the hash of a document already
			// stored in a hashed collection.
			return FileName.GetHashCode();
		}

		/// <summary>
		/// Equals Operator. Checks if two DocumentOriginals are the same
		/// by comparing their FileName property.
		/// </summary>
		/// <param name="doc1">First DocumentOriginal to check</param>
		/// <param name="doc2">Second DocumentOriginal to check</param>
		/// <returns>True if the two DocumentOriginal objects have the same file names
		/// or if the two are the same object, otherwise returns false.</returns>
		public static bool operator ==(DocumentOriginal doc1, DocumentOriginal doc2)
		{
			bool isEqual = false;
			// Two nulls are equal and null never equals a document; two documents are compared
			// through their FileName values.
			if (!ReferenceEquals(doc1, null) && !ReferenceEquals(doc2, null))
			{
				isEqual = doc1.FileName.GetHashCode() == doc2.FileName.GetHashCode();
			}
			else
			{
				isEqual = ReferenceEquals(doc1, doc2);
			}

			return isEqual;
		}

		/// <summary>
		/// Not Equals Operator. Checks if two DocumentOriginals are not the same
		/// by comparing their FileName property.
		/// </summary>
		/// <param name="doc1">First DocumentOriginal to check</param>
		/// <param name="doc2">Second DocumentOriginal to check</param>
		/// <returns>True if the two DocumentOriginal objects have different file names,
		/// otherwise returns false.</returns>
		public static bool operator !=(DocumentOriginal doc1, DocumentOriginal doc2)
		{
			return !(doc1 == doc2);
		}

		/// <summary>
		/// Checks to see if client subfolders and/or hierarchy is switched 'on'
		/// </summary>
		/// <returns>Returns 'true' if hierarchy of folders is to be created and used
		/// as defined in the document fields (CLIENTCODE and ACCCODE).  Or 'false'
		/// if all archinve document should be stored in the root of the company share.</returns>
		public bool UseClientSubfolders()
		{
			// Compared after upper-casing, so a stored "yes" also turns subfolders on.
			if (ClientSubfolders.ToUpper() == "YES")
			{
				return true;
			}
			return false;
		}

		/// <summary>
		///  
		/// </summary>
		/// <param name="insertFile"></param>
		/// <param name="parentSection"></param>
		/// <param name="insertBeforeParent"></param>
		/// <param name="encrypted"></param>
		/// <param name="stationery"></param>
		/// <param name="stationeryRenderOrder"></param>
		public void AddRawPDF(string insertFile, Section parentSection, bool insertBeforeParent, bool encrypted,
			string stationery, RenderOrderEnum stationeryRenderOrder)
		{
			// By default the new section goes after every existing one. With a parent it takes the
			// parent's order (before) or the next order (after). E.g. with sections at 0, 1, 2 and
			// a parent at 1 inserted after, the new section takes 2 and the old order 2 moves to
			// 3.
			int sectionOrder = dsDocument.Section.Rows.Count;
			if (parentSection != null)
			{
				sectionOrder = insertBeforeParent ? parentSection.Order : parentSection.Order + 1;
			}

			// Create the Image
			byte[] imageData = Document.GetByteArrayFromFile(insertFile);
			IPdfRenderer foxitPdf = null;
			if (PdfRenderer.Enabled && !encrypted)
			{
				foxitPdf = new FoxitPdf();
				// The page-count check runs before any row is added, so a PDF that fails to open
				// or has no pages leaves the dataset unchanged.
				if (!foxitPdf.Init(imageData) || foxitPdf.PageCount == 0)
				{
					throw new ApplicationException(Translator.GetTranslatedString("errormsg.nopagesindoc"));
				}
			}
			// The whole PDF is stored once as a single image row, and every page row of the
			// section points at it.
			ZDDocument.ImageRow imageRow = dsDocument.Image.AddImageRow(imageData, ImageType.Pdf.ToString());

			// Create a Section
			IncrementSectionOrders(sectionOrder, 1);
			ZDDocument.SectionRow sectionRow = dsDocument.Section.NewSectionRow();
			sectionRow.Name = Path.GetFileNameWithoutExtension(insertFile);
			sectionRow.Type = DocumentType.PDF.ToString();
			sectionRow.Order = sectionOrder;
			sectionRow.DocumentId = dsDocument.Document[0].DocumentId;
			dsDocument.Section.AddSectionRow(sectionRow);

			// Create pages
			int pageCount = 1;
			// Without a renderer, or for an encrypted file, the section gets one page row;
			// FixupPdfPages expands it on a later load when a renderer can open the data. A
			// renderer that is created is cached under the new section id for later lookups.
			if (PdfRenderer.Enabled && !encrypted && foxitPdf != null)
			{
				pdfRendererCache[sectionRow.SectionId] = foxitPdf;
				pageCount = foxitPdf.PageCount;
			}

			for (int i = 0; i < pageCount; i++)
			{
				ZDDocument.PageRow pageRow = dsDocument.Page.NewPageRow();
				pageRow.ImageId = imageRow.ImageId;
				pageRow.Order = i;
				pageRow.SectionId = sectionRow.SectionId;
				dsDocument.Page.AddPageRow(pageRow);
			}

			// Shuffle orders
			ShuffleSectionOrders();

			// Add the stationery
			if (stationery != string.Empty)
			{
				// Stationery goes onto the new section only, after the orders have been
				// renumbered.
				ApplyAccessory(stationery, new Section(this, sectionRow), false, false, stationeryRenderOrder);
			}
		}

		///<summary>
		///checks whether the document contains a raw pdf section
		///</summary>
		///<returns></returns>
		public bool ContainsRawPDF()
		{
			for (int i = 0; i < SectionCount; i++)
			{
				if (GetSection(i).Type == SectionType.PDF)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		///  
		/// </summary>
		/// <param name="accessory"></param>
		/// <param name="section"></param>
		public void ApplyAccessory(AccessoryFile accessory, Section section)
		{
			ApplyAccessory(accessory.FilePath, section, (accessory.Offset < 0), false, true,
				accessory.Stationery, accessory.StationeryRenderOrder, RenderOrderEnum.Default);
		}

		/// <summary>
		/// This method is used for inserting office files into images
		/// </summary>
		/// <param name="insertFile">file to insert</param>
		/// <param name="page">The page to insert the file as an accessory for</param>
		public void ApplyAccessory(string insertFile, Page page)
		{
			if (Path.GetDirectoryName(insertFile) == String.Empty)
			{
				insertFile = Path.Combine(ZDFileInfo.GetLocalFolder(), insertFile);
			}

			// A TIFF accessory is first wrapped in an in-memory FaxDoc document holding it as one
			// page. Either way, only the given page receives the stationery.
			if (DocumentType.FaxDoc == ZDFileInfo.GetDocumentTypeFromExtension(Path.GetExtension(insertFile)))
			{
				DocumentOriginal tiffAccessory = new DocumentOriginal(insertFile, DocumentType.FaxDoc);
				if (tiffAccessory.RootSection != null)
				{
					tiffAccessory.RootSection.AddPage(insertFile, ImageType.Tiff);
				}

				ZDDocument.PageRow[] pageRows = new ZDDocument.PageRow[1] {page.PageRow};
				ImportStationery(tiffAccessory, pageRows);
			}
			else
			{
				DocumentOriginal accessoryDoc = new DocumentOriginal(insertFile);
				ZDDocument.PageRow[] pageRows = new ZDDocument.PageRow[1] {page.PageRow};
				ImportStationery(accessoryDoc, pageRows);
			}
		}

		/// <summary>
		///  
		/// </summary>
		/// <param name="insertFile"></param>
		/// <param name="section"></param>
		/// <param name="insertBeforeParent"></param>
		/// <param name="addToAccessoryList"></param>
		/// <param name="accRenderOrder"></param>
		public void ApplyAccessory(string insertFile, Section section, bool insertBeforeParent,
			bool addToAccessoryList, RenderOrderEnum accRenderOrder)
		{
			ApplyAccessory(insertFile, section, insertBeforeParent, addToAccessoryList, true, "", RenderOrderEnum.Default, accRenderOrder);
		}

		/// <summary>
		///  
		/// </summary>
		/// <param name="insertFile"></param>
		/// <param name="section"></param>
		/// <param name="insertBeforeParent"></param>
		/// <param name="addToAccessoryList"></param>
		/// <param name="enableUI"></param>
		/// <param name="stationery"></param>
		/// <param name="stationeryRenderOrder"></param>
		/// <param name="accessoryRenderOrder"></param>
		public void ApplyAccessory(string insertFile, Section section, bool insertBeforeParent,
			bool addToAccessoryList, bool enableUI, string stationery, RenderOrderEnum stationeryRenderOrder, RenderOrderEnum accessoryRenderOrder)
		{
			// Keeping this in for archiving of attachments on email.  Currently the document being applied for Archived email has a path.
			// This path is the temp folder path, since unless the Attachment is a Code-Behind the Document has not been applied, this can't be relied upon.

			// Ensure that the URL is escaped before calling IsWellFormedUriString!  Otherwise IsWellFormedUriString returns false!
			bool isValidSharePointURL = false;
			try
			{
				// The path is escaped first because IsWellFormedUriString rejects unescaped
				// characters such as spaces. Only an absolute, well-formed URI is downloaded.
				string escapedURL = Uri.EscapeUriString(insertFile);
				isValidSharePointURL = Uri.IsWellFormedUriString(escapedURL, UriKind.Absolute);
			}
			catch (UriFormatException)
			{
				isValidSharePointURL = false;
			}

			if (isValidSharePointURL)
			{
				string modifiedURL = insertFile;
				string unescapedURL = Uri.UnescapeDataString(modifiedURL);
				// find filename in the full remote path
				int filenameStart = unescapedURL.Length - 1;
				// Scans back to the last '/' of the unescaped URI; the file name part of the text
				// after it names the temp file. E.g. ".../Docs/a%20b.pdf" becomes "a b.pdf" in the
				// temp folder. With no '/' the index ends at -1 and the whole string is used.
				for (;
					filenameStart >= 0;
					filenameStart--)
				{
					if (unescapedURL[filenameStart] == '/')
					{
						break;
					}
				}
				// Change insert filename for the downloaded attachment
				string tempFileName = Path.GetFileName(unescapedURL.Substring(filenameStart + 1));
				if (tempFileName.Trim('.').Length == 0)
				{
					tempFileName = Path.GetRandomFileName();
				}
				insertFile = Path.Combine(System.IO.Path.GetTempPath(), tempFileName);
				// Download the attachment and returns local file path
				insertFile = ClientDownloadHelper.DownloadFile(insertFile, modifiedURL, ArchiveStoreLocation, true);
			}

			// A bare file name with no folder is resolved against the local documents folder.
			if (Path.GetDirectoryName(insertFile) == String.Empty)
			{
				insertFile = Path.Combine(ZDFileInfo.GetLocalFolder(), insertFile);
			}

			// The branch is chosen by the document type mapped from the lower-cased extension. An
			// extension matching none of the branches leaves the document unchanged.
			string ext = Path.GetExtension(insertFile).ToLower();

			if (DocumentType.PDF == ZDFileInfo.GetDocumentTypeFromExtension(ext))
			{
				if (!File.Exists(insertFile))
				{
					throw new FileNotFoundException(String.Format("Could not find file '{0}'", insertFile));
				}

				//Check if PDF is password protected, exit if it is
				if (Document.CheckPassword(insertFile) == false)
				{
					// A password-protected PDF is reported and nothing is added.
					StaticEvents.ShowErrorMessage(null,
					                              string.Format(Translator.GetTranslatedString("errormsg.pdfprotectedapplied"),
					                                            insertFile));
					return;
				}

				// With no target section the PDF goes after the last section by order. In a
				// document with no sections it is added with no parent.
				if (section == null && SectionCount > 0)
				{
					section = GetSection(SectionCount - 1);
				}

				AddRawPDF(insertFile, section, false, Document.IsPdfEncrypted(insertFile), stationery,
					stationeryRenderOrder);

				if (addToAccessoryList)
				{
					if (section != null)
					{
						AccessoryFiles.AddFile(insertFile, section, DocumentType.PDF, section.Order, true);
					}
					else
					{
						AccessoryFiles.AddFile(insertFile, DocumentType.PDF, true);
					}
				}
			}
			else if (DocumentType.FaxDoc == ZDFileInfo.GetDocumentTypeFromExtension(ext))
			{
				DocumentOriginal tiffAccessory = new DocumentOriginal(insertFile, DocumentType.FaxDoc);
				if (tiffAccessory.RootSection != null)
				{
					tiffAccessory.RootSection.AddPage(insertFile, ImageType.Tiff);
				}
				// The TIFF is wrapped in an in-memory FaxDoc document with one page. The overload
				// below imports it as stationery onto the target section's pages, or onto every
				// page when the section is null.
				ApplyAccessory(tiffAccessory, section, insertBeforeParent, addToAccessoryList);
			}
			else if (ZDFileInfo.GetDocumentTypeFromExtension(ext) == DocumentType.Zdd ||
			         DocumentType.Attachment == ZDFileInfo.GetDocumentTypeFromExtension(ext) ||
			         DocumentType.Template == ZDFileInfo.GetDocumentTypeFromExtension(ext) ||
			         DocumentType.Stationery == ZDFileInfo.GetDocumentTypeFromExtension(ext))
			{
				DocumentOriginal accessoryDoc = new DocumentOriginal(insertFile);
				ApplyAccessory(accessoryDoc, section, insertBeforeParent, addToAccessoryList, true, stationery, stationeryRenderOrder, accessoryRenderOrder);
			}

			// Clean up the temporary file as we are done with it.
			if (isValidSharePointURL)
			{
				// Only the downloaded temp copy is deleted. A failure to delete it is logged and
				// not rethrown.
				try
				{
					if (File.Exists(insertFile))
					{
						File.Delete(insertFile);
					}
				}
				catch (IOException ex)
				{
					Logger.Log(LogLevels.Error, ex, "DocumentOriginal:ApplyAccessory.  Error deleting temp attachment file");
				}
			}
		}

		/// <summary>
		///  
		/// </summary>
		/// <param name="accDoc"></param>
		/// <param name="section"></param>
		/// <param name="insertBeforeParent"></param>
		/// <param name="addToAccessoryList"></param>
		public void ApplyAccessory(DocumentOriginal accDoc, Section section, bool insertBeforeParent, bool addToAccessoryList)
		{
			ApplyAccessory(accDoc, section, insertBeforeParent, addToAccessoryList, true, "", RenderOrderEnum.Default, RenderOrderEnum.Default);
		}

		/// <summary>
		///  
		/// </summary>
		/// <param name="accDoc"></param>
		/// <param name="section"></param>
		/// <param name="insertBeforeParent"></param>
		/// <param name="addToAccessoryList"></param>
		/// <param name="enableUI"></param>
		/// <param name="stationery"></param>
		/// <param name="stationeryRenderOrder"></param>
		/// <param name="accessoryRenderOrder"></param>
		public void ApplyAccessory(DocumentOriginal accDoc, Section section, bool insertBeforeParent,
			bool addToAccessoryList, bool enableUI, string stationery, RenderOrderEnum stationeryRenderOrder, RenderOrderEnum accessoryRenderOrder)
		{
			// Templates are merged by ApplyTemplate and create no section here. Stationery and
			// FaxDoc overlay the given section's pages, or all pages when it is null. Attachments
			// and any other type are inserted as new sections.
			Section insertedSection = null;

			// Apply Template or Import Stationery
			switch (accDoc.Type)
			{
				case DocumentType.Template:
					ApplyTemplate(accDoc, addToAccessoryList, enableUI);
					break;
				case DocumentType.Stationery: // FaxDoc are just TIFFs
				case DocumentType.FaxDoc:
					insertedSection = section;
					ImportStationery(accDoc, section, accessoryRenderOrder);
					break;
				case DocumentType.Attachment:
					insertedSection = ImportAttachment(accDoc, section, insertBeforeParent);

					// Now apply the accessory to the inserted section
					if (stationery != String.Empty)
					{
						ApplyAccessory(stationery, insertedSection, false, false, stationeryRenderOrder);
					}

					break;
				default:
					insertedSection = ImportAttachment(accDoc, section, insertBeforeParent);
					break;
			}

			// A template is never listed as an accessory itself. ApplyTemplate lists the non-PDF
			// files it applies when addToAccessoryList is set.
			if (addToAccessoryList && accDoc.Type != DocumentType.Template)
			{
				// For an attachment, insertedSection is the last section imported. Null means no
				// section was created, and the file is listed without a section.
				if (insertedSection != null)
				{
					AccessoryFiles.AddFile(accDoc.fileName, insertedSection, accDoc.Type,
					                       insertedSection.Order, true);
				}
				else
				{
					AccessoryFiles.AddFile(accDoc.fileName, accDoc.Type, true);
				}
			}
		}

		/// <summary>
		/// Checks all Pages in the Document for any stationery
		/// </summary>
		/// <returns>True if any of the pages in the document have stationery, otherwise returns false</returns>
		public bool HasStationery()
		{
			for (int i = 0; i < PageCount; i++)
			{
				Page page = GetPage(i);
				if (page.GetPageGraphics(GraphicType.Stationery).Length > 0
				    || page.GetPageGraphics(GraphicType.EmailStationery).Length > 0
				    || page.GetPageGraphics(GraphicType.FaxStationery).Length > 0)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Check if the section (which may contain multiple pages) contains any stationery
		/// </summary>
		/// <param name="section"></param>
		/// <returns></returns>
		public bool HasStationery(Section section)
		{
			int pageCount = section.PageCount;
			for (int i = 0; i < pageCount; i++)
			{
				if (HasStationery(section.GetPage(i)))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Check if the current page being viewed has stationery or not
		/// </summary>
		/// <param name="page"></param>
		/// <returns></returns>
		public bool HasStationery(Page page)
		{
			if (page.GetPageGraphics(GraphicType.Stationery).Length > 0
			    || page.GetPageGraphics(GraphicType.EmailStationery).Length > 0
			    || page.GetPageGraphics(GraphicType.FaxStationery).Length > 0)
			{
				return true;
			}
			else { return false; }
		}

		/// <summary>
		///  
		/// </summary>
		/// <param name="stationeryDoc"></param>
		/// <param name="section"></param>
		public void ImportStationery(DocumentOriginal stationeryDoc, Section section)
		{
			ImportStationery(stationeryDoc, section, RenderOrderEnum.Default);
		}

		/// <summary>
		/// Removes all stationery graphics from this section of the document
		/// </summary>
		/// <param name="section">The section to remove all the stationery graphics from</param>
		public void RemoveStationery(Section section)
		{
			RemoveStationery(section, GraphicType.Stationery);
		}

		/// <summary>
		/// Removes all stationery graphics from this section of the document
		/// </summary>
		/// <param name="section">The section to remove all the stationery graphics from</param>
		/// <param name="type">The type of stationery to remove</param>
		public void RemoveStationery(Section section, GraphicType type)
		{
			ZDDocument.PageRow[] pages = null;
			// With a section, images still used on other pages are kept. With null, all pages are
			// processed without that check and every Stationery accessory entry is removed.
			if (section != null)
			{
				pages = section.SectionRow.GetPageRows();
				RemoveStationery(pages, true, false, type);
			}
			else
			{
				pages = (ZDDocument.PageRow[]) dsDocument.Page.Select();
				RemoveStationery(pages, false, false, type);
			}
		}

		/// <summary>
		///  
		/// </summary>
		/// <param name="page"></param>
		/// <param name="checkForImageDublication"></param>
		/// <param name="removeImageIds"></param>
		/// <returns></returns>
		public ArrayList RemoveStationery(ZDDocument.PageRow page, bool checkForImageDublication, bool removeImageIds)
		{
			return RemoveStationery(page, checkForImageDublication, removeImageIds, GraphicType.Stationery);
		}

		/// <summary>
		///  
		/// </summary>
		/// <param name="page"></param>
		/// <param name="checkForImageDublication"></param>
		/// <param name="removeImageIds"></param>
		/// <param name="type"></param>
		/// <returns></returns>
		public ArrayList RemoveStationery(ZDDocument.PageRow page, bool checkForImageDublication, bool removeImageIds, GraphicType type)
		{
			ArrayList imageIds = new ArrayList();
			// Graphics are walked from the end and removed as they match the type. Each distinct
			// image row they used is collected once.
			ZDDocument.PageGraphicRow[] pageGraphics = page.GetPageGraphicRows();

			//First Remove the stationary
			for (int i = pageGraphics.Length - 1; i >= 0; i--)
			{
				if (pageGraphics[i].Type == type.ToString())
				{
					if (!imageIds.Contains(pageGraphics[i].ImageRow))
					{
						imageIds.Add(pageGraphics[i].ImageRow);
					}

					dsDocument.PageGraphic.RemovePageGraphicRow(pageGraphics[i]);
				}
			}

			//Chekc any images are reference elsewhere
			if (checkForImageDublication)
			{
				// Images that a graphic of the same type on another page still uses are dropped
				// from the list, so shared images stay in the dataset. For the page itself, each
				// .zds accessory file of its section is removed from the accessory list once no
				// stationery graphic named after that file is left in the document.
				for (int i = 0; i < PageCount; i++)
				{
					Page p = GetPage(i);
					if (p.PageRow != page)
					{
						pageGraphics = p.PageRow.GetPageGraphicRows();
						for (int j = pageGraphics.Length - 1; j >= 0; j--)
						{
							if (pageGraphics[j].Type == type.ToString() && imageIds.Contains(pageGraphics[j].ImageRow))
							{
								imageIds.Remove(pageGraphics[j].ImageRow);
							}
						}
					}
					else if (p.Section != null && p.Section.File != null && p.Section.File.Length > 0)
					{
						const string ZF_EXTENSION = ".zds";
						ZDDocument.FileRow[] files = p.Section.File;
						for (int j = 0; j < files.Length; j++)
						{
							if (Path.GetExtension(files[j].File).ToLower() == ZF_EXTENSION &&
							    !StationeryExistInDoc(Path.GetFileNameWithoutExtension(files[j].File)))
							{
								if (files[j].File != null)
								{
									this.AccessoryFiles.RemoveFile(files[j].File);
								}
							}
						}
					}
				}
			}
			else
			{
				// Without the duplicate check every Stationery entry in the accessory list is
				// removed, whatever graphic type was taken off the page.
				AccessoryFiles.RemoveAll(DocumentType.Stationery);
			}

			//Depending on checkForImageDublication && removeImageIds, remove image ids
			if (removeImageIds)
			{
				// Image rows are deleted here only when removeImageIds is set; otherwise the
				// caller gets the list and decides.
				RemoveImageIds(imageIds);
			}

			//Return imageIds arraylist
			return imageIds;
		}

		/// <summary>
		///  
		/// </summary>
		public void ShuffleSectionOrders()
		{
			// Renumbers sections in their current order to 0..n-1 and sets each file row linked to
			// a section to that section's new order. E.g. orders 0, 2, 5 become 0, 1, 2, which
			// removes the gaps left by inserts and deletes.
			pageIndexCache.Clear();
			ZDDocument.SectionRow[] secRows = GetSectionRowsInOrder();
			for (int i = 0; i < secRows.Length; i++)
			{
				secRows[i].Order = i;

				// Go through all the files and fix up file orders accordingly
				foreach (ZDDocument.FileRow fileRow in dsDocument.File.Select())
				{
					if (fileRow.SectionRow == secRows[i])
					{
						fileRow.Offset = secRows[i].Order;
					}
				}
			}
		}

		///<summary>
		///
		///</summary>
		public int SectionCount
		{
			get { return GetSectionRowsInOrder().Length; }
		}

		///<summary>
		///
		///</summary>
		///<param name="sectionIndex"></param>
		///<returns></returns>
		public Section GetSection(int sectionIndex)
		{
			// sectionIndex is a position in the order-sorted list, not an Order value; an index
			// outside 0..SectionCount-1 throws.
			ZDDocument.SectionRow[] sortedSectionRows = GetSectionRowsInOrder();
			return new Section(this, sortedSectionRows[sectionIndex]);
		}

		///<summary>
		///
		///</summary>
		///<param name="sectionId"></param>
		///<returns></returns>
		public Section GetSectionById(long sectionId)
		{
			string filter = String.Format("{0} = {1}", dsDocument.Section.SectionIdColumn, sectionId);
			// An id with no matching row throws on rows[0].
			ZDDocument.SectionRow[] rows = (ZDDocument.SectionRow[]) dsDocument.Section.Select(filter);
			Section section = new Section(this, rows[0]);
			return section;
		}

		/// <summary>
		///  
		/// </summary>
		/// <param name="sourceSection"></param>
		/// <param name="destSection"></param>
		public void MoveSection(Section sourceSection, Section destSection)
		{
			try
			{
				// Swaps the order values of the two sections, along with the offsets of any files
				// pointing at either order, so file offsets follow their sections.
				int destOrder = destSection.SectionRow.Order;
				int sourceOrder = sourceSection.SectionRow.Order;

				// Go through Files and repoint orders
				foreach (ZDDocument.FileRow fileRow in dsDocument.File.Select())
				{
					if (fileRow.Offset == destOrder)
					{
						fileRow.Offset = sourceOrder;
					}
					else if (fileRow.Offset == sourceOrder)
					{
						fileRow.Offset = destOrder;
					}
				}

				// Switch orders back round
				destSection.SectionRow.Order = sourceOrder;
				sourceSection.SectionRow.Order = destOrder;
			}
			catch (Exception ex)
			{
				Logger.Log(LogLevels.Error, ex, "DocumentOriginal:MoveSection");

				// Data, cast and argument errors are logged and swallowed; any other exception is
				// rethrown after logging.
				if ((ex is DataException || ex is InvalidCastException || ex is ArgumentException))
				{
				}
				else
				{
					throw;
				}
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="section"></param>
		public void DeleteSection(Section section)
		{
			try
			{
				// The id is read while the row still exists, because it is needed after the delete
				// to dispose and drop the cached renderer.
				long key = section.SectionId;

				// Remove rows of FileRows
				if (section.Type != SectionType.Root)
				{
					// File rows of the root section are kept, so accessories listed against the
					// root stay listed.
					foreach (ZDDocument.FileRow fileRow in dsDocument.File.Select())
					{
						if (fileRow.SectionId == section.SectionId)
						{
							dsDocument.File.RemoveFileRow(fileRow);
						}
					}
				}

				// Delete all associated data with section (i.e. pages, pageGraphics, images)
				section.DeleteData();

				// Delete section
				section.SectionRow.Delete();
				// The remaining sections are renumbered so orders stay contiguous.
				ShuffleSectionOrders();

				if (pdfRendererCache.ContainsKey(key))
				{
					IDisposable theObject = pdfRendererCache[key] as IDisposable;
					if (theObject != null)
					{
						theObject.Dispose();
					}
					pdfRendererCache.Remove(key);
				}
			}
			catch (Exception ex)
			{
				Logger.Log(LogLevels.Error, ex, "DocumentOriginal:DeleteSection");

				if ((ex is DataException || ex is NotSupportedException || ex is ArgumentException))
				{
				}
				else
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Gets the pdfrenderobject that corresponds with a particular section
		/// </summary>
		/// <param name="section"></param>
		/// <returns></returns>
		public IPdfRenderer GetPdfRendererBySection(Section section)
		{
			IPdfRenderer foxitRenderer = null;
			try
			{
				long key = section.SectionId;

				// Renderers are created lazily from the first page's image data. When Init fails
				// nothing is cached, null is returned, and the next call tries again.
				if (!pdfRendererCache.ContainsKey(key))
				{
					IPdfRenderer newPdfRender = new FoxitPdf();
					if (newPdfRender.Init(section.GetPage(0).ImageData))
					{
						pdfRendererCache[key] = newPdfRender;
					}
				}
				foxitRenderer = (IPdfRenderer) pdfRendererCache[key];
			}
			catch (Exception ex)
			{
				Logger.Log(LogLevels.Error, ex, "DocumentOriginal.GetPdfRendererBySection: ");

				// Format, null-reference and argument errors are logged and give a null result.
				if ((ex is FormatException || ex is NullReferenceException || ex is ArgumentException))
				{
				}
				else
				{
					throw;
				}
			}
			return foxitRenderer;
		}

		/// <summary>
		///  
		/// </summary>
		/// <param name="sectionId"></param>
		/// <returns></returns>
		public ZDDocument.FileRow[] GetFilesBySectionId(long sectionId)
		{
			string filter = String.Format("{0} = {1}", dsDocument.File.SectionIdColumn, sectionId);
			ZDDocument.FileRow[] rows = (ZDDocument.FileRow[]) dsDocument.File.Select(filter);
			return rows;
		}

		///<summary>
		///
		///</summary>
		public int PageCount
		{
			get { return dsDocument.Page.Rows.Count; }
		}

		///<summary>
		///
		///</summary>
		public Page GetPageById(long pageId)
		{
			Page page = null;
			// Page objects are cached by page id and reused on later calls; an unknown id throws
			// on rows[0].
			if (pageCache.ContainsKey(pageId))
			{
				page = (Page) pageCache[pageId];
			}
			else
			{
				string filter = String.Format("{0} = {1}", dsDocument.Page.PageIdColumn, pageId);
				ZDDocument.PageRow[] rows = (ZDDocument.PageRow[]) dsDocument.Page.Select(filter);
				page = new Page(this, rows[0]);
				pageCache.Add(pageId, page);
			}
			return page;
		}

		/// <summary>
		/// Temporary solution for fetching Page for a given Page Index in Document.GetPageBookmarkXml functionality.
		/// </summary>
		/// <param name="pageIndex">Page Index in Document</param>
		/// <returns>Page object or null</returns>
		public Page GetPage(int pageIndex)
		{
			int currentPageIndex = -1;
			try
			{
				// Cached by zero-based position across all sections; the cache is cleared by
				// Save(true), Dispose and whenever section orders are renumbered.
				if (pageIndexCache.ContainsKey(pageIndex))
				{
					return (Page) pageIndexCache[pageIndex];
				}

				//Loop through all the sections and pages until found the matching one
				for (int i = 0; i < SectionCount; i++)
				{
					Section section = GetSection(i);
					int sectionPageCount = section.PageCount;
					for (int j = 0; j < sectionPageCount; j++)
					{
						currentPageIndex++;
						// Positions run through sections in order, then through the pages of each.
						// An index past the last page returns null.
						if (currentPageIndex == pageIndex)
						{
							//Found the page that matches the current page index
							//return the page
							Page page = section.GetPage(j);
							pageIndexCache.Add(pageIndex, page);
							return page;
						}
					}
				}
			}
			catch (Exception er)
			{
				Logger.Log(LogLevels.Error, er, "DocumentOriginal:GetPage");
				throw;
			}
			return null;
		}

		/// <summary>
		///  
		/// </summary>
		/// <param name="page"></param>
		/// <returns></returns>
		public int GetIndexFromPage(Page page)
		{
			//Keep track of the page number;
			bool pageFound = false;
			// The result is the zero-based position across all sections in order. A null page, or
			// a null reference while walking, gives -1.
			int pageNumber = -1;

			//If page is null we return immediately.
			if (page == null)
			{
				Logger.Log(LogLevels.Error, "DocumentOriginal:GetIndexFromPage(): page is null");
				return pageNumber;
			}

			try
			{
				for (int i = 0; i < SectionCount && !pageFound; i++)
				{
					Section section = GetSection(i);
					int sectionPageCount = section.PageCount;
					for (int j = 0; j < sectionPageCount; j++)
					{
						pageNumber++;

						Page p = section.GetPage(j);
						if (page.PageId == p.PageId)
						{
							//Found the page that matches the current page we break out.
							pageFound = true;
							break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log(LogLevels.Error, ex, "DocumentOriginal:GetIndexFromPage");
				if (ex is NullReferenceException)
				{
					return -1;
				}
				throw ex;
			}
			return pageNumber;
		}

		/// <summary>
		///  
		/// </summary>
		/// <param name="newFileName"></param>
		public void Rename(string newFileName)
		{
			if (newFileName == FileName)
			{
				return;
			}

			string oldFile = FileName;
			string oldName = OriginalName;
			try
			{
				// The file is moved first, and fileName points at it before Name is set. The Name
				// and OriginalName setters each call Save and must write to the new path.
				File.Move(oldFile, newFileName);
				fileName = newFileName;
				Name = Path.GetFileNameWithoutExtension(newFileName);
				OriginalName = Name;
			}
			catch (Exception ex)
			{
				// Restore old values
				FileName = oldFile;
				// FileName is restored before Name so the Save inside the setter writes to the old
				// path. The error is logged, then wrapped in an ApplicationException.
				Name = Path.GetFileNameWithoutExtension(FileName);
				OriginalName = oldName;

				Logger.Log(LogLevels.Error, ex,
				           "DocumentOriginal.Rename() Error while renaming document: " + newFileName);
				throw new ApplicationException("DocumentOriginal.Rename() Error while renaming document: ", ex);
			}
		}

		/// <summary>
		/// Load all images of a section to get the exact page count, need to get rid of this sooner
		/// or later since it will slow down the performance a lot
		/// </summary>
		public void FixupPdfPages()
		{
			try
			{
				if (PdfRenderer.Enabled)
				{
					for (int i = 0; i < SectionCount; i++)
					{
						Section section = GetSection(i);
						// Only PDF sections holding a single page row are expanded. E.g. a
						// five-page PDF stored with one row gains rows with orders 1 to 4, all
						// pointing at the first row's image.
						if (section.Type == SectionType.PDF && section.PageCount == 1)
						{
							IPdfRenderer pdf = GetPdfRendererBySection(section);
							if (pdf != null)
							{
								int pageCount = pdf.PageCount;
								if (pageCount > 1)
								{
									ZDDocument.PageRow template = section.GetPage(0).PageRow;
									for (int j = 1; j < pageCount; j++)
									{
										ZDDocument.PageRow row = dsDocument.Page.NewPageRow();
										row.ImageId = template.ImageId;
										row.Order = j;
										row.SectionId = section.SectionId;
										dsDocument.Page.AddPageRow(row);
									}
								}
							}
						}
					}
				}
			}
				// No need to check for FoxitInitializationException, since this mainly occures in documentview
			catch (Exception ex)
			{
				Logger.Log(LogLevels.Error, ex,
				           "Exception thrown while fixing up PDF pages."
					);
				// These exceptions are swallowed, and the affected sections keep their single page
				// row.
				if (ex is DataException || ex is ArgumentException || ex is NullReferenceException ||
				    ex is InvalidCastException)
				{
					// Supress exceptions for now - we will fall back to using first page of image only when processing
				}
				else
				{
					throw;
				}
			}
		}

		/// <summary>
		///  
		/// </summary>
		public void Save()
		{
			try
			{
				// Writes only when the document is not flagged deleted, has a file name and has
				// pending changes; changes are accepted before the XML is written. A new in-memory
				// document with no file name is never written here.
				if (!IsDeleted && FileName != string.Empty && dsDocument != null && dsDocument.HasChanges())
				{
					dsDocument.AcceptChanges();
					dsDocument.WriteXml(FileName);
				}
			}
			catch (Exception e)
			{
				if (e is IOException)
				{
					Logger.Log(LogLevels.Error, "Error saving document : " + fileName + " " + e.Message);
				}
				else if (e is SecurityException || e is UnauthorizedAccessException || e is DataException)
				{
					throw new ApplicationException(string.Format(Translator.GetTranslatedString("errormsg.savedoc"),
					                                             FileName, e.Message));
				}
				else
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Saves the document to file and clears out the page caches
		/// so all page data is reloaded from the dataset.
		/// </summary>
		public void Save(bool clearPageCache)
		{
			if (clearPageCache)
			{
				// Both page caches are emptied so Page objects are rebuilt from the dataset on the
				// next lookup.
				pageCache.Clear();
				pageIndexCache.Clear();
			}
			Save();
		}

		/// <summary>
		/// check if a document contain stationaru applied to a particular section not root
		/// </summary>
		/// <returns></returns>
		public bool LicenceToSaveAsTemplate()
		{
			for (int i = 0; i < this.AccessoryFiles.Count; i++)
			{
				AccessoryFile file = this.AccessoryFiles.GetAccessoryFile(i);
				// Returns false as soon as any stationery accessory has an offset other than 0.
				if (file.Type == DocumentType.Stationery && file.Offset != 0)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		///  
		/// </summary>
		/// <param name="file"></param>
		/// <param name="docType"></param>
		/// <returns></returns>
		public bool SaveAs(string file, DocumentType docType)
		{
			// Saving to a different path (compared case-insensitively) writes a copy, reloads it
			// as newDoc and adjusts that copy; this instance keeps its own FileName and Type. The
			// same path, or a document flagged deleted, takes the else branch and retargets this
			// instance.
			if (!IsDeleted && string.Compare(FileName, file, true) != 0)
			{
				string rootSectionName = string.Empty;
				// If this has just one section and the doc type is attachment
				// make sure we rename the section name to the file name
				if (SectionCount == 1 && docType == DocumentType.Attachment)
				{
					// With a single section saved as an attachment, the section takes the target
					// file's name only in the written copy. Its old name is restored below.
					rootSectionName = this.GetSection(0).Name;
					string fileName = System.IO.Path.GetFileNameWithoutExtension(file);
					this.GetSection(0).Name = fileName;
				}
				dsDocument.AcceptChanges();
				dsDocument.WriteXml(file);
				DocumentOriginal newDoc = new DocumentOriginal(file);

				newDoc.Type = docType;

				newDoc.FileName = file;
				// The Name setter saves newDoc, which also writes the Type set above into the
				// file.
				newDoc.Name = System.IO.Path.GetFileNameWithoutExtension(file);

				//Restore the orginal root section name
				if (SectionCount == 1 && docType == DocumentType.Attachment)
				{
					this.GetSection(0).Name = rootSectionName;
					this.dsDocument.AcceptChanges();
				}

				if (DocumentType.Template == docType)
				{
					// The template is built fresh. It carries the accessory list, delivery info,
					// fax options, name and class type, but none of the saved document's sections,
					// pages or fields. It has no file name, so the Save calls inside its setters
					// write nothing. The file is written by WriteXml below, over the copy written
					// above.
					DocumentOriginal newTemplate = new DocumentOriginal(Translator.GetTranslatedString("info.defaultdoctemplatename"), DocumentType.Template);

					// Add Accessory Files
					bool promptDone = false;
					for (int i = 0; i < newDoc.AccessoryFiles.Count; i++)
					{
						AccessoryFile accFile = newDoc.AccessoryFiles.GetAccessoryFile(i);
						// Stationery tied to a section other than order 0 is left out of the
						// template. LicenceToSaveAsTemplate reports the same condition.
						if (accFile.Type == DocumentType.Stationery && accFile.Offset != 0)
						{
							if (promptDone == false)
							{
								Logger.Log(LogLevels.Info, "DocumentOriginal.SaveAs(): The user accepted to save the document as template knowing that stationery files have been applied to section other that the root section");
								promptDone = true;
							}
							continue;
						}
						newTemplate.AccessoryFiles.AddFile(accFile.FilePath, null, accFile.Type, accFile.Offset,
														   accFile.Applied);
					}

					//Add Field data
					newTemplate.DeliveryInfo.BodyText = newDoc.DeliveryInfo.BodyText;
					newTemplate.DeliveryInfo.EmailBcc = newDoc.DeliveryInfo.EmailBcc;
					newTemplate.DeliveryInfo.EmailCc = newDoc.DeliveryInfo.EmailCc;
					newTemplate.DeliveryInfo.EmailTo = newDoc.DeliveryInfo.EmailTo;
					newTemplate.DeliveryInfo.FaxNumber = newDoc.DeliveryInfo.FaxNumber;
					newTemplate.DeliveryInfo.Subject = newDoc.DeliveryInfo.Subject;
					newTemplate.PrinterName = newDoc.PrinterName;
					newTemplate.DeliveryInfo.Publish = newDoc.DeliveryInfo.Publish;
					newTemplate.DeliveryInfo.EmailFrom = newDoc.DeliveryInfo.EmailFrom;
					newTemplate.DeliveryInfo.EmailFormat = newDoc.DeliveryInfo.EmailFormat;
					newTemplate.DeliveryOption = newDoc.DeliveryOption;
					newTemplate.Name = newDoc.Name;
					newTemplate.OriginalName = newDoc.OriginalName;
					newTemplate.ClassType = newDoc.ClassType;

					//Add Fax Options data
					newTemplate.FaxOptions.ChargeCode = newDoc.FaxOptions.ChargeCode;
					newTemplate.FaxOptions.Coversheet = newDoc.FaxOptions.Coversheet;
					newTemplate.FaxOptions.From = newDoc.FaxOptions.From;
					newTemplate.FaxOptions.HoldForPreview = newDoc.FaxOptions.HoldForPreview;
					newTemplate.FaxOptions.Letterhead = newDoc.FaxOptions.Letterhead;
					newTemplate.FaxOptions.Priority = newDoc.FaxOptions.Priority;
					newTemplate.FaxOptions.Resolution = newDoc.FaxOptions.Resolution;

					newTemplate.dsDocument.Section.AcceptChanges();
					newTemplate.dsDocument.WriteXml(file);
					newTemplate.Save();
				}
				else if (DocumentType.Stationery == docType)
				{
					//Remove extra sections and pages then Save
					int index = newDoc.SectionCount - 1;
					// Non-root sections are deleted until one section remains. index walks down
					// from the last position and wraps to the top when it drops below zero,
					// because each delete renumbers orders and the root can sit at any position.
					while (newDoc.SectionCount > 1)
					{
						if (index < 0)
						{
							index = newDoc.SectionCount - 1;
						}
						Section section = newDoc.GetSection(index);
						if (section.Type != SectionType.Root)
						{
							//delete the section
							newDoc.DeleteSection(section);
							newDoc.dsDocument.Section.AcceptChanges();
						}
						index--;
					}

					//remove extra pages
					Section rootSection = newDoc.RootSection;
					// A document without a Root-typed section keeps its first remaining section
					// instead.
					if (newDoc.RootSection == null)
					{
						rootSection = newDoc.GetSection(0);
					}
					int numPages = rootSection.PageCount;
					// Every page after the first is deleted. Position 1 is taken each time because
					// the list shifts after each delete; e.g. four pages mean three deletes.
					for (int i = numPages; i > 1; i--)
					{
						rootSection.DeletePage(rootSection.GetPage(1));
					}
					newDoc.Save();
				}
			}
			else
			{
				FileName = file;
				Type = docType;
				dsDocument.AcceptChanges();
				dsDocument.WriteXml(file);
			}
			return true;
		}

		/// <summary>
		/// As this only re-populates the renderer using the initial image, there won't be 
		/// any need to populate the other page images.
		/// </summary>
		/// <param name="section"></param>
		public void UpdatePdfRenderCache(Section section)
		{
			if (section == null || section.PageCount == 0)
			{
				return;
			}

			Logger.Log(LogLevels.Error, string.Format("UPCache: SectionID={0} ", section.SectionId));

			// Any cached renderer for the section is dropped and a new one is built from the first
			// page's image data. When Init fails the section is left without a cached renderer.
			if (pdfRendererCache.ContainsKey(section.SectionId))
			{
				pdfRendererCache.Remove(section.SectionId);
			}
			IPdfRenderer newPdf = new FoxitPdf();
			if (newPdf.Init(section.GetPage(0).ImageData))
			{
				pdfRendererCache[section.SectionId] = newPdf;
			}
		}

		/// <summary>
		/// Sets a default recipient name and organisation
		/// based on email or fax addresses
		/// </summary>		
		public void SetDefaultRecipientNameAndOrganisation()
		{
			// Only set Name and Organization if they haven't already been set!
			if (this.Fields.GetField("Organization") == null && this.Fields.GetField("Name") == null)
			{
				// Runs only when neither Name nor Organization exists yet. Argument and
				// null-reference errors during lookup are swallowed.
				try
				{
					// Based on the delivery options find the email or fax address to try and resolve organisation and name
					if (this.DeliveryInfo.ContainsEmailRecipients)
					{
						// The first address comes from To, then Cc, then Bcc. If all are empty, an
						// empty string is passed and Name and Organization are added empty.
						string firstTo = string.Empty;

						if (DeliveryInfo.GetEmailTo().Length > 0)
						{
							firstTo = DeliveryInfo.GetEmailTo()[0];
						}
						else if (DeliveryInfo.GetEmailCc().Length > 0)
						{
							firstTo = DeliveryInfo.GetEmailCc()[0];
						}
						else if (DeliveryInfo.GetEmailBcc().Length > 0)
						{
							firstTo = DeliveryInfo.GetEmailBcc()[0];
						}

						// Get the Name and Organization
						List<string> nameOrganization = GetCompanyFromAddress(firstTo, true);
						this.Fields.AddField("Name", nameOrganization[0], false, DynamicsFieldType.STRING, false);
						this.Fields.AddField("Organization", nameOrganization[1], false, DynamicsFieldType.STRING, false);
					}
					else if (this.DeliveryInfo.ContainsFaxRecipients)
					{
						// Only the first of several ';'-separated fax numbers is used.
						string formattedAddress = DeliveryInfo.FaxNumber.Split(';')[0];

						// Get the Name and Organization
						List<string> nameOrganization = GetCompanyFromAddress(formattedAddress, false);
						this.Fields.AddField("Name", nameOrganization[0], false, DynamicsFieldType.STRING, false);
						this.Fields.AddField("Organization", nameOrganization[1], false, DynamicsFieldType.STRING, false);
					}
				}
				catch (ArgumentException)
				{
					// Pretect every thing
				}
				catch (NullReferenceException)
				{
					// Pretect every thing
				}
			}
		}

		/// <summary>
		/// Sets the approperate delivery info based on delivery option set.
		/// </summary>
		public void SetAddressing()
		{
			//Chekc how the user want to send the document
			if (DeliveryOption.Count > 0)
			{
				bool shouldClearEmail = true;
				bool shouldClearFax = true;
				bool shouldClearPrint = true;

				// The loop stops at the first option whose channel has a value, and only the
				// channels that option keeps are spared; every other channel is cleared. E.g.
				// options email and fax with email recipients present clear the fax number even
				// when one is set.
				foreach (DeliveryType deliveryOption in DeliveryOption)
				{
					if (deliveryOption == DeliveryType.email && this.DeliveryInfo.ContainsEmailRecipients)
					{
						shouldClearEmail = false;
						break;
					}
					else if (deliveryOption == DeliveryType.fax && this.DeliveryInfo.ContainsFaxRecipients)
					{
						shouldClearFax = false;
						break;
					}
					else if (deliveryOption == DeliveryType.print && !string.IsNullOrEmpty(this.PrinterName))
					{
						shouldClearPrint = false;
						break;
					}
					else if (deliveryOption == DeliveryType.emailandfax && this.DeliveryInfo.ContainsRecipients)
					{
						shouldClearEmail = false;
						shouldClearFax = false;
						break;
					}
					else if (deliveryOption == DeliveryType.emailandprint)
					{
						// emailandprint keeps both channels when either one has a value;
						// faxandprint below works the same way.
						if (this.DeliveryInfo.ContainsEmailRecipients || !string.IsNullOrEmpty(this.PrinterName))
						{
							shouldClearEmail = false;
							shouldClearPrint = false;
							break;
						}
					}
					else if (deliveryOption == DeliveryType.faxandprint)
					{
						if (this.DeliveryInfo.ContainsFaxRecipients || !string.IsNullOrEmpty(this.PrinterName))
						{
							shouldClearPrint = false;
							shouldClearFax = false;
							break;
						}
					}
					else if (deliveryOption == DeliveryType.emailandfaxandprint)
					{
						// emailandfaxandprint keeps all three channels without checking for
						// values.
						shouldClearPrint = false;
						shouldClearFax = false;
						shouldClearEmail = false;
						break;
					}
				}

				//Check if need to clear out the Email Content
				if (shouldClearEmail)
				{
					this.DeliveryInfo.EmailTo = string.Empty;
					this.DeliveryInfo.EmailCc = string.Empty;
					this.DeliveryInfo.EmailBcc = string.Empty;
				}

				//Check if need to clear out the Fax Content
				if (shouldClearFax)
				{
					this.DeliveryInfo.FaxNumber = string.Empty;
				}

				//Check if need to clear out the printer name
				if (shouldClearPrint)
				{
					this.PrinterName = string.Empty;
				}
			}
		}
		#endregion

		#region Protected Methods

		/// <summary>
		/// Reads the version stored in a document file without loading the whole document.
		/// </summary>
		/// <param name="file">The document file to read the version from</param>
		/// <returns>The version of the document file</returns>
		protected double GetFileVersion(string file)
		{
			try
			{
				using (XmlTextReader reader = new XmlTextReader(file))
				{
					// DTDs are ignored and no resolver is set, so reading the header never fetches
					// external entities.
					reader.DtdProcessing = DtdProcessing.Ignore;
					reader.XmlResolver = null;
					reader.WhitespaceHandling = WhitespaceHandling.None;
					bool inDocumentSet = false;
					bool inDocument = false;
					bool inVersion = false;
					while (reader.Read())
					{
						switch (reader.NodeType)
						{
							case XmlNodeType.Element:
								if (reader.Name == "ZDDocument")
								{
									inDocumentSet = true;
								}
								else if (reader.Name == "Document")
								{
									inDocument = true;
								}
								else if (reader.Name == "Version")
								{
									inVersion = true;
								}
								break;
							case XmlNodeType.EndElement:
								// An end tag at depth 0 or 1 means the Document element closed
								// without a Version text node. Such a file counts as version 1,
								// which passes the check in Load.
								if (reader.Depth < 2)
								{
									return 1d;
								}
								break;
							case XmlNodeType.Text:
								if (inVersion && inDocument && inDocumentSet)
								{
									return VersionInfo.ToDoubleUK(reader.Value);
								}
								break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Log(LogLevels.Error, ex, "Exception thrown reading file version");
				if (ex is IOException || ex is InvalidOperationException || ex is FormatException ||
				    ex is WebException || ex is XmlException)
				{
				}
				else
				{
					throw;
				}
			}
			// Reached when the file ends early or one of the listed exceptions was caught. The
			// current format version is assumed, so an unreadable header does not block Load by
			// itself; ReadXml then decides.
			return VersionInfo.ToDoubleUK(DocumentFileVersion);
		}

		#endregion

		#region Import Pages

		/// <summary>
		/// Copies a document row's values into a second document row,
		/// leaving out the row ID column
		/// </summary>
		/// <param name="sourceRow">Row to copy from</param>
		/// <param name="destinationRow">Row to copy to</param>
		/// <param name="primaryIdColumn">Column index of row ID</param>
		private static void CopyRow(DataRow sourceRow, DataRow destinationRow, int primaryIdColumn)
		{
			for (int i = 0; i < sourceRow.ItemArray.Length; i++)
			{
				// Copies every column except primaryIdColumn by position, so both rows need the
				// same column layout. Passing -1 copies nothing.
				if (primaryIdColumn != -1 && i != primaryIdColumn)
				{
					destinationRow[i] = sourceRow[i];
				}
			}
		}

		/// <summary>
		///  
		/// </summary>
		/// <param name="attachDoc"></param>
		/// <param name="parentSection"></param>
		/// <param name="insertBeforeParent"></param>
		/// <returns></returns>
		private Section ImportAttachment(DocumentOriginal attachDoc, Section parentSection, bool insertBeforeParent)
		{
			int sectionOrder = dsDocument.Section.Rows.Count;
			if (parentSection != null)
			{
				if (insertBeforeParent)
				{
					sectionOrder = parentSection.Order;
				}
				else
				{
					sectionOrder = parentSection.Order + 1;
				}
			}

			Section section = null;
			// Each source section goes in at the next order after the previous one, so sections
			// keep their source order. The last imported section is returned, or null when
			// attachDoc has no sections.
			for (int i = 0; i < attachDoc.SectionCount; i++)
			{
				Section sec = attachDoc.GetSection(i);
				section = ImportSection(sec.SectionRow, sectionOrder);
				sectionOrder++;
				ShuffleSectionOrders();
			}

			return section;
		}

		/// <summary>
		///  
		/// </summary>
		/// <param name="secRow"></param>
		/// <param name="sectionOrder"></param>
		/// <returns></returns>
		private Section ImportSection(ZDDocument.SectionRow secRow, int sectionOrder)
		{
			IncrementSectionOrders(sectionOrder, 1);

			ZDDocument.SectionRow sectionRow = dsDocument.Section.NewSectionRow();
			CopyRow(secRow, sectionRow, dsDocument.Section.SectionIdColumn.Ordinal);
			// Imported sections become PDF or Attachment sections, so a source root section never
			// becomes a second root here.
			if (secRow.Type == SectionType.PDF.ToString())
			{
				sectionRow.Type = DocumentType.PDF.ToString();
			}
			else
			{
				sectionRow.Type = DocumentType.Attachment.ToString();
			}
			sectionRow.Order = sectionOrder;
			dsDocument.Section.AddSectionRow(sectionRow);

			ZDDocument.PageRow[] pageRows = secRow.GetPageRows();
			foreach (ZDDocument.PageRow pageRow in pageRows)
			{
				ImportPage(pageRow, sectionRow);
			}
			return new Section(this, sectionRow);
		}

		/// <summary>
		///  
		/// </summary>
		/// <param name="sectionOrder"></param>
		/// <param name="increment"></param>
		private void IncrementSectionOrders(int sectionOrder, int increment)
		{
			//Go through all the sections and increment all orders equal to and after sectionOrder
			foreach (ZDDocument.SectionRow secRow in dsDocument.Section.Select())
			{
				// Every section order and file offset at or after sectionOrder moves up by
				// increment, freeing that order for a new section. E.g. inserting at 1 with
				// sections 0, 1, 2 shifts them to 0, 2, 3.
				if (secRow.Order >= sectionOrder)
				{
					secRow.Order += increment;
				}
			}

			//Go through all the files and increment all orders equal to and after sectionOrder
			foreach (ZDDocument.FileRow fileRow in dsDocument.File.Select())
			{
				if (fileRow.Offset >= sectionOrder)
				{
					fileRow.Offset += increment;
				}
			}
		}

		/// <summary>
		///  
		/// </summary>
		/// <param name="pageRow"></param>
		/// <param name="secRow"></param>
		private void ImportPage(ZDDocument.PageRow pageRow, ZDDocument.SectionRow secRow)
		{
			ZDDocument.ImageRow imgRow = null;
			if (pageRow.ImageRow != null)
			{
				imgRow = ImportImage(pageRow.ImageRow);
			}

			ZDDocument.PageRow newPageRow = dsDocument.Page.NewPageRow();
			CopyRow(pageRow, newPageRow, dsDocument.Page.PageIdColumn.Ordinal);
			// The page is appended after the pages already in the target section, and its image is
			// copied into a new image row.
			newPageRow.Order = secRow.GetPageRows().Length;
			newPageRow.SectionRow = secRow;
			newPageRow.ImageRow = imgRow;
			dsDocument.Page.AddPageRow(newPageRow);

			ZDDocument.PageGraphicRow[] pgRows = pageRow.GetPageGraphicRows();
			foreach (ZDDocument.PageGraphicRow pgRow in pgRows)
			{
				ImportPageGraphic(pgRow, newPageRow);
			}
		}

		/// <summary>
		///  
		/// </summary>
		/// <param name="pgRow"></param>
		/// <param name="newPageRow"></param>
		/// <returns></returns>
		private ZDDocument.PageGraphicRow ImportPageGraphic(ZDDocument.PageGraphicRow pgRow, ZDDocument.PageRow newPageRow)
		{
			ZDDocument.ImageRow imgRow = null;
			if (pgRow.ImageRow != null)
			{
				imgRow = ImportImage(pgRow.ImageRow);
			}

			ZDDocument.PageGraphicRow pageRow = dsDocument.PageGraphic.NewPageGraphicRow();
			CopyRow(pgRow, pageRow, dsDocument.PageGraphic.PageGraphicIdColumn.Ordinal);
			pageRow.PageRow = newPageRow;
			pageRow.ImageRow = imgRow;
			dsDocument.PageGraphic.AddPageGraphicRow(pageRow);
			return pageRow;
		}

		/// <summary>
		///  
		/// </summary>
		/// <param name="imageRow"></param>
		/// <returns></returns>
		private ZDDocument.ImageRow ImportImage(ZDDocument.ImageRow imageRow)
		{
			ZDImage zdImg = new ZDImage(this, imageRow.ImageData, (ImageType) Enum.Parse(typeof (ImageType), imageRow.Type));
			return zdImg.ImageRow;
		}

		/// <summary>
		///  
		/// </summary>
		/// <param name="imageRow"></param>
		/// <param name="pages"></param>
		/// <param name="stationeryName"></param>
		/// <param name="type"></param>
		/// <param name="renderOrder"></param>
		private void ImportImageRowAsStationery(ZDDocument.ImageRow imageRow, ZDDocument.PageRow[] pages, string stationeryName,
			GraphicType type, int renderOrder)
		{
			if (imageRow != null && imageRow.ImageData != null && pages != null && pages.Length > 0)
			{
				// One new image row is created and shared by the graphics added to every page.
				ZDImage newZdImg = new ZDImage(this, imageRow.ImageData,
				                               (ImageType) Enum.Parse(typeof (ImageType), imageRow.Type, true));
				dsDocument.Image.AcceptChanges();
				foreach (ZDDocument.PageRow page in pages)
				{
					ZDDocument.PageGraphicRow pgRow = dsDocument.PageGraphic.NewPageGraphicRow();
					pgRow.Name = stationeryName;
					pgRow.Type = type.ToString();
					pgRow.PageRow = page;
					pgRow.ImageRow = newZdImg.ImageRow;
					pgRow.RenderOrder = renderOrder;

					dsDocument.PageGraphic.AddPageGraphicRow(pgRow);
				}
			}
		}

		/// <summary>
		///  
		/// </summary>
		/// <param name="pages"></param>
		/// <param name="checkForImageDublication"></param>
		/// <param name="removeImageIds"></param>
		/// <param name="type"></param>
		private void RemoveStationery(ZDDocument.PageRow[] pages, bool checkForImageDublication, bool removeImageIds,
			GraphicType type)
		{
			ArrayList finalImageIds = new ArrayList();
			foreach (ZDDocument.PageRow page in pages)
			{
				ArrayList imageIds = new ArrayList();
				// Per-page image lists are merged without duplicates and deleted once at the end.
				// E.g. an image shared by two pages of a section is kept on the first page's pass,
				// because the second page still uses it. It is collected on the second pass, once
				// the first page's graphic is gone.
				imageIds = RemoveStationery(page, checkForImageDublication, removeImageIds, type);
				for (int i = 0; i < imageIds.Count; i++)
				{
					if (!finalImageIds.Contains(imageIds[i]))
					{
						finalImageIds.Add(imageIds[i]);
					}
				}
			}
			RemoveImageIds(finalImageIds);
		}

		/// <summary>
		///  
		/// </summary>
		/// <param name="imageIds"></param>
		private void RemoveImageIds(ArrayList imageIds)
		{
			for (int i = 0; i < imageIds.Count; i++)
			{
				dsDocument.Image.RemoveImageRow((ZDDocument.ImageRow) imageIds[i]);
			}
		}

		/// <summary>
		///  
		/// </summary>
		/// <param name="templateDoc"></param>
		/// <param name="addToAccessoryList"></param>
		/// <param name="enableUI"></param>
		private void ApplyTemplate(DocumentOriginal templateDoc, bool addToAccessoryList, bool enableUI)
		{
			//apply accessory files
			for (int i = templateDoc.AccessoryFiles.Count - 1; i >= 0; i--)
			{
				// Accessories are walked from last to first. Each one placed after the root
				// section lands directly behind it, so the template's listing order is kept. E.g.
				// with the root at order 0 and entries A then B, B first takes order 1; A then
				// takes order 1 and pushes B to 2.
				AccessoryFile file = templateDoc.AccessoryFiles.GetAccessoryFile(i);
				if (file.Type == DocumentType.PDF)
				{
					string filePath = file.FilePath;
					if (File.Exists(filePath) == false)
					{
						//If template stored in a remote location and supporting resources are placed within the same root folder it might help
						// find it
						filePath = Path.Combine(Path.GetDirectoryName(templateDoc.FileName), Path.GetFileName(filePath));
						// The fallback looks for the same file name in the template's own folder.
						// When that is also missing the entry is skipped; enableUI only decides
						// whether ApplyTemplateError is raised first.
						if (File.Exists(filePath) == false)
						{
							if (!enableUI)
							{
								continue;
							}
							StaticEvents.ApplyTemplateError(templateDoc.Name, this.Name, String.Format(Translator.GetTranslatedString("errormsg.cannotfindaccessory"), file.FilePath));
							continue;
						}
					}
					// A negative Offset places the PDF before the root section instead of after
					// it. PDFs added here are never put on the accessory list.
					bool insertBefore = file.Offset < 0;
					AddRawPDF(filePath, RootSection, insertBefore, Document.IsPdfEncrypted(filePath), "",
					          RenderOrderEnum.Default);
				}
				else if (file.Type != DocumentType.Stationery)
				{
					string filePath = file.FilePath;
					if (File.Exists(filePath) == false)
					{
						//If template stored in a remote location and supporting resources are placed within the same root folder it might help
						// find it
						filePath = Path.Combine(Path.GetDirectoryName(templateDoc.FileName), Path.GetFileName(filePath));
						if (File.Exists(filePath) == false)
						{
							if (!enableUI)
							{
								continue;
							}
							StaticEvents.ApplyTemplateError(templateDoc.Name, this.Name, String.Format(Translator.GetTranslatedString("errormsg.cannotfindaccessory"), file.FilePath));
							continue;
						}
					}
					bool insertBefore = file.Offset < 0;
					ApplyAccessory(filePath, RootSection, insertBefore, addToAccessoryList, RenderOrderEnum.Default);
				}
			}
			// Stationery is applied in a second pass, after every attachment and PDF section has
			// been inserted, so an accessory's Offset is matched against the final section orders.
			// Stationery with a PDF extension is skipped here.
			for (int i = templateDoc.AccessoryFiles.Count - 1; i >= 0; i--)
			{
				AccessoryFile file = templateDoc.AccessoryFiles.GetAccessoryFile(i);
				if (file.Type == DocumentType.Stationery)
				{
					string filePath = file.FilePath;
					DocumentType docType = ZDFileInfo.GetDocumentTypeFromExtension(Path.GetExtension(filePath));
					if (docType != DocumentType.PDF)
					{
						if (File.Exists(filePath) == false)
						{
							//If template stored in a remote location and supporting resources are placed within the same root folder it might help
							// find it
							filePath = Path.Combine(Path.GetDirectoryName(templateDoc.FileName), Path.GetFileName(filePath));
							if (File.Exists(filePath) == false)
							{
								if (!enableUI)
								{
									continue;
								}
								StaticEvents.ApplyTemplateError(templateDoc.Name, this.Name, String.Format(Translator.GetTranslatedString("errormsg.cannotfindaccessory"), file.FilePath));
								continue;
							}
						}

						//Go through all of the sections to find the sectionrow we want to apply the stationery to
						Section section = RootSection;
						// The first section whose Order equals the accessory Offset receives the
						// stationery. With no match the root section is used; when that is null
						// the stationery goes onto every page.
						foreach (ZDDocument.SectionRow sectionRow in this.ZDDocument.Section.Select())
						{
							if (sectionRow.Order == file.Offset)
							{
								section = new Section(this, sectionRow);
								break;
							}
						}

						ApplyAccessory(filePath, section, false, addToAccessoryList,
						               RenderOrderEnum.Default);
					}
				}
			}
			//apply deliver info
			if (FieldCount > 0)
			{
				//Set Delivery info after replacing dynamic fields int the template
				DeliveryInfo.SetDeliveryInfo(templateDoc.DeliveryInfo, this.Fields, true);
			}
			else
			{
				//Set Delivery info as is
				DeliveryInfo.SetDeliveryInfo(templateDoc.DeliveryInfo, true);
			}

			//apply fax options
			this.FaxOptions.Coversheet = templateDoc.FaxOptions.Coversheet;
			// Fax options are copied from the template field by field and replace this document's
			// values, including with empty ones.
			this.FaxOptions.ChargeCode = templateDoc.FaxOptions.ChargeCode;
			this.FaxOptions.From = templateDoc.FaxOptions.From;
			this.FaxOptions.HoldForPreview = templateDoc.FaxOptions.HoldForPreview;
			this.FaxOptions.Letterhead = templateDoc.FaxOptions.Letterhead;
			this.FaxOptions.Priority = templateDoc.FaxOptions.Priority;
			this.FaxOptions.Resolution = templateDoc.FaxOptions.Resolution;

			string newClassType = templateDoc.ClassType;
			// Dynamic fields in the template's class type are replaced with this document's field
			// values. An empty result is ignored by the ClassType setter and leaves the old value.
			Document.ReplaceDynamicFields(ref newClassType, Fields);
			ClassType = newClassType;
		}

		/// <summary>
		/// Retrieves all SectionRows in order
		/// </summary>
		/// <returns>an array of ZDDocument.SectionRows</returns>
		private ZDDocument.SectionRow[] GetSectionRowsInOrder()
		{
			string sort = String.Format("{0} ASC", dsDocument.Section.OrderColumn.ToString());
			return (ZDDocument.SectionRow[]) dsDocument.Section.Select("", sort);
		}

		/// <summary>
		/// Retrieves an array of PageGraphicRow objects for a page given it's ID
		/// </summary>
		/// <param name="pageID">The pageID that we want the PageGraphicRow objects for</param>
		/// <returns>An array of ZDDocument.PageGraphicRows </returns>
		private ZDDocument.PageGraphicRow[] GetPageGraphicRows(long pageID)
		{
			string criteria = String.Format("{0} = {1}", dsDocument.PageGraphic.PageIdColumn.ToString(), pageID);
			return (ZDDocument.PageGraphicRow[]) (dsDocument.PageGraphic.Select(criteria, ""));
		}

		/// <summary>
		///Loads the document from file.
		/// </summary>
		/// <param name="file"></param>
		private void Load(string file)
		{
			// Check if we have a valid ZDD
			double version = GetFileVersion(file);

			// Math.Ceiling of the current format version sets the cut-off. If "1.07" reads as
			// 1.07, the ceiling is 2, so files reporting any 1.x version load. Files reporting 2.0
			// or more are rejected, and so is a reported version of exactly 0.
			if ((version >= Math.Ceiling(VersionInfo.ToDoubleUK(DocumentFileVersion)) || (version == 0)))
			{
				throw new ZDFileVersionException(String.Format(Translator.GetTranslatedString("errormsg.incompatiblefileversion"), file, ApplicationVersion));
			}

			dsDocument = new ZDDocument();
			dsDocument.ReadXml(file);
			// Changes are accepted before FixupPdfPages and the Version assignment. The page rows
			// those add and a raised version stay pending, so the next Save writes them back to
			// the file.
			dsDocument.AcceptChanges();

			// Fix any references from old versions
			FixupPdfPages();

			//Set the version to current version independent of what the version loaded from ZDD file
			Version = DocumentFileVersion;
			//set the new file name
			FileName = file;
		}

		/// <summary>
		/// Returns a Name and Organisation as a list of two strings.
		/// Organisation is the company (if any) from the formatted email or fax address.
		/// Name where possible, is an associated name from the email address
		/// </summary>
		/// <param name="address">The email or fax address</param>
		/// <param name="isEmail">True if we are searching for email addresses, False for FAX. Not really necessary but good for testing model support</param>
		/// <returns>List<string> arList = new ArrayList();
		///			arList.Add(Name);
		///			arList.Add(Organisation);
		/// </returns>
		private List<string> GetCompanyFromAddress(string address, bool isEmail)
		{
			List<string> nameAndOrganisation = new List<string>();

			if (isEmail)
			{
				System.Text.RegularExpressions.Regex emailPattern =
					new System.Text.RegularExpressions.Regex("^([0-9a-zA-Z]([-.\\w]*[0-9a-zA-Z])*@([0-9a-zA-Z][-\\w]*[0-9a-zA-Z]\\.)+[a-zA-Z]{2,9})$");

				if (emailPattern.IsMatch(address))
				{
					// Set res[1] to Name	
					nameAndOrganisation.Add(address.Substring(0, address.IndexOf('@')));
					// Remove Everything after the last period, set res[0] to Company
					nameAndOrganisation.Add(address.Remove(address.IndexOf('.', address.IndexOf('@'))).Substring(address.IndexOf('@') + 1));

					return nameAndOrganisation;
				}

				// The list always holds two entries, empty when nothing matched, so callers can
				// index 0 and 1.
				nameAndOrganisation.Add(String.Empty);
				nameAndOrganisation.Add(String.Empty);

				return nameAndOrganisation;
			}

			// A fax address yields values only when it has exactly two '@' separators, read as
			// Name@Organisation@rest. E.g. "Accounts@Example@123" gives "Accounts" and "Example".
			string[] companyData = address.Split('@');
			if (companyData.Length == 3)
			{
				nameAndOrganisation.Add(companyData[0]);
				nameAndOrganisation.Add(companyData[1]);
				return nameAndOrganisation;
			}

			nameAndOrganisation.Add(String.Empty);
			nameAndOrganisation.Add(String.Empty);

			return nameAndOrganisation;
		}

		/// <summary>
		/// Go through the document object graph and check if a stationery required to remove from the
		/// docuemnt is in use across the document.
		/// </summary>
		/// <param name="stationeryName">Stationery file name without the extension to remove form the document</param>
		/// <returns>True if the file to remove still in use</returns>
		private bool StationeryExistInDoc(string stationeryName)
		{
			//find all page graphics that ref specified stationary
			for (int i = 0; i < PageCount; i++)
			{
				Page page = GetPage(i);

				//Go through all the stationary (for all stationary types)	
				PageGraphic[] pgs = page.GetPageGraphics(GraphicType.Stationery);
				foreach (PageGraphic pg in pgs)
				{
					if (pg.Name == stationeryName)
					{
						return true;
					}
				}

				pgs = page.GetPageGraphics(GraphicType.EmailStationery);
				foreach (PageGraphic pg in pgs)
				{
					if (pg.Name == stationeryName)
					{
						return true;
					}
				}

				pgs = page.GetPageGraphics(GraphicType.FaxStationery);
				foreach (PageGraphic pg in pgs)
				{
					if (pg.Name == stationeryName)
					{
						return true;
					}
				}
			}

			//No stationery found, return false
			return false;
		}

		/// <summary>
		///  
		/// </summary>
		/// <param name="stationeryDoc"></param>
		/// <param name="section"></param>
		/// <param name="renderOrder"></param>
		private void ImportStationery(DocumentOriginal stationeryDoc, Section section, RenderOrderEnum renderOrder)
		{
			ImportStationery(stationeryDoc, section, GraphicType.Stationery, renderOrder);
		}

		/// <summary>
		///  
		/// </summary>
		/// <param name="stationeryDoc"></param>
		/// <param name="section"></param>
		/// <param name="type"></param>
		/// <param name="renderOrder"></param>
		private void ImportStationery(DocumentOriginal stationeryDoc, Section section, GraphicType type, RenderOrderEnum renderOrder)
		{
			ZDDocument.PageRow[] pages = null;
			// A null section applies the stationery to every page of the document.
			if (section != null)
			{
				pages = section.SectionRow.GetPageRows();
			}
			else
			{
				pages = (ZDDocument.PageRow[]) dsDocument.Page.Select();
			}

			ImportStationery(stationeryDoc, pages, type, renderOrder);
		}

		/// <summary>
		///  
		/// </summary>
		/// <param name="stationeryDoc"></param>
		/// <param name="pages"></param>
		private void ImportStationery(DocumentOriginal stationeryDoc, ZDDocument.PageRow[] pages)
		{
			ImportStationery(stationeryDoc, pages, GraphicType.Stationery, RenderOrderEnum.Default);
		}

		/// <summary>
		///  
		/// </summary>
		/// <param name="stationeryDoc"></param>
		/// <param name="pages"></param>
		/// <param name="type"></param>
		/// <param name="renderOrder"></param>
		private void ImportStationery(DocumentOriginal stationeryDoc, ZDDocument.PageRow[] pages, GraphicType type, RenderOrderEnum renderOrder)
		{
			// Only the stationery document's first page is used. Each overlay image on it is added
			// first, then the page's own image, all as graphics of the given type named after the
			// stationery document. A stationery document with no pages adds nothing.
			if (stationeryDoc.PageCount > 0)
			{
				Page pg = stationeryDoc.GetPage(0);

				ZDDocument.PageGraphicRow[] graphicRows = stationeryDoc.GetPageGraphicRows(pg.PageId);

				foreach (ZDDocument.PageGraphicRow row in graphicRows)
				{
					ZDDocument.ImageRow img = row.ImageRow;
					if (img != null)
					{
						ImportImageRowAsStationery(img, pages, stationeryDoc.Name, type, (int) renderOrder);
					}
				}

				ImportImageRowAsStationery(pg.PageRow.ImageRow, pages, stationeryDoc.Name,
				                           type, (int) renderOrder);
			}
		}

		#endregion

		/// <summary>
		/// Initialises a document object graph
		/// </summary>
		/// <param name="docName"></param>
		/// <param name="docType"></param>
		/// <param name="CreateRootSection"></param>
		private void InitialiseDocument(string docName, DocumentType docType, bool CreateRootSection)
		{
			dsDocument = new ZDDocument();

			// Add new Document Row (last value is OriginalName)
			dsDocument.Document.AddDocumentRow(docName,
			                                   docType.ToString(),
			                                   DocumentFileVersion,
			                                   string.Empty,
			                                   string.Empty,
			                                   string.Empty,
			                                   string.Empty,
			                                   docName,
			                                   Guid.Empty,
			                                   (int) BatchDocumentStateType.None,
			                                   string.Empty,
			                                   string.Empty,
			                                   string.Empty,
			                                   string.Empty,
			                                   string.Empty,
			                                   false,
			                                   "");

			// Add root section
			if (CreateRootSection)
			{
				// The root section takes order 0.
				dsDocument.Section.AddSectionRow(docName, SectionType.Root.ToString(), 0, RootDocumentRow);
			}

			// Add document information
			dsDocument.DeliveryInfo.AddDeliveryInfoRow(string.Empty,
			                                           string.Empty,
			                                           string.Empty,
			                                           string.Empty,
			                                           string.Empty,
			                                           new DateTime(0),
			                                           false,
			                                           RootDocumentRow,
			                                           string.Empty,
			                                           string.Empty,
			                                           string.Empty,
			                                           EmailFormats.Any.ToString(),
			                                           string.Empty);

			// Add fax Options
			AddDefaultFaxOptionRow();
		}

		/// <summary>
		/// Sorts out the faxFaxOptionsDataRow we need to add and adds that as well.
		/// </summary>
		private void AddDefaultFaxOptionRow()
		{
			FaxOptions.DefaultFaxOptions defaultOptions = new FaxOptions.DefaultFaxOptions();
			bool retrieved = FaxOptions.GetDefaultOptions(ref defaultOptions);
			if (retrieved)
			{
				dsDocument.FaxOptions.AddFaxOptionsRow(RootDocumentRow,
				                                       defaultOptions.Coversheet,
				                                       defaultOptions.Letterhead,
				                                       defaultOptions.ChargeCode,
				                                       defaultOptions.HoldPreview,
				                                       defaultOptions.Resolution,
				                                       defaultOptions.Priority,
				                                       defaultOptions.From);
			}
			else
			{
				// When no defaults can be retrieved: no coversheet, letterhead or charge code,
				// hold for preview on, fine resolution and medium priority.
				dsDocument.FaxOptions.AddFaxOptionsRow(RootDocumentRow,
				                                       string.Empty,
				                                       string.Empty,
				                                       string.Empty,
				                                       true,
				                                       (short) ResolutionType.Fine,
				                                       (short) PriorityType.Medium,
				                                       string.Empty);
			}
		}

		#region IDisposable Members

		/// <summary>
		/// 
		/// </summary>
		public void Dispose()
		{
			//Dispose all PDF renderers
			foreach (DictionaryEntry de in pdfRendererCache)
			{
				// Renderers are disposed before the cache is cleared. After Dispose, dsDocument is
				// null, so Save does nothing and members that read the dataset throw.
				IDisposable theObject = de.Value as IDisposable;
				if (theObject != null)
				{
					theObject.Dispose();
					theObject = null; // Release COM objects reference    
				}
			}
			pdfRendererCache.Clear();

			foreach (Page p in pageIndexCache.Values)
			{
				p.Dispose();
			}

			foreach (Page p in pageCache.Values)
			{
				p.Dispose();
			}

			pageCache.Clear();
			pageIndexCache.Clear();

			// Dipose any DataTables and then the global DataSet here
			if (dsDocument != null)
			{
				dsDocument.Field.Dispose();
				dsDocument.Page.Dispose();
				dsDocument.PageGraphic.Dispose();
				dsDocument.Document.Dispose();
				dsDocument.File.Dispose();
				dsDocument.Section.Dispose();
				dsDocument.Image.Dispose();
				dsDocument.FaxOptions.Dispose();
				dsDocument.Annotation.Dispose();
				dsDocument.DeliveryInfo.Dispose();
				dsDocument.Dispose();
				dsDocument = null;
			}
			isDisposed = true;
		}

		#endregion
	}
}
