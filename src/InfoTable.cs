/*
 * Builds tables inside a named worksheet of a SpreadsheetML workbook held in an XmlDocument. The
 * constructor finds the worksheet and its Table node and reads the sheet's last session number,
 * which every row created afterwards carries. AddInfoTable writes a two-column name/value table
 * and AddInfoJournal writes a journal table. Each first appends a spacer row, then a header row,
 * then the data rows to the end of the Table, and ends by having StdTableManager size the columns.
 * The private ResizeColumn overloads set a MergeAcross width on a run of cells in one column,
 * either the widest their text needs or a given value.
 */
using System;
using System.Xml;

namespace ralnelin
{
public class InfoTable
{
   ssStyle[] Styles;
   XmlDocument XMLDoc;
   string WorkSheetName;
   XmlNode Worksheet;
   /// <summary>
   /// Row nodes of the Table. Filled at construction and read again just before each header row is
   /// appended, so it does not include that header.
   /// </summary>
   XmlNodeList RowList;
   XmlNode Table;
   /// <summary>
   /// Maps both the default prefix and ss to the SpreadsheetML namespace. XPath 1.0 ignores the
   /// default mapping, so every query here names its elements with ss:.
   /// </summary>
   XmlNamespaceManager nsm;
   /// <summary>
   /// Session number given to every row this instance creates, read once at construction.
   /// </summary>
   int Session;

	
	public InfoTable(XmlDocument XMLDoc,ssStyle[] ssStyles, string WorkSheetName)
	{
     // Construction fails with ATFormatException when the named worksheet or its Table is absent,
     // so no table can be added to a sheet that lacks them.
     Session = atSessionList.GetLastSessionName(XMLDoc, WorkSheetName);
     this.XMLDoc = XMLDoc;
     this.WorkSheetName = WorkSheetName;
     nsm = new XmlNamespaceManager(XMLDoc.NameTable); 
     nsm.AddNamespace("", "urn:schemas-microsoft-com:office:spreadsheet");
     nsm.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");

          string Xpath = string.Format("//ss:Worksheet[@ss:Name={0}]", XMLDef.XPathLiteral(WorkSheetName));
          this.Worksheet = XMLDoc.SelectSingleNode(Xpath, nsm);
          if (this.Worksheet == null)
          {
			throw new ATFormatException();
		}

          // The query starts with //, so it searches from the document root even though it is run
          // on Worksheet. The name predicate is what limits it to this sheet, and the first
          // matching Table is taken.
          Xpath = string.Format("//ss:Worksheet[@ss:Name={0}]//ss:Table", XMLDef.XPathLiteral(WorkSheetName));
          this.Table = this.Worksheet.SelectSingleNode(Xpath, nsm);
          if (this.Table == null)
          {
			throw new ATFormatException();
		}

          Xpath = string.Format("//ss:Worksheet[@ss:Name={0}]//ss:Table//ss:Row", XMLDef.XPathLiteral(WorkSheetName));
          RowList = this.Worksheet.SelectNodes(Xpath, nsm);


	}

