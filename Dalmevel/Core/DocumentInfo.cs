/*
 * Keeps a metadata summary of an XML document file in memory: batch id, hold state, name,
 * recipient name and organization, delivery info, attachment paths, and two address strings built
 * from the delivery info. The constructor streams the file through GetMetadata with change events
 * switched off, then subscribes to delivery-info changes. UpdateInfo copies values from a loaded
 * Document (or re-reads the file), and UpdateDocument writes them back: it renames, sets hold
 * state and batch id, writes fields and saves. Property setters raise DocumentDataUpdated, and a
 * successful write-back raises DocumentSynchronized.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Dalmevel.Exceptions;
using System.Windows.Forms;
using Dalmevel.Utilities;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Dalmevel.Core
{
	[ComVisible(false)]
	public class DocumentInfo : IDisposable
	{
		#region Constant variables

		/// <summary>
		/// The xml field node name.
		/// </summary>
		public const string FieldNodeName = "Field";

		/// <summary>
		/// The xml batch id node name.
		/// </summary>
		public const string BatchIdNodeName = "BatchId";

		/// <summary>
		/// The xml hold state node name.
		/// </summary>
		public const string HoldStateNodeName = "HoldState";

		/// <summary>
		/// The xml field name node name.
		/// </summary>
		public const string FieldNameNodeName = "Key";

		/// <summary>
		/// The xml field value node name.
		/// </summary>
		public const string FieldValueNodeName = "Value";

		/// <summary>
		/// The xml delivery info node name.
		/// </summary>
		public const string DeliveryInfoNodeName = "DeliveryInfo";

		/// <summary>
		/// The xml delivery option node name.
		/// </summary>
		public const string DeliveryOptionNodeName = "DeliveryOption";

		public const string PrinterNameString = "PrinterName";

		/// <summary>
		/// "Name" is both the element holding the document name and the field key under which the
		/// recipient name is stored and read back.
		/// </summary>
		public const string DocumentNameNodeName = "Name";

		public const string FileAttachmentsNodeName = "FileAttachments";

		public const string FileAttachmentsPathNodeName = "Path";

		#endregion

		#region Events

		/// <summary>
		/// Raised by the property setters and by changes to the delivery info, while
		/// sendDataSynchronizationEvents is true.
		/// </summary>
		internal event EventHandler DocumentDataUpdated;

		/// <summary>
		/// Raised only after UpdateDocument has saved the document without an exception.
		/// </summary>
		internal event EventHandler DocumentSynchronized;

		#endregion

		#region Member variables

		/// <summary>
		/// Switched off by GetMetadata while it parses, so values loaded from the file do not raise
		/// DocumentDataUpdated.
		/// </summary>
		private bool sendDataSynchronizationEvents = true;
		private Guid batchId = Guid.Empty;
		private DeliveryInfoStruct deliveryInfo = new DeliveryInfoStruct();
		private string fileName = string.Empty;
		private string name = string.Empty;
		private string recipientName = string.Empty;
		private string recipientOrganisation = string.Empty;
		private string recipientAddress = string.Empty;
		/// <summary>
		/// Unhold is the default when the file has no HoldState element; an unparsable HoldState
		/// becomes Hold instead.
		/// </summary>
		private BatchDocumentStateType holdState = BatchDocumentStateType.Unhold;
		private string fullAdressList = string.Empty;
		private List<string> fileAttachments = new List<string>();

		#endregion

		#region Constructors

		/// <summary>
		/// GetMetadata runs before the PropertyChanged subscription, so delivery info loaded from
		/// the file does not reach deliveryInfo_PropertyChanged. A null or empty fileName leaves
		/// every value at its default.
		/// </summary>
		public DocumentInfo(string fileName)
		{
			this.fileName = fileName;
			GetMetadata(this, fileName);

			this.deliveryInfo.PropertyChanged += new EventHandler(deliveryInfo_PropertyChanged);
		}

		private void deliveryInfo_PropertyChanged(object sender, EventArgs e)
		{
			OnDocumentDataUpdated();
		}

		/// <summary>
		/// Reads metadata from doc.FileName on disk, not from the in-memory state of doc.
		/// </summary>
		public DocumentInfo(Document doc) : this(doc.FileName)
		{
		}

		#endregion

		#region Public methods

		public void UpdateInfo(DocumentLoader docLoader)
		{
			UpdateInfo(docLoader, this.FileName);
		}

		/// <summary>
		/// Prefers a Document already known for fileName; when GetDocument returns null, the file
		/// itself is parsed again instead.
		/// </summary>
		public void UpdateInfo(DocumentLoader docLoader, string fileName)
		{
			Document document = Document.GetDocument(fileName);

			if (document != null)
			{
				UpdateInfo(document);
			}
			else
			{
				DocumentInfo.GetMetadata(this, fileName);
			}
		}

		/// <summary>
		/// Copies the delivery info, name, file name and hold state from the loaded document, then
		/// rebuilds Address and FullAdressList. The State and Address setters may raise
		/// DocumentDataUpdated.
		/// </summary>
		public void UpdateInfo(Document document)
		{
			this.deliveryInfo.SetDeliveryInfo(document.DeliveryInfo, false);

			this.name = document.Name;
			this.fileName = document.FileName;

			this.State = document.HoldState;

			UpdateAddressField();
		}

		/// <summary>
		/// Updates the documents metadata to correspond with the DocumentInfo class instance.
		/// </summary>
		public bool UpdateDocument()
		{
			// When GetDocument returns null, UpdateDocument(Document) returns false without
			// touching anything.
			Document doc = Document.GetDocument(this.FileName);

			bool result = this.UpdateDocument(doc);

			doc = null;

			return result;
		}

		/// <summary>
		/// Updates the metadata of an existing document with the data in this DocumentInfo instance.
		/// </summary>
		/// <param name="document"></param>
		public bool UpdateDocument(Document document)
		{
			// Nothing is written unless the document exists and reports IsDocumentOk. Returns true
			// only when every step, including Save, succeeded.
			if (document != null && document.IsDocumentOk)
			{	
				try
				{
                    // Renames only when the names differ ignoring case. For example, a document at
                    // C:\docs\a.xml renamed to "Report" becomes C:\docs\Report.xml.
                    // ChangeExtension replaces any extension already in Name, so "v1.2" gives
                    // C:\docs\v1.xml.
                    if (String.Compare(document.Name, this.Name, true) != 0)
					{						
						string filePath = Path.Combine(
							Path.GetDirectoryName(document.FileName), this.Name);
						
						filePath = Path.ChangeExtension(filePath, 
							Path.GetExtension(document.FileName));
						
						document.Rename(filePath); 
						
						// Keeps FileName pointing at the renamed file, and takes Name from the
						// document after the rename so the two agree.
						this.fileName = filePath;
						this.name = document.Name; 
					}

					document.HoldState = this.State;
					document.BatchId = this.BatchId;

					// Writes recipient name and organization under the same field keys that
					// GetMetadata reads back, so a save-and-reload round trip keeps them.
					UpdateField(DocumentNameNodeName, this.RecipientName, document);
					UpdateField("Organization", this.RecipientOrganization, document);
					document.Save();

					OnDocumentSynchronized();
				}
				catch(Exception ex)
				{
					// These exception types turn into a false result. Any other exception
					// propagates, and no synchronized event is raised in either case.
					if (ex is ArgumentException ||
						ex is IOException ||
						ex is ApplicationException ||
						ex is FormatException ||
						ex is NullReferenceException)
					{
						return false;
					}

					throw;
				}

				return true;
			}

			return false;
		}

		/// <summary>
		/// Updates the metadata of an existing document instance using the DocumentLoader instance.
		/// </summary>
		/// <param name="docLoader"></param>
		public bool UpdateDocument(DocumentLoader docLoader)
		{
			// Looks the document up by FileName and hands it to UpdateDocument(Document).
			Document document = Document.GetDocument(this.FileName);

			if (document != null && document.IsDocumentOk)
			{
				bool result = UpdateDocument(document);

				return result;
			}

			return false;
		}

		/// <summary>
		/// Builds the multi-line tooltip text. Each non-empty category (To, Cc, Bcc, From, fax,
		/// printer, publish) starts on its own line with a translated label, and each email address
		/// is followed by "; ". For example, To a@x and b@x plus fax 123 gives "&lt;to
		/// label&gt;a@x; b@x; " then a newline, then "&lt;fax label&gt;123".
		/// </summary>
		private void UpdateFullAdressListProperty()
		{
			this.FullAdressList = String.Empty;
			string tempFullAddressList = String.Empty;

			if (this.DeliveryInfo.GetEmailTo().Length > 0)
			{
				tempFullAddressList = Translator.GetTranslatedString("batchpreviewcontrol.addresstooltiptext.addresstypeto");
				foreach (string emailToAddress in this.DeliveryInfo.GetEmailTo())
				{
					tempFullAddressList += emailToAddress + "; ";
				}
			}

			if (this.DeliveryInfo.GetEmailCc().Length > 0)
			{
				if (tempFullAddressList.Length > 0) tempFullAddressList += System.Environment.NewLine;

				tempFullAddressList += Translator.GetTranslatedString("batchpreviewcontrol.addresstooltiptext.addresstypecc");

				foreach (string emailCcAddress in this.DeliveryInfo.GetEmailCc())
				{
					tempFullAddressList += emailCcAddress + "; ";
				}
			}

			if (this.DeliveryInfo.GetEmailBcc().Length > 0)
			{
				if (tempFullAddressList.Length > 0) tempFullAddressList += System.Environment.NewLine;

				tempFullAddressList += Translator.GetTranslatedString("batchpreviewcontrol.addresstooltiptext.addresstypebcc");

				foreach (string emailBccAddress in this.DeliveryInfo.GetEmailBcc())
				{
					tempFullAddressList += emailBccAddress + "; ";
				}
			}

			if (this.DeliveryInfo.EmailFrom.Length > 0)
			{
				if (tempFullAddressList.Length > 0) tempFullAddressList += System.Environment.NewLine;

				tempFullAddressList += Translator.GetTranslatedString("batchpreviewcontrol.addresstooltiptext.addresstypeemailfrom");
				tempFullAddressList += this.DeliveryInfo.EmailFrom;
			}

			if (this.DeliveryInfo.ContainsFaxRecipients)
			{
				if (tempFullAddressList.Length > 0) tempFullAddressList += System.Environment.NewLine;

				tempFullAddressList += Translator.GetTranslatedString("batchpreviewcontrol.addresstooltiptext.addresstypefax");
				tempFullAddressList += this.DeliveryInfo.FaxNumber;
			}

			if (!String.IsNullOrEmpty(this.DeliveryInfo.Printer))
			{
				if (tempFullAddressList.Length > 0) tempFullAddressList += System.Environment.NewLine;

				tempFullAddressList += Translator.GetTranslatedString("batchpreviewcontrol.addresstooltiptext.addresstypeprint");
				tempFullAddressList += this.DeliveryInfo.Printer;
			}

			if (!String.IsNullOrEmpty(this.DeliveryInfo.Publish))
			{
				if (tempFullAddressList.Length > 0) tempFullAddressList += System.Environment.NewLine;

				tempFullAddressList += Translator.GetTranslatedString("batchpreviewcontrol.addresstooltiptext.addresstypepublish");
				tempFullAddressList += this.DeliveryInfo.Publish;
			}

			this.FullAdressList = tempFullAddressList;
		}

		/// <summary>
		/// Builds the single-line summary in the order email, fax, print, publish, from, with the
		/// parts separated by spaces. Each += goes through the Address setter, so
		/// DocumentDataUpdated can fire several times per call. Printer and Publish must be
		/// non-null here because their Length is read.
		/// </summary>
		public void UpdateAddressField()
		{
			this.Address = string.Empty;
			this.UpdateFullAdressListProperty();

			bool containsRecipientsExceptEmailRecipients = 
				this.DeliveryInfo.ContainsFaxRecipients ||
				this.DeliveryInfo.Printer.Length > 0 ||
				this.DeliveryInfo.Publish.Length > 0;

			if (this.DeliveryInfo.ContainsEmailRecipients)
			{
				string emailRecipients = string.Empty;

				// The "email" label is added only when something else is listed too. To a@x alone
				// gives "a@x; ", while adding printer P gives "<email label> a@x; <print label>
				// P".
				if (this.DeliveryInfo.EmailFrom.Length > 0 || containsRecipientsExceptEmailRecipients)
				{
					emailRecipients += Translator.GetTranslatedString("batchpreviewcontrol.addressfield.addresstypeemail") + " "; 
				}

				foreach (string emailToAddress in this.DeliveryInfo.GetEmailTo())
				{
					emailRecipients += emailToAddress + "; ";
				}

				foreach (string emailCcAddress in this.DeliveryInfo.GetEmailCc())
				{
					emailRecipients += emailCcAddress + "; ";
				}

				foreach (string emailBccAddress in this.DeliveryInfo.GetEmailBcc())
				{
					emailRecipients += emailBccAddress + "; ";
				}

				this.Address += emailRecipients;
			}

			if( this.DeliveryInfo.ContainsFaxRecipients )
			{
				if (this.Address.Length > 0) this.Address += " ";
				this.Address += Translator.GetTranslatedString("batchpreviewcontrol.addressfield.addresstypefax") + " " + DeliveryInfo.FaxNumber;
			}

			if( DeliveryInfo.Printer.Length > 0 )
			{
				if (this.Address.Length > 0) this.Address += " ";
				this.Address += Translator.GetTranslatedString("batchpreviewcontrol.addressfield.addresstypeprint") + " " + DeliveryInfo.Printer;
			}

			if( DeliveryInfo.Publish.Length > 0 )
			{
				if (this.Address.Length > 0) this.Address += " ";
				this.Address += Translator.GetTranslatedString("batchpreviewcontrol.addressfield.addresstypepublish") + " " + DeliveryInfo.Publish;
			}

			if( DeliveryInfo.EmailFrom.Length > 0 )
			{
				if (this.Address.Length > 0) this.Address += " ";
				this.Address += Translator.GetTranslatedString("batchpreviewcontrol.addressfield.addresstypeemailfrom") + " " + DeliveryInfo.EmailFrom;
			}
		}
    
		#endregion

		#region Private methods

		/// <summary>
		/// Looks up the loaded Document by this instance's file name.
		/// </summary>
		private Document FindDocumentInstance(DocumentLoader docLoader)
		{
			return Document.GetDocument(this.FileName);
		}

		#endregion

		#region Event methods

		private void OnDocumentDataUpdated()
		{
			// Returns early while GetMetadata has events switched off.
			if (!this.sendDataSynchronizationEvents)
			{
				return;
			}

			// Copying the delegate to a local first means an unsubscribe between the null check
			// and the call cannot turn the call into a null invocation.
			EventHandler handler = this.DocumentDataUpdated;

			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		private void OnDocumentSynchronized()
		{
			if (!this.sendDataSynchronizationEvents)
			{
				return;
			}

			EventHandler handler = this.DocumentSynchronized;

			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		#endregion

		#region Private auxillary methods

		/// <summary>
		/// An existing field is overwritten even with an empty value. A missing field is created
		/// only for a non-empty value, so empty values never add new empty fields.
		/// </summary>
		private void UpdateField(string fieldName, string value, Document doc)
		{
			if (doc != null && doc.IsDocumentOk)
			{
				Field field = doc.Fields.GetField(fieldName);

				if (field != null)
				{
					field.Value = value;
				}
				else
				{
					if (value.Length > 0)
					{
						doc.Fields.AddField(fieldName, value, false, DynamicsFieldType.STRING, false);
					}
				}
			}
		}

		#endregion

		#region Public properties

		/// <summary>
		/// Gets or sets the delivery information.
		/// </summary>
		public DeliveryInfoStruct DeliveryInfo
		{
			get
			{
				return this.deliveryInfo;
			}
			set
			{
				this.deliveryInfo = value;
			}
		}

		public string Address
		{
			get
			{ 
				return this.recipientAddress; 
			}
			set
			{ 
				// Any non-null assignment raises DocumentDataUpdated, even when the value is
				// unchanged. A null assignment stores an empty string and raises nothing.
				if (value != null)
				{
					this.recipientAddress = value;
					this.OnDocumentDataUpdated();
				}
				else
				{
					this.recipientAddress = String.Empty;
				}
			}
		}

		public string FullAdressList
		{
			get
			{ 
				return this.fullAdressList; 
			}
			set
			{ 
				if (value != null)
				{
					this.fullAdressList = value;
				}
				else
				{
					this.fullAdressList = String.Empty;
				}
			}
		}

		public string RecipientName
		{
			get
			{ 
				return this.recipientName; 
			}
			set
			{ 
				// The event fires before the new value is stored, so handlers that read
				// RecipientName still see the old value. Null is stored as an empty string.
				if (this.recipientName != value && value != null)
				{
					this.OnDocumentDataUpdated();
				}

				if (value != null)
				{
					this.recipientName = value;
				}
				else
				{
					this.recipientName = String.Empty;
				}
			}
		}

		public string RecipientOrganization
		{
			get
			{ 
				return this.recipientOrganisation; 
			}
			set
			{ 
				if (this.recipientOrganisation != value && value != null)
				{
					this.OnDocumentDataUpdated();
				}

				if (value != null)
				{
					this.recipientOrganisation = value; 
				}
				else
				{
					this.recipientOrganisation = String.Empty; 
				}
			}
		}

		public BatchDocumentStateType State
		{
			get
			{ 
				return this.holdState; 
			}
			set
			{ 
				// As with the other setters, the event fires before the field changes, so handlers
				// observe the previous state.
				if (this.holdState != value)
				{
					this.OnDocumentDataUpdated();
				}

				this.holdState = value; 
			}
		}

		/// <summary>
		/// Read-only; it changes only through UpdateInfo(Document) and the rename in
		/// UpdateDocument.
		/// </summary>
		public string FileName
		{
			get
			{ 
				return fileName; 
			}
		}

		public string Name
		{
			get
			{ 
				return name; 
			}
			set
			{ 
				if (this.name != value && value != null)
				{
					this.OnDocumentDataUpdated();
				}

				if (value != null)
				{
					this.name = value; 
				}
				else
				{
					this.name = String.Empty; 
				}
			}
		}

		public Guid BatchId
		{
			get
			{ 
				return batchId; 
			}
			set
			{ 
				if (this.batchId != value)
				{
					this.OnDocumentDataUpdated();
				}

				this.batchId = value;
			}
		}

		/// <summary>
		/// Returns the live list; GetMetadata appends each attachment path to it directly.
		/// </summary>
		public List<string> FileAttachments
		{
			get
			{ 
				return this.fileAttachments; 
			}
		}

		#endregion

		#region Static methods

		/// <summary>
		/// The Synchronized attribute on a static method locks on the type, so every Synchronized
		/// static method of this class runs one at a time. The XML is read forward only, without
		/// loading it all. Each recognised element updates info through its setters.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void GetMetadata(DocumentInfo info, string fileName)
		{
			if (info == null || String.IsNullOrEmpty(fileName))
			{
				return;
			}

			// Events stay off until the end of the method. An exception that escapes the outer
			// catch leaves them off for this instance and skips UpdateAddressField.
			info.sendDataSynchronizationEvents = false;
            XmlTextReader reader = new XmlTextReader(fileName);
			// With no resolver, external DTDs and entities referenced by the file are not fetched.
			reader.XmlResolver = null;

			reader.NameTable.Add(DocumentInfo.DeliveryOptionNodeName);
			reader.NameTable.Add(DocumentInfo.PrinterNameString);

			object DeliveryInfoNodeNameObj = reader.NameTable.Add(DocumentInfo.DeliveryInfoNodeName);
			object BatchIdNodeNameObj = reader.NameTable.Add(DocumentInfo.BatchIdNodeName);
			object HoldStateNodeNameObj = reader.NameTable.Add(DocumentInfo.HoldStateNodeName);
			object FieldNodeNameObj = reader.NameTable.Add(DocumentInfo.FieldNodeName);
			object DocumentNameNodeNameObj = reader.NameTable.Add(DocumentInfo.DocumentNameNodeName);
			object FileAttachmentsNodeNameObj = reader.NameTable.Add(DocumentInfo.FileAttachmentsNodeName);

			try
			{
				reader.Namespaces = false;
				// The first Read positions the reader on the first node; the loop then visits
				// every later node in document order.
				reader.Read();
                reader.MoveToElement();

				while (reader.Read())
				{
					// MoveToContent skips whitespace, comments and processing instructions to the
					// next content node.
					if (reader.MoveToContent() == XmlNodeType.Element)
					{
						if (reader.Name == (string)DeliveryInfoNodeNameObj)
						{
							try
							{
								XmlSerializer xmlSerializer = new XmlSerializer(typeof(DeliveryInfo));
								// XmlSerializer consumes the whole DeliveryInfo element. On
								// InvalidCastException or InvalidOperationException the delivery
								// info keeps its previous values.
								DeliveryInfo info2 = xmlSerializer.Deserialize(reader) as DeliveryInfo;

								if (info2 != null)
								{
									info.DeliveryInfo.SetDeliveryInfo(info2, false);
								}
							}
							catch (Exception x)
							{
								if (x is InvalidCastException ||
									x is InvalidOperationException)
								{
									;// just ignore
								}
								else
								{
									throw;
								}
							}
						}
						else if (reader.Name == (string)BatchIdNodeNameObj)
						{
							try
							{
                                // Text that is not a valid GUID leaves BatchId as Guid.Empty.
                                // Guid.Empty is assigned before any other exception is rethrown.
                                info.BatchId = new Guid(reader.ReadElementContentAsString());
							}
							catch (Exception x)
							{
								info.BatchId = Guid.Empty;

								if (x is FormatException ||
									x is OverflowException ||
									x is ArgumentException)
								{
									;// just ignore
								}
								else
								{
									throw;
								}
							}
						}
						else if (reader.Name == (string)HoldStateNodeNameObj)
						{
							try
							{
								// The integer is cast to the enum without a range check. "abc" or
								// "" throws FormatException and yields Hold, while "99" is stored
								// as enum value 99.
								int temp = Int32.Parse(reader.ReadElementContentAsString());

								info.State = (BatchDocumentStateType)temp;
							}
							catch (Exception x)
							{
								info.State = BatchDocumentStateType.Hold;

								if (x is ArgumentException ||
									x is FormatException ||
									x is OverflowException ||
									x is InvalidCastException)
								{
									;// just ignore
								}
								else
								{
									throw;
								}
							}
						}
						else if (reader.Name == (string)FieldNodeNameObj)
						{
							// Reads the Key and Value children until the closing Field tag. A key
							// of "Name" (any case) goes to RecipientName and a key of
							// "Organization" goes to RecipientOrganization; the values of other
							// keys are ignored. documentName holds the Value of whichever field
							// this is.
							bool isDocumentNameField = false;
							bool isOrganizationField = false;
							string documentName = null;

							while(reader.Read())
							{
								if (String.Compare(reader.Name, DocumentInfo.FieldNodeName, true) == 0 && 
									!reader.IsStartElement())
								{ 
									break; 
								}

								if (reader.MoveToContent() == XmlNodeType.Element)
								{
									if (String.Compare(reader.Name, DocumentInfo.FieldNameNodeName, true) == 0)
									{
										string fieldName = reader.ReadElementContentAsString();

										if( String.Compare(fieldName, "Organization", true) == 0 )
										{
											isOrganizationField = true;
										}
										else if( String.Compare( fieldName, DocumentInfo.DocumentNameNodeName, true ) == 0 )
										{
											isDocumentNameField = true;
										}
									}
									else if (String.Compare(reader.Name, DocumentInfo.FieldValueNodeName, true) == 0)
									{
										documentName = reader.ReadElementContentAsString();
									}
								}
                            
								// The end-tag test is repeated here because
								// ReadElementContentAsString moves past its element, possibly
								// straight onto </Field>.
								if (String.Compare(reader.Name, DocumentInfo.FieldNodeName, true) == 0 && 
									!reader.IsStartElement())
								{ 
									break; 
								}
							}

							if (documentName != null)
							{
								// If a Field has Key elements for both, the name match takes
								// precedence.
								if( isDocumentNameField )
								{
									info.RecipientName = documentName;
								}
								else if (isOrganizationField)
								{
									info.RecipientOrganization = documentName;
								}
							}
						}
						else if (reader.Name == (string)FileAttachmentsNodeNameObj)
						{
							while(reader.Read())
							{
								if (String.Compare(reader.Name, DocumentInfo.FileAttachmentsNodeName, true) == 0 && 
									!reader.IsStartElement()) 
								{ 
									break; 
								}

								if (reader.MoveToContent() == XmlNodeType.Element)
								{
									if (String.Compare(reader.Name, DocumentInfo.FileAttachmentsPathNodeName, true) == 0)
									{
										// Each Path element's text becomes one attachment entry,
										// in file order.
										info.FileAttachments.Add(reader.ReadElementContentAsString());
									}
								}
                            
								if (String.Compare(reader.Name, DocumentInfo.FileAttachmentsNodeName, true) == 0 && 
									!reader.IsStartElement()) 
								{ 
									break; 
								}
							}
						}
						else if (reader.Name == (string)DocumentNameNodeNameObj)
						{
							// Only the first Name element is used, unless Name was already set.
							if (String.IsNullOrEmpty(info.Name))
							{
								info.Name = reader.ReadElementContentAsString();
							}
						}
						else
						{
							// Unrecognised elements are not skipped: the next Read descends into
							// their children, so recognised elements nested anywhere are still
							// found.
							reader.MoveToElement();
						}
					}
					else
					{
						reader.MoveToElement();
					}
				}
			}
			catch (Exception x)
			{
				// Malformed XML stops parsing at the first error of these kinds, keeping whatever
				// was read before it.
				if (x is InvalidOperationException ||
					x is ArgumentException ||
					x is System.Xml.XmlException)
				{
					;// just ignore
				}
				else
				{
					throw;
				}
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
					reader = null;
				}
			}

			// Rebuilds the address strings from the loaded delivery info while events are still
			// off.
			info.UpdateAddressField();
			info.sendDataSynchronizationEvents = true;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public static DocumentInfo GetMetadata(string fileName)
		{
			// The constructor calls GetMetadata under the same type lock; Monitor locks are
			// re-entrant, so this does not deadlock.
			return new DocumentInfo(fileName);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public static Guid GetBatchIdFromDocument(string fileName)
		{
            // Returns the first BatchId element found anywhere in the file, or Guid.Empty if there
            // is none. Unlike GetMetadata, XML errors propagate from here.
            using (XmlTextReader reader = new XmlTextReader(fileName))
            {
                reader.XmlResolver = null;
                object BatchIdNodeNameObj = reader.NameTable.Add(DocumentInfo.BatchIdNodeName);

                reader.Namespaces = false;
                reader.Read();
                reader.MoveToElement();

                while (reader.Read())
                {
                    if (reader.Name == (string)BatchIdNodeNameObj)
                    {
                        try
                        {
                            // Text that is not a valid GUID, such as "not-a-guid", throws
                            // FormatException and returns Guid.Empty.
                            return new Guid(reader.ReadElementContentAsString());
                        }
                        catch (Exception x)
                        {
                            if (x is FormatException ||
                                x is OverflowException ||
                                x is ArgumentException)
                            {
                                return Guid.Empty;
                            }
                            else
                            {
                                throw;
                            }
                        }
                    }
                }

                return Guid.Empty;
            }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		private static DeliveryType[] GetDeliveryFromString(string delivery)
		{
			if (String.IsNullOrEmpty(delivery))
			{
				return new DeliveryType[] { };
			}

			List<DeliveryType> deliveryTypes = new List<DeliveryType>();

			delivery = delivery.Trim();

			// Tokens are split on "_" with empty entries dropped, so "A__B" gives ["A","B"]. Each
			// token must match a DeliveryType name exactly, including case, or Enum.Parse throws
			// ArgumentException. Numeric strings are also accepted by Enum.Parse.
			string[] deliveryOptions = delivery.Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);

			if (deliveryOptions.Length > 0)
			{
				foreach (string deliveryOption in deliveryOptions)
				{
					DeliveryType deliveryType = (DeliveryType)Enum.Parse(typeof(DeliveryType), deliveryOption, false);

					deliveryTypes.Add(deliveryType);
				}
			}

			return deliveryTypes.ToArray();
		}

		#endregion

        public void Dispose()
        {
        }
    }
}
