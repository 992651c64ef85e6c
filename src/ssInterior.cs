/*
 * Holds a cell's fill settings and writes them as an Interior element in the Office spreadsheet
 * XML namespace.
 */
using System;
using System.Xml;

namespace ralnelin
{
    public class ssInterior
    {
        private String _Color;
        private ssPattern _Pattern;
        private String _PatternColor;

        /// <summary>
        /// New instances have black color and pattern color and the _IsEmty pattern, which keeps
        /// the Pattern attribute out of the XML.
        /// </summary>
        public ssInterior()
        {
            _Color = "#000000";
            _Pattern = ssPattern._IsEmty;
            _PatternColor = "#000000";
        }

        /// <summary>
        /// Unlike the font's, this color is a string stored exactly as given, such as "#FFFF00".
        /// </summary>
        public String Color
        {
            get
            {
                return _Color;
            }
            set
            {
                _Color = value;
            }

        }

        public ssPattern Pattern
        {
            get
            {
                return _Pattern;
            }
            set
            {
                _Pattern = value;
            }
        }

        public System.Drawing.Color PatternColor
        {
            get
            {
                return System.Drawing.Color.Empty;
            }
            set
            {
                _PatternColor = "#000000";
            }
        }

        public XmlNode GetXMLData(XmlDocument XMLDoc)
        {
            XmlElement xeInterior;  // Element node
            XmlAttribute xaAttribute;    // Attribute Node

            xeInterior = XMLDoc.CreateElement("ss", "Interior", "urn:schemas-microsoft-com:office:spreadsheet");

            // A set pattern is written through XMLDef.vssPattern indexed by the enum's integer
            // value; Color and PatternColor are always written, Color as the stored text without
            // any conversion.
            if (Pattern != ssPattern._IsEmty)
            {
                xaAttribute = xeInterior.SetAttributeNode("Pattern", "urn:schemas-microsoft-com:office:spreadsheet");
                xaAttribute.Value = XMLDef.vssPattern[(int)Pattern];
            }

            xaAttribute = xeInterior.SetAttributeNode("Color", "urn:schemas-microsoft-com:office:spreadsheet");
            xaAttribute.Value = Color;

            xaAttribute = xeInterior.SetAttributeNode("PatternColor", "urn:schemas-microsoft-com:office:spreadsheet");
            xaAttribute.Value = _PatternColor;

            return xeInterior;
        }
    }
}