    public void AddInfoTable(InfData Data, dlgtProcCallBack ProcCallBack)
    { 
        ssRow row = new ssRow(Session);
        ssCell cell = new ssCell();
        ssData DataStruct;
         string xpath;
        XmlNode XMLNode;


        // A Null-type row goes in ahead of the header, so the new table starts one row below
        // whatever the Table already holds.
        ssFastRow NullRow = new ssFastRow(Session, enTableType.Null);
        XMLNode = NullRow.GetXMLData(XMLDoc);
        Table.AppendChild(XMLNode);

        row = new ssRow(enTableType.InfoData, Session);
        cell = new ssCell();
        DataStruct = new ssData(ssType.String);
        DataStruct.Value = cConst.GetCaptionText(62);
        cell.Data = DataStruct;
        cell.StyleID = SL.Cgf_Header_Table_Left.ToString();
        row.AddCell(cell);
        
        cell = new ssCell();
        DataStruct = new ssData(ssType.String);
        DataStruct.Value = cConst.GetCaptionText(63);
        cell.Data = DataStruct;
        cell.StyleID = SL.Cgf_Header_Table_Right.ToString();
        row.AddCell(cell);

        xpath = string.Format("ss:Row");
        RowList = Table.SelectNodes(xpath, nsm);
        XMLNode = row.GetXMLData(XMLDoc);
        Table.AppendChild(XMLNode);


        // The loop runs over ParameterName, and Data.Value is read at the same index, so Value
        // must be at least as long as ParameterName.
        for (int i = 0; i < Data.ParameterName.Length; i++)
        {
            // ProcCallBack is called with 1 once per data row. A return of 0 stops at once,
            // leaving the rows already appended in place and skipping the column sizing at the
            // end.
            if (ProcCallBack(1) ==  0)
            {
                return;
            }
            row = new ssRow(enTableType.InfoData, Session);
            cell = new ssCell();
            DataStruct = new ssData(ssType.String);
            DataStruct.Value = Data.ParameterName[i];
            cell.Data = DataStruct;
            // The three checks are not exclusive. With three parameters the rows get Top, Middle
            // and Bottom. With one parameter, i is both 0 and Length - 1, so Top is set and then
            // replaced by Bottom.
            if (i == 0)
            {
                cell.StyleID = SL.Inf_Table_Left_Top.ToString();
            }
            if (i != 0 && i != (Data.ParameterName.Length - 1))
            {
                cell.StyleID = SL.Inf_Table_Left_Midle.ToString();
            }
            if (i == (Data.ParameterName.Length - 1))
            {
                cell.StyleID = SL.Inf_Table_Left_Bottom.ToString();
            }

            row.AddCell(cell);

            cell = new ssCell();
            DataStruct = new ssData(ssType.String);
            DataStruct.Value = Data.Value[i];
            cell.Data = DataStruct;
            if (i == 0)
            {
                cell.StyleID = SL.Inf_Table_Right_Top.ToString();
            }
            if (i != 0 && i != (Data.ParameterName.Length - 1))
            {
                cell.StyleID = SL.Inf_Table_Right_Midle.ToString();
            }
            if (i == (Data.ParameterName.Length - 1))
            {
                cell.StyleID = SL.Inf_Table_Right_Bottom.ToString();
            }
            row.AddCell(cell);
            XMLNode = row.GetXMLData(XMLDoc);
            Table.AppendChild(XMLNode);

        }

        // Column 0 (names) is sized with the bold flag true and column 1 (values) with it false.
        StdTableManager.ResizeColumn(XMLDoc, WorkSheetName, Session, enTableType.InfoData, -1, 0, true);
        StdTableManager.ResizeColumn(XMLDoc, WorkSheetName, Session, enTableType.InfoData, -1, 1, false);
    }

        /// <summary>
        /// Keeps the larger of the running NumbRow maximum and one entry's NumbRow.
        /// </summary>
        private int MaxValNumbRow(int NumbRow, int Struct_NumbRow)
        {
            int result;
            if (Struct_NumbRow > NumbRow)
            {
                result = Struct_NumbRow;
            }
            else
            {
                result = NumbRow;
            }
            return result;
        }

