namespace Dalmevel.Outlook
{
    /// <summary>
    /// What is done after a silent send: nothing (Outlook's own schedule), Redemption's DeliverNow, or
    /// starting Outlook's first send/receive group.
    /// </summary>
    public enum OutlookSyncModes
    {
        None = 0,
        DeliverNow = 1,
        SyncSendReceive = 2
    }
}
