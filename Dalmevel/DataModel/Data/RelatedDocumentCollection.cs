/*
 * Gives RelatedDocument objects an ordered, indexable collection type with nothing beyond
 * Collection's behaviour.
 */
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;

namespace Dalmevel.DataModel.Data
{
    [ComVisible(false)]
    public class RelatedDocumentCollection : Collection<RelatedDocument>
    {
        public RelatedDocumentCollection()
        {
        }
    }
}
