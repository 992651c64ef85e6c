/*
 * Builds the data part of a spreadsheet worksheet held in an XmlDocument. The constructor finds
 * the worksheet's Table and reads the export settings; AddMC then writes header cells, AddDataToMC
 * writes value and status cells, and AddStatusLegend and CorrectFile append legend and blank rows.
 * In the DateTimeInRows layout each timestamp gets its own row, and every MC entry adds a
 * value/status column pair to a shared start row. In DateTimeInCollumns each MC entry gets its own
 * row, and timestamps become header cells in the start row. The methods share state through the
 * Table, StartRow and currentRow fields and the FirstMC flag, so AddMC must run before the
 * AddDataToMC calls that fill its rows.
 */
using System;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Data;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;

namespace ralnelin
{
    /// <summary>
    /// One instance serves one worksheet and keeps layout state between calls. FirstMC is cleared
    /// by the first AddMC and nothing in the class sets it back, so the leading spacer and start
    /// rows are built only once per instance.
    /// </summary>
    public class clDataManager
    {
        /// <summary>
        /// Offsets handed to the constructor; _offsetY seeds a row counter in the columns layout of
        /// AddDataToMC.
        /// </summary>
        private int _offsetX;
        private int _offsetY;

        /// <summary>
        /// Style table indexed with SL values, for example Styles[(int)SL.DataTable_Value].ID; its
        /// length is checked against SL.Styles_N in the constructor.
        /// </summary>
        private ssStyle[] Styles;
        private System.Xml.XmlDocument XMLDoc;
        /// <summary>
        /// Source of the current Table node for AddMC and of the row list that RefreshRowList
        /// renews.
        /// </summary>
        private clXMLNodeContainer XMLNodes;
        private XmlNode Worksheet;
        private string WorkSheetName;
        private XmlNodeList RowList;
        /// <summary>
        /// Table that rows are appended to; set in the constructor and replaced by AddMC through
        /// XMLNodes and by AddStatusLegend through XPath.
        /// </summary>
        private XmlNode Table;
        /// <summary>
        /// Row that AddDataToMC appends cells to; set by AddMC in the columns layout and advanced
        /// row by row in the rows layout.
        /// </summary>
        private XmlNode currentRow;
        private XmlNamespaceManager nsm;
        private enMCIDShowStyle MCIDShowStyle;
        private clMCIDList MCIDList;
        private atSettings ATSettings;
        private int PeriodType;
        private int PeriodCount;
        private int MCCounter;
        /// <summary>
        /// Session number from atSessionList, written into every data row and used in the XPath
        /// that finds StartRow.
        /// </summary>
        private int Session = -1;
        /// <summary>
        /// True until the first AddMC call, which builds the spacer and start rows and then clears
        /// it.
        /// </summary>
        private bool FirstMC = true;
        private int currRow = -1;
        private int currColum = -1;
        /// <summary>
        /// Numeric format mask built once by GetDataFormat and applied to every value written by
        /// AddDataToMC.
        /// </summary>
        private string DataFormat;
        /// <summary>
        /// -1 means auto width, so cells are built from MeasString or Profile widths; any other
        /// value is used as a fixed width for all value cells.
        /// </summary>
        private int UserColumnWidth;
        /// <summary>
        /// Taken from MC[0] on the first AddMC call.
        /// </summary>
        private int FirstMCID = -1;
        private int FirstTariffID = -1;
        /// <summary>
        /// Key of the previous AddMC call in the rows layout; a change in either ID sends
        /// currentRow back to StartRow.
        /// </summary>
        private int currTariffID = -1;
        private int currMCID = -1;
        /// <summary>
        /// When true, status cells show a plus for a set bit and a dash otherwise.
        /// </summary>
        private bool ShowAddSign;

        /// <summary>
        /// Reads the session, settings, column width and number format before the Styles check. A
        /// Styles array of the wrong length, or a worksheet without a Table, throws, so no usable
        /// instance is produced.
        /// </summary>
        public clDataManager(XmlDocument XMLDoc, ssStyle[] Styles,
                        string WorkSheetName, int offsetX, int offsetY,
                        int PeriodType, int PeriodCount, int NAfterPoint)
        {
            //Get Session Number
            Session = atSessionList.GetLastSessionName(XMLDoc, WorkSheetName);

            //Get Additional settings
            ShowAddSign = cSetting.GetShowAdditionCharacters();
            // Both flags are read once here and decide which ResizeColumn branch AddMC enters.
            IsShowLegend = cSetting.GetIsLegendTable();
            IsShowMCTable = cSetting.GetIsExportMCInfo();

            //Construct container for nodes
            XMLNodes = new clXMLNodeContainer(XMLDoc, WorkSheetName);
            // With auto sizing on, UserColumnWidth stays at -1, the marker that every later width
            // choice tests for; otherwise one fixed width is computed here for all value cells.
            if (cSetting.GetAutoSizeDataColumn() == false)
            {
                // PrinterUnitConvert turns Profile.CollumnRealWidth from display units (hundredths
                // of an inch) into tenths of a millimetre, and dividing by 10 gives whole
                // millimetres. The setting is divided by that with integer division, and 1 is
                // taken off. Example: a setting of 60 and a converted width of 200 give 200/10 =
                // 20, then 60/20 = 3, then 3 - 1 = 2.
                UserColumnWidth = (int)cSetting.GetDataColumnWidth() /
                    (PrinterUnitConvert.Convert(Profile.CollumnRealWidth, PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter) / 10) - 1;
            }
            else
            {
                // The marker tested throughout AddMC and AddDataToMC.
                UserColumnWidth = -1;
            }
            //Create Data number format mask
            DataFormat = GetDataFormat(cSetting.GetNAPoint());
            //Correct offsets
            _offsetX = offsetX;
            _offsetY = offsetY;
            this.WorkSheetName = WorkSheetName;
            this.MCIDList = new clMCIDList();
            this.XMLDoc = XMLDoc;
            // Style IDs are picked later by indexing this array with SL values, so its length must
            // equal SL.Styles_N exactly; this check runs only after the session and settings have
            // been read.
            if (Styles.Length != (int)SL.Styles_N)
            {
                throw new ATLibraryException(enErrorsID.ERR_INTERNAL_LIBRARY_ERROR);
            }
            this.Styles = Styles;

            //Get first table
            nsm = new XmlNamespaceManager(XMLDoc.NameTable);
            // The default and ss prefixes map to the same spreadsheet namespace. XPath 1.0 never
            // applies a default namespace to unprefixed names, so every query here spells out ss:
            // explicitly.
            nsm.AddNamespace("", "urn:schemas-microsoft-com:office:spreadsheet");
            nsm.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");
            nsm.AddNamespace("at", "urn:admintools:storage:exportinspreedsheet");
            // The sheet name is passed through XPathLiteral to form the predicate literal, and
            // SelectSingleNode takes the first Table of that worksheet in document order.
            String strng = string.Format("ss:Workbook//ss:Worksheet[@ss:Name={0}]//ss:Table", XMLDef.XPathLiteral(this.WorkSheetName));
            Table = XMLDoc.SelectSingleNode(strng, nsm);
            // A workbook that lacks this worksheet, or has no Table inside it, is rejected with
            // ATFormatException.
            if (Table == null)
            {
                throw new ATFormatException();
            }
            
            //Make atSettings node processing
            ATSettings = new atSettings(XMLDoc, WorkSheetName);

            //get Averaging periods and counts
            this.PeriodCount = PeriodCount;
            // These stored period values, not the Header passed to later calls, drive the final
            // switch in GetDateTime and the caption choice in GetDateTimeHeader.
            this.PeriodType = PeriodType;

            //Reset MCC
            MCCounter = 0;
        }

