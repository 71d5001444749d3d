/*
 * Returns the stored licence data as a single object.
 */
using Dalmevel.DataModel.Data;

namespace Dalmevel.DataModel.Interfaces
{
    public interface ILicenceDataAccessor
    {
        LicenceData GetLicenceData();
    }
}
