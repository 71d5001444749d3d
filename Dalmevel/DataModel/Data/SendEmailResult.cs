namespace Dalmevel.DataModel.Data
{
    /// <summary>
    /// The outcome of sending an e-mail: overall result and the addresses (';'-separated) that succeeded or failed.
    /// </summary>
    public class SendEmailResult
    {
        public bool Result { get; set; }
        public string SuccessEmailFrom { get; set; } = string.Empty;
        public string UnsuccessEmailFrom { get; set; } = string.Empty;
        public string SuccessEmailsTo { get; set; } = string.Empty;
        public string SuccessEmailsCc { get; set; } = string.Empty;
        public string SuccessEmailsBcc { get; set; } = string.Empty;
        public string UnsuccessEmailsTo { get; set; } = string.Empty;
        public string UnsuccessEmailsCc { get; set; } = string.Empty;
        public string UnsuccessEmailsBcc { get; set; } = string.Empty;
    }
}
