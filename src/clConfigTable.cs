/*
 * Writes configuration tables into an existing worksheet of an Office spreadsheet XML document.
 * The constructor finds the worksheet, its latest session number and its Table. AddTable then
 * hands each group of a CfgData to AddGroup, which appends a spacer row, a caption row, a header
 * row and one row per parameter to that Table. Caption and value texts come from the
 * GetCaptionDesc and GetValueDesc delegates, ProcCallBack can stop a group early, and the group's
 * columns are finally sized through StdTableManager according to cSetting.
 */
using System;
using System.Xml;

namespace ralnelin
{
    public class clConfigTable 
    {
        private XmlDocument XMLDoc;
        private String WorkSheetName;
        /// <summary>
        /// Number of the worksheet's last session, read once in the constructor and stamped on
        /// every row built here.
        /// </summary>
        private int Session;
        private XmlNode currWorkSheet;
        private XmlNode currTable;
        private XmlNamespaceManager nsm;
        private dlgtGetCaptionDesc GetCaptionDesc;
        private dlgtGetValueDesc GetValueDesc;
        private dlgtProcCallBack ProcCallBack;

	      /// <summary>
	      /// Throws ATFormatException when the named worksheet or its Table is missing.
	      /// </summary>
	      public clConfigTable(XmlDocument XMLDoc,  ssStyle[] ssStyles, String WorkSheetName,
            dlgtGetCaptionDesc GetCaptionDesc, dlgtGetValueDesc GetValueDesc, dlgtProcCallBack ProcCallBack)
        {
            this.XMLDoc = XMLDoc;
            this.WorkSheetName = WorkSheetName;
            this.GetCaptionDesc = GetCaptionDesc;
            this.GetValueDesc = GetValueDesc;
            this.ProcCallBack = ProcCallBack;

            nsm = new XmlNamespaceManager(XMLDoc.NameTable);
            nsm.AddNamespace("", "urn:schemas-microsoft-com:office:spreadsheet");
            nsm.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");

            String xPath = String.Format("//ss:Worksheet[@ss:Name={0}]", XMLDef.XPathLiteral(WorkSheetName));
            currWorkSheet = XMLDoc.SelectSingleNode(xPath, nsm);
            if (currWorkSheet == null) throw new ATFormatException();

            // The session number is read after the worksheet check; GetLastSessionName throws
            // ATLibraryException when no SessionList or Session exists, so
            // atSessionList.AddXMLData must have run for this worksheet before construction.
            Session = atSessionList.GetLastSessionName(XMLDoc, WorkSheetName);

            // The path starts with //, so it searches the whole document even though it is
            // evaluated from the worksheet node; the worksheet-name predicate keeps it on the
            // right sheet, and the first matching Table is used.
            xPath = String.Format("//ss:Worksheet[@ss:Name={0}]//ss:Table", XMLDef.XPathLiteral(WorkSheetName));
            currTable = currWorkSheet.SelectSingleNode(xPath, nsm);
            if (currTable == null) throw new ATFormatException();
        }

        /// <summary>
        /// Groups are written in index order, and each group's index becomes the GroupID passed to
        /// its rows and to column sizing.
        /// </summary>
        public void AddTable(ExportConfig.CfgData ConfigData)
        {
            for (int i = 0; i < ConfigData.GetGroupCount(); ++i)
            {
                AddGroup(ConfigData.GetGroup(i), i);
            }
        }