    //----------------------------------------------------------------------------------------------------------------------
    public void AddInfoJournal(object[] Data, int ColumsCount, int JournalCount)
    //Заполнение таблицы с данными журнала.
    //Data: Данные для заполнения
    //ColumsCount: Кол-во колонок для заполнения
    {
        // Data must hold StructLineJournal entries. Its first ColumsCount entries also supply the
        // header captions, so it needs at least that many. A failure in the header loop is thrown
        // as is, because it runs outside the try below.
        StructLineJournal sloData;
        ssRow row = new ssRow(Session);
        ssCell cell = new ssCell();
        ssData DataStruct;
        string xpath;
        XmlNode XMLNode;

        ssFastRow NullRow = new ssFastRow(Session, enTableType.Null);
        XMLNode = NullRow.GetXMLData(XMLDoc);
        Table.AppendChild(XMLNode);

        row = new ssRow(enTableType.InfoData, Session);
        // decr is the first fixed column written in each data row. At 0 the source column
        // (DiscriptionName) is included; at 1 it is left out. It drops to 0 only when JournalCount
        // is above 1.
        int decr = 1;

        if (JournalCount > 1)
        {
            cell = new ssCell();
            DataStruct = new ssData(ssType.String);
            DataStruct.Value = "Источник";
            cell.Data = DataStruct;
            cell.StyleID = SL.Cgf_Header_Table_Left.ToString();
            row.AddCell(cell);
            decr = 0;
        }
        cell = new ssCell();
        DataStruct = new ssData(ssType.String);
        DataStruct.Value = "Дата/время";
        cell.Data = DataStruct;
        cell.StyleID = SL.Cgf_Header_Table_Right.ToString();
        row.AddCell(cell);

        // Value column captions come from the first ColumsCount entries, so they match the first
        // group of entries read below.
        for (int i = 0; i < ColumsCount; i++)
        {
            sloData = (StructLineJournal)Data[i];
            cell = new ssCell();
            DataStruct = new ssData(ssType.String);
            DataStruct.Value = sloData.CaptionName;
            cell.Data = DataStruct;
            cell.StyleID = SL.Cgf_Header_Table_Right.ToString();
            row.AddCell(cell);
        }

        xpath = string.Format("ss:Row");
        RowList = Table.SelectNodes(xpath, nsm);
        XMLNode = row.GetXMLData(XMLDoc);
        Table.AppendChild(XMLNode);
        //Типо инициализация таблицы
        try
        {
            // With ColumsCount 3 and six entries, the first pass reads entries 0, 1 and 2 and
            // leaves i at 2. The loop's i++ moves it to 3, and the second pass reads 3, 4 and 5.
            // Two rows result, each taking source and date from the first entry of its group.
            for (int i = 0; i < Data.Length; i++)
            {
                sloData = (StructLineJournal)Data[i];
                row = new ssRow(enTableType.InfoData, Session);
                // Fixed columns: j 0 writes the source description and j 1 the event time.
                // Starting at decr 1 skips the source.
                for (int j = decr; j < 2; j++)
                {
                    cell = new ssCell();
                    DataStruct = new ssData(ssType.String);
                    switch (j)
                    {
                        case 0:
                            DataStruct.Value = sloData.DiscriptionName;
                            break;
                        case 1:
                            DataStruct.Value = sloData.DateTimeEvent;
                            break;
                    }
                    cell.Data = DataStruct;
                    cell.StyleID = SL.Inf_Table_Left_Top.ToString();
                    row.AddCell(cell);
                }


                bool Flag = false;
                // Starts at 1 and grows to the largest NumbRow among the entries of the group. It
                // is handed to GetXMLJournal along with the finished row.
                int NumbRowDefOfOject = 1;
                for (int j = 0; j < ColumsCount; j++)
                {
                    if (ColumsCount > 1)
                    {
                        if (!Flag)
                        {
                            sloData = (StructLineJournal)Data[i];
                            Flag = true;
                            NumbRowDefOfOject = MaxValNumbRow(NumbRowDefOfOject, sloData.NumbRow);
                        }
                        else
                        {
                            // When ColumsCount > 1, each journal value column consumes its own
                            // Data entry, so i advances here and the outer loop skips those
                            // entries; one output row groups ColumsCount consecutive entries, and
                            // Data.Length short of a full group is reported as
                            // ERR_INTERNAL_LIBRARY_ERROR.
                            i++;
                            sloData = (StructLineJournal)Data[i];
                            NumbRowDefOfOject = MaxValNumbRow(NumbRowDefOfOject, sloData.NumbRow);
                        }
                    }
                    else
                    {
                        // With one value column, the entry already read by the outer loop is
                        // reused and i is not advanced.
                        NumbRowDefOfOject = MaxValNumbRow(NumbRowDefOfOject, sloData.NumbRow);
                    }

                    // A missing event value is written as the text --- instead of an empty cell.
                    if (sloData.DataEvent == null)
                        sloData.DataEvent = "---";
                    cell = new ssCell();
                    DataStruct = new ssData(ssType.String);
                    DataStruct.Value = sloData.DataEvent;
                    cell.Data = DataStruct;
                    cell.StyleID = SL.Inf_Table_Left_Top.ToString();
                    row.AddCell(cell);
                }
                Flag = false;
                XMLNode = row.GetXMLJournal(XMLDoc, NumbRowDefOfOject);
                Table.AppendChild(XMLNode);
            }
        }
        catch(Exception) { throw new ATLibraryException(enErrorsID.ERR_INTERNAL_LIBRARY_ERROR); }

        // Adds the fixed columns to the value count so every column is sized. Both source and date
        // are added when decr is 0, and only date otherwise. With ColumsCount 3 and a source
        // column, columns 0 to 4 are sized.
        if (decr == 0)
        {
            ColumsCount += 2;
        }
        else
        {
            ColumsCount += 1;
        }
        for (int i = 0; i < ColumsCount; i++)
        {
            StdTableManager.ResizeColumn(XMLDoc,WorkSheetName, Session, enTableType.InfoData, -1, i, true);  
        }
    }
    
