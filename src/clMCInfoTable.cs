/*
 * Builds a measurement-channel table inside a named worksheet of an XMLSS document held in memory
 * and adds rows to it. The five-argument constructor finds the sheet and its Table element. It
 * pads the table with empty rows down to the Y offset. It then appends a header row of four
 * caption cells, shifted right by empty cells for the X offset. UpdateTable appends one data row
 * per record to the same Table node and picks border styles by row position. ResizeMCTable passes
 * the four columns, with the session and table type, to StdTableManager.ResizeColumn.
 */
using System;
using System.Xml;

namespace ralnelin
{
    /// <summary>
    /// Класс содержит методы работы с таблицей о Measurement каналах
    /// </summary>
	public class clMCInfoTable
	{		
		/// <summary>
		/// Number of empty cells placed before the four table cells in the header and in each data
		/// row, which shifts the table to the right.
		/// </summary>
		private int _offsetX;
		/// <summary>
		/// Minimum row count the Table must reach before the header row is appended; a shorter
		/// table is padded with empty rows.
		/// </summary>
		private int _offsetY;		
		private ssStyle[] Styles;
		private XmlDocument XMLDoc;
		private string WorkSheetName;
		/// <summary>
		/// Worksheet element whose ss:Name equals WorkSheetName; only the five-argument constructor
		/// sets it.
		/// </summary>
		private XmlNode Worksheet;
        /// <summary>
        /// Rows of the sheet's table as read after padding; it is not read again when the header or
        /// data rows are appended.
        /// </summary>
        private XmlNodeList RowList;
        /// <summary>
        /// Receives the header and every data row. It stays null after the four-argument
        /// constructor, which makes UpdateTable throw ATFormatException.
        /// </summary>
        private XmlNode Table;
        /// <summary>
        /// Maps both the default prefix and ss to the spreadsheet namespace, so the ss: steps in
        /// the XPath queries resolve.
        /// </summary>
        private XmlNamespaceManager nsm;
		/// <summary>
		/// Grows by one per UpdateTable call, not per row, and is added to the count that call
		/// returns.
		/// </summary>
		private int RowsCounter;
        /// <summary>
        /// Value from atSessionList.GetLastSessionName, read once when the object is built and
        /// passed to every ssRow created here.
        /// </summary>
        private int Session;
        /// <summary>
        /// Конструктор нового объекта таблицы с информацией о MC, с заданным смещением в вайле по осям X и Y.
        /// </summary>
        /// <param name="XMLDoc">Документ, в котором распологается таблица.</param>
        /// <param name="WorksheetName">Имя таблицы в документе</param>
        /// <param name="offsetX">Смещение таблицы в файле по оси X.</param>
        /// <param name="offsetY">Смещение таблицы в файле по оси Y.</param>
		public clMCInfoTable(XmlDocument XMLDoc, string WorksheetName, int offsetX, int offsetY)
		{
            // Stores the document, sheet name and offsets and builds the namespace manager. It
            // neither looks up the sheet nor writes a header, so Worksheet, Table and RowList stay
            // null.
            Session = atSessionList.GetLastSessionName(XMLDoc, WorksheetName);
			this.XMLDoc = XMLDoc;
			_offsetX = offsetX;
			_offsetY = offsetY;			
			WorkSheetName = WorksheetName;
			nsm = new XmlNamespaceManager(XMLDoc.NameTable);
			nsm.AddNamespace("", "urn:schemas-microsoft-com:office:spreadsheet");
			nsm.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");
		}
        /// <summary>
        /// Конструктор нового объекта таблицы с информацией о MC, с заданным смещением в вайле по осям X и Y.
        /// </summary>
        /// <param name="XMLDoc">Документ, в котором распологается таблица.</param>
        /// <param name="ssStyles">Набор стилей, для создания таблицы.</param>
        /// <param name="WorkSheetName">Имя таблицы в документе</param>
        /// <param name="offsetX">Смещение таблицы в файле по оси X.</param>
        /// <param name="offsetY">Смещение таблицы в файле по оси Y.</param>
        public clMCInfoTable(XmlDocument XMLDoc, ssStyle[] ssStyles, string WorkSheetName, int offsetX, int offsetY) {
            // Session is read first because both the padding row and the header row below are
            // built with it.
            Session = atSessionList.GetLastSessionName(XMLDoc, WorkSheetName);

			ssCell cell = new ssCell();
			ssData val;

            // Padding row with no cells added; its XML is appended once for each row the table
            // lacks.
            ssRow row = new ssRow(this.Session);

            this.XMLDoc = XMLDoc;
			_offsetX = offsetX;
            _offsetY = offsetY;
            this.WorkSheetName = WorkSheetName;
			
			RowsCounter = 0;
						
			nsm = new XmlNamespaceManager(XMLDoc.NameTable);
            nsm.AddNamespace("", "urn:schemas-microsoft-com:office:spreadsheet");
            nsm.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");
			
			// XPathLiteral quotes the sheet name for the predicate. A missing sheet raises
			// ATFormatException instead of leaving Worksheet null.
			String nodePath = String.Format("//ss:Worksheet[@ss:Name={0}]", XMLDef.XPathLiteral(WorkSheetName));
			this.Worksheet = XMLDoc.SelectSingleNode(nodePath, nsm);
            if(this.Worksheet == null) {
                throw new ATFormatException();
            }

            // The query starts with //, which XPath evaluates from the document root even when
            // called on Worksheet. The sheet-name predicate is therefore repeated to keep the
            // match inside this sheet, and the first Table found is used.
            nodePath = String.Format("//ss:Worksheet[@ss:Name={0}]//ss:Table", XMLDef.XPathLiteral(WorkSheetName));
            this.Table = Worksheet.SelectSingleNode(nodePath, nsm);
            if(this.Table == null) {
                throw new ATFormatException();
            }            

            // Counts every Row under the sheet's Table to decide whether padding rows are needed
            // before the header.
            nodePath = String.Format("//ss:Worksheet[@ss:Name={0}]//ss:Table//ss:Row", XMLDef.XPathLiteral(WorkSheetName));
            this.RowList = Worksheet.SelectNodes(nodePath, nsm);
            // Padding happens only when the table is shorter than _offsetY; with enough rows, the
            // header simply follows the existing ones.
            if(RowList.Count < _offsetY) {
                for(int jj = 0; jj < _offsetY - RowList.Count; jj++) {
                    Table.AppendChild(row.GetXMLData(XMLDoc));
                }
                // RowList is queried again so that it includes the padding rows just appended.
                nodePath = String.Format("//ss:Worksheet[@ss:Name={0}]//ss:Table//ss:Row", XMLDef.XPathLiteral(WorkSheetName));
                this.RowList = Worksheet.SelectNodes(nodePath, nsm);
            }
            // Header row: _offsetX empty cells shift it right. It is followed by cells typed
            // DMCInfo_MeasChannel, DMCInfo_ValueGroup, DMCInfo_ValueType and DMCInfo_KDE, the same
            // column order in which UpdateTable writes MCIDName, PQGroup, PQType and PQMSU.
            row = new ssRow(enTableType.DataMCInfoTable, this.Session);
			for (int ibr=0;ibr<_offsetX;ibr++) {
				cell = new ssCell();
				row.AddCell(cell);
			}
            cell = new ssCell(enDataType.DMCInfo_MeasChannel);
            val = new ssData(ssType.String);
			val.Value = cConst.GetCaptionText(11);
			cell.Data = val;
            // All four header cells share the MCInfoTable_Header style, while data cells get their
            // style from their row position.
            cell.StyleID = SL.MCInfoTable_Header.ToString();
			row.AddCell(cell);
            cell = new ssCell(enDataType.DMCInfo_ValueGroup);
            val = new ssData(ssType.String);
			val.Value = cConst.GetCaptionText(12);
			cell.Data = val;
            cell.StyleID = SL.MCInfoTable_Header.ToString();
			row.AddCell(cell);
            cell = new ssCell(enDataType.DMCInfo_ValueType);
            val = new ssData(ssType.String);
			val.Value = cConst.GetCaptionText(8);
			cell.Data = val;
            cell.StyleID = SL.MCInfoTable_Header.ToString();
			row.AddCell(cell);
            cell = new ssCell(enDataType.DMCInfo_KDE);
            val = new ssData(ssType.String);
			val.Value = cConst.GetCaptionText(13);
			cell.Data = val;
            cell.StyleID = SL.MCInfoTable_Header.ToString();
			row.AddCell(cell);			
		    // The header goes after any rows the Table already holds, so a second table built on
		    // the same sheet lands below the first.
		    Table.AppendChild(row.GetXMLData(XMLDoc));
		}
		
