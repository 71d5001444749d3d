namespace Dalmevel.Outlook
{
    /// <summary>
    /// Common part of the Outlook e-mail applications: how often and how long apart Outlook calls are
    /// retried, what is done after sending, and whether unresolved recipients are kept.
    /// </summary>
    public abstract class BaseOutlookEmailApplication : BaseEmailApplication
    {
        protected int retries = 3;
        protected int waitTime = 500;
        protected OutlookSyncModes outlookSyncMode = OutlookSyncModes.None;
        protected bool allowUnresolvedRecipients = false;

        public bool AllowUnresolvedRecipients
        {
            get { return allowUnresolvedRecipients; }
            set { allowUnresolvedRecipients = value; }
        }
    }
}
