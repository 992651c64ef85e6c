/*
 * Keeps a numbered list of export sessions under a worksheet's SessionList element. AddXMLData
 * creates the SessionList on first use and appends a Session whose N equals the number of Session
 * elements already present, with the current local time as Date. GetLastSessionName reads N back
 * from the last Session. It therefore expects AddXMLData to have run for that worksheet, since it
 * throws ATLibraryException when the worksheet or its SessionList is missing.
 */
using System;
using System.Xml;

namespace ralnelin
{
    public class atSessionList
    {
        private int N;
        private String WorkSheetName;

        public atSessionList(String WorkSheetName)
        {
            this.WorkSheetName = WorkSheetName;
            N = -1;
        }

        /// <summary>
        /// Reads N of the last Session in document order and parses it as an int; at least one
        /// Session must exist, and a non-numeric N makes int.Parse throw.
        /// </summary>
        public static int GetLastSessionName(XmlDocument XMLDoc, String WorkSheetName)
        {

            XmlNamespaceManager nsm = new XmlNamespaceManager(XMLDoc.NameTable);
            nsm.AddNamespace("", "urn:schemas-microsoft-com:office:spreadsheet");
            nsm.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");

            //Соберем информацию по сессиям (количество) 
            XmlNode xnAdd;
            XmlNodeList xnListInfo;

            XmlElement root = XMLDoc.DocumentElement;
            String xPath = String.Format("//ss:Workbook//ss:Worksheet[@ss:Name = {0}]", XMLDef.XPathLiteral(WorkSheetName));
            XmlNode xnWorkSheet = root.SelectSingleNode(xPath, nsm);
            if (xnWorkSheet == null)
            {
                throw new ATLibraryException(enErrorsID.ERR_XML_FILE_INCORRECT);
            }

            xPath = String.Format("//ss:Workbook//ss:Worksheet[@ss:Name = {0}]//ss:SessionList", XMLDef.XPathLiteral(WorkSheetName));
            xnAdd = root.SelectSingleNode(xPath, nsm);
            if (xnAdd == null)
            {
                throw new ATLibraryException(enErrorsID.ERR_XML_FILE_INCORRECT);
            }

            xPath = String.Format("//ss:Workbook//ss:Worksheet[@ss:Name = {0}]//ss:SessionList//ss:Session", XMLDef.XPathLiteral(WorkSheetName));
            xnListInfo = root.SelectNodes(xPath, nsm);

            // The attribute is looked up by the qualified name ss:N first and then by the bare
            // name N, so either spelling is accepted.
            XmlAttribute attrN = xnListInfo.Item(xnListInfo.Count - 1).Attributes["ss:N"];
            if (attrN == null)
            {
                attrN = xnListInfo.Item(xnListInfo.Count - 1).Attributes["N"];
            }

            if (attrN == null)
            {
                throw new ATLibraryException(enErrorsID.ERR_XML_FILE_INCORRECT);
            }

            return int.Parse(attrN.Value);
        }

        /// <summary>
        /// Returns false without changes when the worksheet is absent; otherwise it always adds one
        /// Session and returns true.
        /// </summary>
        public bool AddXMLData(XmlDocument XMLDoc)
        {
            XmlNamespaceManager nsm = new XmlNamespaceManager(XMLDoc.NameTable);
            nsm.AddNamespace("", "urn:schemas-microsoft-com:office:spreadsheet");
            nsm.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");

            //Соберем информацию по сессиям (количество) 
            XmlNode xnAdd;
            XmlNodeList xnListInfo;

            XmlElement root = XMLDoc.DocumentElement;
            String xPath = String.Format("//ss:Workbook//ss:Worksheet[@ss:Name = {0}]", XMLDef.XPathLiteral(WorkSheetName));
            XmlNode xnWorkSheet = root.SelectSingleNode(xPath, nsm);
            if (xnWorkSheet == null)
            {
                return false;
            }

            xPath = String.Format("//ss:Workbook//ss:Worksheet[@ss:Name = {0}]//ss:SessionList", XMLDef.XPathLiteral(WorkSheetName));
            xnAdd = root.SelectSingleNode(xPath, nsm);
            // The SessionList is appended before the Session query runs, so a newly created list
            // is counted as holding zero sessions.
            if (xnAdd == null)
            {
                xnAdd = XMLDoc.CreateNode(XmlNodeType.Element,
                                          "ss", "SessionList", "urn:schemas-microsoft-com:office:spreadsheet");
                xnWorkSheet.AppendChild(xnAdd);
            }

            xPath = String.Format("//ss:Workbook//ss:Worksheet[@ss:Name = {0}]//ss:SessionList//ss:Session", XMLDef.XPathLiteral(WorkSheetName));
            xnListInfo = root.SelectNodes(xPath, nsm);

            //Создать сессию
            XmlElement xeSession = XMLDoc.CreateElement("ss", "Session", "urn:schemas-microsoft-com:office:spreadsheet");
            XmlAttribute xaN = xeSession.SetAttributeNode("N", "urn:schemas-microsoft-com:office:spreadsheet");
            // Numbering starts at 0 and follows the count: with sessions 0 and 1 present, the new
            // one gets N = 2, which GetLastSessionName then returns.
            xaN.Value = xnListInfo.Count.ToString();
            XmlAttribute xaDate = xeSession.SetAttributeNode("Date", "urn:schemas-microsoft-com:office:spreadsheet");
            // DateTime.Now.ToString() uses the current culture's format, so the Date text depends
            // on the machine's regional settings.
            xaDate.Value = DateTime.Now.ToString();

            xnAdd.AppendChild(xeSession);
            
            return true;
        }      
    }
}
