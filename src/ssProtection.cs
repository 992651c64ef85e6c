/*
 * Holds a single protection flag, on by default, and renders it as an ss:Protection element whose
 * ss:Protected attribute is "1" or "0".
 */
using System.Xml;

namespace ralnelin
{
    public class ssProtection
    {
        bool _Protected;

        public ssProtection()
        {
            _Protected = true;
        }

        public bool Protected
        {
            get { return _Protected; }
            set { _Protected = value; }
        }

        /// <summary>
        /// Метод возвращает XMLNode содержащий информацию по защите.
        /// </summary>
        /// <param name="XMLDoc"></param>
        /// <returns></returns>
        public System.Xml.XmlNode GetXMLData(System.Xml.XmlDocument XMLDoc)
        {
            // The element is created detached, so the caller has to append it where the worksheet
            // expects it.
            XmlElement Protection = XMLDoc.CreateElement("ss", "Protection", "urn:schemas-microsoft-com:office:spreadsheet");

            XmlAttribute attr = Protection.SetAttributeNode("Protected", "urn:schemas-microsoft-com:office:spreadsheet");
            if (_Protected) attr.Value = "1"; else attr.Value = "0";

            return Protection;
        }

    }
}