        #region Data Manipulations Sections

        /// <summary>
        /// Add MC to data table
        /// </summary>
        /// <param name="MC"></param>
        public void AddMC(stMC[] MC, enMCIDShowStyle newMCIDShowStyle, extHeader Header)
        {
            // Writes the header part for one group of MC entries. Table is refreshed from XMLNodes
            // on every call; the first call builds the leading rows, and later calls reuse
            // StartRow. MC must hold at least one entry, because MC[0] is read in both layouts.
            String strng;
            // This local shadows the currentRow field; below, the field is reached only as
            // this.currentRow.
            ssFastRow currentRow = new ssFastRow(Session,enTableType.DataMeasTable);

            //Get last table in workbook
            Table = XMLNodes.GetTableNode();

            // Rows layout: header cells for every entry in MC go side by side into StartRow, and
            // AddDataToMC later fills one row per timestamp under it.
            if (newMCIDShowStyle == enMCIDShowStyle.DateTimeInRows)
            {
                // Only the first call on this instance builds the spacer rows and the timestamp
                // header row.
                if (FirstMC == true)
                {
                    //Store first MC ID
                    FirstMCID = MC[0].MCID;
                    FirstTariffID = MC[0].TariffID;
                    //Set Firt MC analize flag
                    FirstMC = false;
                    //Reshresh row list before new row create
                    XMLNodes.RefreshRowList();
                    //Add empty row before added
                    currentRow = new ssFastRow(Session,enTableType.Null);
                    // The spacer uses enTableType.Null, so it stays outside the DataMeasTable
                    // query that locates StartRow.
                    Table.AppendChild(currentRow.GetXMLData(XMLDoc));
                    // Without the MC info table an extra empty row is appended here; it has no table
                    // type, so the header row found below is still the timestamp row.
                    if (cSetting.GetIsExportMCInfo() == false)
                    {
                        currentRow = new ssFastRow(Session, enTableType.Null);
                        Table.AppendChild(currentRow.GetXMLData(XMLDoc));
                    }
                    //Add timestamp 
                    currentRow = new ssFastRow(Session, enTableType.DataMeasTable);
                    // The timestamp header row starts with one cell marked enDataType.TableStart,
                    // captioned from GetDateTimeHeader.
                    ssData ssDT1 = new ssData(ssType.String);
                    ssDT1.Value = GetDateTimeHeader();
                    // The cell is sized from the text GetDateTime gives for this constant date
                    // under the current Header, so its first argument has the shape of a real
                    // timestamp string.
                    DATETIME dateheader = new DATETIME(2008, 02, 17, 21, 43, 00, 00);
                    ssCell ssCell1 = new ssCell(GetDateTime(dateheader, Header),enDataType.TableStart);

                    ssCell1.Data = ssDT1;
                    ssCell1.StyleID = Styles[(int)SL.DataTable_DataTime_HEADER].ID;
                    currentRow.AddCell(ssCell1);

                    // The row must be appended before the query below, because StartRow is looked
                    // up in the document and not taken from the ssFastRow object.
                    Table.AppendChild(currentRow.GetXMLData(XMLDoc));

                    //Set start row for replacing
                    strng = string.Format("//ss:Worksheet[@ss:Name={0}]//ss:Table//ss:Row[@ss:TableType='"+
                                                        enTableType.DataMeasTable.ToString()+
                                            "'] [@ss:Session='" + this.Session.ToString() + "']", XMLDef.XPathLiteral(WorkSheetName));
                    // SelectSingleNode returns the earliest Row whose ss:TableType and ss:Session
                    // match. An older DataMeasTable row carrying the same session number would
                    // therefore be picked ahead of the header row just appended.
                    this.StartRow = XMLDoc.SelectSingleNode(strng, nsm);
                }
                else
                {
                    // A change of MCID or TariffID against the previous call starts a new group.
                    // this.currentRow goes back to StartRow, so the group's AddDataToMC calls,
                    // moving by NextSibling, walk the existing timestamp rows from the top again.
                    if (currMCID != MC[0].MCID || currTariffID != MC[0].TariffID)
                    {
                        this.currentRow = this.StartRow;
                    }
                }
                // Remembered for the comparison on the next call.
                currMCID = MC[0].MCID;
                currTariffID = MC[0].TariffID;
                // Each entry adds two header cells to StartRow: its name, then a status caption
                // built with 6. This pair lines up with the value cell and status cells that
                // AddDataToMC appends for that entry on every timestamp row.
                for (int i = 0; i < MC.Length; i++)
                {
                    //Set Column Header = MC name
                    ssData ssData1 = new ssData(ssType.String);

                    ssData1.Value = MC[i].Name;

                    ssCell ssCell1;

                    // With auto width the name cell is built from MeasString; otherwise every
                    // value column gets the same UserColumnWidth.
                    if (UserColumnWidth == -1)
                    {
                        ssCell1 = new ssCell(MC[i].MeasString, enDataType.DMValue);
                    }
                    else
                    {
                        ssCell1 = new ssCell(UserColumnWidth, enDataType.DMValue);
                    }
                    ssCell1.Data = ssData1;
                    ssCell1.StyleID = Styles[(int)SL.DataTable_DataTime_HEADER].ID;
                    // Cells go straight onto the StartRow XML node, not through the local
                    // ssFastRow. They land after the timestamp header cell and after the cells of
                    // earlier groups.
                    this.StartRow.AppendChild(ssCell1.GetXMLData(XMLDoc));
                    ssData1 = new ssData(ssType.String);

                    // Caption 14 heads the status cells, and the columns layout of AddDataToMC
                    // uses it the same way.
                    ssData1.Value = cConst.GetCaptionText(14);
                    ssCell1 = new ssCell(6,enDataType.DMStatus);

                    ssCell1.Data = ssData1;
                    ssCell1.StyleID = Styles[(int)SL.DataTable_DataTime_HEADER].ID;
                    this.StartRow.AppendChild(ssCell1.GetXMLData(XMLDoc));
                    // Every header entry is also registered in ATSettings.MCIDs before
                    // ATSettings.GetXMLNode runs at the end of the call.
                    ATSettings.MCIDs.AddMCID(new atMCID(MC[i]));
                }
            }
            else
            {
                // Columns layout: only MC[0] is used. Each call appends one row holding its name,
                // and the following AddDataToMC calls extend that row to the right.
                XMLNodes.RefreshRowList();
                // First call only: a spacer row, then a start row holding a single styled empty
                // cell. AddDataToMC later appends the timestamp header cells to that start row.
                if (FirstMC == true)
                {
                    //Store first MC ID
                    FirstMCID = MC[0].MCID;
                    FirstTariffID = MC[0].TariffID;
                    //Set Firt MC analize flag
                    FirstMC = false;
                    //Add empty row
                    ssRow emptyRow = new ssRow(Session);
                    Table.AppendChild(emptyRow.GetXMLData(XMLDoc));
                    //Add row with timestamp
                    ssRow startRow = new ssRow(enTableType.DataMeasTable,Session);
                    ssCell currCell = new ssCell();

                    currCell.StyleID = Styles[(int)SL.DataTable_DataTime_HEADER].ID;
                    startRow.AddCell(currCell);

                    // Unlike the rows layout, StartRow here is the node produced directly, so no
                    // XPath lookup is needed; it still has to be appended to Table to become part
                    // of the sheet.
                    StartRow = startRow.GetXMLData(XMLDoc);

                    Table.AppendChild(StartRow);
                }
                //Get new row
                ssRow MeasRow = new ssRow(enTableType.DataMeasTable, Session);

                ssCell ssCell;

                // Same width rule as the rows layout: MeasString when UserColumnWidth is -1,
                // otherwise the fixed width.
                if (UserColumnWidth == -1)
                {
                    ssCell = new ssCell(MC[0].MeasString, enDataType.DMValue);
                }
                else
                {
                    ssCell = new ssCell(UserColumnWidth, enDataType.DMValue);
                }
                ssData ssData = new ssData(ssType.String);
                ssData.Value = MC[0].Name;
                ssCell.Data = ssData;
                // The name cell uses the DataTable_MC_Name style rather than the header style used
                // in the rows layout.
                ssCell.StyleID = Styles[(int)SL.DataTable_MC_Name].ID;
                MeasRow.AddCell(ssCell);

                // AppendChild returns the node it appended, and that node becomes the currentRow
                // field. The AddDataToMC calls that follow add their value and status cells to
                // this row until the next AddMC.
                this.currentRow = Table.AppendChild(MeasRow.GetXMLData(XMLDoc));
                // All three branches make the identical StdTableManager.ResizeColumn call, so the
                // call happens with the same arguments for any combination of the legend and
                // MC-info settings.
                if (IsShowMCTable == true && IsShowLegend == false)
                {
                    StdTableManager.ResizeColumn(XMLDoc, WorkSheetName, this.Session,
                        enTableType.DataMeasTable, -1, 0, true);
                }
                else if (this.IsShowLegend == true)
                {
                    StdTableManager.ResizeColumn(XMLDoc, WorkSheetName, this.Session,
                        enTableType.DataMeasTable, -1, 0, true);
                }
                else if (this.IsShowLegend == false)
                {
                    StdTableManager.ResizeColumn(XMLDoc, WorkSheetName, this.Session,
                        enTableType.DataMeasTable, -1, 0, true);
                }

                // Only MC[0] is registered here, matching the single name cell written for this
                // layout.
                ATSettings.MCIDs.AddMCID(new atMCID(MC[0]));
            }
            // Runs after either layout has added its entries to ATSettings.MCIDs; its return value
            // is not kept.
            ATSettings.GetXMLNode(XMLDoc);
           
        }

