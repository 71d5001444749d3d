/*
 * Lets the user pick one image device from the given collection.
 */
using System.Collections.ObjectModel;

namespace Dalmevel.DataModel.Interfaces
{
    public interface IImageDeviceSelectView
    {
        IImageDevice SelectImageDevice(Collection<IImageDevice> imageDevices);
    }
}