		/// <summary>
		/// Добавнет список данных из массива объектов типа MCInfo к общей таблице
		/// </summary>
		/// <param name="MCInfo">Массив объектов MCInfo</param>
		/// <returns>Возвращает кол-во обработанных записей+смещение объектом в таблице MCInfo(используемое для составленя таблицы настроек)</returns>
        public int UpdateTable(extMCInfo[] MCInfo) {
            ssRow row;
            ssCell cell = new ssCell();
            ssData val;

            // Each record becomes one row appended after everything the Table already holds. It
            // starts with _offsetX empty cells so it lines up under the header.
            for(int ibr = 0; ibr < MCInfo.Length; ibr++) {
                row = new ssRow(enTableType.DataMCInfoTable, this.Session);
                for(int ibr_col = 0; ibr_col < this._offsetX; ibr_col++) {
                    cell = new ssCell();
                    row.AddCell(cell);
                }
                // The first column takes the Left style variants, the two middle columns Center
                // and the fourth Right.
                cell = new ssCell(enDataType.DMCInfo_MeasChannelVal);
                val = new ssData(ssType.String);
                val.Value = MCInfo[ibr].MCIDName;
                cell.Data = val;
                // The style depends on row position. A lone record uses the Header_Single styles,
                // the last of several uses Bottom and the rest use Center. For example, with three
                // records rows 0 and 1 get Center and row 2 gets Bottom.
                if(MCInfo.Length == 1) {
                    cell.StyleID = SL.MCInfoTable_Header_Single_Left.ToString();
                }
                else if(ibr == MCInfo.Length - 1) {
                    cell.StyleID = SL.MCInfoTable_Data_Bottom_Left.ToString();
                }
                else {
                    cell.StyleID = SL.MCInfoTable_Data_Center_Left.ToString();
                }
                row.AddCell(cell);
                cell = new ssCell(enDataType.DMCInfo_ValueGroupVal);
                val = new ssData(ssType.String);
                val.Value = MCInfo[ibr].PQGroup;
                cell.Data = val;
                if(MCInfo.Length == 1) {
                    cell.StyleID = SL.MCInfoTable_Header_Single_Center.ToString();
                }
                else if(ibr == MCInfo.Length - 1) {
                    cell.StyleID = SL.MCInfoTable_Data_Bottom_Center.ToString();
                }
                else {
                    cell.StyleID = SL.MCInfoTable_Data_Center_Center.ToString();
                }
                row.AddCell(cell);
                cell = new ssCell(enDataType.DMCInfo_ValueTypeVal);
                val = new ssData(ssType.String);
                val.Value = MCInfo[ibr].PQType;
                cell.Data = val;
                if(MCInfo.Length == 1) {
                    cell.StyleID = SL.MCInfoTable_Header_Single_Center.ToString();
                }
                else if(ibr == MCInfo.Length - 1) {
                    cell.StyleID = SL.MCInfoTable_Data_Bottom_Center.ToString();
                }                
                else {
                    cell.StyleID = SL.MCInfoTable_Data_Center_Center.ToString();
                }
                row.AddCell(cell);
                cell = new ssCell(enDataType.DMCInfo_KDEVal);
                val = new ssData(ssType.String);
                val.Value = MCInfo[ibr].PQMSU;
                cell.Data = val;
                if(MCInfo.Length == 1) {
                    cell.StyleID = SL.MCInfoTable_Header_Single_Right.ToString();
                }
                else if(ibr == MCInfo.Length - 1) {
                    cell.StyleID = SL.MCInfoTable_Data_Bottom_Right.ToString();
                }
                else {
                    cell.StyleID = SL.MCInfoTable_Data_Center_Right.ToString();
                }
                row.AddCell(cell);
                // Table is null only when the four-argument constructor built this object. The
                // check then fires on the first record, before any row is appended; an empty array
                // never reaches it.
                if(Table == null) {
                    throw new ATFormatException();
                }
                Table.AppendChild(row.GetXMLData(XMLDoc));
            }
            // Runs once per call whatever the array length, so even an empty array increments it.
            // Example: a first call with 5 records returns 5 + 1 = 6, and a second call with 3
            // returns 3 + 2 = 5.
            ++RowsCounter;

            // common quantity and last element offset number
            return MCInfo.Length + RowsCounter;
		}