        /// <summary>
        /// Read once in the constructor from the MC-info export setting; tested when AddMC picks
        /// its resize branch.
        /// </summary>
        private bool IsShowMCTable;
        /// <summary>
        /// Row that holds the header cells of the current table. It is found by XPath in the rows
        /// layout and set directly in the columns layout, in both cases on the first AddMC call.
        /// AddDataToMC appends timestamp headers to it in the columns layout.
        /// </summary>
        private XmlNode StartRow;

        /// <summary>
        /// Read once in the constructor from the legend setting.
        /// </summary>
        private bool IsShowLegend;

        /// <summary>
        /// Appends a legend after the worksheet's rows: an empty legend row, then one row with a
        /// header caption and seven state cells. Table is looked up again here, and the field is
        /// overwritten with the sheet's first Table. Both rows carry the session number read at
        /// call time instead of the stored Session.
        /// </summary>
        public void AddStatusLegend()
        {
            
            int curSession = atSessionList.GetLastSessionName(XMLDoc, WorkSheetName);
            String strng = string.Format("//ss:Workbook//ss:Worksheet[@ss:Name={0}]//ss:Table", XMLDef.XPathLiteral(this.WorkSheetName));
            // This query starts at the Workbook element anywhere in the document, while the
            // constructor's query starts from the document's Workbook child; both take the first
            // Table of the named sheet.
            Table = XMLDoc.SelectSingleNode(strng, nsm);
            ssRow LegendRow = new ssRow(enTableType.DataLegendTable, curSession);
            ssCell LegendCell = new ssCell();
            // The first legend row is appended with no cells.
            Table.AppendChild(LegendRow.GetXMLData(XMLDoc));
            LegendRow = new ssRow(enTableType.DataLegendTable, curSession);
            // The header cell spans Profile.LegengHeaderMergeAcross and carries caption 15, in the
            // same header style the data table uses.
            LegendCell = new ssCell(Profile.LegengHeaderMergeAcross);
            LegendCell.StyleID = Styles[(int)SL.DataTable_DataTime_HEADER].ID;
            ssData ssData1 = new ssData(ssType.String);
            ssData1.Value = cConst.GetCaptionText(15);
            LegendCell.Data = ssData1;
            LegendRow.AddCell(LegendCell);
            LegendCell = new ssCell(Profile.LegengMergeAcross);
            // The state cells follow styles TableLegend_State_0 to TableLegend_State_6 with
            // captions 16 to 22, one cell each, and each is built with Profile.LegengMergeAcross.
            LegendCell.StyleID = Styles[(int)SL.TableLegend_State_0].ID;
            ssData1 = new ssData(ssType.String);
            ssData1.Value = cConst.GetCaptionText(16);
            LegendCell.Data = ssData1;
            LegendRow.AddCell(LegendCell);
            LegendCell = new ssCell(Profile.LegengMergeAcross);
            LegendCell.StyleID = Styles[(int)SL.TableLegend_State_1].ID;
            ssData1 = new ssData(ssType.String);
            ssData1.Value = cConst.GetCaptionText(17);
            LegendCell.Data = ssData1;
            LegendRow.AddCell(LegendCell);
            LegendCell = new ssCell(Profile.LegengMergeAcross);
            LegendCell.StyleID = Styles[(int)SL.TableLegend_State_2].ID;
            ssData1 = new ssData(ssType.String);
            ssData1.Value = cConst.GetCaptionText(18);
            LegendCell.Data = ssData1;
            LegendRow.AddCell(LegendCell);
            LegendCell = new ssCell(Profile.LegengMergeAcross);
            LegendCell.StyleID = Styles[(int)SL.TableLegend_State_3].ID;
            ssData1 = new ssData(ssType.String);
            ssData1.Value = cConst.GetCaptionText(19);
            LegendCell.Data = ssData1;
            LegendRow.AddCell(LegendCell);
            LegendCell = new ssCell(Profile.LegengMergeAcross);
            LegendCell.StyleID = Styles[(int)SL.TableLegend_State_4].ID;
            ssData1 = new ssData(ssType.String);
            ssData1.Value = cConst.GetCaptionText(20);
            LegendCell.Data = ssData1;
            LegendRow.AddCell(LegendCell);
            LegendCell = new ssCell(Profile.LegengMergeAcross);
            LegendCell.StyleID = Styles[(int)SL.TableLegend_State_5].ID;
            ssData1 = new ssData(ssType.String);
            ssData1.Value = cConst.GetCaptionText(21);
            LegendCell.Data = ssData1;
            LegendRow.AddCell(LegendCell);
            LegendCell = new ssCell(Profile.LegengMergeAcross);
            LegendCell.StyleID = Styles[(int)SL.TableLegend_State_6].ID;
            ssData1 = new ssData(ssType.String);
            ssData1.Value = cConst.GetCaptionText(22);
            LegendCell.Data = ssData1;
            LegendRow.AddCell(LegendCell);
            // The row is converted to XML and appended only after all eight cells have been added
            // to the ssRow object.
            Table.AppendChild(LegendRow.GetXMLData(XMLDoc));
        }

