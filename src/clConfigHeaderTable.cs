/*
 * Builds and fills a seven-row header block of caption and value pairs on a named worksheet of a
 * SpreadsheetML (Excel XML) document. The constructor finds the worksheet and its table and pads
 * the table with filler rows up to the requested row offset. It appends divider rows when an
 * earlier session exists, then inserts the header rows, each tagged with the latest session number
 * and shifted right by empty cells. Update finds those rows by their TableType and Session
 * attributes, writes the header strings into the value cells, recomputes the block's row offset
 * and widens the caption and value columns through MergeAcross. The constructor must run first,
 * since Update depends on the rows and the namespace manager it sets up.
 */
using System;
using System.Xml;

namespace ralnelin
{
	/// <summary>
	/// Holds the document, the worksheet and table nodes, and the namespace manager that the
	/// constructor resolves once and that Update and ResizeColumn reuse for their XPath queries.
	/// </summary>
	public class clConfigHeaderTable
	{
		/// <summary>
		/// Number of empty cells placed before the caption cell in each header row, so in 1-based
		/// XPath terms the caption cell is Cell[_offsetX+1] and the value cell is Cell[_offsetX+2].
		/// </summary>
		private int _offsetX;
		/// <summary>
		/// Zero-based row index where the header block starts; Update overwrites it with the
		/// position it finds for the session's first header row.
		/// </summary>
		private int _offsetY;
		private ssStyle[] Styles;
		private XmlDocument XMLDoc;
		private string WorkSheetName;
		private XmlNode Worksheet;
		/// <summary>
		/// Reselected whenever rows are added, so that Count and indexing reflect the table as it
		/// now is.
		/// </summary>
		private XmlNodeList RowList;
		private XmlNode Table;
		/// <summary>
		/// Maps the ss prefix to the SpreadsheetML namespace, and every query in the class uses it.
		/// </summary>
		private XmlNamespaceManager nsm;


