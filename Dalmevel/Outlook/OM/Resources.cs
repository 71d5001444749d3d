/*
 * Gives the localized UserResult_MsgLoadFailed text, looked up on each read from the embedded
 * Dalmevel.Outlook.OM.Resources resources.
 */
namespace Dalmevel.Outlook.OM
{
    using System.Resources;

    /// <summary>
    /// The strings of Resources.resx, embedded as Dalmevel.Outlook.OM.Resources.resources.
    /// </summary>
    internal static class Resources
    {
        internal static readonly ResourceManager ResourceManager = new ResourceManager("Dalmevel.Outlook.OM.Resources", typeof(Resources).Assembly);

        internal static string UserResult_MsgLoadFailed
        {
            get { return ResourceManager.GetString("UserResult_MsgLoadFailed"); }
        }
    }
}