        /// <summary>
        /// Add data to MC
        /// </summary>
        /// <param name="MC"></param>
        /// <param name="Data"></param>
        /// <param name="index"></param>
        public void AddDataToMC(stMC[] MC, REQ_DATA[] Data, int index, bool FirstMC, enMCIDShowStyle ShowStyle, extHeader Header)
        {
            // Writes one timestamp's values. The FirstMC parameter shadows the field of the same
            // name; here it alone decides whether a new row is started, and the caller sets it. In
            // the rows layout Data and MC are read index by index, so MC needs at least as many
            // entries as Data. In the columns layout only Data[0] is used, together with the row
            // made by the last AddMC.
            ssData ssData;
            ssCell ssCell;
            ssRow ssRow;
            // Rows layout: one row per timestamp, holding a date cell followed by a value cell and
            // status cells for each entry.
            if (ShowStyle == enMCIDShowStyle.DateTimeInRows)
            {
                // For the first group, a new row whose date comes from Data[0].DT alone is
                // appended and becomes currentRow.
                if (FirstMC == true)
                {
                    ssRow = new ssRow(enTableType.DataMeasTable, Session);
                    // Same constant-date sizing as the timestamp header cell in AddMC, so date
                    // cells and their header get the same first argument.
                    DATETIME dateheader = new DATETIME(2008, 02, 17, 21, 43, 00, 00);
                    ssCell = new ssCell(GetDateTime(dateheader, Header), enDataType.DMDate);
                    ssData = new ssData(ssType.String);
                    ssData.Value = GetDateTime(Data[0].DT,Header);
                    ssCell.Data = ssData;
                    ssCell.StyleID = Styles[(int)SL.DataTable_DataTime_Value].ID;
                    ssRow.AddCell(ssCell);
                    // Kept in the field so later groups can reach the following rows through
                    // NextSibling.
                    currentRow = ssRow.GetXMLData(XMLDoc);
                    Table.AppendChild(currentRow);
                }
                else
                {
                    // Later groups move one row down from the previous currentRow; after AddMC has
                    // reset it to StartRow, the first call lands on the first timestamp row.
                    // Example: three timestamps written by the first group make rows R1 to R3, and
                    // the second group's three calls land on R1, R2 and R3 in turn.
                    currentRow = currentRow.NextSibling;
                }
                // Each Data item yields one value cell, then either one empty status cell or seven
                // bit cells, in the same order as the header pairs in StartRow.
                for (int i = 0; i < Data.Length; i++)
                {
                    if (UserColumnWidth == -1)
                    {
                        ssCell = new ssCell(MC[i].MeasString, enDataType.DMValue);
                    }
                    else
                    {
                        ssCell = new ssCell(UserColumnWidth, enDataType.DMValue);
                    }
                    ssData = new ssData(ssType.String);
                    // State 100000, or a state with the sign bit set, writes a blank value and a
                    // single empty status cell instead of the seven flag cells.
                    if (Data[i].State == 100000
                        || (Data[i].State & int.MinValue) != 0)
                    {
                        ssData.Value = "   ";
                    }
                    else if ((Data[i].State & (int)AT_STATUSES.DATA_WAS_OVERFLOW) != 0)
                    {
                        // Overflow replaces the number with dashes; the overflow bit still gets
                        // its own status style in the loop below.
                        ssData.Value = "--------";
                    }
                    else
                    {
                        // DataFormat is the mask from GetDataFormat, applied with the current
                        // culture's decimal separator. With two digits after the point, 12.346
                        // becomes 12.35 and 3 becomes 3.00.
                        ssData.Value = Data[i].Value.ToString(this.DataFormat);
                    }
                    ssCell.Data = ssData;
                    ssCell.StyleID = Styles[(int)SL.DataTable_Value].ID;
                    // The cell is appended to the currentRow node, so it follows whatever the row
                    // already holds from the date cell and earlier groups.
                    currentRow.AppendChild(ssCell.GetXMLData(XMLDoc));
                    //Add Status
                    if (Data[i].State == 100000
                        || (Data[i].State & int.MinValue) != 0)
                    {
                        ssData = new ssData(ssType.String);
                        ssData.Value = "";
                        // The single placeholder status cell is built with 6 and takes the
                        // DataTable_State_Empty style.
                        ssCell = new ssCell(6, enDataType.DMStatus);

                        ssCell.StyleID = Styles[(int)SL.DataTable_State_Empty].ID;
                        currentRow.AppendChild(ssCell.GetXMLData(XMLDoc));
                    }
                    else
                    {
                        // Seven cells, one for each low bit of State from bit 0 to bit 6; other
                        // bits apart from the sign bit tested above do not show here.
                        for (int bit = 0; bit < 7; bit++)
                        {
                            ssData = new ssData(ssType.String);
                            // With ShowAddSign each cell starts as a dash, and a set bit turns it
                            // into a plus; without it, Value keeps whatever ssData was created
                            // with.
                            if (ShowAddSign == true)
                            {
                                ssData.Value = "–";
                            }
                            ssCell = new ssCell(0, enDataType.DMStatus);
                            // State & mask is either 0 or exactly the mask, so a named case is
                            // taken only when that status constant equals this single bit.
                            // Example: for State 5 the loop sees masks 1 and 4 as set and the
                            // other five bits as clear.
                            int mask = (1 << bit);
                            switch (Data[i].State & mask)
                            {
                                case (int)AT_STATUSES.DATA_WAS_OVERFLOW:
                                    ssCell.StyleID = Styles[(int)SL.DataTable_State_0].ID;
                                    if (ShowAddSign == true)
                                    {
                                        ssData.Value = "+";
                                    }
                                    break;
                                case (int)AT_STATUSES.DATA_WAS_RESTORED:
                                    ssCell.StyleID = Styles[(int)SL.DataTable_State_1].ID;
                                    if (ShowAddSign == true)
                                    {
                                        ssData.Value = "+";
                                    }
                                    break;
                                case (int)AT_STATUSES.DATA_WAS_CHANGED_BY_OPERATOR:
                                    ssCell.StyleID = Styles[(int)SL.DataTable_State_2].ID;
                                    if (ShowAddSign == true)
                                    {
                                        ssData.Value = "+";
                                    }
                                    break;
                                case (int)AT_STATUSES.DATA_VALUE_CAN_BE_NOT_ACCURATE:
                                    ssCell.StyleID = Styles[(int)SL.DataTable_State_3].ID;
                                    if (ShowAddSign == true)
                                    {
                                        ssData.Value = "+";
                                    }
                                    break;
                                case (int)AT_STATUSES.DATA_PARAPMETERS_WAS_CHANGED:
                                    ssCell.StyleID = Styles[(int)SL.DataTable_State_4].ID;
                                    if (ShowAddSign == true)
                                    {
                                        ssData.Value = "+";
                                    }
                                    break;
                                case (int)AT_STATUSES.DATA_VALUE_OUT_OF_LIMIT:
                                    ssCell.StyleID = Styles[(int)SL.DataTable_State_5].ID;
                                    if (ShowAddSign == true)
                                    {
                                        ssData.Value = "+";
                                    }
                                    break;
                                case (int)AT_STATUSES.DATA_WAS_DAMAGED:
                                    ssCell.StyleID = Styles[(int)SL.DataTable_State_6].ID;
                                    if (ShowAddSign == true)
                                    {
                                        ssData.Value = "+";
                                    }
                                    break;
                                default:
                                    // Bits that match no named case get a white style, and the end
                                    // bits have their own variants: bit 0 takes
                                    // DataTable_State_White_0, bit 6 takes
                                    // DataTable_State_White_5, and bits 1 to 5 share
                                    // DataTable_State_White.
                                    if (bit == 6)
                                    {
                                        ssCell.StyleID = Styles[(int)SL.DataTable_State_White_5].ID;
                                    }
                                    else
                                    {
                                        if (bit == 0)
                                        {
                                            ssCell.StyleID = Styles[(int)SL.DataTable_State_White_0].ID;
                                        }
                                        else
                                        {
                                            ssCell.StyleID = Styles[(int)SL.DataTable_State_White].ID;
                                        }
                                    }
                                    break;
                            }
                            // Data is attached after the switch, so the plus or dash chosen above
                            // is what gets written.
                            ssCell.Data = ssData;
                            currentRow.AppendChild(ssCell.GetXMLData(XMLDoc));
                        }
                    }
                }
            }
            else
            {
                //ShowStyle = enMCIDShowStyle.DateTimeInCollumns
                int curRow = this._offsetY + MCCounter;
                // Columns layout: a call flagged FirstMC adds a header pair to StartRow, a date
                // and then a status caption, and every call appends a value cell and status cells
                // to the row AddMC created. Each such call therefore adds one timestamp column
                // pair.
                if (FirstMC == true)
                {
                    XmlNode node = this.StartRow;
                    // StartRow is set only by AddMC, so a flagged call made before any AddMC
                    // throws ATFormatException here.
                    if (node == null)
                    {
                        throw new ATFormatException();
                    }
                    if (UserColumnWidth == -1)
                    {
                        // Header width: with auto width, d_FULL values get
                        // Profile.DataColumWidthExtend and all others Profile.DataColumWidth; a
                        // user width overrides both.
                        if (Header.__ValueType ==(int) enSpeedType.d_FULL)
                        {
                            ssCell = new ssCell(Profile.DataColumWidthExtend, enDataType.DMDate);
                        }
                        else
                        {
                            ssCell = new ssCell(Profile.DataColumWidth, enDataType.DMDate);
                        }
                    }
                    else
                    {
                        ssCell = new ssCell(UserColumnWidth, enDataType.DMDate);
                    }
                    ssData = new ssData(ssType.String);
            
                    // The header shows this call's Data[0].DT, formatted according to Header.
                    ssData.Value = GetDateTime(Data[0].DT,Header);
                    ssCell.Data = ssData;
                    ssCell.StyleID = Styles[(int)SL.DataTable_DataTime_HEADER].ID;
                    node.AppendChild(ssCell.GetXMLData(XMLDoc));  

                    ssCell = new ssCell(6, enDataType.DMStatus);
                    
                    ssData = new ssData(ssType.String);
                    ssData.Value = cConst.GetCaptionText(14);
                    ssCell.Data = ssData;
                    ssCell.StyleID = Styles[(int)SL.DataTable_DataTime_HEADER].ID;
                    node.AppendChild(ssCell.GetXMLData(XMLDoc)); 
                }
                curRow++;
                // The value cell follows the same width choice as the timestamp header above, so
                // the header and value columns match.
                if (UserColumnWidth == -1)
                {
                    if (Header.__ValueType ==(int) enSpeedType.d_FULL)
                    {
                        ssCell = new ssCell(Profile.DataColumWidthExtend, enDataType.DMValue);
                    }
                    else
                    {
                        ssCell = new ssCell(Profile.DataColumWidth, enDataType.DMValue);
                    }
                }
                else
                {
                    ssCell = new ssCell(UserColumnWidth, enDataType.DMValue);
                }

                ssData = new ssData(ssType.String);
                    // The value text follows the same three cases as the rows layout (blank,
                    // dashes or formatted number), read from Data[0] only.
                    if (Data[0].State == 100000
                   || (Data[0].State & int.MinValue) != 0)
                {
                    ssData.Value = "   ";
                }
                else if ((Data[0].State & (int)AT_STATUSES.DATA_WAS_OVERFLOW) != 0)
                {
                    ssData.Value = "--------";
                }
                else
                {
                ssData.Value = Data[0].Value.ToString(this.DataFormat);
                }
                ssCell.Data = ssData;
                ssCell.StyleID = Styles[(int)SL.DataTable_Value].ID;
                // currentRow is the row appended by the last AddMC, so each timestamp adds its
                // cells to the right of the name cell, in call order.
                currentRow.AppendChild(ssCell.GetXMLData(XMLDoc));
                //Add Status
                if (Data[0].State == 100000
                    || (Data[0].State & int.MinValue) != 0)
                {
                    ssData = new ssData(ssType.String);
                    ssData.Value = "";
                    ssCell = new ssCell(6, enDataType.DMStatus);

                    ssCell.StyleID = Styles[(int)SL.DataTable_State_Empty].ID;
                    currentRow.AppendChild(ssCell.GetXMLData(XMLDoc));
                }
                else
                {
                    for (int bit = 0; bit < 7; bit++)
                    {
                        ssData = new ssData(ssType.String);
                        // Value starts as an empty string, so without ShowAddSign set and clear
                        // bits both carry empty text and differ only by style.
                        ssData.Value = "";
                        if (ShowAddSign == true)
                        {
                            ssData.Value = "–";
                        }
                        ssCell = new ssCell(0, enDataType.DMStatus);
                        ssCell.Data = ssData;
                        int mask = (1 << bit);
                        // Same bit-to-style mapping as the rows layout, applied to Data[0].State.
                        switch (Data[0].State & mask)
                        {
                            case (int)AT_STATUSES.DATA_WAS_OVERFLOW:
                                ssCell.StyleID = Styles[(int)SL.DataTable_State_0].ID;
                                if (ShowAddSign == true)
                                {
                                    ssData.Value = "+";
                                }
                                break;
                            case (int)AT_STATUSES.DATA_WAS_RESTORED:
                                ssCell.StyleID = Styles[(int)SL.DataTable_State_1].ID;
                                if (ShowAddSign == true)
                                {
                                    ssData.Value = "+";
                                }
                                break;
                            case (int)AT_STATUSES.DATA_WAS_CHANGED_BY_OPERATOR:
                                ssCell.StyleID = Styles[(int)SL.DataTable_State_2].ID;
                                if (ShowAddSign == true)
                                {
                                    ssData.Value = "+";
                                }
                                break;
                            case (int)AT_STATUSES.DATA_VALUE_CAN_BE_NOT_ACCURATE:
                                ssCell.StyleID = Styles[(int)SL.DataTable_State_3].ID;
                                if (ShowAddSign == true)
                                {
                                    ssData.Value = "+";
                                }
                                break;
                            case (int)AT_STATUSES.DATA_PARAPMETERS_WAS_CHANGED:
                                ssCell.StyleID = Styles[(int)SL.DataTable_State_4].ID;
                                if (ShowAddSign == true)
                                {
                                    ssData.Value = "+";
                                }
                                break;
                            case (int)AT_STATUSES.DATA_VALUE_OUT_OF_LIMIT:
                                ssCell.StyleID = Styles[(int)SL.DataTable_State_5].ID;
                                if (ShowAddSign == true)
                                {
                                    ssData.Value = "+";
                                }
                                break;
                            case (int)AT_STATUSES.DATA_WAS_DAMAGED:
                                ssCell.StyleID = Styles[(int)SL.DataTable_State_6].ID;
                                if (ShowAddSign == true)
                                {
                                    ssData.Value = "+";
                                }
                                break;
                            default:

                                if (bit == 6)
                                {
                                    ssCell.StyleID = Styles[(int)SL.DataTable_State_White_5].ID;
                                }
                                else
                                {
                                    if (bit == 0)
                                    {
                                        ssCell.StyleID = Styles[(int)SL.DataTable_State_White_0].ID;
                                    }
                                    else
                                    {
                                        ssCell.StyleID = Styles[(int)SL.DataTable_State_White].ID;
                                    }
                                }
                                break;
                        }
                        currentRow.AppendChild(ssCell.GetXMLData(XMLDoc));
                    }
                }
            }
        }