		/// <summary>
		/// isShotName chooses the caption for the last (node type) row. Throws ATFormatException
		/// when the named worksheet or its table is absent.
		/// </summary>
		public clConfigHeaderTable(XmlDocument XMLDoc,ssStyle[] ssStyles,string WorkSheetName,int offsetX,int offsetY, bool isShotName)
		{
            // Number of the latest session on the sheet. Every header row is tagged with it, and a
            // nonzero value means an earlier session exists, so divider rows are added first.
            int LastSesion = atSessionList.GetLastSessionName(XMLDoc, WorkSheetName);            
            // Filler row used only to pad the table below.
            ssRow Row = new ssRow(LastSesion);
            this.XMLDoc = XMLDoc;
			_offsetX	= offsetX;
			_offsetY	= offsetY;

			this.WorkSheetName = WorkSheetName;
			this.nsm = new XmlNamespaceManager(XMLDoc.NameTable);
            
			//XPath - первоисточник:
			//http://msdn.microsoft.com/library/default.asp?url=/library/en-us/cpguide/html/cpconselectingnodesusingxpathnavigation.asp

			nsm.AddNamespace("", "urn:schemas-microsoft-com:office:spreadsheet");
			// XPath 1.0 does not apply a default namespace to unprefixed names, so all queries
			// below use the ss prefix.
			nsm.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");

			//Начало рабочего листа с заданным именем
			string xpath = string.Format("//ss:Worksheet[@ss:Name={0}]", XMLDef.XPathLiteral(WorkSheetName));
			// The sheet name goes in as a quoted XPath literal built by XMLDef.XPathLiteral, not
			// spliced in raw.
			this.Worksheet = XMLDoc.SelectSingleNode(xpath,nsm);

			if(Worksheet==null)
			{
				throw new ATFormatException();
			}

			//Начало таблицы
			xpath = string.Format("//ss:Worksheet[@ss:Name={0}]//ss:Table", XMLDef.XPathLiteral(WorkSheetName));
			// The path starts with // and so searches the whole document, but the Name predicate
			// keeps the match inside this worksheet.
			this.Table=Worksheet.SelectSingleNode(xpath,nsm);

			if(Table==null)
			{
				throw new ATFormatException();
			}

			//Начало строк заголовка журнала сформированного конфигурирования в Excel таблице
			xpath = string.Format("//ss:Worksheet[@ss:Name={0}]//ss:Table//ss:Row", XMLDef.XPathLiteral(WorkSheetName));
			this.RowList = Worksheet.SelectNodes(xpath,nsm);

			// Pads the table so that a row exists at index _offsetY for the insertion below.
			// Because the loop starts at -1 it appends _offsetY - Count + 1 rows: with 2 rows and
			// _offsetY 5 it runs for i = -1 to 2, adding 4 rows for 6 in all, so index 5 exists.
			if(RowList.Count<_offsetY)
			{
				for(int i=-1 ;i<(_offsetY- RowList.Count) ;i++)
				{
					Table.AppendChild(Row.GetXMLData(this.XMLDoc));
				}

				// Обновляем информацию
				xpath = string.Format("//ss:Worksheet[@ss:Name={0}]//ss:Table//ss:Row", XMLDef.XPathLiteral(WorkSheetName));
				this.RowList = Worksheet.SelectNodes(xpath,nsm);
			}

            
			ssCell Cell;
            // Divider rows go at the end of the table and are tagged with the previous session
            // number, LastSesion - 1.
            if (LastSesion != 0)
            {
                int DeviderLinesCount = cSetting.GetDeviderLinesCount();//конфигурация разделительных линий (их кол-во)
                for (int i = 0; i < DeviderLinesCount; i++)
                {
                    Row = new ssRow(LastSesion - 1);
                    // With the dashed-line setting on, only the middle divider row gets an extra
                    // styled cell first. With 3 lines that is i = 1 (3 / 2 in integer division),
                    // and the cell's argument is the divider length divided by 3, truncated to
                    // int.
                    if (cSetting.GetIsUsePunktirLine() && i == DeviderLinesCount / 2)
                    {
                        Cell = new ssCell(Convert.ToInt32(cSetting.GetDeviderLength() / 3));
                        Cell.StyleID = SL.DeliverExports.ToString();
                        Row.AddCell(Cell);
                    }
                    Cell = new ssCell();
                    Row.AddCell(Cell);
                    Table.AppendChild(Row.GetXMLData(XMLDoc));
                }
            }
            
            // First header row holds the date and time caption in the top styles; its value cell
            // stays empty until Update fills it.
            Row = new ssRow(enTableType.ConfigHeaderTable, LastSesion );

			//empty cell for next row
			Cell = new ssCell();

			ssData TempData;
			// These leading empty cells shift the caption right by _offsetX columns. ResizeColumn
			// depends on them being real Cell elements, because it picks cells by position.
			for(int j=0;j<_offsetX;j++)
			{
				Cell = new ssCell();
				Row.AddCell(Cell);
			}

			Cell = new ssCell(enDataType.CfgHeader_DataTime);
			TempData = new ssData(ssType.String);
			TempData.Value = cConst.GetCaptionText(61);
			Cell.Data = TempData;
			Cell.StyleID = SL.HeaderTable_TopLeft.ToString();
			Row.AddCell(Cell);

			Cell = new ssCell(enDataType.CfgHeader_DataTimeVal);
			TempData = new ssData(ssType.String);
			Cell.StyleID = SL.HeaderTable_TopRigth.ToString();
			Row.AddCell(Cell);

			XmlNode row2;
			XmlNode node1;

			// With no row offset the block goes at the end of the table. Otherwise it is inserted
			// before the row at index _offsetY, which the padding above made available.
			if(_offsetY==0)
			{
				row2 = Table.AppendChild(Row.GetXMLData(XMLDoc));
			}
			else
			{
				xpath = string.Format("ss:Row");
				// Reselected as direct children of the table, so the index counts the table's
				// current rows, including the padding and divider rows just added.
				RowList = Table.SelectNodes(xpath,nsm);
				row2 = RowList[_offsetY];
				node1 = Row.GetXMLData(this.XMLDoc);
				// row2 tracks the most recently inserted header row. Each later row is inserted
				// right after it, which keeps the seven rows contiguous and in order.
				row2 = Table.InsertBefore(node1 , row2);
			}

			node1=null;

			// Second row: device version caption, in the middle styles.
			Row = new ssRow(enTableType.ConfigHeaderTable,LastSesion);
			
			for(int j=0;j<_offsetX;j++)
			{
				Cell = new ssCell();
				Row.AddCell(Cell);
			}

			Cell = new ssCell(enDataType.CfgHeader_DeviceVersionName);
			TempData = new ssData(ssType.String);
			TempData.Value = cConst.GetCaptionText(1);
			Cell.Data = TempData;
			Cell.StyleID = SL.HeaderTable_MiddleLeft.ToString();
			Row.AddCell(Cell);

			Cell = new ssCell(enDataType.CfgHeader_DeviceVersionNameVal);
			TempData = new ssData(ssType.String);
			Cell.StyleID = SL.HeaderTable_MiddleRight.ToString();
			Row.AddCell(Cell);

			node1 = Row.GetXMLData(this.XMLDoc);
			row2 = Table.InsertAfter(node1,row2);

			node1=null;

			// Third row: object address, also in the middle styles.
			Row = new ssRow(enTableType.ConfigHeaderTable,LastSesion);
			
			for(int j=0;j<_offsetX;j++)
			{
				Cell = new ssCell();
				Row.AddCell(Cell);
			}

			TempData = new ssData(ssType.String);
			Cell = new ssCell(enDataType.CfgHeader_ObjAddress);
			TempData.Value = cConst.GetCaptionText(3);
			Cell.Data = TempData;
			Cell.StyleID = SL.HeaderTable_MiddleLeft.ToString();
			Row.AddCell(Cell);
			Cell = new ssCell(enDataType.CfgHeader_ObjAddressVal);

			Cell.StyleID = SL.HeaderTable_MiddleRight.ToString();
			Row.AddCell(Cell);

			node1 = Row.GetXMLData(this.XMLDoc);
			row2 = Table.InsertAfter(node1,row2);

			node1=null;

			// Rows four to seven, starting with this device address row, all use the bottom
			// styles.
			Row = new ssRow(enTableType.ConfigHeaderTable,LastSesion);

			for(int j=0;j<_offsetX;j++)
			{
				Cell = new ssCell();
				Row.AddCell(Cell);
			}

			TempData = new ssData(ssType.String);
			Cell = new ssCell(enDataType.CfgHeader_DevAddress);
            Cell.StyleID = SL.HeaderTable_BottomLeft.ToString();
			TempData.Value = cConst.GetCaptionText(2);
			Cell.Data = TempData;
			Row.AddCell(Cell);
			Cell = new ssCell(enDataType.CfgHeader_DevAddressVal);
            Cell.StyleID = SL.HeaderTable_BottomRight.ToString();
			Row.AddCell(Cell);

			node1 = Row.GetXMLData(this.XMLDoc);
			row2 = Table.InsertAfter(node1,row2);

			node1=null;

			Row = new ssRow(enTableType.ConfigHeaderTable,LastSesion);
			for(int j=0;j<_offsetX;j++)
			{
				Cell = new ssCell();
				Row.AddCell(Cell);
			}


			TempData = new ssData(ssType.String);
			Cell = new ssCell(enDataType.CfgHeader_DevIdent);
            Cell.StyleID = SL.HeaderTable_BottomLeft.ToString();
			TempData.Value = cConst.GetCaptionText(4);
			Cell.Data = TempData;
			Row.AddCell(Cell);
			Cell = new ssCell(enDataType.CfgHeader_DevIdentVal);
            Cell.StyleID = SL.HeaderTable_BottomRight.ToString();
			Row.AddCell(Cell);

			node1 = Row.GetXMLData(this.XMLDoc);
			row2 = Table.InsertAfter(node1,row2);
			node1=null;

			Row = new ssRow(enTableType.ConfigHeaderTable,LastSesion);

			for(int j=0;j<_offsetX;j++)
			{
				Cell = new ssCell();
				Row.AddCell(Cell);
			}

			TempData = new ssData(ssType.String);
			Cell = new ssCell(enDataType.CfgHeader_FactoryNumber);
            Cell.StyleID = SL.HeaderTable_BottomLeft.ToString();
			TempData.Value = cConst.GetCaptionText(60);
			Cell.Data = TempData;
			Row.AddCell(Cell);
			Cell = new ssCell(enDataType.CfgHeader_FactoryNumberVal);
            Cell.StyleID = SL.HeaderTable_BottomRight.ToString();
			Row.AddCell(Cell);

			node1 = Row.GetXMLData(this.XMLDoc);
			row2 = Table.InsertAfter(node1,row2);

			node1=null;

			Row = new ssRow(enTableType.ConfigHeaderTable,LastSesion);
			for(int j=0;j<_offsetX;j++)
			{
				Cell = new ssCell();
				Row.AddCell(Cell);
			}

			TempData = new ssData(ssType.String);
			Cell = new ssCell(enDataType.CfgHeader_NodeType);
            Cell.StyleID = SL.HeaderTable_BottomLeft.ToString();
            // isShotName selects caption 64 instead of caption 5 for the node type row.
            if (isShotName)
            {
                TempData.Value = cConst.GetCaptionText(64);
            }
            else
            {
                TempData.Value = cConst.GetCaptionText(5);
            }
                Cell.Data = TempData;
			Row.AddCell(Cell);
			Cell = new ssCell(enDataType.CfgHeader_NodeTypeVal);
            Cell.StyleID = SL.HeaderTable_BottomRight.ToString();
			Row.AddCell(Cell);

			node1 = Row.GetXMLData(this.XMLDoc);
			row2 = Table.InsertAfter(node1,row2);

			node1=null;
		}

