/*
 * Extends ILicenceController with an Initialize step and a starter licence string.
 */
namespace Dalmevel.DataModel.Interfaces
{
    public interface IServerLicenceController : ILicenceController
    {
        void Initialize();

        string StarterLicence { get; }
    }
}
