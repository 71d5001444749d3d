/*
 * Reads and writes the general settings as a single object.
 */
using Dalmevel.DataModel.Data;

namespace Dalmevel.DataModel.Interfaces
{
    public interface IGeneralSettingsAccessor
    {
        GeneralSettings GetGeneralSettings();
        void SaveGeneralSettings(GeneralSettings settings);
    }
}