		/// <summary>
		/// Writes each non-empty field of Header into the matching value cell of the header rows
		/// tagged with Session. It then recalculates _offsetY from where those rows sit and resizes
		/// both columns. Fields that are null or empty leave their cells unchanged.
		/// </summary>
		public void Update(extHeader Header, int Session)
		{
			//XPath - первоисточник:
			//http://msdn.microsoft.com/library/default.asp?url=/library/en-us/cpguide/html/cpconselectingnodesusingxpathnavigation.asp


			string xpath;
			XmlNode node;
			// Every field follows one pattern. Look for a Data element inside the value cell named
			// by its DataType attribute; if it exists, overwrite its text, otherwise append a new
			// string Data element to that cell.
			if((Header.DateTime!=null)&&(Header.DateTime.Length>0))
			{
				// The path is relative to the document node, so it matches only when ss:Workbook
				// is the root element. SelectSingleNode returns the first match in document order,
				// so if several blocks share the session, the first one is updated.
				xpath = string.Format("ss:Workbook"
					+"//ss:Worksheet[@ss:Name={0}]"
					+"//ss:Table"
					+"//ss:Row[@ss:TableType='"+enTableType.ConfigHeaderTable+"'] [@ss:Session='"+Session+"']"
					+"//ss:Cell[@ss:DataType='"+enDataType.CfgHeader_DataTimeVal+"']//ss:Data", XMLDef.XPathLiteral(WorkSheetName));
				node = XMLDoc.SelectSingleNode(xpath,nsm);

				if(node==null)
				{
					xpath = string.Format("ss:Workbook"
						+"//ss:Worksheet[@ss:Name={0}]"
						+"//ss:Table"
						+"//ss:Row[@ss:TableType='"+enTableType.ConfigHeaderTable+"'] [@ss:Session='"+Session+"']"
						+"//ss:Cell[@ss:DataType='"+enDataType.CfgHeader_DataTimeVal+"']", XMLDef.XPathLiteral(WorkSheetName));
					// This branch needs the value cell itself to exist. The constructor creates
					// value cells with no Data child, so the first Update for a session always
					// lands here.
					XmlNode node1 = XMLDoc.SelectSingleNode(xpath,nsm);

					ssData data = new ssData(ssType.String);
					data.Value = Header.DateTime;
					node1.AppendChild(data.GetXMLData(this.XMLDoc));
				}
				else
				{
					node.InnerText = Header.DateTime;
				}
				node=null;
			}

			// DeviceName fills the device version row's value cell.
			if((Header.DeviceName!=null)&&(Header.DeviceName.Length>0))
			{
				xpath = string.Format("ss:Workbook"
					+"//ss:Worksheet[@ss:Name={0}]"
					+"//ss:Table"
					+"//ss:Row[@ss:TableType='"+enTableType.ConfigHeaderTable+"'] [@ss:Session='"+Session+"']"
					+"//ss:Cell[@ss:DataType='"+enDataType.CfgHeader_DeviceVersionNameVal+"']//ss:Data", XMLDef.XPathLiteral(WorkSheetName));
				node = XMLDoc.SelectSingleNode(xpath,nsm);

				if(node==null)
				{
					xpath = string.Format("ss:Workbook"
						+"//ss:Worksheet[@ss:Name={0}]"
						+"//ss:Table"
						+"//ss:Row[@ss:TableType='"+enTableType.ConfigHeaderTable+"'] [@ss:Session='"+Session+"']"
						+"//ss:Cell[@ss:DataType='"+enDataType.CfgHeader_DeviceVersionNameVal+"']", XMLDef.XPathLiteral(WorkSheetName));
					XmlNode node1 = XMLDoc.SelectSingleNode(xpath,nsm);

					ssData data = new ssData(ssType.String);
					data.Value = Header.DeviceName;
					node1.AppendChild(data.GetXMLData(this.XMLDoc));

				}
				else
				{
					node.InnerText = Header.DeviceName;
				}
				node=null;
			}


			// NetAddress fills the object address row's value cell.
			if((Header.NetAddress!=null)&&(Header.NetAddress.Length>0))
			{
				xpath = string.Format("ss:Workbook"
					+"//ss:Worksheet[@ss:Name={0}]"
					+"//ss:Table"
					+"//ss:Row[@ss:TableType='"+enTableType.ConfigHeaderTable+"'] [@ss:Session='"+Session+"']"
					+"//ss:Cell[@ss:DataType='"+enDataType.CfgHeader_ObjAddressVal+"']//ss:Data", XMLDef.XPathLiteral(WorkSheetName));
				node = XMLDoc.SelectSingleNode(xpath,nsm);

				if(node==null)
				{
					xpath = string.Format("ss:Workbook"
						+"//ss:Worksheet[@ss:Name={0}]"
						+"//ss:Table"
						+"//ss:Row[@ss:TableType='"+enTableType.ConfigHeaderTable+"'] [@ss:Session='"+Session+"']"
						+"//ss:Cell[@ss:DataType='"+enDataType.CfgHeader_ObjAddressVal+"']", XMLDef.XPathLiteral(WorkSheetName));
					XmlNode node1 = XMLDoc.SelectSingleNode(xpath,nsm);

					ssData data = new ssData(ssType.String);
					data.Value = Header.NetAddress;
					node1.AppendChild(data.GetXMLData(this.XMLDoc));
				}
				else
				{
					node.InnerText = Header.NetAddress;
				}
				node=null;
			}

			// DeviceAddress fills the device address row's value cell.
			if((Header.DeviceAddress!=null)&&(Header.DeviceAddress.Length>0))
			{
				xpath = string.Format("ss:Workbook"
					+"//ss:Worksheet[@ss:Name={0}]"
					+"//ss:Table"
					+"//ss:Row[@ss:TableType='"+enTableType.ConfigHeaderTable+"'] [@ss:Session='"+Session+"']"
					+"//ss:Cell[@ss:DataType='"+enDataType.CfgHeader_DevAddressVal+"']//ss:Data", XMLDef.XPathLiteral(WorkSheetName));
				node = XMLDoc.SelectSingleNode(xpath,nsm);

				if(node==null)
				{
					xpath = string.Format("ss:Workbook"
						+"//ss:Worksheet[@ss:Name={0}]"
						+"//ss:Table"
						+"//ss:Row[@ss:TableType='"+enTableType.ConfigHeaderTable+"'] [@ss:Session='"+Session+"']"
						+"//ss:Cell[@ss:DataType='"+enDataType.CfgHeader_DevAddressVal+"']", XMLDef.XPathLiteral(WorkSheetName));
					XmlNode node2 = node = XMLDoc.SelectSingleNode(xpath,nsm);

					ssData data = new ssData(ssType.String);
					data.Value = Header.DeviceAddress;
					node2.AppendChild(data.GetXMLData(this.XMLDoc));
				}
				else
				{
					node.InnerText = Header.DeviceAddress;
				}

				node=null;
			}

			// Identifier fills the device identifier row's value cell.
			if((Header.Identifier!=null)&&(Header.Identifier.Length>0))
			{
				xpath = string.Format("ss:Workbook"
					+"//ss:Worksheet[@ss:Name={0}]"
					+"//ss:Table"
					+"//ss:Row[@ss:TableType='"+enTableType.ConfigHeaderTable+"'] [@ss:Session='"+Session+"']"
					+"//ss:Cell[@ss:DataType='"+enDataType.CfgHeader_DevIdentVal+"']//ss:Data", XMLDef.XPathLiteral(WorkSheetName));
				node = XMLDoc.SelectSingleNode(xpath,nsm);

				if(node==null)
				{
					xpath = string.Format("ss:Workbook"
						+"//ss:Worksheet[@ss:Name={0}]"
						+"//ss:Table"
						+"//ss:Row[@ss:TableType='"+enTableType.ConfigHeaderTable+"'] [@ss:Session='"+Session+"']"
						+"//ss:Cell[@ss:DataType='"+enDataType.CfgHeader_DevIdentVal+"']", XMLDef.XPathLiteral(WorkSheetName));
					XmlNode node1 = XMLDoc.SelectSingleNode(xpath,nsm);

					ssData data = new ssData(ssType.String);
					data.Value = Header.Identifier;
					node1.AppendChild(data.GetXMLData(this.XMLDoc));
				}
				else
				{
					node.InnerText = Header.Identifier;
				}
				node=null;
			}

			// FactoryNumber fills the factory number row's value cell.
			if((Header.FactoryNumber!=null)&&(Header.FactoryNumber.Length>0))
			{
				xpath = string.Format("ss:Workbook"
					+"//ss:Worksheet[@ss:Name={0}]"
					+"//ss:Table"
					+"//ss:Row[@ss:TableType='"+enTableType.ConfigHeaderTable+"'] [@ss:Session='"+Session+"']"
					+"//ss:Cell[@ss:DataType='"+enDataType.CfgHeader_FactoryNumberVal+"']//ss:Data", XMLDef.XPathLiteral(WorkSheetName));
				node = XMLDoc.SelectSingleNode(xpath,nsm);

				if(node==null)
				{
					xpath = string.Format("ss:Workbook"
						+"//ss:Worksheet[@ss:Name={0}]"
						+"//ss:Table"
						+"//ss:Row[@ss:TableType='"+enTableType.ConfigHeaderTable+"'] [@ss:Session='"+Session+"']"
						+"//ss:Cell[@ss:DataType='"+enDataType.CfgHeader_FactoryNumberVal+"']", XMLDef.XPathLiteral(WorkSheetName));
					XmlNode node1 = XMLDoc.SelectSingleNode(xpath,nsm);

					ssData data = new ssData(ssType.String);
					data.Value = Header.FactoryNumber;
					node1.AppendChild(data.GetXMLData(this.XMLDoc));
				}
				else
				{
					node.InnerText = Header.FactoryNumber;
				}
				node=null;
			}


			// CfgName fills the node type row's value cell.
			if((Header.CfgName!=null)&&(Header.CfgName.Length>0))
			{
				xpath = string.Format("ss:Workbook"
					+"//ss:Worksheet[@ss:Name={0}]"
					+"//ss:Table"
					+"//ss:Row[@ss:TableType='"+enTableType.ConfigHeaderTable+"'] [@ss:Session='"+Session+"']"
					+"//ss:Cell[@ss:DataType='"+enDataType.CfgHeader_NodeTypeVal+"']//ss:Data", XMLDef.XPathLiteral(WorkSheetName));
				node = XMLDoc.SelectSingleNode(xpath,nsm);

				if(node==null)
				{
					xpath = string.Format("ss:Workbook"
						+"//ss:Worksheet[@ss:Name={0}]"
						+"//ss:Table"
						+"//ss:Row[@ss:TableType='"+enTableType.ConfigHeaderTable+"'] [@ss:Session='"+Session+"']"
						+"//ss:Cell[@ss:DataType='"+enDataType.CfgHeader_NodeTypeVal+"']", XMLDef.XPathLiteral(WorkSheetName));
					XmlNode node1 = XMLDoc.SelectSingleNode(xpath,nsm);

					ssData data = new ssData(ssType.String);
					data.Value = Header.CfgName;
					node1.AppendChild(data.GetXMLData(this.XMLDoc));
				}
				else
				{
					node.InnerText = Header.CfgName;
				}
				node=null;
			}

			xpath = string.Format("ss:Workbook"
				+"//ss:Worksheet[@ss:Name={0}]"
				+"//ss:Table"
				+"//ss:Row[@ss:TableType='"+enTableType.ConfigHeaderTable+"'] [@ss:Session='"+Session+"']", XMLDef.XPathLiteral(WorkSheetName));
			// This picks the first header row of the session. Counting the rows among its
			// preceding siblings gives its zero-based position among the table's rows.
			XmlNode LastRow = XMLDoc.SelectSingleNode(xpath,nsm);

			// At least one header row for Session must exist here. Only siblings named Row are
			// counted, so Column elements before the rows do not shift the index: Column, Column,
			// Row, Row, then the header row gives r = 2.
			int r = 0;
			while(LastRow.PreviousSibling!=null)
			{
				LastRow = LastRow.PreviousSibling;
				if(LastRow.LocalName == "Row")
					r++;
			}

			// Keeps _offsetY in line with where the block actually sits, which can differ from the
			// constructor argument after padding and divider rows.
			_offsetY = r;
			
			// 7 is the number of header rows the constructor builds. The caption column is
			// measured as bold text and the value column as normal text.
			ResizeColumn(_offsetX,_offsetY,7,true);
			ResizeColumn(_offsetX+1,_offsetY,7,false);
		}