        private void AddGroup(ExportConfig.GroupData Group, int GroupID)
        {
            int offsetX = 0;

            //Добавление TEXT
            String xPath = String.Format("//ss:Worksheet[@ss:Name={0}]//ss:Table//ss:Row", XMLDef.XPathLiteral(WorkSheetName));
            XmlNodeList NodeList = currWorkSheet.SelectNodes(xPath, nsm);
            // This first row gets no cells, so an empty row separates the group from whatever
            // precedes it in the Table.
            ssRow row = new ssRow(Session);
            ssCell cell = new ssCell();
            ssData data = new ssData(ssType.String);
            currTable.AppendChild(row.GetXMLData(XMLDoc));

            row = new ssRow(Session);
            cell = new ssCell();
            data = new ssData(ssType.String);
            data.Value = GetCaptionDesc(Group.Name);
            // The group caption row holds a single cell styled Cgf_GroupName with the group's
            // caption text.
            cell.StyleID = SL.Cgf_GroupName.ToString();
            cell.Data = data;
            row.AddCell(cell);
            currTable.AppendChild(row.GetXMLData(XMLDoc));

            // Header and body rows are built with ConfigDataTable, the group index and the
            // session, the same triple later passed to StdTableManager.ResizeColumn.
            row = new ssRow(enTableType.ConfigDataTable, GroupID, Session);
            // The header's first cell takes the left-edge style and a fixed caption from
            // cConst.GetCaptionText.
            cell.StyleID = SL.Cgf_Header_Table_Left.ToString();
            data.Value = cConst.GetCaptionText(6);
            cell.Data = data;
            row.AddCell(cell);

      		// The loop stops one short so that the last value caption gets the right-edge style:
      		// with three ValueName entries, indices 0 and 1 get Cgf_Header_Table_Center and index
      		// 2 gets Cgf_Header_Table_Right. ValueName must hold at least one entry, since index
      		// Length-1 is read unconditionally.
      		for(int j=0; j < Group.ValueName.Length-1; ++j)
            {
                cell = new ssCell();
                data = new ssData(ssType.String);
                cell.StyleID = SL.Cgf_Header_Table_Center.ToString();
                data.Value = GetCaptionDesc(Group.ValueName[j]);
                cell.Data = data;
                row.AddCell(cell);
            }

            cell = new ssCell();
    	    data = new ssData(ssType.String);
            cell.StyleID = SL.Cgf_Header_Table_Right.ToString();
    	    data.Value = GetCaptionDesc(Group.ValueName[Group.ValueName.Length-1]);
    	    cell.Data = data;
    	    row.AddCell(cell);

            currTable.AppendChild(row.GetXMLData(XMLDoc));

	        row = new ssRow(enTableType.ConfigDataTable, GroupID, Session);

      		for(int i=0; i < Group.GetParameterCount(); ++i)
            {
		        ListValue[] lValues = new ListValue[0];
		        int MaxRowCount = 0;
        		int ParameterValueDimension = 0;
		        bool RowCountExist = false;

		        ExportConfig.ParameterData Param = Group.GetParameterData(i);
 
                MaxRowCount--;
                lValues = new ListValue[ParameterValueDimension];
                for(int j=0; j < ParameterValueDimension; ++j)
                {
                    lValues[j] = new ListValue();
                }

                cell = new ssCell();
                data = new ssData(ssType.String);
                if (RowCountExist)
                {
                    cell.StyleID = SL.Cfg_Table_Left_Top.ToString();
                }
                else
                {
                    cell.StyleID = SL.Cfg_Table_Left.ToString();
                }
                // An empty caption falls back to the 1-based parameter number, so parameter i = 0
                // shows "1".
                if (GetCaptionDesc(Param.Name).Length > 0)
                {
                    data.Value = GetCaptionDesc(Param.Name);
                }
                else
                {
                    data.Value = (i + 1).ToString();
                }
                cell.Data = data;
                row.AddCell(cell);

                if (MaxRowCount != -1)
                {
                    offsetX += MaxRowCount - 1;
                }

                if(RowCountExist)
                {
        	        for(int k=0; k < MaxRowCount; k++)
                    {
        		        if(k == 0)
                        {
	                        for(int j=0; j < Group.ValueName.Length; ++j)
                            {
                                cell = new ssCell();
                                data = new ssData(ssType.String);
                                cell.StyleID = SL.Cfg_Table_Right_Top.ToString();

		                        int index =  GetItemIndex(lValues, j, k);
		                        if (index != -1)
                                {
		                            data.Value = lValues[j].Values[k];
                                }
		                        else
                                {
                                    data.Value = GetValueDesc(Param.ColumnText[j]);
                                }
                                cell.Data = data;
                                row.AddCell(cell);
                            }
                        }
   		                if(k > 0 && k < MaxRowCount-1)
                        {
                            cell = new ssCell();
                            data = new ssData(ssType.String);
                            cell.StyleID = SL.Cfg_Table_Left_Middle.ToString();
                            data.Value = "  ";
                            cell.Data = data;
                            row.AddCell(cell);

                            for(int j=0; j < Group.ValueName.Length; ++j)
                            {
                                cell = new ssCell();
                                data = new ssData(ssType.String);
                                cell.StyleID = SL.Cfg_Table_Right_Middle.ToString();

		                        int index = GetItemIndex(lValues, j, k);
		                        if (index != -1)
                                {
		                            data.Value = lValues[j].Values[k];
                                }
		                        else
                                {
                                    data.Value = "   ";
                                }
                                cell.Data = data;
                                row.AddCell(cell);
                            }
                        }
                        if(k == MaxRowCount-1)
                        {
                            cell = new ssCell();
                            data = new ssData(ssType.String);
                            cell.StyleID = SL.Cfg_Table_Left_Bottom.ToString();
                            data.Value = "  ";
                            cell.Data = data;
                            row.AddCell(cell);

                            for(int j=0; j < Group.ValueName.Length; ++j)
                            {
                                cell = new ssCell();
                                data = new ssData(ssType.String);
                                cell.StyleID = SL.Cfg_Table_Right_Bottom.ToString();
		                        int index =  GetItemIndex(lValues, j, k);
		                        if (index != -1)
                                {
		                            data.Value = lValues[j].Values[k];
                                }
		                        else
                                {
                                    data.Value = "  ";
                                }
                                cell.Data = data;
                                row.AddCell(cell);
                            }
                        }
                       
                        currTable.AppendChild(row.GetXMLData(XMLDoc));
                        row = new ssRow(enTableType.ConfigDataTable, GroupID, Session);
                    }

                }
                else
                {
                    // One value cell per ValueName entry, each taken from the same position of
                    // ColumnText, so ColumnText needs at least as many entries as ValueName.
                    for(int j=0; j < Group.ValueName.Length; ++j)
                    {
                        cell = new ssCell();
                        data = new ssData(ssType.String);
                        cell.StyleID = SL.Cfg_Table_Right.ToString();
                        data.Value = GetValueDesc(Param.ColumnText[j]);
                        cell.Data = data;
                        row.AddCell(cell);
                    }

                    currTable.AppendChild(row.GetXMLData(XMLDoc));
                    row = new ssRow(enTableType.ConfigDataTable, GroupID, Session);
                }

		        // The callback runs after every parameter with the number of value columns. A
		        // return of 0 ends AddGroup at once, skipping the remaining parameters and the
		        // column sizing for this group, while AddTable still goes on to the next group.
		        if (ProcCallBack(Group.ValueName.Length) == 0)
		        {
			        return;
		        }
      		}

            // ColumnCount+1 columns are sized: column 0 holds parameter names and columns 1 to
            // ColumnCount hold values, so ColumnCount 3 sizes columns 0, 1, 2 and 3. Each uses
            // auto sizing or the fixed width from cSetting, whose decimal the int cast truncates,
            // so 10.7 becomes 10.
            for(int i=0; i < Group.ColumnCount+1; ++i)
            {
                if(i == 0)
                {
                    if (cSetting.GetAutoSizeConfigParameterColumn())
                    {
			            StdTableManager.ResizeColumn(XMLDoc, WorkSheetName, Session, enTableType.ConfigDataTable, GroupID, i, false);
                    }
                    else
                    {
                        StdTableManager.ResizeColumn(XMLDoc, WorkSheetName, Session, enTableType.ConfigDataTable, GroupID, i, (int)cSetting.GetCongifParameterColumnWidth()); 
                    }
                }
                else
                {
                    if (cSetting.GetAutoSizeConfigColumn())
                    {
                        StdTableManager.ResizeColumn(XMLDoc, WorkSheetName, Session, enTableType.ConfigDataTable, GroupID, i, false); 
                    }
                    else
                    {
                        StdTableManager.ResizeColumn(XMLDoc, WorkSheetName, Session, enTableType.ConfigDataTable, GroupID, i, (int)cSetting.GetCongifColumnWidth()); 
                    }
                }
            }
        }