        /// <summary>
        /// Get MC Table show style
        /// </summary>
        /// <returns></returns>
        /// 
        private enMCIDShowStyle GetShowStyle()
        {

            XmlNode node;
            String strng;
            //Get Table node
            strng = string.Format("//at:DataTable");

            node = Worksheet.SelectSingleNode(strng);
            if (node == null)
            {
                throw new ATFormatException();
            }
            // The at:DataTable node is searched below Worksheet, and its attribute is read by the
            // qualified name at:ShowStyle. A missing node or a missing attribute throws
            // ATFormatException.
            XmlNode AttStyle = node.Attributes.GetNamedItem("at:ShowStyle");
            if (AttStyle == null)
            {
                throw new ATFormatException();
            }
            if (AttStyle.Value != enMCIDShowStyle.DateTimeInRows.ToString()
                || AttStyle.Value != enMCIDShowStyle.DateTimeInCollumns.ToString())
            {
                throw new ATFormatException();
            }
            if (AttStyle.Value == enMCIDShowStyle.DateTimeInRows.ToString())
            {
                MCIDShowStyle = enMCIDShowStyle.DateTimeInRows;
            }
            if (AttStyle.Value == enMCIDShowStyle.DateTimeInCollumns.ToString())
            {
                MCIDShowStyle = enMCIDShowStyle.DateTimeInCollumns;
            }
            return MCIDShowStyle;
        }

