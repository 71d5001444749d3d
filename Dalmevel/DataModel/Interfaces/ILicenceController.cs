/*
 * Answers licence checks for the current user, send and capture, including the advanced variants,
 * and exposes the licence description and number.
 */
namespace Dalmevel.DataModel.Interfaces
{
    public interface ILicenceController
    {
        bool IsCurrentUserLicenced();
        bool IsSendLicenced();
        bool IsCaptureLicenced();
        bool IsAdvSendLicenced();
        bool IsAdvCaptureLicenced();

        string LicenceDescription { get; }
        string LicenceNumber { get; }
    }
}