        /// <summary>
        /// Returns the position of the first entry whose ColumnIndex matches and which holds more
        /// than Element values, or -1. With entries {ColumnIndex 0, 2 values} and {ColumnIndex 1, 1
        /// value}, (1, 0) gives 1 and (1, 1) gives -1.
        /// </summary>
        private int GetItemIndex(ListValue[] Array, int ColumnIndex, int Element){
		    for (int j = 0; Array.Length > j; ++j)
            {
                if (Array[j].Values.Length > Element){
			        if (Array[j].ColumnIndex == ColumnIndex){
				        return j;
			        }
		        }
	        }
	        return -1;
        }

        /// <summary>
        /// Sets MergeAcross on one column of cells to the widest text found there. Column OffsetX+1
        /// is read, because XPath positions are 1-based. The rows read are OffsetY+1 to
        /// OffsetY+RowsCount among all Row elements under the named worksheet's Table, counted in
        /// document order. With OffsetX 0, OffsetY 2 and RowsCount 3 these are Cell[1] of rows 3, 4
        /// and 5.
        /// </summary>
        private void ResizeColumn(int OffsetX, int OffsetY, int RowsCount, bool IsBold)
        {
            int Xi, Yi;
	        int MaxColumnWidth = 0;
	        int ColumnWidth = 0;

            //Для нахождения наибольшей ширины колонки
            String xPath = String.Format("//ss:Workbook//ss:Worksheet[@ss:Name={0}]//ss:Table//ss:Row", XMLDef.XPathLiteral(WorkSheetName));
            XmlNodeList NodeList = XMLDoc.SelectNodes(xPath, nsm);

	        for (int j = 0; j < RowsCount; ++j)
            {
                XmlNode xnData = null;
		        Xi = OffsetX + 1;
		        Yi = OffsetY + j + 1;
                xPath = String.Format("ss:Cell[" + Xi.ToString() + "]//ss:Data", new Object[0]);
                xnData = NodeList[Yi-1].SelectSingleNode(xPath, nsm);
                if (xnData != null)
                {
                    // Width comes from ServiceCell.GetColumnCountMerge on the Data text; cells
                    // without a Data element are left out of the maximum.
                    ColumnWidth = ServiceCell.GetColumnCountMerge(xnData.InnerText, 10, IsBold);
			        if (ColumnWidth > MaxColumnWidth){
				        MaxColumnWidth = ColumnWidth;
			        }
                }
	        }

            for(int j=0; j<RowsCount; ++j)
            {
                XmlNode xaMergeAcross;
                XmlNode xnAdd;
                //Ячейка
                Xi = OffsetX + 1;
                Yi = OffsetY + j + 1;
                xPath = String.Format("ss:Cell[" + Xi.ToString() + "]", new Object[0]);
                xnAdd = NodeList[Yi-1].SelectSingleNode(xPath, nsm);
                // Unlike the measuring pass, a missing Cell here is an error: every row in the
                // range must have a cell at that position.
                if (xnAdd == null) throw new ATFormatException();

                xaMergeAcross = xnAdd.Attributes.GetNamedItem("MergeAcross", "urn:schemas-microsoft-com:office:spreadsheet");
                if (xaMergeAcross == null)
                {
                    xaMergeAcross = XMLDoc.CreateAttribute("MergeAcross", "urn:schemas-microsoft-com:office:spreadsheet");
                    xaMergeAcross.Value = MaxColumnWidth.ToString();
                    xnAdd.Attributes.Append((XmlAttribute)xaMergeAcross);
                }
                else
                {
                    xaMergeAcross.Value = MaxColumnWidth.ToString();
                }
            }
        }