    //-------------------------------------------------------------------------------------------------
    void  ResizeColumn(int OffsetX, int OffsetY, int RowsCount, bool IsBold)
   {
      // The method makes two passes over RowsCount cells of one column. The first takes the
      // largest width ServiceCell.GetColumnCountMerge reports for any cell's text. The second
      // writes that width as MergeAcross on every one of those cells, so all of them span alike.
      // If no cell has a Data node, MergeAcross stays 0 and 0 is written.
      int RowCoordinats; int ColCoordinats; int MergeAcross = 0; int ColumnCount;
      for(int i=0; i <RowsCount;i++)
      {
      XmlNode XMLNode = null; 
      // Despite the names, RowCoordinats picks the cell and ColCoordinats picks the row. Both add
      // 1 because XPath positions start at 1. With OffsetX 0, OffsetY 2 and RowsCount 3, Cell[1]
      // of Row[3], Row[4] and Row[5] are read.
      RowCoordinats = OffsetX + 1;
      ColCoordinats = OffsetY + i + 1;
      string xpath = string.Format("//ss:Workbook//ss:Worksheet[@ss:Name={0}]//ss:Table//ss:Row[" + ColCoordinats + "]//ss:Cell[" + RowCoordinats+ "]//ss:Data", XMLDef.XPathLiteral(WorkSheetName));
      XMLNode = XMLDoc.SelectSingleNode(xpath, nsm);


      // A cell without a Data child is skipped in measuring, but in the second pass the cell
      // itself must exist or ATFormatException is thrown.
      if (XMLNode != null)
      {
          ColumnCount = ServiceCell.GetColumnCountMerge(XMLNode.InnerText, 10, IsBold);
       if (ColumnCount > MergeAcross)
       {
       MergeAcross = ColumnCount;
       }
        }

      }
       XmlNode MergeAcrossNode = null;

      for(int i=0; i <RowsCount;i++)
      {
       MergeAcrossNode = null;
       XmlNode CellNode = null;
       RowCoordinats = OffsetX + 1;
       ColCoordinats = OffsetY + i + 1;
       string xpath = string.Format("//ss:Workbook//ss:Worksheet[@ss:Name={0}]//ss:Table//ss:Row[" + ColCoordinats + "]//ss:Cell[" + RowCoordinats+ "]", XMLDef.XPathLiteral(WorkSheetName));
       CellNode = XMLDoc.SelectSingleNode(xpath, nsm);
       if (CellNode == null)
       {
       throw new ATFormatException();
       }

       // An existing MergeAcross attribute is overwritten. Otherwise one is created in the
       // SpreadsheetML namespace and attached to the cell.
       MergeAcrossNode = CellNode.Attributes.GetNamedItem("MergeAcross", "urn:schemas-microsoft-com:office:spreadsheet");
		
       if (MergeAcrossNode == null)
        { 
        MergeAcrossNode = XMLDoc.CreateAttribute("MergeAcross", "urn:schemas-microsoft-com:office:spreadsheet");
        MergeAcrossNode.Value = MergeAcross.ToString();
        CellNode.Attributes.SetNamedItem(MergeAcrossNode);
        }
       else
        {
        MergeAcrossNode.Value = MergeAcross.ToString();
        }


      }

     }
    
    
    //-------------------------------------------------------------------------------------------------
    void  ResizeColumn(int OffsetX, int OffsetY, int RowsCount, int MergeAcross)
     {
       int RowCoordinats; int ColCoordinats;
       // Finds cells the same way as the overload above, but writes the given MergeAcross to each
       // one instead of measuring text. Any missing cell throws ATFormatException, and cells
       // handled before it keep their new value.
       for(int i=0; i <RowsCount;i++)
       {
       XmlNode MergeAcrossNode = null;
       XmlNode CellNode = null;
       RowCoordinats = OffsetX + 1;
       ColCoordinats = OffsetY + i + 1;
       string xpath = string.Format("//ss:Workbook//ss:Worksheet[@ss:Name={0}]//ss:Table//ss:Row[" + ColCoordinats + "]//ss:Cell[" + RowCoordinats+ "]", XMLDef.XPathLiteral(WorkSheetName));
       CellNode = XMLDoc.SelectSingleNode(xpath, nsm);
       if (CellNode == null)
       {
       throw new ATFormatException();
       }

       MergeAcrossNode = CellNode.Attributes.GetNamedItem("MergeAcross", "urn:schemas-microsoft-com:office:spreadsheet");
		
       if (MergeAcrossNode == null)
        { 
        MergeAcrossNode = XMLDoc.CreateAttribute("MergeAcross", "urn:schemas-microsoft-com:office:spreadsheet");
        MergeAcrossNode.Value = MergeAcross.ToString();
        CellNode.Attributes.SetNamedItem(MergeAcrossNode);
        }
       else
        {
        MergeAcrossNode.Value = MergeAcross.ToString();
        }


      }

     }
    
    
    }
}