        /// <summary>
        /// Passes column indices 0 to 3 of this sheet's DataMCInfoTable rows in the current session
        /// to StdTableManager.ResizeColumn, with -1 before each index. Only column 0 gets true as
        /// the last argument.
        /// </summary>
        public void ResizeMCTable(int TableLen) {
            StdTableManager.ResizeColumn(XMLDoc, WorkSheetName, Session, enTableType.DataMCInfoTable, -1, 0, true);            
            StdTableManager.ResizeColumn(XMLDoc, WorkSheetName, Session, enTableType.DataMCInfoTable, -1, 1, false);
            StdTableManager.ResizeColumn(XMLDoc, WorkSheetName, Session, enTableType.DataMCInfoTable, -1, 2, false);
            StdTableManager.ResizeColumn(XMLDoc, WorkSheetName, Session, enTableType.DataMCInfoTable, -1, 3, false);
        }

        /// <summary>
        /// Finds the widest text in one column and writes it as ss:MergeAcross on RowsCount cells
        /// of that column, starting at list position OffsetY. XPath positions are 1-based, so
        /// OffsetX 0 selects Cell[1].
        /// </summary>
        private void ResizeColumn(int OffsetX, int OffsetY, int RowsCount, bool IsBold) {
            int y;
            int x;
            int maxlenght = 0;
            int lenght = 0;
            x = OffsetX + 1;
            string nodepath = String.Format("//ss:Workbook//ss:Worksheet[@ss:Name={0}]//ss:Table//ss:Row//ss:Cell[" + (x).ToString() + "]//ss:Data", XMLDef.XPathLiteral(this.WorkSheetName));
            XmlNodeList cellListNode = this.XMLDoc.SelectNodes(nodepath, this.nsm);

            // Row//Cell[x] selects the x-th Cell child of every Row in the sheet. List index y
            // therefore counts only rows that have at least x cells, not raw row numbers.
            nodepath = String.Format("//ss:Workbook//ss:Worksheet[@ss:Name={0}]//ss:Table//ss:Row//ss:Cell[" + (x).ToString() + "]", XMLDef.XPathLiteral(this.WorkSheetName));
            XmlNodeList rowListNode = this.XMLDoc.SelectNodes(nodepath, this.nsm);

            // First pass: positions OffsetY to OffsetY + RowsCount - 1 are read, e.g. 1, 2 and 3
            // for OffsetY 1 and RowsCount 3. The XmlNodeList indexer returns null past the end, so
            // missing cells are skipped. Each cell's first child is measured by
            // ServiceCell.GetColumnCountMerge with 10 and IsBold.
            for(int ibr = 0; ibr < RowsCount; ibr++) {
                XmlNode data = null;
                
                data = null;
                x = OffsetX;
                y = OffsetY + ibr;
                if (rowListNode[y] != null)
                    data = rowListNode[y].ChildNodes[0];
                if(data != null) {
                    lenght = ServiceCell.GetColumnCountMerge(data.InnerText, 10, IsBold);
                    if(lenght > maxlenght) 
                        maxlenght = lenght;
                }
            }
            
            // Second pass writes the maximum to the same positions. Here a missing cell throws
            // ATFormatException, and cells before it keep the value already written.
            for(int ibr = 0; ibr < RowsCount; ibr++) {
                XmlNode attr = null;
                XmlNode cell = null;
                attr = null;
                x = OffsetX;
                y = OffsetY + ibr;
                cell = rowListNode[y];
                if (cell == null) {
                    throw new ATFormatException();
                }
                // An existing MergeAcross in the spreadsheet namespace is overwritten, otherwise
                // one is created. Repeated calls therefore leave a single attribute holding the
                // latest value.
                attr = cell.Attributes.GetNamedItem("MergeAcross", "urn:schemas-microsoft-com:office:spreadsheet");
                if(attr == null) {
                    attr = this.XMLDoc.CreateAttribute("MergeAcross", "urn:schemas-microsoft-com:office:spreadsheet");
                    attr.Value = maxlenght.ToString();
                    cell.Attributes.Append((XmlAttribute)attr);
                }
                else {
                    attr.Value = maxlenght.ToString();
                }
            }
        }


