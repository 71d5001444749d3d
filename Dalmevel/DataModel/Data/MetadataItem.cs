namespace Dalmevel.DataModel.Data
{
    /// <summary>
    /// One metadata field and its value.
    /// </summary>
    public class MetadataItem
    {
        public MetadataItem(string fieldName, object value)
        {
            FieldName = fieldName;
            Value = value;
        }

        public string FieldName { get; set; }
        public object Value { get; set; }
    }
}
