/*
 * An ordered set of ssBorder objects that serializes to a Borders element holding each border's
 * XML in insertion order.
 */
using System;
using System.Xml;

namespace ralnelin
{
    public class ssBorders
    {
        ssBorder[] Border;

        public ssBorders()
        {
            Border = new ssBorder[0];
        }

        /// <summary>
        /// Returns false and keeps the set unchanged when a border equal in all four fields is
        /// already present; otherwise it grows the array by one and appends the border.
        /// </summary>
        public bool AddBorder(ssBorder Border)
        {
            int i;
            for (i = 0; i < this.Border.Length; i++)
            {
                if (this.Border[i] == Border)
                {
                    return false;
                }
            }

            ssBorder[] NewBorder = new ssBorder[this.Border.Length + 1];
            Array.Copy(this.Border, NewBorder, this.Border.Length);
            NewBorder[this.Border.Length] = Border;
            this.Border = NewBorder;

            return true;
        }

        /// <summary>
        /// Returns null for an index at or past the end.
        /// </summary>
        public ssBorder GetBorder(int item)
        {
            if (item >= Border.Length)
            {
                return null;
            }
            return Border[item];
        }

        public XmlElement GetXMLData(XmlDocument doc)
        {
            ATLibraryException OnATLibraryException = new ATLibraryException(enErrorsID.ERR_XML_FILE_INCORRECT);
            // The element is created in the spreadsheet namespace but without a prefix.
            XmlElement el = doc.CreateElement("Borders", "urn:schemas-microsoft-com:office:spreadsheet");

            if (el == null)
            {
                throw OnATLibraryException;
            }

            for (int i = 0; i < Border.Length; i++)
            {
                el.AppendChild(Border[i].GetXMLData(doc));
            }
            return el;
        }
    }
}
