/*
 * Reads an XML file at the given path into a TizenXMLConfiguration with XmlSerializer. Every
 * failure leaves as a TizenException whose message is a numeric error code: distinct codes for a
 * null result, a result of the wrong type, and any other error.
 */
namespace HotelBackend.Tizen.BLL
{
    using System;
    using System.Resources;
    using System.Xml;
    using System.Xml.Serialization;
    using Tizen.Entity;

    public class DeserializeXML
    {
        public TizenXMLConfiguration GetDeserialInfo(string inputPath)
        {
            TizenXMLConfiguration xmlConfig = null;
            TizenModelInformation modelInfo = null;
            try
            {
                modelInfo = new TizenModelInformation();

                XmlSerializer serializer =
           new XmlSerializer(typeof(TizenXMLConfiguration));
                object result = null;
                using (XmlTextReader reader = new XmlTextReader(inputPath))
                {
                    // Clearing the resolver stops the reader from fetching external DTDs or
                    // entities referenced by the document.
                    reader.XmlResolver = null;
                    result = serializer.Deserialize(reader);
                }

                if (result != null)
                {
                    xmlConfig = result as TizenXMLConfiguration;
                    if (xmlConfig == null)
                    {
                        throw new TizenException(((int)TizenExceptionCode.NullTizenXMLConfigObject).ToString());
                    }
                }
                else
                {
                    throw new TizenException(((int)TizenExceptionCode.DeserializeReturnNullObject).ToString());
                }
            }
            catch (TizenException)
            {
                throw;
            }
            catch (Exception)
            {
                throw new TizenException(((int)TizenExceptionCode.DeserializeError).ToString());
            }

            return xmlConfig;
        }
    }
}
