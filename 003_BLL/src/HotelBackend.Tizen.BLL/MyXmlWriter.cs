namespace HotelBackend.Tizen.BLL
{
    using System.IO;
    using System.Text;
    using System.Xml;
    using Tizen.Entity;

    /// <summary>
    /// MyXml Wriiter - to remove control character while wrinting the xml file
    /// </summary>
    public class MyXmlWriter : XmlTextWriter
    {
        /// <summary>
        /// Initializes a new instance of the MyXmlWriter class.
        /// </summary>
        /// <param name="s">stream object</param>
        public MyXmlWriter(Stream s)
            : base(s, Encoding.UTF8)
        {
        }

        /// <summary>
        /// Write the Encoded String Value in to the Xml
        /// </summary>
        /// <param name="text">string which needs to be encoded</param>
        public override void WriteString(string text)
        {
            string formattedData = string.Empty;
            // Every char.IsControl character is dropped, including tab, CR and LF, so line breaks
            // inside values are lost. A null text throws at Length.
            for (int i = 0; i < text.Length; i++)
            {
                if (!char.IsControl(text[i]))
                    formattedData = formattedData + text[i];
            }

            base.WriteString(formattedData);
        }
    }
}
