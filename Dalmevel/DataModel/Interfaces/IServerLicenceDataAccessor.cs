/*
 * A licence data accessor with an added Initialize step.
 */
namespace Dalmevel.DataModel.Interfaces
{
    public interface IServerLicenceDataAccessor : ILicenceDataAccessor
    {
        void Initialize();
    }
}
