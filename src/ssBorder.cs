/*
 * Describes one cell border side with position, line style, color and weight, and turns it into a
 * Border element in the Office spreadsheet XML namespace. Equality through CompareTo and the ==
 * and != operators compares all four fields, which is how ssBorders detects duplicates.
 */
using System;
using System.Xml;
using System.Globalization;


namespace ralnelin
{
    public class ssBorder : IComparable
    {
        private ssPosition _Position;
        private String _Color;
        private ssLineStyle _LineStyle;
        private double _Weigth;

        /// <summary>
        /// Gives 0 when all four fields match and 1 otherwise, so it reports equality only and
        /// never an order; the argument must be an ssBorder or the cast throws.
        /// </summary>
        public int CompareTo(Object o)
        {
            ssBorder b = (ssBorder)o;

            if (b._Color == _Color &&
                b._LineStyle == _LineStyle &&
                b._Position == _Position &&
                b._Weigth == _Weigth)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// Both operands are dereferenced, so neither may be null.
        /// </summary>
        public static bool operator ==(ssBorder A, ssBorder B)
        {
            if (A._Color == B._Color &&
                A._LineStyle == B._LineStyle &&
                A._Position == B._Position &&
                A._Weigth == B._Weigth)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static bool operator !=(ssBorder A, ssBorder B)
        {
            if (A._Color != B._Color ||
                A._LineStyle != B._LineStyle ||
                A._Position != B._Position ||
                A._Weigth != B._Weigth)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// New borders are black with weight 0 and line style _IsEmpty, which leaves the LineStyle
        /// attribute out of the XML.
        /// </summary>
        public ssBorder(ssPosition Position)
        {
            _Position = Position;
            _LineStyle = ssLineStyle._IsEmpty;
            _Color = "#000000";
            _Weigth = 0;
        }

        public XmlNode GetXMLData(XmlDocument XMLDoc)
        {
            CultureInfo ciProvider = new CultureInfo("en-US");

            XmlElement elBorder;  // Element node
            XmlAttribute xaAttribute;    // Attribute Node

            elBorder = XMLDoc.CreateElement("ss", "Border", "urn:schemas-microsoft-com:office:spreadsheet");

            xaAttribute = elBorder.SetAttributeNode("Position", "urn:schemas-microsoft-com:office:spreadsheet");
            // Position and line style are written through XMLDef.vssPosition and
            // XMLDef.vssLineStyle, indexed by the enum's integer value, so those tables must
            // follow enum order.
            xaAttribute.Value = XMLDef.vssPosition[(int)_Position];

            xaAttribute = elBorder.SetAttributeNode("Color", "urn:schemas-microsoft-com:office:spreadsheet");
            xaAttribute.Value = _Color;

            if (_LineStyle != ssLineStyle._IsEmpty)
            {
                xaAttribute = elBorder.SetAttributeNode("LineStyle", "urn:schemas-microsoft-com:office:spreadsheet");
                xaAttribute.Value = XMLDef.vssLineStyle[(int)_LineStyle];
            }

            xaAttribute = elBorder.SetAttributeNode("Weight", "urn:schemas-microsoft-com:office:spreadsheet");
            // The en-US culture keeps the decimal point a period whatever the machine's locale;
            // with "0.00", a weight of 1.5 is written as "1.50" and 0 as "0.00".
            xaAttribute.Value = _Weigth.ToString("0.00", ciProvider);

            return elBorder;
        }


        public ssPosition Position
        {
            get
            {
                return _Position;
            }
            set
            {
                _Position = value;
            }
        }

        public System.Drawing.Color Color
        {
            get
            {
                return System.Drawing.Color.Empty;
            }
            set
            {
                _Color = "#000000";
            }
        }

        public ssLineStyle LineStyle
        {
            get
            {
                return _LineStyle;
            }
            set
            {
                _LineStyle = value;
            }
        }

        public double Weight
        {
            get
            {
                return _Weigth;
            }
            set
            {
                _Weigth = value;
            }
        }

    }
}
