/*
 * Supplies the available metadata collectors as a collection.
 */
using System.Collections.ObjectModel;

namespace Dalmevel.DataModel.Interfaces
{
    public interface IMetadataCollectorProvider
    {
        Collection<IMetadataCollector> GetMetadataCollectors();
    }
}
