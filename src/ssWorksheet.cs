/*
 * Adds a named Worksheet element to a workbook document unless one with that name already exists,
 * optionally with the XML of an ssTable inside it.
 */
using System;
using System.Xml;

namespace ralnelin
{
    public class ssWorksheet
    {
        private String _Name;
        private ssTable _Table;
        
        public ssWorksheet(String Name)
        {
            _Name = Name;
        }

        public String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        public ssTable Table
        {
            get
            {
                return _Table;
            }
            set
            {
                _Table = value;
            }
        }

         /// <summary>
         /// Returns true both when the worksheet already existed and when it was added. Names
         /// compare exactly and case-sensitively, and the scan stops at the first match.
         /// </summary>
         public bool AddXMLData(XmlDocument XMLDoc)
        {
            ATLibraryException OnATLibraryException = new ATLibraryException(enErrorsID.ERR_XML_FILE_INCORRECT);

            XmlNamespaceManager nsm = new XmlNamespaceManager(XMLDoc.NameTable);
            nsm.AddNamespace("", "urn:schemas-microsoft-com:office:spreadsheet");
            nsm.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");

            XmlElement root = XMLDoc.DocumentElement;
            String xPath = String.Format("//ss:Workbook//ss:Worksheet", new Object[0]);
            XmlNodeList wsNodeList = root.SelectNodes(xPath, nsm);
            if (wsNodeList.Count != 0)
            {
                int i;
                for (i = 0; i < wsNodeList.Count; ++i)
                {
                    XmlNode wsNames = wsNodeList.Item(i).Attributes.GetNamedItem("Name", "urn:schemas-microsoft-com:office:spreadsheet");
                    // A Worksheet without a Name attribute, reached before any match, is treated
                    // as an invalid document, and the prepared ATLibraryException with
                    // ERR_XML_FILE_INCORRECT is thrown.
                    if (wsNames == null)
                    {
                        throw OnATLibraryException;
                    }
                    if (wsNames.Value == _Name)
                    {
                        return true;
                    }
                }
            }

            XmlElement ssWorksheet = XMLDoc.CreateElement("ss", "Worksheet", "urn:schemas-microsoft-com:office:spreadsheet");
            XmlAttribute xaWSName = ssWorksheet.SetAttributeNode("Name", "urn:schemas-microsoft-com:office:spreadsheet");
            xaWSName.Value = _Name;

            // Without a Table, the worksheet is written empty.
            if (_Table != null)
            {
                ssWorksheet.AppendChild(_Table.GetXMLData(XMLDoc));
            }

            // The new worksheet goes last among the root's children, after any existing ones.
            root.AppendChild(ssWorksheet);
            
            return true;
        }
    }
}