        /// <summary>
        /// Only stores the style in MCIDShowStyle; no rows are rebuilt.
        /// </summary>
        private void ChangeShowStyle(enMCIDShowStyle newMCIDShowStyle)
        {
            MCIDShowStyle = newMCIDShowStyle;
        }
        /// <summary>
        /// Lets callers renew the row list held by XMLNodes, as AddMC does before it builds rows.
        /// </summary>
        public void RefreshRowList()
        {
            XMLNodes.RefreshRowList();
        }

        /// <summary>
        /// Convert and get DateTime string in .NET standart
        /// </summary>
        /// <param name="DT"></param>
        /// <returns></returns>
        private string GetDateTime(DATETIME DT, extHeader Header)
        {
            // Renders one timestamp as text. The Header value type and period are tried first and
            // return an interval of the form start - end. When neither interval form applies,
            // d_INFO values get the full stamp and everything else falls back to the stored
            // PeriodType switch. dt1 is built from DT before any branch, so a DT with out-of-range
            // fields throws ArgumentOutOfRangeException first.
            DateTime dt1, dt2;
            string date = "";
            //Special style
            dt1 = new DateTime(DT.Year, DT.Month, DT.Day, DT.Hour, DT.Min, DT.Sec);
            
            // First interval form: d_POUINT and d_FULL only, and only with the interval setting on
            // and a period shorter than a day, that is minutes below 1440 or hours below 24. Every
            // other case falls through to the checks below.
            if (Header.__ValueType == (int)enSpeedType.d_POUINT || Header.__ValueType == (int)enSpeedType.d_FULL)
            {
                if (cSetting.GetIntervalDateTime() == true)
                {
                    dt2 = dt1;
                    bool flag = false;
                    switch (Header.__PeriodType)
                    {
                        case (int)enPeriodType.mm:
                            if (Header.__PeriodCount < 1440)
                            {
                                flag = true;
                            }
                            break;
                        case (int)enPeriodType.hh:
                            if (Header.__PeriodCount < 24)
                            {
                                flag = true;
                            }
                            break;
                    }
                    // The start is the end minus the period. Example: period mm with count 30
                    // ending at 14:30 gives start 14:00, written as the start's date and 14:00
                    // followed by " - 14:30".
                    if (flag)
                    {
                        if (Header.__PeriodType == (int)enPeriodType.mm)
                        {
                            dt2 = dt1.AddMinutes(-Header.__PeriodCount);
                        }
                        if (Header.__PeriodType == (int)enPeriodType.hh)
                        {
                            dt2 = dt1.AddHours(-Header.__PeriodCount);
                        }
                        // An end at 00:00 is written as 24:00, so the interval reads as the close
                        // of the start's day; only hours and minutes are compared here, so seconds
                        // are ignored. Example: mm with count 60 ending at 00:00 starts at 23:00
                        // on the previous day and shows that day's date with 23:00 - 24:00.
                        if (dt1.ToString("HH:mm") != "00:00")
                        {
                            date = dt2.ToString("dd.MM.yyyy HH:mm") + " - " + dt1.ToString("HH:mm");
                        }
                        else
                        {
                            date = dt2.ToString("dd.MM.yyyy HH:mm") + " - 24:00";
                        }

                        return date;
                    }
                }
            }
            // Second interval form. The outer test admits d_HEAT, d_COLD, d_WATER and d_INFO, and
            // the inner one admits d_POUINT, d_HEAT, d_COLD and d_FULL. Only d_HEAT and d_COLD
            // reach the formatting, for periods in seconds, minutes or hours, with no limit on the
            // count.
            if (Header.__ValueType == (int)enSpeedType.d_HEAT || Header.__ValueType == (int)enSpeedType.d_COLD ||
                Header.__ValueType == (int)enSpeedType.d_WATER || Header.__ValueType == (int)enSpeedType.d_INFO)
            {
                if (Header.__PeriodType == (int)enPeriodType.hh || Header.__PeriodType == (int)enPeriodType.mm || Header.__PeriodType == (int)enPeriodType.ss)
                {
                    if (Header.__ValueType == (int)enSpeedType.d_POUINT ||
                        Header.__ValueType == (int)enSpeedType.d_HEAT ||
                        Header.__ValueType == (int)enSpeedType.d_COLD ||
                        Header.__ValueType == (int)enSpeedType.d_FULL)
                    {

                        dt2 = dt1;
                        if (Header.__PeriodType == (int)enPeriodType.ss)
                        {
                            dt2 = dt1.AddSeconds(-Header.__PeriodCount);
                        }
                        if (Header.__PeriodType == (int)enPeriodType.mm)
                        {
                            dt2 = dt1.AddMinutes(-Header.__PeriodCount);
                        }
                        if (Header.__PeriodType == (int)enPeriodType.hh)
                        {
                            dt2 = dt1.AddHours(-Header.__PeriodCount);
                        }
                        // When the start falls on another day, a midnight end becomes 24:00
                        // (24:00:00 for seconds) and any other end carries its full date; seconds
                        // appear only for the ss period. Example: hh with count 2 ending at 01:00
                        // starts at 23:00 the day before and shows both full dates.
                        if (dt1.Day != dt2.Day)
                        {
                            if (dt1.Hour == 0 && dt1.Minute == 0 && dt1.Second == 0)
                            {
                                if (Header.__PeriodType == (int)enPeriodType.ss)
                                {
                                    date = dt2.ToString("dd.MM.yyyy HH:mm:ss") + " - 24:00:00";
                                }
                                else
                                {
                                    date = dt2.ToString("dd.MM.yyyy HH:mm") + " - 24:00";
                                }
                            }
                            else
                            {
                                if (Header.__PeriodType == (int)enPeriodType.ss)
                                {
                                    date = dt2.ToString("dd.MM.yyyy HH:mm:ss") + " - " +
                                        dt1.ToString("dd.MM.yyyy HH:mm:ss");
                                }
                                else
                                {
                                    date = dt2.ToString("dd.MM.yyyy HH:mm") + " - " +
                                        dt1.ToString("dd.MM.yyyy HH:mm");
                                }
                            }
                        }
                        else
                        {
                            // On the same day, the end shows only its time. Example: ss with count
                            // 30 ending at 10:00:15 gives the start's date with 09:59:45, then " -
                            // 10:00:15".
                            if (Header.__PeriodType == (int)enPeriodType.ss)
                            {
                                date = dt2.ToString("dd.MM.yyyy HH:mm:ss") + " - " +
                                    dt1.ToString("HH:mm:ss");
                            }
                            else
                            {
                                date = dt2.ToString("dd.MM.yyyy HH:mm") + " - " +
                                    dt1.ToString("HH:mm");
                            }
                        }
                        return date;
                    }
                }
            }
        //* TS КТС120-3
            if (Header.__ValueType == (int)enSpeedType.d_INFO)
            {
                // Every d_INFO value ends here, since neither interval form formats it. It is
                // written as the full day.month.year hours:minutes:seconds from DT's own fields,
                // regardless of the period.
                return DT.Day.ToString("00") + "." + DT.Month.ToString("00") + "." +
                                    DT.Year.ToString("0000") + " " + DT.Hour.ToString("00") + ":" +
                                    DT.Min.ToString("00") + ":" + DT.Sec.ToString("00");
            }
            //* END TS КТС120-3

            //Convert date for period type
            switch (this.PeriodType)
            {
                // Fallback on the stored PeriodType, not the Header's period: seconds, hours and
                // rr print the full stamp with seconds, while minutes leave the seconds out.
                case (int)enPeriodType.ss:

                    return DT.Day.ToString("00") + "." + DT.Month.ToString("00") + "." +
                                    DT.Year.ToString("0000") + " " + DT.Hour.ToString("00") + ":" +
                                    DT.Min.ToString("00") + ":" + DT.Sec.ToString("00");
                case (int)enPeriodType.mm:
                    return DT.Day.ToString("00") + "." + DT.Month.ToString("00") + "." +
                                    DT.Year.ToString("0000") + " " + DT.Hour.ToString("00") + ":" +
                                    DT.Min.ToString("00");
                case (int)enPeriodType.hh:
                    return DT.Day.ToString("00") + "." + DT.Month.ToString("00") + "." +
                                    DT.Year.ToString("0000") + " " + DT.Hour.ToString("00") + ":" +
                                    DT.Min.ToString("00") + ":" + DT.Sec.ToString("00");
                case (int)enPeriodType.dd:
                    // A single-day period steps back one hour before taking the date, so a stamp
                    // at 00:00 is labelled with the previous day and has no time part. Example:
                    // 00:00 on the 1st of a month gives the last day of the month before.
                    if (this.PeriodCount == 1)
                    {
                        dt2 = new DateTime(DT.Year, DT.Month, DT.Day, DT.Hour, DT.Min, DT.Sec);
                        dt2 = dt2.AddHours(-1);
                        return dt2.Day.ToString("00") + "." + dt2.Month.ToString("00") + "." +
                                    dt2.Year.ToString("0000");
                    }
                    return DT.Day.ToString("00") + "." + DT.Month.ToString("00") + "." +
                                    DT.Year.ToString("0000") + " " + DT.Hour.ToString("00") + ":" +
                                    DT.Min.ToString("00") + ":" + DT.Sec.ToString("00");
                case (int)enPeriodType.mt:
                    // A single-month period steps back one month and prints month.year, so a stamp
                    // at the start of a month names the month before. AddMonths clamps the day
                    // when the earlier month is shorter, but the day does not appear in the
                    // output.
                    if (this.PeriodCount == 1)
                    {
                        dt2 = new DateTime(DT.Year, DT.Month, DT.Day, DT.Hour, DT.Min, DT.Sec);
                        dt2 = dt2.AddMonths(-1);
                        return dt2.Month.ToString("00") + "." + dt2.Year.ToString("0000");
                    }
                    return DT.Day.ToString("00") + "." + DT.Month.ToString("00") + "." +
                                    DT.Year.ToString("0000") + " " + DT.Hour.ToString("00") + ":" +
                                    DT.Min.ToString("00") + ":" + DT.Sec.ToString("00");
                case (int)enPeriodType.yy:
                    // A single-year period prints only the year before DT's year; longer dd, mt
                    // and yy periods fall back to the full stamp with seconds.
                    if (this.PeriodCount == 1)
                    {
                        dt1 = new DateTime(DT.Year, DT.Month, DT.Day, DT.Hour, DT.Min, DT.Sec);
                        dt1 = dt1.AddYears(-1);
                        return dt1.Year.ToString("0000");
                    }
                    return DT.Day.ToString("00") + "." + DT.Month.ToString("00") + "." +
                                    DT.Year.ToString("0000") + " " + DT.Hour.ToString("00") + ":" +
                                    DT.Min.ToString("00") + ":" + DT.Sec.ToString("00");
                case (int)enPeriodType.rr:
                    return DT.Day.ToString("00") + "." + DT.Month.ToString("00") + "." +
                                    DT.Year.ToString("0000") + " " + DT.Hour.ToString("00") + ":" +
                                    DT.Min.ToString("00") + ":" + DT.Sec.ToString("00");
                // Any other PeriodType value raises ATLibraryException with the internal error id.
                default:
                    throw new ATLibraryException(enErrorsID.ERR_INTERNAL_LIBRARY_ERROR);
            }

        }