        /// <summary>
        /// Uses the same cell selection as the overload above, but writes the given MergeAcross
        /// value instead of measuring text. It fills list positions 0 through RowsCount - 1, so
        /// OffsetY plays no part. Fewer matching cells than RowsCount throws ATFormatException.
        /// </summary>
        private void ResizeColumn(int OffsetX, int OffsetY, int RowsCount, int MergeAcross) {
            int x;
            int maxlenght = MergeAcross;
            x = OffsetX + 1;
            string nodepath;
            XmlNodeList rowListNode;

            nodepath = String.Format("//ss:Workbook//ss:Worksheet[@ss:Name={0}]//ss:Table//ss:Row//ss:Cell[" + (x).ToString() + "]", XMLDef.XPathLiteral(WorkSheetName));
            rowListNode = this.XMLDoc.SelectNodes(nodepath, this.nsm);

            for(int ibr = 0; ibr < RowsCount; ibr++) {
                XmlNode cell = null;
                XmlNode attr = null;
                cell = rowListNode[ibr];
                if(cell == null) {
                    throw new ATFormatException();
                }
                attr = cell.Attributes.GetNamedItem("MergeAcross", "urn:schemas-microsoft-com:office:spreadsheet");
                if(attr == null) {
                    attr = this.XMLDoc.CreateAttribute("MergeAcross", "urn:schemas-microsoft-com:office:spreadsheet");
                    attr.Value = maxlenght.ToString();
                    cell.Attributes.Append((XmlAttribute)attr);
                }
                else {
                    attr.Value = maxlenght.ToString();
                }
            }
        }
    }
}
