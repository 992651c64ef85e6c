/*
 * Finds a named worksheet, makes sure it has an at:Settings element, and then loads that
 * worksheet's MCID list. GetXMLNode later replaces the Settings content with the regenerated MCIDs
 * element.
 */
using System;
using System.Xml;


namespace ralnelin
{
    class atSettings
    {
        atMCIDs _MCIDs;

        XmlNode WorkSheet;
        XmlNode atNodeSettings;

        public atSettings(XmlDocument XMLDoc, String WorkSheetName)
        {
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(XMLDoc.NameTable);
            nsmgr.AddNamespace("", "urn:schemas-microsoft-com:office:spreadsheet");
            nsmgr.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");
            nsmgr.AddNamespace("at", "urn:admintools:storage:exportinspreedsheet");


            String Path = String.Format("//ss:Workbook//ss:Worksheet[@ss:Name={0}]", XMLDef.XPathLiteral(WorkSheetName));
            XmlNode WorkSheet = XMLDoc.SelectSingleNode(Path, nsmgr);
            // A name that matches no ss:Worksheet throws ATFormatException, so nothing is created
            // for unknown sheets.
            if (WorkSheet == null) 
                throw new ATFormatException();

            Path = String.Format("//ss:Workbook//ss:Worksheet[@ss:Name={0}]//at:Settings", XMLDef.XPathLiteral(WorkSheetName));
            atNodeSettings = XMLDoc.SelectSingleNode(Path, nsmgr);
            if (atNodeSettings == null)
            {
                // A missing Settings element is created and appended directly under the worksheet
                // before the MCID list is loaded.
                atNodeSettings = XMLDoc.CreateNode(XmlNodeType.Element, "at", "Settings", "urn:admintools:storage:exportinspreedsheet");
                WorkSheet.AppendChild(atNodeSettings);
            }
            
            _MCIDs = new atMCIDs(XMLDoc,WorkSheetName); 
        }

        public atMCIDs MCIDs
        {
            get { return _MCIDs; }
        }

        public void GetXMLNode(XmlDocument XMLDoc)
        {
 
            // Settings is emptied first, so repeated calls do not stack several MCIDs elements
            // under it.
            atNodeSettings.RemoveAll();
            atNodeSettings.AppendChild(_MCIDs.GetXMLData(XMLDoc));
           
        }

    }
}
