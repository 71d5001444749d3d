/*
 * Adds custom XML reading and writing to a generic Dictionary so that a list of attachment entries
 * can be loaded from and saved to XML. Entries sit in an attachments element as item elements,
 * each holding a key and a value element whose content XmlSerializer produces for TKey and TValue.
 * ReadXml adds each pair it reads, and WriteXml writes nothing at all for an empty dictionary.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

using Dalmevel.DataModel.Enums;

namespace Dalmevel.DocumentConverter
{
    /// <summary>
    /// This class is used over the .Net equivalent because you cannot serialize a .Net generic
    /// dictionary 
    /// </summary>
    /// <typeparam name="TKey"></typeparam>
    /// <typeparam name="TValue"></typeparam>
    [XmlRoot("dictionary")]
    public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
    {
        #region IXmlSerializable Members

        /// <summary>
        /// The get schema.
        /// </summary>
        /// <returns>
        /// The <see cref="XmlSchema"/>.
        /// </returns>
        public XmlSchema GetSchema()
        {
            // No schema is supplied; ReadXml and WriteXml fix the layout.
            return null;
        }

        /// <summary>
        /// The read xml.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        public void ReadXml(XmlReader reader)
        {
            var keySerializer = new XmlSerializer(typeof(TKey));
            var valueSerializer = new XmlSerializer(typeof(TValue));

            bool wasEmpty = reader.IsEmptyElement;
            // An empty element means there are no entries, so the dictionary is left unchanged.
            if (wasEmpty)
                return;// needed for not failing when xml file empty
            try
            {
                // Moves off the reader's start position. Malformed or empty content raises
                // XmlException here, which is logged and leaves the dictionary empty.
                reader.Read();
            }
            catch (XmlException exc)
            {
                Utilities.Logger.Log(LogLevels.logINFO, "Problem reading XML attachment file probably because there's no attachment {0}", exc.Message);
                return;
            }

            // ReadStartElement first skips non-content nodes such as the XML declaration, then
            // requires an attachments element.
            reader.ReadStartElement("attachments");
            // Loops until the closing attachments tag; MoveToContent at the end of each item skips
            // whitespace so NodeType reflects the next element.
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.ReadStartElement("item");

                reader.ReadStartElement("key");
                var key = (TKey)keySerializer.Deserialize(reader);
                reader.ReadEndElement();

                reader.ReadStartElement("value");
                var value = (TValue)valueSerializer.Deserialize(reader);
                reader.ReadEndElement();

                // Dictionary.Add throws ArgumentException when a key appears twice in the file.
                Add(key, value);

                reader.ReadEndElement();
                reader.MoveToContent();
            }
            reader.ReadEndElement();


        }

        /// <summary>
        /// The write xml.
        /// </summary>
        /// <param name="writer">
        /// The writer.
        /// </param>
        public void WriteXml(XmlWriter writer)
        {
            var keySerializer = new XmlSerializer(typeof(TKey));
            var valueSerializer = new XmlSerializer(typeof(TValue));

            if (Keys.Count != 0)
            {
                writer.WriteStartElement("attachments");

                foreach (TKey key in Keys)
                {
                    writer.WriteStartElement("item");
                    writer.WriteStartElement("key");
                    keySerializer.Serialize(writer, key);
                    writer.WriteEndElement();

                    writer.WriteStartElement("value");
                    TValue value = this[key];
                    valueSerializer.Serialize(writer, value);
                    writer.WriteEndElement();

                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }


        }

        #endregion
    }
}
