/*
 * Wraps one ssFormat value, General by default, and writes it as a NumberFormat element whose
 * Format attribute comes from XMLDef.vssFormat.
 */
using System;
using System.Xml;

namespace ralnelin
{
    public class ssNumberingFormat
    {
        private ssFormat _Format;

        public ssNumberingFormat()
        {
            _Format = ssFormat.General;
        }

        public ssFormat Format
        {
            get
            {
                return _Format;
            }
            set
            {
                _Format = value;
            }
        }

        public XmlNode GetXMLData(XmlDocument XMLDoc)
        {
            XmlElement xeNumberFormat;  // Element node
            XmlAttribute xaFormat;    // Attribute Node

            xeNumberFormat = XMLDoc.CreateElement("ss", "NumberFormat", "urn:schemas-microsoft-com:office:spreadsheet");
            xaFormat = xeNumberFormat.SetAttributeNode("Format", "urn:schemas-microsoft-com:office:spreadsheet");
            // The table is indexed by the enum's integer value, so its entries must follow the
            // order of ssFormat.
            xaFormat.Value = XMLDef.vssFormat[(int)Format];

            return xeNumberFormat;
        }
    }
}