        /// <summary>
        /// Convert and get DateTime string in .NET standart
        /// </summary>
        /// <param name="DT"></param>
        /// <returns></returns>
        private string GetDateTime(DATETIME DT)
        {
            // Same switch on the stored PeriodType and PeriodCount as the fallback of the Header
            // overload, without the interval forms or the d_INFO case. Its single-period dd, mt
            // and yy cases step back one hour, one month or one year in the same way.
            DateTime dt1, dt2;
            //Convert date for period type
            switch (this.PeriodType)
            {
                case (int)enPeriodType.ss:

                    return DT.Day.ToString("00") + "." + DT.Month.ToString("00") + "." +
                                    DT.Year.ToString("0000") + " " + DT.Hour.ToString("00") + ":" +
                                    DT.Min.ToString("00") + ":" + DT.Sec.ToString("00");
                case (int)enPeriodType.mm:
                    return DT.Day.ToString("00") + "." + DT.Month.ToString("00") + "." +
                                    DT.Year.ToString("0000") + " " + DT.Hour.ToString("00") + ":" +
                                    DT.Min.ToString("00");
                case (int)enPeriodType.hh:
                    return DT.Day.ToString("00") + "." + DT.Month.ToString("00") + "." +
                                    DT.Year.ToString("0000") + " " + DT.Hour.ToString("00") + ":" +
                                    DT.Min.ToString("00") + ":" + DT.Sec.ToString("00");
                case (int)enPeriodType.dd:
                    if (this.PeriodCount == 1)
                    {
                        dt1 = new DateTime(DT.Year, DT.Month, DT.Day, DT.Hour, DT.Min, DT.Sec);
                        dt1 = dt1.AddHours(-1);
                        return dt1.Day.ToString("00") + "." + dt1.Month.ToString("00") + "." +
                                    dt1.Year.ToString("0000");
                    }
                    return DT.Day.ToString("00") + "." + DT.Month.ToString("00") + "." +
                                    DT.Year.ToString("0000") + " " + DT.Hour.ToString("00") + ":" +
                                    DT.Min.ToString("00") + ":" + DT.Sec.ToString("00");
                case (int)enPeriodType.mt:
                    if (this.PeriodCount == 1)
                    {
                        dt1 = new DateTime(DT.Year, DT.Month, DT.Day, DT.Hour, DT.Min, DT.Sec);
                        dt1 = dt1.AddMonths(-1);
                        return dt1.Month.ToString("00") + "." + dt1.Year.ToString("0000");
                    }
                    return DT.Day.ToString("00") + "." + DT.Month.ToString("00") + "." +
                                    DT.Year.ToString("0000") + " " + DT.Hour.ToString("00") + ":" +
                                    DT.Min.ToString("00") + ":" + DT.Sec.ToString("00");
                case (int)enPeriodType.yy:
                    if (this.PeriodCount == 1)
                    {
                        dt2 = new DateTime(DT.Year, DT.Month, DT.Day, DT.Hour, DT.Min, DT.Sec);
                        dt2 = dt2.AddYears(-1);
                        return dt2.Year.ToString("0000");
                    }
                    return DT.Day.ToString("00") + "." + DT.Month.ToString("00") + "." +
                                    DT.Year.ToString("0000") + " " + DT.Hour.ToString("00") + ":" +
                                    DT.Min.ToString("00") + ":" + DT.Sec.ToString("00");
                case (int)enPeriodType.rr:
                    return DT.Day.ToString("00") + "." + DT.Month.ToString("00") + "." +
                                    DT.Year.ToString("0000") + " " + DT.Hour.ToString("00") + ":" +
                                    DT.Min.ToString("00") + ":" + DT.Sec.ToString("00");
                default:
                    throw new ATLibraryException(enErrorsID.ERR_INTERNAL_LIBRARY_ERROR);
            }
            
        }

