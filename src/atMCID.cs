/*
 * Represents one MCID entry, stored as an at:MCID element with Name, MeasString, MCID and TariffID
 * attributes in the urn:admintools:storage:exportinspreedsheet namespace. An entry is built either
 * from an stMC value or by reading an existing element, and GetXMLData writes it back as a new
 * element.
 */
using System;
using System.Xml;


namespace ralnelin
{
    public class atMCID
    {
        XmlNode atrName;
        XmlNode atrMeasString;
        XmlNode atrMCID;
        XmlNode atrTariffID;

        String _MCIDName;
        String _MeasString;
        int _MCID;
        int _TariffID;

        public atMCID(stMC MC)
        {
            
            _MCIDName = MC.Name;
            // An empty MeasString falls back to the name, so an stMC with Name "Total" and
            // MeasString "" stores "Total" in both fields.
            if (MC.MeasString.Length==0)
                _MeasString = MC.Name;
            else
                _MeasString = MC.MeasString;
            _MCID = MC.MCID;
            _TariffID = MC.TariffID;
        }

        public atMCID(XmlDocument XMLDoc,XmlNode atMCID)
        {
            atrName = atMCID.Attributes.GetNamedItem("Name", "urn:admintools:storage:exportinspreedsheet");
            atrMeasString = atMCID.Attributes.GetNamedItem("MeasString", "urn:admintools:storage:exportinspreedsheet");
            atrMCID = atMCID.Attributes.GetNamedItem("MCID", "urn:admintools:storage:exportinspreedsheet");
            atrTariffID = atMCID.Attributes.GetNamedItem("TariffID", "urn:admintools:storage:exportinspreedsheet");

            // All four attributes must be present in the export namespace; if any one is missing,
            // the element is rejected with ATFormatException before any field is set.
            if (atrName == null 
                || atrMeasString == null
                || atrMCID == null 
                || atrTariffID == null)
                throw new ATFormatException();
            
            _MCIDName =atrName.Value;
            _MeasString=atrMeasString.Value;
            // Convert.ToInt32 parses the attribute text, so a non-numeric value such as "x" throws
            // FormatException.
            _MCID = Convert.ToInt32(atrMCID.Value);
            _TariffID = Convert.ToInt32(atrTariffID.Value);
               

        }

        public int MCID
        {
            get { return _MCID; }
        }
        public int TariffID
        {
            get { return _TariffID; }
        }

        public String MCIDName
        {
            get { return _MCIDName; }
        }

        public XmlNode GetXMLData(XmlDocument XMLDoc,XmlNode MCIDs)
        {

            // A fresh element and fresh attribute nodes are created on every call, and the atr
            // fields are overwritten with them. The returned element is not attached anywhere, so
            // the caller must append it.
            XmlNode atNodeMCID = XMLDoc.CreateNode(XmlNodeType.Element, "at", "MCID", "urn:admintools:storage:exportinspreedsheet");
            
            atrName = XMLDoc.CreateNode(XmlNodeType.Attribute, "at", "Name", "urn:admintools:storage:exportinspreedsheet");
            atrName.Value = _MCIDName;

            atrMeasString = XMLDoc.CreateNode(XmlNodeType.Attribute, "at", "MeasString", "urn:admintools:storage:exportinspreedsheet");
            atrMeasString.Value = _MeasString;

            atrMCID = XMLDoc.CreateNode(XmlNodeType.Attribute, "at", "MCID", "urn:admintools:storage:exportinspreedsheet");
            atrMCID.Value = _MCID.ToString();

            atrTariffID = XMLDoc.CreateNode(XmlNodeType.Attribute, "at", "TariffID", "urn:admintools:storage:exportinspreedsheet");
            atrTariffID.Value = _TariffID.ToString();

            atNodeMCID.Attributes.SetNamedItem(atrName);
            atNodeMCID.Attributes.SetNamedItem(atrMeasString);
            atNodeMCID.Attributes.SetNamedItem(atrMCID);
            atNodeMCID.Attributes.SetNamedItem(atrTariffID);

           
            return atNodeMCID;
        
        }
    }

}
