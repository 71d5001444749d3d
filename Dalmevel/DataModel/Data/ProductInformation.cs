/*
 * Holds product details as process-wide static state that any caller can read or overwrite,
 * defaulting to empty strings, null URLs and one name for both product names. Only UpdateUrl is
 * computed: each read builds a new Uri from the short name, version and licence number, so set
 * those first.
 */
using System.Runtime.InteropServices;
namespace Dalmevel.DataModel.Data
{
    [ComVisible(false)]
	public static class ProductInformation
	{
		/// <summary>
		/// Empty until a caller sets it, in which case UpdateUrl leaves the Version value blank.
		/// </summary>
		private static string versionNumber = string.Empty;
		private static string licenceNumber = string.Empty;		
		private static string productName = "Dalmevel Express";
        private static string shortProductName = "Dalmevel Express";
		private static string productVariant = string.Empty;
		/// <summary>
		/// Both URLs stay null until assigned; nothing here derives them.
		/// </summary>
		private static System.Uri productUrl = null;
        private static System.Uri productEulaUrl = null;

				/// <summary>
				/// Filled in order by the short product name, version number and licence number.
				/// </summary>
				private const string updateUrlFormat = "http://updates.example/support/Updates.aspx?Product={0}&Version={1}&Licence={2}";

				public static string ShortProductName
        {
					get { return ProductInformation.shortProductName; }
					set { ProductInformation.shortProductName = value; }
        }
		
		/// <summary>
		/// The product name
		/// </summary>
		public static string ProductName
		{
			get { return ProductInformation.productName; }
			set { ProductInformation.productName = value; }
		}

		/// <summary>
		/// The product version number
		/// </summary>
		public static string VersionNumber
		{
			get { return ProductInformation.versionNumber; }
			set { ProductInformation.versionNumber = value; }
		}

		/// <summary>
		/// The product licence number - optional
		/// </summary>
		public static string LicenceNumber
		{
			get { return ProductInformation.licenceNumber; }
			set { ProductInformation.licenceNumber = value; }
		}

		/// <summary>
		/// The product variant - optional
		/// </summary>
		public static string ProductVariant
		{
			get { return ProductInformation.productVariant; }
			set { ProductInformation.productVariant = value; }
		}

		/// <summary>
		/// The update url - read only
		/// </summary>
		public static System.Uri UpdateUrl
		{
			get
			{
				// Example: with the defaults and VersionNumber "2.1", the query ends
				// "Product=Dalmevel Express&Version=2.1&Licence=", because values are inserted as
				// they stand and an unset licence stays empty.
				return new System.Uri(string.Format(updateUrlFormat, ShortProductName, VersionNumber, LicenceNumber));
			}
		}

		/// <summary>
		/// The product url - optional
		/// </summary>
		public static System.Uri ProductUrl
		{
			get { return ProductInformation.productUrl; }
			set { ProductInformation.productUrl = value; }
		}

		/// <summary>
		/// The product eula - optional
		/// </summary>
		public static System.Uri ProductEulaUrl
		{
			get { return ProductInformation.productEulaUrl; }
			set { ProductInformation.productEulaUrl = value; }
		}
	}
}
