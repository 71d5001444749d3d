/*
 * Shows an Outlook mail item for the user to send and reports whether it was sent, through
 * IOutlookEmailSendDialog. The caller passes the item to SetMailItem and then calls Show, which
 * opens this form as a hidden modal dialog whose load handler starts the timer that runs send.
 * send hooks the item's events, displays it maximized and pumps messages until the Close event or
 * Cancel ends the loop. It then sets DialogResult from whether Send was recorded by then. Failures
 * prompt for a retry in the timer handler.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;

using Dalmevel.Core;
using Dalmevel.DataModel;
using Dalmevel.Controllers;
using Dalmevel.DataModel.Enums;
using Dalmevel.DataModel.Interfaces;
using System.Runtime.InteropServices;

namespace Dalmevel.Utilities
{
	/// <summary>
	/// Summary description for SendMailOM.
	/// </summary>
	[ComVisible(false)]
	public partial class SendMailOM : System.Windows.Forms.Form, IOutlookEmailSendDialog
	{
		#region Component Designer generated code

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		// Outlook.Explorer and Inspector events
		private System.Windows.Forms.Label labelWaiting;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Timer timerSend;
		private bool cancelPressed;
		private bool mailItemSendEvent = false;
		private bool mailItemCloseEvent = false;
		private Microsoft.Office.Interop.Outlook.MailItem outlookMailItem;
		private Dalmevel.Utilities.Email.Recipients recipients = new Dalmevel.Utilities.Email.Recipients();
		
		public SendMailOM()
		{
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendMailOM));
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
			this.timerSend.Enabled = false;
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
			timerSend.Enabled=false;

			try {
				send();
			}
			catch(System.Exception ex) {
				if(this.askRetrySend(ex))
					timerSend.Enabled=true;
				else
					this.DialogResult = DialogResult.Cancel;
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
			// The timer is disabled in the designer and started only here, so send first runs once
			// the dialog has been shown.
			timerSend.Enabled=true;
			this.Visible=false;
		}

		// ********************* OUTLOOK EVENT HANDLERS ***************
		private void ItemSendWatcher_Send(ref bool Cancel)
		{
			mailItemSendEvent = true;
		}

		private void ItemSendWatcher_Close(ref bool Cancel)
		{
			this.UnregisterMailItemEvents();
			mailItemCloseEvent = true;
		}

		private void send()
		{
			// Without SetMailItem this throws InvalidOperationException; timerSend_Tick then
			// offers a retry and, since that type is not in its swallowed list, rethrows it after
			// the prompt.
			if(outlookMailItem == null) {
				throw new InvalidOperationException("The property MailItem cannot be null. Please set the MailItem property with a valid MailItem before showing the dialog." );
			}

			// Cleared so that a retry after a failed attempt does not see flags left by the
			// earlier one.
			mailItemSendEvent = false;
			mailItemCloseEvent = false;
			
			// define event handler for SendEvent that will get fired when the user clicks the 'Send' button
			this.RegisterMailItemEvents();

			#region Debug logging
			StringBuilder debugString = new StringBuilder();
			// Outlook's Recipients collection is 1-based: with two recipients A and B the loop
			// reads indexes 1 and 2 and logs "A;B;".
			for(int i=1; i <= outlookMailItem.Recipients.Count; i++)
			{
				debugString.Append(outlookMailItem.Recipients[i].Name + ";");
			}
			Logger.Log(LogLevels.logINFO, string.Format("SendMail.send - About to display Outlook form with recipients: '{0}'", debugString.ToString()));
			#endregion

			// Show/Modal Display Command - passing false means Outlook form will be modal.
			outlookMailItem.Display(false);

			// Maximise the outlook dialog
			outlookMailItem.GetInspector.WindowState = OlWindowState.olMaximized;

			// message loop until send or cancel - this is so that the underlying
			// Outlook Form needs to have the DoEvents called, and we also want to
			// check for the user to click the Cancel button
			bool sent=false;

			do {
				// this will call DoEevents AND also then block our thread
				System.Windows.Forms.Application.DoEvents();
				// Each pass handles pending messages, which is where Outlook callbacks and the
				// Cancel click run, then pauses 50 ms before the flags are rechecked.
				System.Threading.Thread.Sleep(50);
					
				// Test for Inspector Close event
				if(mailItemCloseEvent) {
					// Send counts only if it was recorded before Close: Send then Close gives
					// true, while Close alone gives false.
					sent= mailItemSendEvent;
					break;
				}

			} while(!cancelPressed);

			// Cancel ends the loop with the item still open, so its inspector is closed and the
			// unsent item discarded.
			if(cancelPressed && !sent) {
				outlookMailItem.GetInspector.Close(OlInspectorClose.olDiscard);
			}

			// Setting DialogResult on the form shown by ShowDialog closes it and becomes the value
			// Show checks.
			DialogResult = sent ? DialogResult.OK : DialogResult.Cancel;
		}

		private bool askRetrySend(System.Exception exCause)
		{
			try
			{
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
			if(disposing && components != null)
				components.Dispose();
			
			base.Dispose( disposing );
		}

		#region IOutlookEmailSendDialog Members

		void IOutlookEmailSendDialog.SetMailItem(object mailItem)
		{
			if(mailItem == null)
				throw new ArgumentNullException("mailItem");

			// as yields null for an object that is not an Outlook MailItem, which the next check
			// turns into ArgumentException.
			outlookMailItem = mailItem as Microsoft.Office.Interop.Outlook.MailItem;
			
			if(outlookMailItem == null)
				throw new ArgumentException("mailItem is not of correct type. It must be an Outlook Object Model MailItem.");
		}

		bool IOutlookEmailSendDialog.Show()
		{
			DialogResult result = this.ShowDialog();

			// Only OK, set when Send was recorded before the item closed, returns true; a user
			// cancel or a declined retry returns false.
			if(result == DialogResult.OK)
				return true;

			return false;
		}

		#endregion

	} // End SendMail class


} // End namespace
