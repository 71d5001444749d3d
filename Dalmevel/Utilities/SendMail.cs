/*
 * Runs as a hidden dialog that drives an Outlook send and records the recipients the item finally
 * carried. A timer that is enabled from construction ticks once and calls send. If that fails, the
 * user is asked whether to retry, which either re-arms the timer or cancels the dialog. The
 * Outlook item and inspector event handlers set flags. The send event also first reads To, CC and
 * BCC into the fields exposed as EmailTo, EmailCc and EmailBcc. Those values come from a throwaway
 * copy of the item read through a Redemption SafeMailItem, or from the Outlook item itself when
 * copying fails.
 */
using System;
using System.Windows.Forms;
using Dalmevel.Core;
using Dalmevel.DataModel;
using Dalmevel.DataModel.Enums;
using Dalmevel.Controllers;

using Microsoft.Office.Interop.Outlook;    // PIA required References
// Redemption wrapper
using ZenvoVel.Redemption;
using System.Runtime.InteropServices;

namespace Dalmevel.Utilities
{
	/// <summary>
	/// Summary description for SendMail.
	/// </summary>
	[ComVisible(false)]
	public partial class SendMail : System.Windows.Forms.Form
	{
		#region Component Designer generated code

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		// Redemption key 
		const string RedemptionKey = "REDEMPTION_AUTH_KEY";
		// Outlook.Explorer and Inspector event interfaces
		Microsoft.Office.Interop.Outlook.ItemEvents_Event		eventItf; 
		Microsoft.Office.Interop.Outlook.InspectorEvents_Event	inspectorEventItf; 

		public string EmailTo { get { return emailTo; } }
		public string EmailCc { get { return emailCc; } }
		public string EmailBcc { get { return emailBcc; } }

		/// <summary>
		/// Replacing the item here changes which Outlook item getMailItemData reads recipients from
		/// on the next send event.
		/// </summary>
		public SafeMailItem SafeMailItem { get { return safeMailItem; } set { safeMailItem = value; }  }  // HACK for SmtpDelivery only

		public Dalmevel.Utilities.Email.Recipients Recipients { get { return recipients; } }

		SafeMailItem			safeMailItem=null;			// Redemption IMailItem
		private System.Windows.Forms.Label labelWaiting;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Timer timerSend;
		private bool cancelPressed;
		private bool MailItemSendEvent;
		private bool InspectorCloseEvent;

		string					emailTo=string.Empty;		// eMail recipients
		string					emailCc=string.Empty;
		string					emailBcc=string.Empty;
		Dalmevel.Utilities.Email.Recipients recipients = new Dalmevel.Utilities.Email.Recipients();

