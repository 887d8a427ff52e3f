/*
 * An XmlTextWriter that writes UTF-8 and removes control characters from every string before it is
 * written.
 */
using System.IO;
using System.Text;
using System.Xml;

namespace HotelBackend.Tizen2018.BLL
{
    public class MyXmlWriter : XmlTextWriter
    {
        public MyXmlWriter(Stream s) :base (s, Encoding.UTF8)
        {                    
        }

        /// <summary>
        /// Drops each char for which char.IsControl is true, including tab, CR and LF; for example,
        /// "a\tb" is written as "ab".
        /// </summary>
        public override void WriteString(string text)
        {
            string allValid = string.Empty;
            for (int i = 0; i < text.Length; i++)
            {
                if (!char.IsControl(text[i]))
                    allValid += text[i];
            }
            base.WriteString(allValid);
        }
    }
}
