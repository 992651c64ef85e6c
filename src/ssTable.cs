/*
 * Produces a worksheet's ss:Table element and appends rows to the table of a named worksheet.
 * GetXMLData builds only the empty table with its default column width. AddRows finds the
 * worksheet by name, creating it through ssWorksheet when it is absent, and appends the row's XML
 * to its table.
 */
using System;
using System.Xml;

namespace ralnelin
{
    public class ssTable
    {
        ulong _ExpandedColumnCount;
        ulong _ExpandedRowCount;

        public ssTable()
        {
            _ExpandedColumnCount = 0;
            _ExpandedRowCount = 0;
        }

        public ulong ExpandedColumnCount
        {
            get { return _ExpandedColumnCount; }
        }

        public ulong ExpandedRowCount
        {
            get { return _ExpandedRowCount; }
        }

        public void AddRows(XmlDocument XMLDoc, ssRow newRow, string WorkSheet)
        {
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(XMLDoc.NameTable);
            nsmgr.AddNamespace("", "urn:schemas-microsoft-com:office:spreadsheet");
            nsmgr.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");


            XmlElement root = XMLDoc.DocumentElement;

            string Path = string.Format("//ss:Workbook//ss:Worksheet[@ss:Name={0}]", XMLDef.XPathLiteral(WorkSheet));
            // The search starts at the document element, with the ss prefix bound to the
            // spreadsheet namespace. The name passes through XMLDef.XPathLiteral before it goes
            // into the predicate.
            XmlNode Wrksh = root.SelectSingleNode(Path, nsmgr);

            if (Wrksh == null)
            {
                // An absent worksheet is built with a fresh ssTable and passed to AddXMLData, then
                // looked up again. If it is still not found, no row is added.
                ssWorksheet wrk = new ssWorksheet(WorkSheet);
                wrk.Table = new ssTable();
                wrk.AddXMLData(XMLDoc);
                Path = string.Format("//ss:Workbook//ss:Worksheet[@ss:Name={0}]", XMLDef.XPathLiteral(WorkSheet));
                Wrksh = root.SelectSingleNode(Path, nsmgr);
            }

            if (Wrksh != null)
            {
                XmlNodeList parentNode = Wrksh.ChildNodes;
                for (int i = 0; i < parentNode.Count; i++)
                {
                    // Only direct children are checked, matched by qualified name as "ss:Table" or
                    // unprefixed "Table". Each match gets its own row node, because GetXMLData is
                    // called once per match.
                    if (parentNode[i].Name == "ss:Table" || parentNode[i].Name == "Table")
                    {
                        parentNode[i].AppendChild(newRow.GetXMLData(XMLDoc));
                    }
                }
            }
        }

        /// <summary>
        /// Метод возвращает XMLNode содержащий информацию по листу.
        /// </summary>
        /// <param name="XMLDoc"></param>
        /// <returns></returns>
        public XmlNode GetXMLData(XmlDocument XMLDoc)
        {
            XmlElement Table =
                XMLDoc.CreateElement("ss", "Table", "urn:schemas-microsoft-com:office:spreadsheet");

            XmlNode attr =
                XMLDoc.CreateNode(XmlNodeType.Attribute, "ss", "DefaultColumnWidth", "urn:schemas-microsoft-com:office:spreadsheet");
            // The width comes from Profile.CollumnWidth through ToString, and the table is
            // returned without any rows.
            attr.Value = Profile.CollumnWidth.ToString();


            Table.Attributes.SetNamedItem(attr);

            return Table;
        }


    }
}
