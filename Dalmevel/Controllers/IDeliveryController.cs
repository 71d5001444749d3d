/*
 * Declares resolving a delivery mechanism from a connection string and sending an EmailMessage.
 */
using Dalmevel.DataModel.Data;

namespace Dalmevel.Controllers
{
    public interface IDeliveryController
    {
        void ResolveDeliveryMechanism(string connectionString);

        void SendMessage(EmailMessage message);
    }
}