		//Дать правильный размер ячейке таблицы
		private void ResizeColumn(int OffsetX,int OffsetY,int RowsCount,bool IsBold)
		{
			// Sets MergeAcross on the cell at column OffsetX in RowsCount rows from row OffsetY
			// (both zero-based) to the widest span that any of those cells' text needs.
			string xpath;
			int x,y;
			int maxcolumns=0,tempcolumns=0;

			#region //Сначала получить максимальную ширину в ячейках этого столбца
			//Для каждого ряда
			for(int n=0;n<RowsCount;n++)
			{
				XmlNode node1 = null;

				// XPath positions are 1-based, so each zero-based offset gets +1. With OffsetX 2
				// and OffsetY 4, seven rows select Cell[3] in Row[5] through Row[11].
				x = OffsetX+1;
				y = OffsetY+n+1;

				// Row[y] on the descendant axis picks the y-th Row child of its parent, here a row
				// of the table. Cell[x] counts Cell elements only.
				xpath = "//ss:Workbook"
					+"//ss:Worksheet[@ss:Name=" + XMLDef.XPathLiteral(WorkSheetName) + "]"
					+"//ss:Table"
					+"//ss:Row["+y+"]"
					+"//ss:Cell["+x+"]//ss:Data";
				node1 = XMLDoc.SelectSingleNode(xpath,nsm);

				// Cells without a Data child, such as a value not yet written, are skipped and do
				// not affect the maximum.
				if(node1!=null)
				{
					// ServiceCell.GetColumnCountMerge turns the text, with the arguments 10 and
					// IsBold, into a column count; only the largest count over the rows is kept.
					tempcolumns = ServiceCell.GetColumnCountMerge(node1.InnerText,10,IsBold);
					if(tempcolumns>maxcolumns)
					{
						maxcolumns = tempcolumns;
					}
				}
			}
			#endregion

			#region //Установить максимально возможное значение для MergeAcross
			//Для каждого ряда
			for(int n=0;n<RowsCount;n++)
			{
				// Every row of the column gets the same MergeAcross, so the column stays aligned
				// across the block. If no cell had data, the value written is 0.
				XmlNode attributenode = null;
				XmlNode node = null;

				x = OffsetX+1;
				y = OffsetY+n+1;

                
				xpath = "//ss:Workbook"
					+"//ss:Worksheet[@ss:Name=" + XMLDef.XPathLiteral(WorkSheetName) + "]"
					+"//ss:Table"
					+"//ss:Row["+y+"]"
					+"//ss:Cell["+x+"]";
				node = XMLDoc.SelectSingleNode(xpath,nsm);

				// A missing cell here means the block is not where OffsetX and OffsetY point, and
				// this is reported as a format error.
				if(node==null)
					throw new ATFormatException();

				// The attribute is looked up and created in the SpreadsheetML namespace. An
				// existing value is overwritten, even when it is larger.
				attributenode = node.Attributes.GetNamedItem("MergeAcross","urn:schemas-microsoft-com:office:spreadsheet");


				if(attributenode==null)
				{
					attributenode = this.XMLDoc.CreateAttribute("MergeAcross","urn:schemas-microsoft-com:office:spreadsheet");
					attributenode.Value=maxcolumns.ToString();
					node.Attributes.Append((XmlAttribute)attributenode);
				}
				else
				{
					attributenode.Value=maxcolumns.ToString();
				}
			}
            #endregion
        }

