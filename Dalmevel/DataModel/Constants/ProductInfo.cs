/*
 * Holds the company name and product name strings shared across the program.
 */
namespace Dalmevel.DataModel.Constants
{
    public static class ProductInfo
    {
        public const string CompanyName = "Pribevel";
        public const string ProductName = "Dalmevel";
    }
}