        /// <summary>
        /// Get Date and Time on measurements
        /// </summary>
        /// <returns></returns>
        private string GetDateTimeHeader()
        {
            // Caption for the date column. A single dd, mt or yy period selects caption 23, 24 or
            // 25; these are the same cases in which GetDateTime's fallback drops the time part.
            // Every other combination uses caption 26.
            if (this.PeriodCount==1)
            {
                switch (this.PeriodType)
                {
                    case (int)enPeriodType.dd:
                        return cConst.GetCaptionText(23);
                    case (int)enPeriodType.mt:
                        return cConst.GetCaptionText(24);
                    case (int)enPeriodType.yy:
                        return cConst.GetCaptionText(25);

                }
            }
            return cConst.GetCaptionText(26);
            
        }

        /// <summary>
        /// Resize column fixed count of Row to necessarily width
        /// </summary>
        /// <param name="OffsetX"></param>
        /// <param name="OffsetY"></param>
        /// <param name="Length"></param>
        private void ResizeColumn(int OffsetX, int OffsetY, int RowsCount, bool IsBold)
        {
            // Sets MergeAcross on the OffsetX column for RowsCount rows to the widest count
            // ServiceCell.GetColumnCountMerge reports for their texts. OffsetX counts columns from
            // 0, and OffsetY counts positions from 1 within the list of matched cells.
            int i;
            int j;

            int maxColums = 0;
            int cntColumn = 0;

            String strng;
            XmlNodeList ML;
            //Get UseRangeRow
            i = OffsetX + 1;
            j = OffsetY - 1;
            // Cell[i] is the i-th ss:Cell element of each row by position, counted from 1. A row
            // whose cells use ss:Index to skip columns therefore contributes a different
            // spreadsheet column.
            strng = String.Format("//ss:Workbook//ss:Worksheet[@ss:Name={0}]//ss:Table//ss:Row//ss:Cell[" + i + "]//ss:Data", XMLDef.XPathLiteral(this.WorkSheetName));
            XmlNodeList range = XMLDoc.SelectNodes(strng, nsm);

            //Get all nodes with needed ocolumn width
            strng = String.Format("//ss:Workbook//ss:Worksheet[@ss:Name={0}]//ss:Table//ss:Row//ss:Cell[" + i + "]", XMLDef.XPathLiteral(this.WorkSheetName));
            // The list holds that cell from every Row of the sheet in document order. Rows too
            // short to have it are simply absent, which shifts the indices used below.
            ML = XMLDoc.SelectNodes(strng, nsm);
            //Get max width wide node value lenght
            for (j = 0; j < RowsCount; j++)
            {
                XmlNode node = null;
                i = OffsetX + 1;
                // Example: OffsetY 3 and RowsCount 2 read list entries 2 and 3, which are the
                // third and fourth matched cells.
                int k = OffsetY + j - 1;
                // The cell's first child, normally its Data element, supplies the text; a cell
                // with no children is skipped.
                node = ML[k].ChildNodes[0];
                if (node == null)
                {
                    continue;
                }
                // Measured with 10 and the IsBold flag; the largest count over all rows is kept in
                // maxColums, which starts from 0.
                cntColumn = ServiceCell.GetColumnCountMerge(node.InnerText, 10, IsBold);
                if (cntColumn > maxColums)
                {
                    maxColums = cntColumn;
                }
            }

            for (j = 0; j < RowsCount; j++)
            {
                XmlNode attr = null;
                XmlNode node = null;
                i = OffsetX;
                int k = OffsetY + j - 1;
                node = ML[k];

                // An entry past the end of the list comes back null and ends the method with
                // ATFormatException.
                if (node == null)
                {
                    throw new ATFormatException();
                }
                attr = node.Attributes.GetNamedItem("MergeAcross", "urn:schemas-microsoft-com:office:spreadsheet");
                if (attr == null)
                {
                    attr = XMLDoc.CreateAttribute("MergeAcross", "urn:schemas-microsoft-com:office:spreadsheet");
                    attr.Value = maxColums.ToString();
                }
                else
                {
                    // An existing MergeAcross attribute in the spreadsheet namespace is
                    // overwritten with the maximum.
                    attr.Value = maxColums.ToString();
                }
            }
        }



        /// <summary>
        /// Applies a given MergeAcross value to the OffsetX column of the first RowsCount matched
        /// cells, counted from the first row of the sheet that has such a cell.
        /// </summary>
        private void ResizeColumn(int OffsetX, int OffsetY, int RowsCount, int MergeAcross)
        {
            int i;
            int j;
            int MaxAcross = MergeAcross;

            String strng;
            XmlNodeList ML;

            //Get all nodes with needed ocolumn width
            i = OffsetX + 1;
            strng = String.Format("//ss:Workbook//ss:Worksheet[@ss:Name={0}]//ss:Table//ss:Row//ss:Cell[" + i + "]", XMLDef.XPathLiteral(this.WorkSheetName));
            ML = XMLDoc.SelectNodes(strng, nsm);
            //Get max width wide node value lenght
            for (j = 0; j < RowsCount; j++)
            {
                XmlNode attr = null;
                XmlNode node = null;
                // Indexing starts at 0 here, unlike the OffsetY-based start of the other overload;
                // a list shorter than RowsCount yields null and throws ATFormatException.
                node = ML[j];

                if (node == null)
                {
                    throw new ATFormatException();
                }
                // Only an existing MergeAcross attribute receives MaxAcross.
                attr = node.Attributes.GetNamedItem("MergeAcross", "urn:schemas-microsoft-com:office:spreadsheet");
                if (attr == null)
                {
                    attr = XMLDoc.CreateAttribute("MergeAcross", "urn:schemas-microsoft-com:office:spreadsheet");
                    attr.Value = MaxAcross.ToString();
                }
                else
                {
                    attr.Value = MaxAcross.ToString();
                }
            }
        }

        /// <summary>
        /// Get Format string for displaying Data
        /// </summary>
        /// <returns></returns>
        private string GetDataFormat(int AfterPoint)
        {
            // Builds a .NET custom numeric format: 0 gives "0", 2 gives "0.00" and 3 gives
            // "0.000". A negative count adds the point but no digits, because the loop does not
            // run.
            string Format = "0";
            if (AfterPoint != 0)
            {
                Format += ".";
            }
            for (int n = 0; n < AfterPoint; n++)
            {
                Format += "0";
            }
            return Format;
        }

        /// <summary>
        /// Add empty row to the end
        /// </summary>
        public void CorrectFile()
        {
            // Appends two empty rows to the end of the worksheet's first Table, found again by
            // XPath rather than through the Table field.
            ssRow currentRow = new ssRow();
          
            String strng = string.Format("//ss:Workbook//ss:Worksheet[@ss:Name={0}]//ss:Table", XMLDef.XPathLiteral(this.WorkSheetName));
            XmlNode table = XMLDoc.SelectSingleNode(strng, nsm);
            table.AppendChild(currentRow.GetXMLData(XMLDoc));
            currentRow = new ssRow();
            table.AppendChild(currentRow.GetXMLData(XMLDoc));
        }
        #endregion Data Manipulation Sections
    }
}
