/*
 * Builds a five-row header block in one worksheet of a SpreadsheetML workbook and later fills in
 * its value cells. The constructor finds the named worksheet and its table, adds separator rows
 * when the current session number is above zero, and pads the table so that row index _offsetY
 * exists. It then places five rows of caption and value cells. Each row is built with the header
 * table type and the session number, which Update matches against the rows' ss:TableType and
 * ss:Session attributes. Update writes the header strings into the value cells and asks
 * StdTableManager to resize the five header columns, so both steps rely on atSessionList reporting
 * the same session number.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Security.Cryptography;

namespace ralnelin
{
	/// <summary>
	/// XMLDoc, WorkSheetName and nsm are set once by the constructor and reused by Update and the
	/// private resize helpers. Worksheet, Table and RowList serve only the construction of the
	/// block.
	/// </summary>
	public class clHeaderTable
	{
		/// <summary>
		/// Number of empty cells placed before the header cells in each of the five rows, shifting
		/// the block right; 0 starts it in the table's first column.
		/// </summary>
		private int _offsetX;
		/// <summary>
		/// Zero-based index of the table row that the block's first row should occupy; 0 means the
		/// block is appended at the table's end instead.
		/// </summary>
		private int _offsetY;
		private ssStyle[] Styles;
		private XmlDocument XMLDoc;
		private string WorkSheetName;
		private XmlNode Worksheet;
		private XmlNodeList RowList;
		private XmlNode Table;
		/// <summary>
		/// Namespace manager shared by every XPath query of this class; it maps the ss prefix to
		/// the spreadsheet namespace.
		/// </summary>
		private XmlNamespaceManager nsm;
		public clHeaderTable(XmlDocument XMLDoc, ssStyle[] ssStyles, string WorkSheetName, int offsetX, int offsetY)
		{
			// Number of the latest session in this worksheet; every row created below carries it,
			// and Update later finds the header cells by the same number.
			int RNumber = atSessionList.GetLastSessionName(XMLDoc,WorkSheetName);
			ssRow ssrow = new ssRow(RNumber);
			ssCell sscell = new ssCell();
			this.XMLDoc = XMLDoc;
			this._offsetX = offsetX;
			this._offsetY = offsetY;
			this.WorkSheetName = WorkSheetName;

			nsm = new XmlNamespaceManager(XMLDoc.NameTable);
			// XPath 1.0 applies no default namespace to unprefixed names, so every query here
			// spells out the ss prefix; the empty-prefix mapping does not affect them.
			nsm.AddNamespace("", "urn:schemas-microsoft-com:office:spreadsheet");
			nsm.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");
			ssData ssdata = null;

			// The worksheet name goes through XMLDef.XPathLiteral to form the literal in the
			// predicate; a missing worksheet aborts with ATFormatException before the document is
			// changed.
			string nsmString = string.Format("//ss:Worksheet[@ss:Name={0}]", XMLDef.XPathLiteral(WorkSheetName));
			Worksheet = XMLDoc.SelectSingleNode(nsmString, nsm);
			if (Worksheet == null)
			{
				throw new ATFormatException();
			}
			// A path starting with // is evaluated from the document root even when called on
			// Worksheet, which is why it repeats the worksheet-name filter; the first matching
			// Table in document order is used.
			nsmString = string.Format("//ss:Worksheet[@ss:Name={0}]//ss:Table", XMLDef.XPathLiteral(WorkSheetName));
			Table = Worksheet.SelectSingleNode(nsmString, nsm);
				if (Table == null)
				{
					throw new ATFormatException();
				}
			nsmString = string.Format("//ss:Worksheet[@ss:Name={0}]//ss:Table//ss:Row", XMLDef.XPathLiteral(WorkSheetName));
			// Counts rows at any depth under the table, taken before the separator rows below are
			// appended.
			RowList = Worksheet.SelectNodes(nsmString, nsm);


			// Separator rows, tagged with the previous session number RNumber - 1, are added only
			// when the session number is above zero; with 0 the header follows straight on.
			if (RNumber > 0)
			{
				int DeviderLinesCount = cSetting.GetDeviderLinesCount();
				for (int i = 0; i< DeviderLinesCount; i++)
				{
					ssrow = new ssRow(RNumber - 1);
					
					// With the dashed-line setting on, only the middle separator gets the extra
					// styled cell: for 5 separator lines that is i = 5 / 2 = 2, and for 4 lines it
					// is i = 2.
					if (cSetting.GetIsUsePunktirLine() && i == DeviderLinesCount / 2)
					{
						// The cell is sized from a third of the configured divider length, for
						// example 30 giving 10.
						sscell = new ssCell(Convert.ToInt32(cSetting.GetDeviderLength() / 3));
						sscell.StyleID = SL.DeliverExports.ToString();
						ssrow.AddCell(sscell);
					}

					sscell = new ssCell();
					ssrow.AddCell(sscell);
					Table.AppendChild(ssrow.GetXMLData(XMLDoc));
				}
			}

			// Padding makes row index _offsetY exist for the later InsertBefore. The loop starts
			// at -1, so it runs _offsetY - Count + 1 times: with 2 rows and _offsetY 5 it appends
			// 4 rows, giving 6 rows and a valid index 5.
			if (this.RowList.Count < _offsetY)
			{
				for (int i=-1; i<this._offsetY-this.RowList.Count; i++)
				{
					// The padding rows are built from whatever ssrow was last set to: the initial
					// session row, or the last separator row when separators were added.
					Table.AppendChild(ssrow.GetXMLData(XMLDoc));
				}
				nsmString = string.Format("//ss:Worksheet[@ss:Name={0}]//ss:Table//ss:Row", XMLDef.XPathLiteral(WorkSheetName));
				RowList = Worksheet.SelectNodes(nsmString, nsm);
			}

			XmlNode node;
			XmlNode AfterNode;
			XmlNode insertNode;

			// First header row, styled as the top of the block. Every header row has the same
			// layout after the leading offset cells: caption, value, spacer, caption, value.
			ssrow = new ssRow(enTableType.DataHeaderTable, RNumber);

			//заглушка
			for ( int k= 0; k<this._offsetX; k++)
			{
				sscell = new ssCell();
				ssrow.AddCell(sscell);
			}

			// Caption cells get their text from cConst.GetCaptionText; the number chooses which
			// caption is shown.
			sscell = new ssCell(enDataType.DHeader_DeviceVersionName);
			ssdata = new ssData(ssType.String);
			ssdata.Value = cConst.GetCaptionText(1);
			sscell.Data = ssdata;
			sscell.StyleID = SL.HeaderTable_TopLeft.ToString();
			ssrow.AddCell(sscell);

			// Value cells get no Data here; Update finds them by their DHeader_...Val data type
			// and adds or overwrites their Data node.
			sscell = new ssCell(enDataType.DHeader_DeviceVersionNameVal);
			ssdata = new ssData(ssType.String);
			sscell.StyleID = SL.HeaderTable_TopRigth.ToString();
			ssrow.AddCell(sscell);

			// Spacer cell separating the left caption/value pair from the right one.
			sscell = new ssCell();
			sscell.StyleID = SL.HeaderTable_Space.ToString();
			ssrow.AddCell(sscell);
			
			ssdata = new ssData(ssType.String);

			sscell = new ssCell(enDataType.DHeader_DateTime);
			ssdata.Value = cConst.GetCaptionText(61);
			sscell.Data = ssdata;
			sscell.StyleID = SL.HeaderTable_TopLeft.ToString();
			ssrow.AddCell(sscell);

			sscell = new ssCell(enDataType.DHeader_DateTimeVal);
			sscell.StyleID = SL.HeaderTable_TopRigth.ToString();
			ssrow.AddCell(sscell);			
			// With _offsetY 0 the block goes to the end of the table; otherwise its first row is
			// put at index _offsetY.
			if ( _offsetY == 0 )
			{				
				node = Table.AppendChild(ssrow.GetXMLData(XMLDoc));
			}
			else
			{
				// Only direct Row children of Table are selected here. Inserting before
				// Item(_offsetY) makes the new row take that index, for example index 3 when
				// _offsetY is 3. If Item returns null, because the table had exactly _offsetY rows
				// and was not padded, InsertBefore with a null reference appends at the end.
				nsmString = string.Format("ss:Row");
				RowList = Table.SelectNodes(nsmString,nsm);
				AfterNode = RowList.Item(_offsetY);
				insertNode = ssrow.GetXMLData(XMLDoc);
				node = Table.InsertBefore(insertNode,AfterNode);
			}
			insertNode = null;

			// Second row, with middle styles: object address on the left and data type on the
			// right.
			ssrow = new ssRow(enTableType.DataHeaderTable, RNumber);

			for ( int k= 0; k<this._offsetX; k++)
			{
				sscell = new ssCell();
				ssrow.AddCell(sscell);
			}

			sscell = new ssCell(enDataType.DHeader_ObjectAddress);
			ssdata = new ssData(ssType.String);
			ssdata.Value = cConst.GetCaptionText(3);
			sscell.Data = ssdata;
			sscell.StyleID = SL.HeaderTable_MiddleLeft.ToString();
			ssrow.AddCell(sscell);

			sscell = new ssCell(enDataType.DHeader_ObjectAddressVal);
			ssdata = new ssData(ssType.String);
			sscell.StyleID = SL.HeaderTable_MiddleRight.ToString();
			ssrow.AddCell(sscell);

			sscell = new ssCell();
			sscell.StyleID = SL.HeaderTable_Space.ToString();
			ssrow.AddCell(sscell);
			
			ssdata = new ssData(ssType.String);

			sscell = new ssCell(enDataType.DHeader_DataType);
			ssdata.Value = cConst.GetCaptionText(7);
			sscell.Data = ssdata;
			sscell.StyleID = SL.HeaderTable_MiddleLeft.ToString();
			ssrow.AddCell(sscell);

			sscell = new ssCell(enDataType.DHeader_DataTypeVal);
			sscell.StyleID = SL.HeaderTable_MiddleRight.ToString();
			ssrow.AddCell(sscell);

			insertNode = ssrow.GetXMLData(XMLDoc);
			// Each middle row is inserted after the previous header row and node moves on to it,
			// so the five rows stay together even when the block sits inside existing rows.
			node = Table.InsertAfter(insertNode,node);
			insertNode = null;

			// Third row: device address on the left and value type on the right, same layout.
			ssrow = new ssRow(enTableType.DataHeaderTable, RNumber);


			for ( int k= 0; k<this._offsetX; k++)
			{
				sscell = new ssCell();
				ssrow.AddCell(sscell);
			}
			ssdata = new ssData(ssType.String);

			sscell = new ssCell(enDataType.DHeader_DeviceAddress);
			ssdata.Value = cConst.GetCaptionText(2);
			sscell.Data = ssdata;
			sscell.StyleID = SL.HeaderTable_MiddleLeft.ToString();
			ssrow.AddCell(sscell);

			sscell = new ssCell(enDataType.DHeader_DeviceAddressVal);
			sscell.StyleID = SL.HeaderTable_MiddleRight.ToString();
			ssrow.AddCell(sscell);

			sscell = new ssCell();
			sscell.StyleID = SL.HeaderTable_Space.ToString();
			ssrow.AddCell(sscell);
			
			ssdata = new ssData(ssType.String);

			sscell = new ssCell(enDataType.DHeader_ValueType);
			ssdata.Value = cConst.GetCaptionText(8);
			sscell.Data = ssdata;
			sscell.StyleID = SL.HeaderTable_MiddleLeft.ToString();
			ssrow.AddCell(sscell);

			sscell = new ssCell(enDataType.DHeader_ValueTypeVal);
			sscell.StyleID = SL.HeaderTable_MiddleRight.ToString();
			ssrow.AddCell(sscell);

			insertNode = ssrow.GetXMLData(XMLDoc);
			node = Table.InsertAfter(insertNode,node);
			insertNode = null;

			// Fourth row: device identifier on the left and period on the right.
			ssrow = new ssRow(enTableType.DataHeaderTable, RNumber);

			for ( int k= 0; k<this._offsetX; k++)
			{
				sscell = new ssCell();
				ssrow.AddCell(sscell);
			}
			
			ssdata = new ssData(ssType.String);

			// This cell type is passed as its string form, unlike the other cells.
			sscell = new ssCell(enDataType.DHeader_DeviceIdent.ToString());
			sscell.StyleID = SL.HeaderTable_MiddleLeft.ToString();
			ssdata.Value = cConst.GetCaptionText(4);
			sscell.Data = ssdata;
			ssrow.AddCell(sscell);

			sscell = new ssCell(enDataType.DHeader_DeviceIdentVal);
			sscell.StyleID = SL.HeaderTable_MiddleRight.ToString();
			ssrow.AddCell(sscell);

			sscell = new ssCell();
			sscell.StyleID = SL.HeaderTable_Space.ToString();
			ssrow.AddCell(sscell);
			
			ssdata = new ssData(ssType.String);

			sscell = new ssCell(enDataType.DHeader_Period);
			ssdata.Value = cConst.GetCaptionText(9);
			sscell.Data = ssdata;
			sscell.StyleID = SL.HeaderTable_MiddleLeft.ToString();
			ssrow.AddCell(sscell);

			sscell = new ssCell(enDataType.DHeader_PeriodVal);
			sscell.StyleID = SL.HeaderTable_MiddleRight.ToString();
			ssrow.AddCell(sscell);

			insertNode = ssrow.GetXMLData(XMLDoc);
			node = Table.InsertAfter(insertNode,node);
			insertNode = null;

			// Fifth row, with bottom styles: factory number on the left and period count on the
			// right.
			ssrow = new ssRow(enTableType.DataHeaderTable, RNumber);

			for ( int k= 0; k<this._offsetX; k++)
			{
				sscell = new ssCell();
				ssrow.AddCell(sscell);
			}
			sscell = new ssCell(enDataType.DHeader_FactoryNumber);
			ssdata = new ssData(ssType.String);
			ssdata.Value = cConst.GetCaptionText(60);
			sscell.Data = ssdata;
			sscell.StyleID = SL.HeaderTable_BottomLeft.ToString();
			ssrow.AddCell(sscell);

			sscell = new ssCell(enDataType.DHeader_FactoryNumberVal);
			ssdata = new ssData(ssType.String);
			sscell.StyleID = SL.HeaderTable_BottomRight.ToString();
			ssrow.AddCell(sscell);

			sscell = new ssCell();
			sscell.StyleID = SL.HeaderTable_Space.ToString();
			ssrow.AddCell(sscell);
			ssdata = new ssData(ssType.String);

			sscell = new ssCell(enDataType.DHeader_PeriodCount);
			ssdata.Value = cConst.GetCaptionText(10);
			sscell.Data = ssdata;
			sscell.StyleID = SL.HeaderTable_BottomLeft.ToString();
			ssrow.AddCell(sscell);

			sscell = new ssCell(enDataType.DHeader_PeriodCountVal);
			sscell.StyleID = SL.HeaderTable_BottomRight.ToString();
			ssrow.AddCell(sscell);

			// With _offsetY 0 all earlier header rows were appended at the end, so appending here
			// places the row right after them as well.
			if ( _offsetY == 0 )
			{				
				node = Table.AppendChild(ssrow.GetXMLData(XMLDoc));
			}
			else
			{
				insertNode = ssrow.GetXMLData(XMLDoc);
				// The bottom row follows the middle rows, like them.
				node = Table.InsertAfter(insertNode,node);
			}
			// A trailing empty session row always goes to the end of the table; when the block was
			// inserted at _offsetY, this row does not directly follow it.
			ssrow = new ssRow(RNumber);
			Table.AppendChild(ssrow.GetXMLData(XMLDoc));
			insertNode = null;

		}

		/// <summary>
		/// Writes each non-empty header field into the matching value cell of the latest session's
		/// header rows, then resizes the five header columns. The constructor must already have
		/// created the cells for that same session number.
		/// </summary>
		public void Update(extHeader Header)
		{
			// Recomputed rather than stored: if a newer session is reported now, the queries below
			// look for that session's header rows.
			int RNumber = atSessionList.GetLastSessionName(XMLDoc,WorkSheetName);

			XmlNode node;

			// A null or empty field is skipped, leaving any value written by an earlier call in
			// place.
			if (Header.DeviceName != null && Header.DeviceName.Length != 0)
			{
				// The path is relative to the document node, so it matches only when the root
				// element is ss:Workbook. It narrows to rows whose ss:TableType is the header type
				// and whose ss:Session equals RNumber, then to the Data inside the value cell of
				// the given data type.
				string nodeName2 = "ss:Workbook" + 
				@"//ss:Worksheet[@ss:Name={0}]"
				+ "//ss:Table"
				+ "//ss:Row[@ss:TableType='" + enTableType.DataHeaderTable.ToString() + "']"
				+ @" [@ss:Session='" + RNumber.ToString() + "']"
				+ "//ss:Cell[@ss:DataType='" + enDataType.DHeader_DeviceVersionNameVal.ToString() + "']"
				+ "//ss:Data";
				string nsmString = string.Format(nodeName2, XMLDef.XPathLiteral(WorkSheetName));
				node = XMLDoc.SelectSingleNode(nsmString, nsm);
				// On the first write the value cell has no Data yet, so the cell itself is looked
				// up and a new string Data node is appended to it.
				if (node == null)
				{
					nodeName2 = "ss:Workbook" + 
						@"//ss:Worksheet[@ss:Name={0}]"
						+ "//ss:Table"
						+ "//ss:Row[@ss:TableType='" + enTableType.DataHeaderTable.ToString() + "']"
						+ @" [@ss:Session='" + RNumber.ToString() + "']"
						+ "//ss:Cell[@ss:DataType='" + enDataType.DHeader_DeviceVersionNameVal.ToString() + "']";
					nsmString = string.Format(nodeName2, XMLDef.XPathLiteral(WorkSheetName));
					XmlNode nodeParent = XMLDoc.SelectSingleNode(nsmString, nsm);
					ssData ssdata = new ssData(ssType.String);
					ssdata.Value = Header.DeviceName;
					nodeParent.AppendChild(ssdata.GetXMLData(XMLDoc));
				}
				else
				{
					// On later writes the existing Data node's text is replaced, so repeated calls
					// never add a second Data node.
					node.InnerText = Header.DeviceName;
				}
				node = null;
			}

			// DataTypeName goes into the data-type value cell of the second row.
			if (Header.DataTypeName != null && Header.DataTypeName.Length != 0)
			{
				string nodeName2 = "ss:Workbook" + 
					@"//ss:Worksheet[@ss:Name={0}]"
					+ "//ss:Table"
					+ "//ss:Row[@ss:TableType='" + enTableType.DataHeaderTable.ToString() + "']"
					+ @" [@ss:Session='" + RNumber.ToString() + "']"
					+ "//ss:Cell[@ss:DataType='" + enDataType.DHeader_DataTypeVal.ToString() + "']"
					+ "//ss:Data";
				string nsmString = string.Format(nodeName2, XMLDef.XPathLiteral(WorkSheetName));
				node = XMLDoc.SelectSingleNode(nsmString, nsm);
				if (node == null)
				{
					nodeName2 = "ss:Workbook" + 
						@"//ss:Worksheet[@ss:Name={0}]"
						+ "//ss:Table"
						+ "//ss:Row[@ss:TableType='" + enTableType.DataHeaderTable.ToString() + "']"
						+ @" [@ss:Session='" + RNumber.ToString() + "']"
						+ "//ss:Cell[@ss:DataType='" + enDataType.DHeader_DataTypeVal.ToString() + "']";
					nsmString = string.Format(nodeName2, XMLDef.XPathLiteral(WorkSheetName));
					XmlNode nodeParent = node = XMLDoc.SelectSingleNode(nsmString, nsm);
					ssData ssdata = new ssData(ssType.String);
					ssdata.Value = Header.DataTypeName;
					nodeParent.AppendChild(ssdata.GetXMLData(XMLDoc));
				}
				else
				{
					node.InnerText = Header.DataTypeName;
				}
				node = null;
			}

			// NetAddress is written into the DHeader_ObjectAddressVal cell of the second row.
			if (Header.NetAddress != null && Header.NetAddress.Length != 0)
			{
				string nodeName2 = "ss:Workbook" + 
					@"//ss:Worksheet[@ss:Name={0}]"
					+ "//ss:Table"
					+ "//ss:Row[@ss:TableType='" + enTableType.DataHeaderTable.ToString() + "']"
					+ @" [@ss:Session='" + RNumber.ToString() + "']"
					+ "//ss:Cell[@ss:DataType='" + enDataType.DHeader_ObjectAddressVal.ToString() + "']"
					+ "//ss:Data";
				string nsmString = string.Format(nodeName2, XMLDef.XPathLiteral(WorkSheetName));
				node = XMLDoc.SelectSingleNode(nsmString, nsm);
				if (node == null)
				{
					nodeName2 = "ss:Workbook" + 
						@"//ss:Worksheet[@ss:Name={0}]"
						+ "//ss:Table"
						+ "//ss:Row[@ss:TableType='" + enTableType.DataHeaderTable.ToString() + "']"
						+ @" [@ss:Session='" + RNumber.ToString() + "']"
						+ "//ss:Cell[@ss:DataType='" + enDataType.DHeader_ObjectAddressVal.ToString() + "']";
					nsmString = string.Format(nodeName2, XMLDef.XPathLiteral(WorkSheetName));
					XmlNode nodeParent = XMLDoc.SelectSingleNode(nsmString, nsm);
					ssData ssdata = new ssData(ssType.String);
					ssdata.Value = Header.NetAddress;
					nodeParent.AppendChild(ssdata.GetXMLData(XMLDoc));
				}
				else
				{
					node.InnerText = Header.NetAddress;
				}
				node = null;
			}


			// ValueType goes into the value-type cell of the third row.
			if (Header.ValueType != null && Header.ValueType.Length != 0)
			{
				string nodeName2 = "ss:Workbook" + 
					@"//ss:Worksheet[@ss:Name={0}]"
					+ "//ss:Table"
					+ "//ss:Row[@ss:TableType='" + enTableType.DataHeaderTable.ToString() + "']"
					+ @" [@ss:Session='" + RNumber.ToString() + "']"
					+ "//ss:Cell[@ss:DataType='" + enDataType.DHeader_ValueTypeVal.ToString() + "']"
					+ "//ss:Data";
				string nsmString = string.Format(nodeName2, XMLDef.XPathLiteral(WorkSheetName));
				node = XMLDoc.SelectSingleNode(nsmString, nsm);
				if (node == null)
				{
					nodeName2 = "ss:Workbook" + 
						@"//ss:Worksheet[@ss:Name={0}]"
						+ "//ss:Table"
						+ "//ss:Row[@ss:TableType='" + enTableType.DataHeaderTable.ToString() + "']"
						+ @" [@ss:Session='" + RNumber.ToString() + "']"
						+ "//ss:Cell[@ss:DataType='" + enDataType.DHeader_ValueTypeVal.ToString() + "']";
					nsmString = string.Format(nodeName2, XMLDef.XPathLiteral(WorkSheetName));
					XmlNode nodeParent = node = XMLDoc.SelectSingleNode(nsmString, nsm);
					ssData ssdata = new ssData(ssType.String);
					ssdata.Value = Header.ValueType;
					nodeParent.AppendChild(ssdata.GetXMLData(XMLDoc));
				}
				else
				{
					node.InnerText = Header.ValueType;
				}
				node = null;
			}


			// DeviceAddress goes into the device-address cell of the third row.
			if (Header.DeviceAddress != null && Header.DeviceAddress.Length != 0)
			{
				string nodeName2 = "ss:Workbook" + 
					@"//ss:Worksheet[@ss:Name={0}]"
					+ "//ss:Table"
					+ "//ss:Row[@ss:TableType='" + enTableType.DataHeaderTable.ToString() + "']"
					+ @" [@ss:Session='" + RNumber.ToString() + "']"
					+ "//ss:Cell[@ss:DataType='" + enDataType.DHeader_DeviceAddressVal.ToString() + "']"
					+ "//ss:Data";
				string nsmString = string.Format(nodeName2, XMLDef.XPathLiteral(WorkSheetName));
				node = XMLDoc.SelectSingleNode(nsmString, nsm);

				if (node == null)
				{
					nodeName2 = "ss:Workbook" + 
						@"//ss:Worksheet[@ss:Name={0}]"
						+ "//ss:Table"
						+ "//ss:Row[@ss:TableType='" + enTableType.DataHeaderTable.ToString() + "']"
						+ @" [@ss:Session='" + RNumber.ToString() + "']"
						+ "//ss:Cell[@ss:DataType='" + enDataType.DHeader_DeviceAddressVal.ToString() + "']";
					nsmString = string.Format(nodeName2, XMLDef.XPathLiteral(WorkSheetName));
					XmlNode nodeParent = node = XMLDoc.SelectSingleNode(nsmString, nsm);
					ssData ssdata = new ssData(ssType.String);
					ssdata.Value = Header.DeviceAddress;
					nodeParent.AppendChild(ssdata.GetXMLData(XMLDoc));
				}
				else
				{
					node.InnerText = Header.DeviceAddress;
				}
				node = null;
			}
			

			// PeriodType is written into the DHeader_PeriodVal cell of the fourth row.
			if (Header.PeriodType != null && Header.PeriodType.Length != 0)
			{
				string nodeName2 = "ss:Workbook" + 
					@"//ss:Worksheet[@ss:Name={0}]"
					+ "//ss:Table"
					+ "//ss:Row[@ss:TableType='" + enTableType.DataHeaderTable.ToString() + "']"
					+ @" [@ss:Session='" + RNumber.ToString() + "']"
					+ "//ss:Cell[@ss:DataType='" + enDataType.DHeader_PeriodVal.ToString() + "']"
					+ "//ss:Data";
				string nsmString = string.Format(nodeName2, XMLDef.XPathLiteral(WorkSheetName));
				node = XMLDoc.SelectSingleNode(nsmString, nsm);
				if (node == null)
				{
					nodeName2 = "ss:Workbook" + 
						@"//ss:Worksheet[@ss:Name={0}]"
						+ "//ss:Table"
						+ "//ss:Row[@ss:TableType='" + enTableType.DataHeaderTable.ToString() + "']"
						+ @" [@ss:Session='" + RNumber.ToString() + "']"
						+ "//ss:Cell[@ss:DataType='" + enDataType.DHeader_PeriodVal.ToString() + "']";
					nsmString = string.Format(nodeName2, XMLDef.XPathLiteral(WorkSheetName));
					XmlNode nodeParent = XMLDoc.SelectSingleNode(nsmString, nsm);
					ssData ssdata = new ssData(ssType.String);
					ssdata.Value = Header.PeriodType;
					nodeParent.AppendChild(ssdata.GetXMLData(XMLDoc));
				}
				else
				{
					node.InnerText = Header.PeriodType;
				}
				node = null;
			}

			// Identifier is written into the DHeader_DeviceIdentVal cell of the fourth row.
			if (Header.Identifier != null && Header.Identifier.Length != 0)
			{
				string nodeName2 = "ss:Workbook" + 
					@"//ss:Worksheet[@ss:Name={0}]"
					+ "//ss:Table"
					+ "//ss:Row[@ss:TableType='" + enTableType.DataHeaderTable.ToString() + "']"
					+ @" [@ss:Session='" + RNumber.ToString() + "']"
					+ "//ss:Cell[@ss:DataType='" + enDataType.DHeader_DeviceIdentVal.ToString() + "']"
					+ "//ss:Data";
				string nsmString = string.Format(nodeName2, XMLDef.XPathLiteral(WorkSheetName));
				node = XMLDoc.SelectSingleNode(nsmString, nsm);
				if (node == null)
				{
					nodeName2 = "ss:Workbook" + 
						@"//ss:Worksheet[@ss:Name={0}]"
						+ "//ss:Table"
						+ "//ss:Row[@ss:TableType='" + enTableType.DataHeaderTable.ToString() + "']"
						+ @" [@ss:Session='" + RNumber.ToString() + "']"
						+ "//ss:Cell[@ss:DataType='" + enDataType.DHeader_DeviceIdentVal.ToString() + "']";
					nsmString = string.Format(nodeName2, XMLDef.XPathLiteral(WorkSheetName));
					XmlNode nodeParent = XMLDoc.SelectSingleNode(nsmString, nsm);
					ssData ssdata = new ssData(ssType.String);
					ssdata.Value = Header.Identifier;
					nodeParent.AppendChild(ssdata.GetXMLData(XMLDoc));
				}
				else
				{
					node.InnerText = Header.Identifier;
				}
				node = null;
			}

			// PeriodCount goes into the period-count cell of the fifth row.
			if (Header.PeriodCount != null && Header.PeriodCount.Length != 0)
			{
				string nodeName2 = "ss:Workbook" + 
					@"//ss:Worksheet[@ss:Name={0}]"
					+ "//ss:Table"
					+ "//ss:Row[@ss:TableType='" + enTableType.DataHeaderTable.ToString() + "']"
					+ @" [@ss:Session='" + RNumber.ToString() + "']"
					+ "//ss:Cell[@ss:DataType='" + enDataType.DHeader_PeriodCountVal.ToString() + "']"
					+ "//ss:Data";
				string nsmString = string.Format(nodeName2, XMLDef.XPathLiteral(WorkSheetName));
				node = XMLDoc.SelectSingleNode(nsmString, nsm);
				if (node == null)
				{
					nodeName2 = "ss:Workbook" + 
						@"//ss:Worksheet[@ss:Name={0}]"
						+ "//ss:Table"
						+ "//ss:Row[@ss:TableType='" + enTableType.DataHeaderTable.ToString() + "']"
						+ @" [@ss:Session='" + RNumber.ToString() + "']"
						+ "//ss:Cell[@ss:DataType='" + enDataType.DHeader_PeriodCountVal.ToString() + "']";
					nsmString = string.Format(nodeName2, XMLDef.XPathLiteral(WorkSheetName));
					XmlNode nodeParent = node = XMLDoc.SelectSingleNode(nsmString, nsm);
					ssData ssdata = new ssData(ssType.String);
					ssdata.Value = Header.PeriodCount;
					nodeParent.AppendChild(ssdata.GetXMLData(XMLDoc));
				}
				else
				{
					node.InnerText = Header.PeriodCount;
				}
				node = null;
			}

			// FactoryNumber goes into the factory-number cell of the fifth row.
			if (Header.FactoryNumber != null && Header.FactoryNumber.Length != 0)
			{
				string nodeName2 = "ss:Workbook" + 
					@"//ss:Worksheet[@ss:Name={0}]"
					+ "//ss:Table"
					+ "//ss:Row[@ss:TableType='" + enTableType.DataHeaderTable.ToString() + "']"
					+ @" [@ss:Session='" + RNumber.ToString() + "']"
					+ "//ss:Cell[@ss:DataType='" + enDataType.DHeader_FactoryNumberVal.ToString() + "']"
					+ "//ss:Data";
				string nsmString = string.Format(nodeName2, XMLDef.XPathLiteral(WorkSheetName));
				node = XMLDoc.SelectSingleNode(nsmString, nsm);
				if (node == null)
				{
					nodeName2 = "ss:Workbook" + 
						@"//ss:Worksheet[@ss:Name={0}]"
						+ "//ss:Table"
						+ "//ss:Row[@ss:TableType='" + enTableType.DataHeaderTable.ToString() + "']"
						+ @" [@ss:Session='" + RNumber.ToString() + "']"
						+ "//ss:Cell[@ss:DataType='" + enDataType.DHeader_FactoryNumberVal.ToString() + "']";
					nsmString = string.Format(nodeName2, XMLDef.XPathLiteral(WorkSheetName));
					XmlNode nodeParent = XMLDoc.SelectSingleNode(nsmString, nsm);
					ssData ssdata = new ssData(ssType.String);
					ssdata.Value = Header.FactoryNumber;
					nodeParent.AppendChild(ssdata.GetXMLData(XMLDoc));
				}
				else
				{
					node.InnerText = Header.FactoryNumber; 
				}
				node = null;
			}

			// DateTime is written into the DHeader_DateTimeVal cell of the first row.
			if (Header.DateTime != null && Header.DateTime.Length != 0)
			{
				string nodeName2 = "ss:Workbook" + 
					@"//ss:Worksheet[@ss:Name={0}]"
					+ "//ss:Table"
					+ "//ss:Row[@ss:TableType='" + enTableType.DataHeaderTable.ToString() + "']"
					+ @" [@ss:Session='" + RNumber.ToString() + "']"
					+ "//ss:Cell[@ss:DataType='" + enDataType.DHeader_DateTimeVal.ToString() + "']"
					+ "//ss:Data";
				string nsmString = string.Format(nodeName2, XMLDef.XPathLiteral(WorkSheetName));
				node = XMLDoc.SelectSingleNode(nsmString, nsm);
				if (node == null)
				{
					nodeName2 = "ss:Workbook" + 
						@"//ss:Worksheet[@ss:Name={0}]"
						+ "//ss:Table"
						+ "//ss:Row[@ss:TableType='" + enTableType.DataHeaderTable.ToString() + "']"
						+ @" [@ss:Session='" + RNumber.ToString() + "']"
						+ "//ss:Cell[@ss:DataType='" + enDataType.DHeader_DateTimeVal.ToString() + "']";
					nsmString = string.Format(nodeName2, XMLDef.XPathLiteral(WorkSheetName));
					XmlNode nodeParent = XMLDoc.SelectSingleNode(nsmString, nsm);
					ssData ssdata = new ssData(ssType.String);
					ssdata.Value = Header.DateTime;
					nodeParent.AppendChild(ssdata.GetXMLData(XMLDoc));
				}
				else
				{
					node.InnerText = Header.DateTime; 
				}
				node = null;
			}


			// Resizes positions 0 to 4, matching the five header cells in order. Bold is set only
			// for 0 and 3, the positions of the two caption cells.
			StdTableManager.ResizeColumn(XMLDoc, WorkSheetName, RNumber, enTableType.DataHeaderTable, -1, 0, true);
			StdTableManager.ResizeColumn(XMLDoc, WorkSheetName, RNumber, enTableType.DataHeaderTable, -1, 1, false);
			StdTableManager.ResizeColumn(XMLDoc, WorkSheetName, RNumber, enTableType.DataHeaderTable, -1, 2, false);
			StdTableManager.ResizeColumn(XMLDoc, WorkSheetName, RNumber, enTableType.DataHeaderTable, -1, 3, true);
			StdTableManager.ResizeColumn(XMLDoc, WorkSheetName, RNumber, enTableType.DataHeaderTable, -1, 4, false);
		}

		/// <summary>
		/// Gives the cell at column OffsetX + 1 of the first RowsCount rows an ss:MergeAcross equal
		/// to the largest merge width that ServiceCell computes from those cells' text.
		/// </summary>
		private void ResizeColumn(int OffsetX, int OffsetY, int RowsCount, bool IsBold)
		{

			// XPath positions are 1-based, so zero-based OffsetX 0 addresses Cell[1].
			int column = OffsetX+1;
			int ColSpan = 0;
			int LongestRow = 0;
			XmlNode node;
			XmlNode Paranode;

			// Because //ss:Cell[n] takes the n-th Cell child of each row, this lists the Data of
			// that column in every row of the worksheet's table. Rows whose n-th cell has no Data
			// are absent from the list.
			string nsmString1 = string.Format("//ss:Workbook" + 
				@"//ss:Worksheet[@ss:Name={0}]"
				+ "//ss:Table"
				+ "//ss:Row"
				+ "//ss:Cell"
				+ '['+column.ToString()+']'
				+ "//ss:Data", XMLDef.XPathLiteral(WorkSheetName));
			XmlNodeList nodes1 = XMLDoc.SelectNodes(nsmString1, nsm);

			string nsmString2 = string.Format("//ss:Workbook" + 
				@"//ss:Worksheet[@ss:Name={0}]"
				+ "//ss:Table"
				+ "//ss:Row"
				+ "//ss:Cell"
				+ '['+column.ToString()+']', XMLDef.XPathLiteral(WorkSheetName));
			// The same column without the Data step, giving the cell elements that receive the
			// attribute.
			XmlNodeList nodes2 = XMLDoc.SelectNodes(nsmString2, nsm);

			// Keeps the largest width over the first RowsCount Data entries: widths 2, 4 and 3
			// give LongestRow 4. Entries beyond the end of the list come back null and are
			// skipped.
			for (int i=0;i<RowsCount;i++)
			{
				node = null;
				column = OffsetX+1;

				node = nodes1[i];
				if (node != null)
				{
					ColSpan = ServiceCell.GetColumnCountMerge(node.InnerText,10,IsBold);
					if ( ColSpan>LongestRow ) 
					{
						LongestRow = ColSpan;
					}
				}
			}
			// Every one of the first RowsCount cells gets the same width, so the column lines up.
			// A list shorter than RowsCount aborts with ATFormatException part way through, after
			// earlier cells were already changed.
			for (int i=0; i < RowsCount; i++)
			{
				node = null;
				Paranode = null;
				column = OffsetX+1;
				
				Paranode = nodes2[i];
				if (Paranode == null)
				{
					throw new ATFormatException();
				}
				
				// The attribute is looked up by local name and namespace URI, so a MergeAcross
				// written with the ss prefix is found and overwritten instead of duplicated.
				node	= Paranode.Attributes.GetNamedItem("MergeAcross", "urn:schemas-microsoft-com:office:spreadsheet");
				if (node == null)
				{
					node = XMLDoc.CreateAttribute("MergeAcross", "urn:schemas-microsoft-com:office:spreadsheet");
					node.Value = LongestRow.ToString();
					Paranode.Attributes.SetNamedItem(node);
				}
				else
				{
					node.Value = LongestRow.ToString();
				}
			}
		}
		/// <summary>
		/// Same attribute update as the overload above, but with a width given by the caller
		/// instead of one measured from the text.
		/// </summary>
		private void ResizeColumn(int OffsetX, int OffsetY, int RowsCount, int MergeAcross)
		{
			int column = OffsetX+1;
			// For example, OffsetX 2, RowsCount 5 and MergeAcross 3 set ss:MergeAcross="3" on
			// Cell[3] of the first five rows.
			int LongestRow = MergeAcross;
			XmlNode node;
			XmlNode Paranode;
			string nsmString1 = string.Format("//ss:Workbook" + 
				@"//ss:Worksheet[@ss:Name={0}]"
				+ "//ss:Table"
				+ "//ss:Row"
				+ "//ss:Cell"
				+ '['+column.ToString()+']', XMLDef.XPathLiteral(WorkSheetName));
			XmlNodeList nodes = XMLDoc.SelectNodes(nsmString1, nsm);
			for (int i=0; i < RowsCount; i++)
			{
				node = null;
				Paranode = null;
				column = OffsetX+1;
				Paranode = nodes[i];
				if (Paranode == null)
				{
					// Fewer matching cells than RowsCount is treated as a malformed table.
					throw new ATFormatException();
				}
				node	= Paranode.Attributes.GetNamedItem("MergeAcross", "urn:schemas-microsoft-com:office:spreadsheet");
				if (node == null)
				{
					node = XMLDoc.CreateAttribute("MergeAcross", "urn:schemas-microsoft-com:office:spreadsheet");
					node.Value = LongestRow.ToString();
					Paranode.Attributes.SetNamedItem(node);
				}
				else
				{
					node.Value = LongestRow.ToString();
				}
			}
		}
	}
}
