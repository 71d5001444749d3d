namespace Dalmevel.DataModel.Data
{
    /// <summary>
    /// A user's credentials for a data store.
    /// </summary>
    public class UserCredential
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Domain { get; set; }
    }
}
