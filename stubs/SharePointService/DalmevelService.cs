// Stand-in for the SharePoint web service proxy (Dalmevel.SharePointUtilities): a SOAP client of the members the code calls.
using System.Web.Services;
using System.Web.Services.Protocols;

namespace Dalmevel.SharePointUtilities.DalmevelSharePointService
{
    [WebServiceBinding(Name = "DalmevelServiceSoap", Namespace = "http://tempuri.org/")]
    public class DalmevelService : SoapHttpClientProtocol
    {
        [SoapDocumentMethod("http://tempuri.org/DeleteFile")]
        public bool DeleteFile(string fileUrl) { return (bool)Invoke("DeleteFile", new object[] { fileUrl })[0]; }

        [SoapDocumentMethod("http://tempuri.org/IsFileExist")]
        public bool IsFileExist(string fileUrl) { return (bool)Invoke("IsFileExist", new object[] { fileUrl })[0]; }

        [SoapDocumentMethod("http://tempuri.org/LoadDocument")]
        public byte[] LoadDocument(string fileUrl) { return (byte[])Invoke("LoadDocument", new object[] { fileUrl })[0]; }
    }

    public class DictionaryEntry
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }

    public class DocumentInfo
    {
        public string FileUrl { get; set; }
        public string ContentTypeName { get; set; }
        public string FileName { get; set; }
        public DictionaryEntry[] Properties { get; set; }
    }
}
