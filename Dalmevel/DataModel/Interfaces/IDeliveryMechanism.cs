/*
 * Sends an email message over the channel that a connection string describes.
 */
using Dalmevel.DataModel.Data;

namespace Dalmevel.DataModel.Interfaces
{
    public interface IDeliveryMechanism
    {
        void SendMessage(EmailMessage message, string connectionString);
    }
}
