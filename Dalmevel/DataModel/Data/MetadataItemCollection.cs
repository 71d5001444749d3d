using System.Collections.ObjectModel;

namespace Dalmevel.DataModel.Data
{
    /// <summary>
    /// The metadata fields of a document, one item a field name.
    /// </summary>
    public class MetadataItemCollection : Collection<MetadataItem>
    {
        public void Add(string fieldName, object value)
        {
            Add(new MetadataItem(fieldName, value));
        }

        /// <summary>
        /// The value of the field, or the type's default when the field is absent.
        /// </summary>
        public T GetMetadataValue<T>(string fieldName)
        {
            foreach (MetadataItem item in this)
                if (item.FieldName == fieldName)
                    return (T)item.Value;

            return default(T);
        }

        /// <summary>
        /// Sets the field's value, adding the field when it is absent.
        /// </summary>
        public void SetMetadataValue(string fieldName, object value)
        {
            foreach (MetadataItem item in this)
                if (item.FieldName == fieldName)
                {
                    item.Value = value;
                    return;
                }

            Add(fieldName, value);
        }
    }
}