		/// <summary>
		/// Initializes a new instance of the <see cref="SendMail"/> class.
		/// </summary>
		public SendMail()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			Translator.Translate(this);
			this.Text = Translator.GetTranslatedString("SendMail");
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendMail));
			this.labelWaiting = new System.Windows.Forms.Label();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.timerSend = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// labelWaiting
			// 
			this.labelWaiting.Location = new System.Drawing.Point(24, 16);
			this.labelWaiting.Name = "labelWaiting";
			this.labelWaiting.Size = new System.Drawing.Size(320, 40);
			this.labelWaiting.TabIndex = 0;
			this.labelWaiting.Text = "Waiting for mail item to be sent...";
			this.labelWaiting.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonCancel
			// 
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonCancel.Location = new System.Drawing.Point(128, 80);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(88, 24);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "&Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// timerSend
			// 
			this.timerSend.Enabled = true;
			this.timerSend.Interval = 1;
			this.timerSend.Tick += new System.EventHandler(this.timerSend_Tick);
			// 
			// SendMail
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(368, 126);
			this.ControlBox = false;
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.labelWaiting);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SendMail";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Sending Mail";
			this.Load += new System.EventHandler(this.SendMail_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// User clicked 'Cancel'
			cancelPressed=true;
		}


		private void timerSend_Tick(object sender, System.EventArgs e)
		{
			// Disabled first because the modal retry prompt pumps messages, so a still-enabled 1
			// ms timer would tick again and re-enter send.
			timerSend.Enabled=false;

			try {
				send();
			}
			catch(System.Exception ex) {
				// Every exception shows the prompt; Retry re-arms the timer for another attempt,
				// while Cancel sets DialogResult, which closes the dialog shown with ShowDialog.
				if(this.askRetrySend(ex))
					timerSend.Enabled=true;
				else
					this.DialogResult = DialogResult.Cancel;
				// After the prompt, the listed interop, reflection, cast and null-reference
				// failures end here; any other type, such as InvalidOperationException, is
				// rethrown out of the Tick handler.
				if(	ex is InvalidCastException || 
					ex is System.Reflection.TargetException ||
					ex is System.Runtime.InteropServices.ExternalException || 
					ex is System.Runtime.InteropServices.COMException || 
					ex is System.ArgumentException || 
					ex is System.MethodAccessException || 
					ex is System.TypeLoadException ||
					ex is System.NullReferenceException)
					return;
				throw;
			}
		}

		private void SendMail_Load(object sender, System.EventArgs e)
		{
			this.Visible=false;
		}

		// ********************* OUTLOOK EVENT HANDLERS ***************
		private void eventItf_Send(ref bool Cancel)
		{
			// Recipients are read before the flag is set, so once MailItemSendEvent is true the
			// fields hold this send's values, unless getMailItemData swallowed a COM error, in
			// which case they keep their earlier values.
			getMailItemData();
			MailItemSendEvent=true;
		}

		private void inspectorEventItf_Close()
		{ 
			unregisterEvents(); 
			InspectorCloseEvent=true; 
		}

		// return email recipients from Outlook's property values
		private void getMailItemData() 
		{ 
			try {
				bool throwAway = false;
				// If Item is not an Outlook MailItem this cast throws InvalidCastException, which
				// the outer catch logs and rethrows because it is not a COM error.
				Microsoft.Office.Interop.Outlook.MailItem outlookMailItem = (Microsoft.Office.Interop.Outlook.MailItem)this.safeMailItem.Item; // HACK to get it to work under Vista
				// I love Code Access Security, nothing I do manages to get .Copy working in this medium trust environment!!! Grrr...
				Microsoft.Office.Interop.Outlook.MailItem copy = null;
				try
				{
					// A failed copy sets throwAway, so the recipients are then read straight from
					// the original item instead of through Redemption.
					copy = (Microsoft.Office.Interop.Outlook.MailItem) outlookMailItem.Copy();
				}
				catch(COMException ex)
				{
					Logger.Log(LogLevels.logINFO, "MailItem.Copy() failed: " + ex.Message);
					throwAway = true;
				}
				if(!throwAway)
				{
					System.Type SafeMailItemType = Type.GetTypeFromProgID("ZenvoVel.SafeMailItem");
					SafeMailItem sMailItem = (SafeMailItem)Activator.CreateInstance(SafeMailItemType);
					sMailItem.AuthKey = RedemptionKey;
					sMailItem.Item = (object)copy;
					emailTo = sMailItem.To;
					emailCc = sMailItem.CC;
					emailBcc = sMailItem.BCC;
					sMailItem = null;

					// The copy is then disposed of by moving it to Deleted Items, renaming, saving
					// and deleting it, so reading recipients does not leave it in the user's
					// folders.
					Microsoft.Office.Interop.Outlook.Application outlook = new Microsoft.Office.Interop.Outlook.ApplicationClass();
					Microsoft.Office.Interop.Outlook.NameSpace outlookNamespace = outlook.GetNamespace("MAPI");
					Microsoft.Office.Interop.Outlook.MAPIFolder deletedFolder = (Microsoft.Office.Interop.Outlook.MAPIFolder) outlookNamespace.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderDeletedItems);
					Microsoft.Office.Interop.Outlook.MailItem moved = (Microsoft.Office.Interop.Outlook.MailItem)copy.Move(deletedFolder);
					moved.Subject = "Delete Permanently"; // allows items to be deleted on an Exchange server if the server settings are correct
					moved.Save();
					moved.Delete();
				}
				else
				{
					emailTo=outlookMailItem.To;
					emailCc=outlookMailItem.CC;
					emailBcc=outlookMailItem.BCC;
				}
			}
			catch(System.Exception ex)
			{
				Logger.Log( LogLevels.logERROR, "Error during return email recipients from Outlook: "+ex.Message );
				// COM failures are logged and swallowed, leaving emailTo, emailCc and emailBcc
				// unchanged; any other exception is logged and rethrown to eventItf_Send.
				if(ex is System.Runtime.InteropServices.ExternalException || ex is System.Runtime.InteropServices.COMException)
					return;
				throw;
			}
		}

		private bool askRetrySend(System.Exception exCause)
		{
			try
			{
				// The translated errormsg.resendemail text is the format string and the cause's
				// message its first argument; a template without a placeholder simply omits the
				// message.
				DialogResult dl = ZDMessageBox.ShowQuestion( this, string.Format(Translator.GetTranslatedString("errormsg.resendemail"), exCause.Message), MessageBoxButtons.RetryCancel );
				return (dl == DialogResult.Retry);
			}
			catch(System.Exception ex)
			{
				Logger.Log(LogLevels.logERROR, ex, "SendMail.RetrySend exception thrown");
				if(ex is System.NullReferenceException || ex is System.FormatException)
					return false;
				throw;
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

	} // End SendMail class


} // End namespace
