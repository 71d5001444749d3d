/*
 * Ways of delivering messages; SMTP, value 0, is the only member.
 */
namespace Dalmevel.DataModel.Enums
{
    public enum DeliveryMechanismType
    {
        SMTP = 0
    }
}
