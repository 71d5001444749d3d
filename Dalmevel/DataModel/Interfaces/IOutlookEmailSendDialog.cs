/*
 * The mail item is set as an untyped object before Show is called; Show returns a bool.
 */
using Dalmevel.DataModel.Data;

namespace Dalmevel.DataModel.Interfaces
{
    public interface IOutlookEmailSendDialog
    {
        void SetMailItem(object mailItem);
        
        bool Show();
    }
}
