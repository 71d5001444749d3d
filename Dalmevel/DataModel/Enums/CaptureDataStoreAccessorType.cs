/*
 * Kinds of store that hold capture queue items; None, the first member, has the default value 0.
 */
namespace Dalmevel.DataModel.Enums
{
    public enum CaptureDataStoreAccessorType
    {
        None,
        NetworkFolder,
        File
    }
}