        //Дать правильный размер ячейке таблицы
        private void ResizeColumn(int OffsetX, int OffsetY, int RowsCount, int MergeAcross)
        {
            // Positions cells the same way as the bool overload, but writes the given MergeAcross
            // to every row instead of measuring text. Throws ATFormatException when a cell is
            // missing.
            string xpath;
            int x, y;
            int maxcolumns = MergeAcross;

            //Для каждого ряда
            for (int n = 0; n < RowsCount; n++)
            {
                XmlNode attributenode = null;
                XmlNode node = null;

                x = OffsetX + 1;
                y = OffsetY + n + 1;


                xpath = "//ss:Workbook"
                    + "//ss:Worksheet[@ss:Name=" + XMLDef.XPathLiteral(WorkSheetName) + "]"
                    + "//ss:Table"
                    + "//ss:Row[" + y + "]"
                    + "//ss:Cell[" + x + "]";
                node = XMLDoc.SelectSingleNode(xpath, nsm);

                if (node == null)
                    throw new ATFormatException();

                attributenode = node.Attributes.GetNamedItem("MergeAcross", "urn:schemas-microsoft-com:office:spreadsheet");


                if (attributenode == null)
                {
                    attributenode = this.XMLDoc.CreateAttribute("MergeAcross", "urn:schemas-microsoft-com:office:spreadsheet");
                    attributenode.Value = maxcolumns.ToString();
                    node.Attributes.Append((XmlAttribute)attributenode);
                }
                else
                {
                    attributenode.Value = maxcolumns.ToString();
                }
            }
        }
	}
}
