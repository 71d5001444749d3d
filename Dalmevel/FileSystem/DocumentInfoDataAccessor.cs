/*
 * Reads an XML file forward and returns the text of the first element named BatchId, parsed as a
 * Guid. It returns Guid.Empty if no such element exists or its text is not a valid Guid. Other
 * reader errors propagate to the caller.
 */
namespace Dalmevel.FileSystem
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Xml;

    [ComVisible(false)]
    public static class DocumentInfoDataAccessor
    {
        private const string BatchIdNodeName = "BatchId";
        
        /// <summary>
        /// On a static method this locks on the type, so only one thread runs the method at a time.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static Guid GetBatchIdFromDocument(string fileName)
        {
            using (XmlTextReader reader = new XmlTextReader(fileName))
            {
                // With no resolver, external DTDs and entities are not fetched while reading.
                reader.XmlResolver = null;
                object elemBatchId = reader.NameTable.Add(BatchIdNodeName);
                // With namespaces off, a prefixed name such as "x:BatchId" is compared as written
                // and does not match.
                reader.Namespaces = false;

                reader.Read();
                reader.MoveToElement();
                while (reader.Read())
                {
                    if (reader.Name == ((string)elemBatchId))
                    {
                        try
                        {
                            return new Guid(reader.ReadElementContentAsString());
                        }
                        catch (Exception ex)
                        {
                            // Only parse failures map to Guid.Empty; anything else is rethrown.
                            if (ex is FormatException || ex is OverflowException || ex is ArgumentException)
                            {
                                return Guid.Empty;
                            }
                            else
                            {
                                throw;
                            }
                        }
                    }
                }
            }

            return Guid.Empty;
        }
    }
}
