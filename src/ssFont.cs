/*
 * Holds font settings and writes them as a Font element in the Office spreadsheet XML namespace.
 * Properties store values as given, except the Color setter, which converts a System.Drawing.Color
 * to hex text. GetXMLData reads the stored fields at the moment it is called, so settings changed
 * afterwards do not reach an element already built.
 */
using System;
using System.Xml;

namespace ralnelin
{
    /*
      Register font schema
     */
    public class ssFont
    {
        /// <summary>
        /// Color is kept as #RRGGBB text and defaults to black.
        /// </summary>
        private String _Color = "#000000";
        private bool _Bold = false;
        private bool _Italic = false;
        private bool _Underline = false;
        private bool _Strikethrough = false;
        private bool _Outline = false;
        private byte _Shadow = 0x00;
        private String _FontName;
        /// <summary>
        /// Size is a byte, so only whole sizes from 0 to 255 fit; it stays 0 unless set.
        /// </summary>
        private byte _Size;
  
        //Функции работы с шрифтом
        public XmlNode GetXMLData(XmlDocument XMLDoc)
        {
            // Only FontName, Bold, Color and Size are emitted. Bold is written as "1" and only
            // when it is set. Color is written as #RRGGBB, black unless set. Italic, Underline,
            // Strikethrough, Outline and Shadow are not written.
            XmlElement xeFont;  // Element node
            XmlAttribute xaAttribute;    // Attribute Node

            // The element gets the ss prefix, so it serializes as ss:Font.
            xeFont = XMLDoc.CreateElement("ss", "Font", "urn:schemas-microsoft-com:office:spreadsheet");

            //FontName
            xaAttribute = xeFont.SetAttributeNode("FontName", "urn:schemas-microsoft-com:office:spreadsheet");
            xaAttribute.Value = _FontName;

            if (_Bold)
            {
                xaAttribute = xeFont.SetAttributeNode("Bold", "urn:schemas-microsoft-com:office:spreadsheet");
                xaAttribute.Value = "1";
            }

            //Color
            xaAttribute = xeFont.SetAttributeNode("Color", "urn:schemas-microsoft-com:office:spreadsheet");
            xaAttribute.Value = _Color;

            xaAttribute = xeFont.SetAttributeNode("Size", "urn:schemas-microsoft-com:office:spreadsheet");
            // Size is written as plain decimal digits, so 10 gives "10".
            xaAttribute.Value = Size.ToString();

            return xeFont;
        }

        //Color
        public System.Drawing.Color Color
        {
            get
            {
                return System.Drawing.Color.Empty;
            }
            set
            {
                // Only the red, green and blue channels are kept, each as two uppercase hex
                // digits, and alpha is dropped: R 255, G 0, B 128 gives "#FF0080".
                _Color = String.Format("#{0:X2}{1:X2}{2:X2}", value.R, value.G, value.B);
            }
        }

        //FontName
        public String FontName
        {
            get
            {
                return _FontName;
            }
            set
            {
                _FontName = value;
            }
        }

        //Size
        public byte Size
        {
            get
            {
                return _Size;
            }
            set
            {
                _Size = value;
            }
        }

        //Bold
        public bool Bold
        {
            get
            {
                return _Bold;
            }
            set
            {
                _Bold = value;
            }
        }

        //Italic
        public bool Italic
        {
            get
            {
                return _Italic;
            }
            set
            {
                _Italic = value;
            }
        }

        //Underline
        public bool Underline
        {
            get
            {
                return _Underline;
            }
            set
            {
                _Underline = value;
            }
        }

        //Strikethrough
        public bool Strikethrough
        {
            get
            {
                return _Strikethrough;
            }
            set
            {
                _Strikethrough = value;
            }
        }
    }
}
