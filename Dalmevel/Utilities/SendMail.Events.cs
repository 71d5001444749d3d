using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;

namespace Dalmevel.Utilities
{
	public partial class SendMail
	{
		// Shows the Outlook item and waits until its inspector closes or Cancel is pressed; the
		// item counts as sent when its Send event came before the close.
		private void send()
		{
			MailItem outlookMailItem = (MailItem)this.safeMailItem.Item;

			MailItemSendEvent = false;
			InspectorCloseEvent = false;

			eventItf = (ItemEvents_Event)outlookMailItem;
			eventItf.Send += new ItemEvents_SendEventHandler(eventItf_Send);
			inspectorEventItf = (InspectorEvents_Event)outlookMailItem.GetInspector;
			inspectorEventItf.Close += new InspectorEvents_CloseEventHandler(inspectorEventItf_Close);

			outlookMailItem.Display(false);

			do {
				System.Windows.Forms.Application.DoEvents();
				System.Threading.Thread.Sleep(50);
			} while(!InspectorCloseEvent && !cancelPressed);

			if(cancelPressed && !InspectorCloseEvent) {
				unregisterEvents();
				outlookMailItem.GetInspector.Close(OlInspectorClose.olDiscard);
			}

			DialogResult = MailItemSendEvent ? DialogResult.OK : DialogResult.Cancel;
		}

		private void unregisterEvents()
		{
			if(eventItf != null)
				eventItf.Send -= new ItemEvents_SendEventHandler(eventItf_Send);
			if(inspectorEventItf != null)
				inspectorEventItf.Close -= new InspectorEvents_CloseEventHandler(inspectorEventItf_Close);
			eventItf = null;
			inspectorEventItf = null;
		}
	}
}
