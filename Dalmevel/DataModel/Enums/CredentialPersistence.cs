/*
 * How long a saved credential persists, with explicit values from 0 to 3.
 */
namespace Dalmevel.DataModel.Enums
{
    public enum CredentialPersistence
    {
        None = 0,
        Session = 1,
        LocalComputer = 2,
        Enterprise = 3
    }
}
