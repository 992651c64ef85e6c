/*
 * Records how a worksheet was exported by appending a ListInfo element with one ExportInfo child
 * to the worksheet of the given name in an Office spreadsheet XML document. The constructor only
 * stores the name, export type, node type and device key. AddXMLData does all the work and returns
 * false, changing nothing, when no worksheet has that name. Each successful call appends another
 * ListInfo, so repeated calls leave several.
 */
using System;
using System.Xml;

namespace ralnelin
{
    public class atListInfo
    {
        private enNodeType _NodeType;
        private String _Name;
        private enExportType _ExportType;
        private ST_DEVICE_KEY _Key;

        public atListInfo(String Name, enExportType ExportType, enNodeType NodeType, ST_DEVICE_KEY Key)
        {
            _Name = Name;
            _ExportType = ExportType;
            _Key = Key;
            _NodeType = NodeType;
        }

        public bool AddXMLData(XmlDocument XMLDoc)
        {
            // XPath 1.0 treats unprefixed names as having no namespace, so the queries below name
            // elements through the ss prefix.
            XmlNamespaceManager nsm = new XmlNamespaceManager(XMLDoc.NameTable);
            nsm.AddNamespace("", "urn:schemas-microsoft-com:office:spreadsheet");
            nsm.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");

            XmlNode NodeWorkSheet = null, ListInfo = null;

            XmlElement root = XMLDoc.DocumentElement;
            String xPath = String.Format("//ss:Workbook//ss:Worksheet[@ss:Name = {0}]", XMLDef.XPathLiteral(_Name));
            NodeWorkSheet = root.SelectSingleNode(xPath, nsm);
            if (NodeWorkSheet == null)
            {
                return false;
            }

            ListInfo = XMLDoc.CreateElement("ss", "ListInfo", "urn:schemas-microsoft-com:office:spreadsheet");
            NodeWorkSheet.AppendChild(ListInfo);

            XmlElement ExportInfo = XMLDoc.CreateElement("ss", "ExportInfo", "urn:schemas-microsoft-com:office:spreadsheet");
            // Enum values are written with ToString, that is, as their member names.
            XmlAttribute xaName = ExportInfo.SetAttributeNode("ExportType", "urn:schemas-microsoft-com:office:spreadsheet");
            xaName.Value = _ExportType.ToString();
            // Only OnDeviceKey adds the DevAddress, NetAddress and DeviceID attributes from the
            // key, and only OnNodeType adds NodeType; any other export type yields an ExportInfo
            // with just ExportType.
            if (_ExportType == enExportType.OnDeviceKey)
            {
                XmlAttribute xaDevAddress = ExportInfo.SetAttributeNode("DevAddress", "urn:schemas-microsoft-com:office:spreadsheet");
                xaDevAddress.Value = _Key.dAddress.ToString();
                XmlAttribute xaNetAddress = ExportInfo.SetAttributeNode("NetAddress", "urn:schemas-microsoft-com:office:spreadsheet");
                xaNetAddress.Value = _Key.dNetAddress.ToString();
                XmlAttribute xaDeviceID = ExportInfo.SetAttributeNode("DeviceID", "urn:schemas-microsoft-com:office:spreadsheet");
                xaDeviceID.Value = _Key.DeviceID;
            }
            if (_ExportType == enExportType.OnNodeType)
            {
                XmlAttribute xaNodeType = ExportInfo.SetAttributeNode("NodeType", "urn:schemas-microsoft-com:office:spreadsheet");
                xaNodeType.Value = _NodeType.ToString();
            }

            ListInfo.AppendChild(ExportInfo);
            return true;
        }
    }
}
