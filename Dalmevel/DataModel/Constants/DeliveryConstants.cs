/*
 * Delimiters for parsing a delivery connection string: the start character, ';' between pairs, '='
 * within each pair, and the YES value.
 */
namespace Dalmevel.DataModel.Constants
{
    public static class DeliveryConstants
    {
        public const char MechanismConnectionStringStartChar = ':';
        public const char MechanismConnectionStringKeyValuePairSeparator = ';';
        public const char MechanismConnectionStringValueSeparator = '=';

        public const string MechanismConnectionStringSecureConnectionYes = "YES";
    }
}
