/*
 * Credential kinds with explicit numbers from 0 to 5; Maximum takes the highest value.
 */
namespace Dalmevel.DataModel.Enums
{
    public enum CredentialTypes
    {
        None = 0,
        Generic = 1,
        DomainPassword = 2,
        DomainCertificate = 3,
        DomainVisiblePassword = 4,
        Maximum = 5
    }
}
