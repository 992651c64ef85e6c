/*
 * Loads, keeps and rewrites the at:MCID entries under a worksheet's at:Settings/at:MCIDs element.
 * SortMCList re-sorts the list by MCID and then TariffID after every addition. GetXMLData refills
 * the held MCIDs node from that sorted list, and atSettings places the node under Settings.
 */
using System;
using System.Xml;
using System.Collections;


namespace ralnelin
{
    public class atMCIDs
    {
        atMCID[] _MCIDs;
        XmlNode atMCIDsNode;

        public atMCIDs(XmlDocument XMLDoc, String WorkSheetName)
        {
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(XMLDoc.NameTable);
            nsmgr.AddNamespace("", "urn:schemas-microsoft-com:office:spreadsheet");
            nsmgr.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");
            nsmgr.AddNamespace("at", "urn:admintools:storage:exportinspreedsheet");

            _MCIDs = new atMCID[0];

            // The worksheet name passes through XMLDef.XPathLiteral before it goes into the
            // predicate. The // steps match an MCIDs element at any depth under that worksheet's
            // Settings.
            String Path = String.Format("//ss:Workbook//ss:Worksheet[@ss:Name={0}]//at:Settings//at:MCIDs", XMLDef.XPathLiteral(WorkSheetName));
            atMCIDsNode = XMLDoc.SelectSingleNode(Path, nsmgr);
            if(atMCIDsNode!=null )
            {
                Path = String.Format("//ss:Workbook//ss:Worksheet[@ss:Name={0}]//at:Settings//at:MCIDs//at:MCID", XMLDef.XPathLiteral(WorkSheetName));
                XmlNodeList atNodeMCIDs =XMLDoc.SelectNodes(Path, nsmgr);
                if (atNodeMCIDs.Count == 0)
                {
                     _MCIDs = new atMCID[0];
                     return;
                }
                for (int I = 0; I < atNodeMCIDs.Count; I++ )
                {
                    
                    // Each element goes through AddMCID, so the list ends up sorted whatever the
                    // order in the file. A malformed element throws ATFormatException out of this
                    // constructor.
                    AddMCID(new atMCID(XMLDoc, atNodeMCIDs[I]));
                    
                }
            }
            else 
            {
                // When the worksheet has no MCIDs element, a new one is created but not attached
                // to the document. It enters the tree only when a caller appends the result of
                // GetXMLData.
                atMCIDsNode =  XMLDoc.CreateNode(XmlNodeType.Element, "at", "MCIDs", "urn:admintools:storage:exportinspreedsheet"); 
                _MCIDs = new atMCID[0];
            }

        }

        public void AddMCID(atMCID MCID)
        {
            atMCID[] newP = new atMCID[_MCIDs.Length + 1];
            newP[_MCIDs.Length] = MCID;
            Array.Copy(_MCIDs, newP, _MCIDs.Length);
            _MCIDs = newP;
            Array.Sort(_MCIDs, new SortMCList());

        }

        /// <summary>
        /// Returns where the candidate would land without changing the list: -1 when the list is
        /// empty or when the candidate would sort last, otherwise its index. With entries (1,0) and
        /// (3,0), candidate (2,0) gives 1 and candidate (5,0) gives -1.
        /// </summary>
        public int GetPositionNewMC(atMCID MCID)
        {
            if (_MCIDs.Length == 0) return (-1);
            atMCID[] newP = new atMCID[_MCIDs.Length + 1];
            newP[_MCIDs.Length] = MCID;
            Array.Copy(_MCIDs, newP, _MCIDs.Length);
            Array.Sort(newP, new SortMCList());
            for (int I = 0; I < newP.Length; I++)
                if (newP[I] == MCID)
                    if (I != _MCIDs.Length)
                        return (I);
                    else 
                        return (-1);
            return (0);
        }

        public bool Exist(stMC MC)
        {
            for (int I = 0; I < _MCIDs.Length; I++)
                if (_MCIDs[I].MCID == MC.MCID)
                    if (_MCIDs[I].TariffID == MC.TariffID)
                        return (true);
            return (false);
        }


        public XmlNode GetXMLData(XmlDocument XMLDoc)
        {
            // RemoveAll drops the node's children and attributes, so entries no longer in the list
            // do not survive in the XML.
            atMCIDsNode.RemoveAll();
            for (int I = 0; I < _MCIDs.Length; I++)
 			    atMCIDsNode.AppendChild(_MCIDs[I].GetXMLData(XMLDoc,atMCIDsNode));
            return atMCIDsNode;
        }

    }
    public class SortMCList : IComparer
    {

        int IComparer.Compare(object o1, object o2)
        {
            atMCID Obj1 = (atMCID)o1;
            atMCID Obj2 = (atMCID)o2;

            // Orders by MCID and then by TariffID; for example, (5,2) sorts before (5,7), and both
            // sort before (6,0).
            if (Obj1.MCID == Obj2.MCID)
            {
                if (Obj1.TariffID < Obj2.TariffID) return -1;
                if (Obj1.TariffID > Obj2.TariffID) return 1;
                return 0;
            }
            if (Obj1.MCID < Obj2.MCID) return -1;
            return 1;
        }

    }

}
