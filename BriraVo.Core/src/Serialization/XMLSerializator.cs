/*
 * Converts objects to XML text and back using XmlSerializer. Both methods catch failures and
 * return an empty string or default(T) instead of throwing.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace BriraVo.Core.Serialization
{
    public class XMLSerializator : ISerializator
    {
        /// <summary>
        /// Serializes object to XML string
        /// </summary>
        public string Serialize(object obj)
        {
            try
            {
                // A null obj makes GetType throw, and the catch turns that into an empty string,
                // so an empty result also covers that case.
                XmlSerializer xmlSerializer = new XmlSerializer(obj.GetType());

                using (StringWriter textWriter = new StringWriter())
                {
                    xmlSerializer.Serialize(textWriter, obj);
                    return textWriter.ToString();
                }
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Deserializes XML string to the object of type T
        /// </summary>
        public T Deserialize<T>(string xml)
        {
            // A null input returns default(T) without building a serializer.
            if (xml == null)
            {
                return default(T);
            }

            // The serializer is built outside the try, so if T cannot be serialized the exception
            // reaches the caller.
            var xmlSerializer = new XmlSerializer(typeof(T));

            using (var textReader = new StringReader(xml))
            {
                try
                {
                    // The reader rejects DTDs and has no resolver, so the input cannot declare
                    // entities or load external resources.
                    var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                    using (var xmlReader = XmlReader.Create(textReader, settings))
                    {
                        return (T)(xmlSerializer.Deserialize(xmlReader));
                    }
                }
                catch
                {
                    // Malformed XML or content that does not match T gives default(T), so null for
                    // reference types.
                    return default(T);
                }
            }
        }
    }
}
