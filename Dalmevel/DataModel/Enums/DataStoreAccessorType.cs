/*
 * Members take their values from their position, None 0 through SharePoint2010Online 7, so
 * inserting a member renumbers every later member.
 */
namespace Dalmevel.DataModel.Enums
{
    /// <summary>
    /// Represents a data store.
    /// </summary>
    public enum DataStoreAccessorType
    {
        None,
        SharePoint2007,
        SharePoint,
        DalmevelArchive,
        SharePointOnline,
        FileSystem,
        SharePoint2010,
        SharePoint2010Online
    }
}