        /// <summary>
        /// Like the other overload, but with a given MergeAcross value instead of a measured one;
        /// each row is located with its own query, where Row[Yi] and Cell[Xi] are positions among
        /// the siblings under their parents.
        /// </summary>
        private void ResizeColumn(int OffsetX, int OffsetY, int RowsCount, int MergeAcross)
        {
            int Xi, Yi;
            int MaxColumnWidth = MergeAcross;

	        for (int j = 0; j < RowsCount; ++j)
            {
		        Xi = OffsetX + 1;
		        Yi = OffsetY + j + 1;
                XmlNode xaMergeAcross = null;
                XmlNode xnCell = null;
                String xPath = String.Format("//ss:Workbook//ss:Worksheet[@ss:Name={0}]//ss:Table//ss:Row[" + Yi.ToString() + "]//ss:Cell[" + Xi.ToString() + "]", XMLDef.XPathLiteral(WorkSheetName));
                xnCell = XMLDoc.SelectSingleNode(xPath, nsm);
                if (xnCell == null) throw new ATFormatException();

                // An existing MergeAcross attribute is overwritten and a missing one is created,
                // so repeated calls leave a single attribute holding the last value.
                xaMergeAcross = xnCell.Attributes.GetNamedItem("MergeAcross", "urn:schemas-microsoft-com:office:spreadsheet");
                if (xaMergeAcross == null)
                {
                    xaMergeAcross = XMLDoc.CreateAttribute("MergeAcross", "urn:schemas-microsoft-com:office:spreadsheet");
                    xaMergeAcross.Value = MaxColumnWidth.ToString();
                    xnCell.Attributes.Append((XmlAttribute)xaMergeAcross);
                }
                else
                {
                    xaMergeAcross.Value = MaxColumnWidth.ToString();
                }
	        }
        }
   }
}
