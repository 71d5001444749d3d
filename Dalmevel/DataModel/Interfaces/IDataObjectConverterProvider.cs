/*
 * Supplies the collection of data object converters.
 */
using System.Collections.ObjectModel;

namespace Dalmevel.DataModel.Interfaces
{
    public interface IDataObjectConverterProvider
    {
        Collection<IDataObjectConverter> GetDataObjectConverters();
    }
}
