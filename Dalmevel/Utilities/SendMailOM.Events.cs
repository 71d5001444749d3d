/*
 * Attaches the class's Send and Close handlers to the current Outlook mail item and detaches them
 * again.
 */
using Microsoft.Office.Interop.Outlook;

namespace Dalmevel.Utilities
{
	public partial class SendMailOM
	{
		private ItemEvents_Event itemEvents;

		private void RegisterMailItemEvents()
		{
			// Detaching first keeps handlers from staying on an earlier item or being attached
			// twice.
			this.UnregisterMailItemEvents();
			itemEvents = (ItemEvents_Event)outlookMailItem;
			itemEvents.Send += new ItemEvents_SendEventHandler(ItemSendWatcher_Send);
			itemEvents.Close += new ItemEvents_CloseEventHandler(ItemSendWatcher_Close);
		}

		private void UnregisterMailItemEvents()
		{
			if(itemEvents == null)
				return;
			itemEvents.Send -= new ItemEvents_SendEventHandler(ItemSendWatcher_Send);
			itemEvents.Close -= new ItemEvents_CloseEventHandler(ItemSendWatcher_Close);
			itemEvents = null;
		}
	}
}
