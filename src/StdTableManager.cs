/*
 * Writes measurement, configuration and information reports into an XML spreadsheet document held
 * by an XMLSSManager. The constructor builds a fixed table of cell styles in memory. NewList adds
 * a worksheet and a session and resets the per-sheet state from cSetting. The table methods then
 * draw onto the most recently generated worksheet name for the given device key. A data sheet
 * typically goes through CreateTableHeader, one or more CreateMCInfoTable calls, repeated SaveData
 * calls and finally Save. currHeader carries the factory number from one table to the next, and
 * ValueColumns buffers journal lines between AddInformationColumns and SaveJournalInformation.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Xml;
using ralnelin.ExportConfig;



namespace ralnelin
{
    public class StdTableManager
    {
        #region внутренности
        /// <summary>
        /// Style table handed to every table builder; InitializeStyles fills positions 0 to 66 of
        /// an array sized (int)SL.Styles_N, and FillStyles copies these entries into the document.
        /// </summary>
        private ssStyle[] ssStyles;
        /// <summary>
        /// Created once in the constructor from cSetting.GetFilePath(); every read or write of the
        /// document goes through it.
        /// </summary>
        private XMLSSManager XMLManager;
        private clDataManager DataManager;
        private clHeaderTable HeaderTable;
        private clMCInfoTable MCInfoTable;
        private clConfigHeaderTable CfgHeaderTable;
        private clConfigTable CfgTable;
        /// <summary>
        /// MCID of the group SaveData is writing; -1 after ResetTableData, so the first SaveData
        /// call always counts as a new group.
        /// </summary>
        private int currMC;
        /// <summary>
        /// Tariff ID paired with currMC; also -1 after reset, and a change in either value starts a
        /// new group in SaveData.
        /// </summary>
        private int currTariffID;
        /// <summary>
        /// All MC descriptions given to CreateMCInfoTable since the last reset, in call order; null
        /// after reset. SaveData reads its Length, so at least one CreateMCInfoTable call must come
        /// between NewList and SaveData.
        /// </summary>
        private extMCInfo[] currMCInfo;
        /// <summary>
        /// True after reset and for the first group; SaveData clears it when a group changes while
        /// an earlier group exists, and passes it to AddDataToMC.
        /// </summary>
        private bool IsFirstMC;
        /// <summary>
        /// Number of SaveData calls within the current group; reset to 0 on a group change and
        /// passed on as Index + 1, so the first call of a group sends 1.
        /// </summary>
        private int Index;
        /// <summary>
        /// Copied from the header in CreateTableHeader and passed to clDataManager; -1 after reset.
        /// </summary>
        private int PeriodCount;
        /// <summary>
        /// Same source and lifetime as PeriodCount.
        /// </summary>
        private int PeriodType;

        /// <summary>
        /// Read from cSetting in ResetTableData; adds LegendTableSizeY rows to the data table
        /// offset and triggers AddStatusLegend.
        /// </summary>
        private bool ShowLegendTable;
        /// <summary>
        /// Read from cSetting in ResetTableData; controls whether the MC info table is drawn and
        /// counted in the data table offset.
        /// </summary>
        private bool ShowMCInfoTable;
        /// <summary>
        /// Read from cSetting in ResetTableData; when false, SaveData still tracks groups but
        /// writes no data.
        /// </summary>
        private bool ShowDataTable;

        /// <summary>
        /// Layout of the data table, read from cSetting on reset; DateTimeInRows and
        /// DateTimeInCollumns lead to different vertical offsets in SaveData.
        /// </summary>
        public enMCIDShowStyle currShowStyle;

        /// <summary>
        /// Column descriptors for the current group, one per element of the Data array that started
        /// it; rebuilt on each group change.
        /// </summary>
        private stMC[] newMC;
        
        /// <summary>
        /// Value returned by the latest MCInfoTable.UpdateTable call; SaveData resizes its rebuilt
        /// MC table to this count.
        /// </summary>
        private int LastMCCount;
        /// <summary>
        /// Buffer of journal lines filled by AddInformationColumns, one element per call;
        /// SaveJournalInformation replaces it with an empty array after writing.
        /// </summary>
        public object[] ValueColumns = new object[] { };
        #endregion

        /// <summary>
        /// Only builds styles in memory here; they enter the document when NewList calls
        /// FillStyles.
        /// </summary>
        public StdTableManager()
        {
            // All later document operations use this manager, bound to the path configured at
            // construction time.
            XMLManager = new XMLSSManager(cSetting.GetFilePath());
            InitializeStyles();
            currHeader = null;

        }

        #region функции из css
        /// <summary> Переписывает исходный XML файл (делает его хорошо читаемым) </summary>
        public void EditFile()
        {
            string[] NeedToEdit;
            string ValueNeedEdit;
            try
            {
                // The whole file is read into memory first because the StreamWriter below opens
                // with append set to false and truncates the file.
                NeedToEdit = File.ReadAllLines(cSetting.GetFilePath());
                // Save leaves the file read-only; the flag is cleared as Save does before writing.
                File.SetAttributes(cSetting.GetFilePath(), FileAttributes.Normal);
                StreamWriter NewFile = new StreamWriter(cSetting.GetFilePath(), false);
                foreach (string s in NeedToEdit)
                {
                    // Turns the double-escaped "&amp;#10;" back into the "&#10;" character
                    // reference, so the XML carries a line feed instead of literal text; any other
                    // line is copied unchanged.
                    if (s.IndexOf("&amp;#10;") != -1)
                    {
                        ValueNeedEdit = s.Replace("&amp;#10;", "&#10;");
                        NewFile.WriteLine(ValueNeedEdit);
                        continue;
                    }
                    NewFile.WriteLine(s);
                }
                // The writer is closed before the attribute change so the flag is set on the
                // finished file.
                NewFile.Close();
                NewFile.Dispose();
                FileInfo NewFileInfo = new FileInfo(cSetting.GetFilePath());
                // Leaves the file read-only again, in the same state Save leaves it.
                NewFileInfo.Attributes = FileAttributes.ReadOnly;
            }
            catch (Exception)
            {
                // Any failure while reading, writing or changing attributes is reported as one
                // file access error, and the original exception is dropped.
                throw new CustomException((int)enErrorsID.ERR_FILE_ACSESS_ERROR);
            }
        } 

        /// <summary>
        /// Normalises the event dates of one journal line to "dd.MM.yyyy HH:mm:ss" and appends the
        /// line to ValueColumns. A date that does not parse is reported as ERR_INTERNAL_LIBRARY_ERROR
        /// and the line is not appended.
        /// </summary>
        public void AddInformationColumns(StructLineJournal Value)
        {
            try
            {
                
                DateTime temp;
                // Accepts "d.m.yyyy h:m:s" with up to two digits for each day, month, hour, minute
                // and second part and exactly four year digits; for example a time part "7:4:9" is
                // rewritten as "07:04:09". Text that does not match keeps its original form.
                Regex regex = new Regex(@"(^[\d]?[\d]?[.][\d]?[\d]?[.][\d]{4}\s[\d]?[\d]?[:][\d]?[\d]?[:][\d]?[\d]?$)");
                Match m = regex.Match(Value.DateTimeEvent);
                if (m.Success)
                {
                    // Convert.ToDateTime parses with the current culture, so the order of day and
                    // month in the input follows that culture.
                    temp = Convert.ToDateTime(Value.DateTimeEvent);
                    Value.DateTimeEvent = temp.ToString("dd.MM.yyyy HH:mm:ss");
                }

                // When this flag is set, each of the six characters of DataEvent is taken by its
                // numeric character code, not by the digit it shows.
                if (Value.DataEvent_DatTim)
                {
                    string StrValue = null;
                    char[] CharArray = new char[] { '.', ':' };
                    // Only a six-character value is converted; any other length is kept as it is.
                    if (Value.DataEvent.Length == 6)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            // The first three codes are joined with dots; for codes 1, 2 and 3
                            // this builds "1.2.3." and TrimEnd then removes the trailing dot.
                            StrValue += Convert.ToInt32(Value.DataEvent[i]).ToString() + ".";
                        }
                        StrValue = StrValue.TrimEnd(CharArray);
                        StrValue += " ";
                        for (int i = 3; i < 6; i++)
                        {
                            // The last three codes are joined with colons the same way, giving
                            // text such as "1.2.3 4:5:6" before parsing.
                            StrValue += Convert.ToInt32(Value.DataEvent[i]).ToString() + ":";
                        }
                        StrValue = StrValue.TrimEnd(CharArray);
                        temp = Convert.ToDateTime(StrValue);
                        Value.DataEvent = temp.ToString("dd.MM.yyyy HH:mm:ss");
                    }
                }
                // The line is appended by copying into an array one element longer, so n calls
                // cost O(n squared) copying in total.
                object[] ValueColumn = ValueColumns;

                ValueColumns = new object[ValueColumn.Length + 1];

                Array.Copy(ValueColumn, ValueColumns, ValueColumn.Length);
                // The append comes last, so a line that fails conversion leaves ValueColumns
                // unchanged.
                ValueColumns[ValueColumn.Length] = Value;
            }
            catch (System.Exception)
            {
                // Parse and format failures, among any others, surface as this library error and
                // the original exception is dropped.
                throw new ATLibraryException(enErrorsID.ERR_INTERNAL_LIBRARY_ERROR);
            }
        }

        /// <summary>
        /// Draws a configuration sheet: the header table at cell 0,0 on the latest Config worksheet
        /// name, then the configuration table. Header is stored in currHeader, which the
        /// Information methods later read for the factory number.
        /// </summary>
        public void SaveConfig(ST_DEVICE_KEY Key, extHeader Header, ExportConfig.CfgData ConfigData,
                                    dlgtGetCaptionDesc GetCaptionDesc, dlgtGetValueDesc GetValueDesc,
                                    dlgtProcCallBack ProcCallBack)
        {
            string LastNodeName = XMLManager.GenLastWorkSheetName(Key, enNodeType.Config);

            CfgHeaderTable = new clConfigHeaderTable(XMLManager.GetXmlDocument(), ssStyles, LastNodeName, 0, 0, false);
            CfgTable = new clConfigTable(XMLManager.GetXmlDocument(), ssStyles, LastNodeName, GetCaptionDesc, GetValueDesc, ProcCallBack);
            CfgHeaderTable.Update(Header, atSessionList.GetLastSessionName(XMLManager.GetXmlDocument(), LastNodeName));
            currHeader = Header;

            // добавление таблицы конфигурации
            CfgTable.AddTable(ConfigData);
        }

        /// <summary>
        /// Needs currHeader to be set by SaveConfig or CreateTableHeader beforehand, because it
        /// copies currHeader.FactoryNumber. The ValueColumns parameter hides the field of the same
        /// name; the rows written are the ones passed in.
        /// </summary>
        public void SaveJournalInformation(ST_DEVICE_KEY Key, extHeader Header, object[] ValueColumns, int ColumsCount, int JournalCount)
        {
            string LastNodeName = XMLManager.GenLastWorkSheetName(Key, enNodeType.Information);

            // The last argument is true here, whereas SaveConfig passes false for the same header
            // table.
            CfgHeaderTable = new clConfigHeaderTable(XMLManager.GetXmlDocument(), ssStyles, LastNodeName, 0, 0, true);
            // Установка в текущий заголовок фабричного номера. Так как Info импортируется после настроек
            Header.FactoryNumber = currHeader.FactoryNumber;
            CfgHeaderTable.Update(Header, atSessionList.GetLastSessionName(XMLManager.GetXmlDocument(), LastNodeName));

            InfoTable InfTable = new InfoTable(XMLManager.GetXmlDocument(), ssStyles, LastNodeName);
            InfTable.AddInfoJournal(ValueColumns, ColumsCount, JournalCount);
            // Empties the buffer after writing so the next journal starts from zero lines; the
            // parameter array itself is not touched.
            this.ValueColumns = new object[] { };
        }

        /// <summary>
        /// Like SaveJournalInformation, it needs a non-null currHeader. It also overwrites
        /// Header.CfgName with the Information caption before drawing, and unlike the journal
        /// method it leaves ValueColumns as it is.
        /// </summary>
        public void SaveInformation(ST_DEVICE_KEY Key, extHeader Header, InfData InforamData, dlgtProcCallBack ProcCallBack)
        {
            string LastNodeName = XMLManager.GenLastWorkSheetName(Key, enNodeType.Information);

            Header.CfgName = cConst.GetCaptionText(enCaptions.Information);

            CfgHeaderTable = new clConfigHeaderTable(XMLManager.GetXmlDocument(), ssStyles, LastNodeName, 0, 0, true);
            // Установка в текущий заголовок фабричного номера. Так как Info импортируется после настроек
            Header.FactoryNumber = currHeader.FactoryNumber;
            CfgHeaderTable.Update(Header, atSessionList.GetLastSessionName(XMLManager.GetXmlDocument(), LastNodeName));

            InfoTable InfTable = new InfoTable(XMLManager.GetXmlDocument(), ssStyles, LastNodeName);
            InfTable.AddInfoTable(InforamData, ProcCallBack);

        }

        public void NewList(TableType type, enNodeType NodeType, ST_DEVICE_KEY DeviceKey)
        {
            // Styles are written into the document only when the last worksheet name equals the
            // Information caption followed by " 0"; on other sheets the styles already in the
            // document are reused.
            if (XMLManager.GenLastWorkSheetName() == (cConst.GetCaptionText(enCaptions.Information) + " " + 0))
                FillStyles();

            string WorkSheetName = XMLManager.GenNewWorksheetName();
            // AddWorksheet may return a different name than the one requested, so the returned
            // name is used for the session.
            WorkSheetName = XMLManager.AddWorksheet(WorkSheetName, cSetting.GetExportType(), DeviceKey, NodeType);
            XMLManager.AddNewSession(WorkSheetName);

            // Per-sheet state is cleared after the sheet exists, so later table calls start a new
            // layout with current settings.
            ResetTableData();
        }

        public void Save()
        {
            // After this, currHeader is null: CreateTableHeader and UpdateDataTableHeader keep the
            // incoming factory number, and the Information methods need a new SaveConfig or
            // CreateTableHeader first.
            XMLManager.SaveDoc();
            currHeader = null;
        }

        /// <summary> Проверка на то что конфиг не является готовым </summary>
        /// <returns>true - ХМЛ файл не является готовым, false - ХМЛ файл является готовым</returns>
        public bool OwerFlowFile()
        {
            // Passes the result of the manager's check straight through.
            return XMLManager.OwerFlowFile();
        }

        public void Close()
        {
            // Closes the document held by the manager; no state of this class is reset.
            XMLManager.CloseDoc();
        }
        #endregion

        /// <summary> Создание шапки таблицы данных </summary>
        public bool CreateTableHeader(ST_DEVICE_KEY Key, extHeader Header)
        {
            // A new header table is built on every call, placed at the Profile header position on
            // the latest DataMeas worksheet name for this key.
            HeaderTable = new clHeaderTable(XMLManager.GetXmlDocument(), ssStyles, XMLManager.GenLastWorkSheetName(Key, enNodeType.DataMeas), Profile.HeaderTableX, Profile.HeaderTableY);
            // A factory number already known from an earlier table replaces the one in the new
            // header.
            if (currHeader != null)
                Header.FactoryNumber = currHeader.FactoryNumber;
            HeaderTable.Update(Header);
            
            currHeader = Header;
            // The document is saved here only when neither the MC info table nor the data table
            // will follow for this sheet.
            if(!(cSetting.GetIsExportMCInfo() || cSetting.GetIsExportDataTable()))
                XMLManager.SaveDoc();//запоминает текущие данные о позиции

            // Period type and count are stored for the clDataManager that SaveData builds on its
            // first call.
            PeriodType = Header.__PeriodType;
            PeriodCount = Header.__PeriodCount;

            // The result is always false.
            return false;
        }

        /// <summary> Создание шапки таблицы Данных </summary>
        public void UpdateDataTableHeader(ST_DEVICE_KEY Key, extHeader Header)
        {
            // Reuses the existing header table; only when there is none is one created at 0,2 on
            // the Config worksheet name.
            if (HeaderTable == null)
                HeaderTable = new clHeaderTable(XMLManager.GetXmlDocument(), ssStyles, XMLManager.GenLastWorkSheetName(Key, enNodeType.Config), 0, 2);
            // Установка в текущий заголовок фабричного номера. Так как Info импортируется после настроек
            if (currHeader != null)
                Header.FactoryNumber = currHeader.FactoryNumber;
            // Only the header contents are updated; period values and currHeader stay unchanged,
            // unlike CreateTableHeader.
            HeaderTable.Update(Header);
        }

        /// <summary> Создание таблицы с информацией о СИ (строка имя канала ... номер СИ) </summary>
        public void CreateMCInfoTable(ST_DEVICE_KEY Key, extMCInfo[] MCInfo)
        {
            // The MC info table is built once per sheet, because ResetTableData sets MCInfoTable
            // to null; later calls update the same table.
            if (ShowMCInfoTable)
            {
                if (MCInfoTable == null)
                    MCInfoTable = new clMCInfoTable(XMLManager.GetXmlDocument(), ssStyles, XMLManager.GenLastWorkSheetName(Key, enNodeType.DataMeas), Profile.MCInfoTableX, Profile.MCInfoTableY);

                LastMCCount = MCInfoTable.UpdateTable(MCInfo);
            }

            // MC descriptions are collected whether or not the table is shown, because SaveData
            // needs them for column names. For example, 3 stored entries plus 2 new ones give a
            // 5-element array in call order.
            if (currMCInfo != null)
            {
                extMCInfo[] tmpLastCurrMC = currMCInfo;
                currMCInfo = new extMCInfo[tmpLastCurrMC.Length + MCInfo.Length];
                Array.Copy(tmpLastCurrMC, currMCInfo, tmpLastCurrMC.Length);
                for (int i = 0; i < MCInfo.Length; i++)
                    currMCInfo[tmpLastCurrMC.Length + i] = MCInfo[i];
            }
            else
            {
                currMCInfo = new extMCInfo[MCInfo.Length];
                Array.Copy(MCInfo, currMCInfo, MCInfo.Length);
            }
        }

        /// <summary>
        /// Last header written by SaveConfig or CreateTableHeader; set to null by the constructor
        /// and by Save. The other methods read only its FactoryNumber.
        /// </summary>
        public extHeader currHeader;

        /// <summary> Добавление данных в файл отчета </summary>
        /// <param name="Data">Массив данных</param>
        public void SaveData(ST_DEVICE_KEY Key,  REQ_DATA[] Data, extHeader Header)
        {

            // The data manager is built on the first call after NewList, and its starting row is
            // computed from the tables drawn above it.
            if (DataManager == null)
            {
                // Worked offset: with 3 MC entries, MC info shown, no legend and DateTimeInRows,
                // Step becomes 5 + 3 + 1 = 9 and the table starts at row 10. With
                // DateTimeInCollumns it becomes 9 + 1 - 1 = 9, giving the same row 10.
                int Step = 5;
                if (ShowMCInfoTable)
                {
                    Step += currMCInfo.Length + 1;
                    // The MC info table is rebuilt through the constructor that takes no styles
                    // and resized to the count last returned by UpdateTable.
                    MCInfoTable = new clMCInfoTable(XMLManager.GetXmlDocument(), XMLManager.GenLastWorkSheetName(Key, enNodeType.DataMeas), Profile.MCInfoTableX, Profile.MCInfoTableY);
                    MCInfoTable.ResizeMCTable(LastMCCount);
                }
                if (ShowLegendTable)
                    Step += Profile.LegendTableSizeY;
                if ((currShowStyle == enMCIDShowStyle.DateTimeInCollumns) && ShowMCInfoTable)
                {
                    Step += 1;
                }

                if (currShowStyle == enMCIDShowStyle.DateTimeInRows)
                    DataManager = new clDataManager(XMLManager.GetXmlDocument(), ssStyles, XMLManager.GenLastWorkSheetName(Key, enNodeType.DataMeas), Profile.DataTableX, Step + 1, PeriodType, PeriodCount, 4);
                else
                {
                    Step-=1;
                    DataManager = new clDataManager(XMLManager.GetXmlDocument(), ssStyles, XMLManager.GenLastWorkSheetName(Key, enNodeType.DataMeas), Profile.DataTableX, Step + 1, PeriodType, PeriodCount, 4);
                }
                if (ShowLegendTable)
                {
                    DataManager.AddStatusLegend();
                }
            }

            // Only the first element of Data decides whether a new MC and tariff group starts; the
            // other elements are assumed to belong to the same call.
            if ((Data[0].TariffID != currTariffID) || (Data[0].MCID != currMC))
            {

                // IsFirstMC stays true for the first group after reset and is cleared only when an
                // earlier group exists.
                if ((currMC != -1) && (currTariffID != -1))
                {
                    IsFirstMC = false;
                }
                Index = 0;

                currTariffID = Data[0].TariffID;
                currMC = Data[0].MCID;

                int j = 0;
                newMC = new stMC[Data.Length];

                // Each Data element is matched to the first currMCInfo entry with the same MCID
                // that also has a tariff with the same ID. An element with no match keeps the
                // values set by the stMC constructor.
                for (int i = 0; i < Data.Length; i++)
                {
                    newMC[i] = new stMC(Data[i].MCID, Data[i].TariffID);

                    j = 0;
                    for (; j < currMCInfo.Length; j++)
                    {
                        if (currMCInfo[j].MCID == Data[i].MCID)
                        {
                            for (int k = 0; k < currMCInfo[j].Tariffs.Length; k++)
                            {
                                if (currMCInfo[j].Tariffs[k].ID == Data[i].TariffID)
                                {
                                    newMC[i].TariffID = Data[i].TariffID;
                                    newMC[i].MCID = Data[i].MCID;
                                    // For MC name "A" with tariffs "T1" and "T2", the column for
                                    // T1 is named "A(T1)"; with a single tariff it is just "A".
                                    if (currMCInfo[j].Tariffs.Length == 1)
                                        newMC[i].Name = currMCInfo[j].MCIDName;
                                    else
                                        newMC[i].Name = currMCInfo[j].MCIDName + "(" + currMCInfo[j].Tariffs[k].Desc + ")";

                                    // MeasString is the longer of the name and the Profile width
                                    // string, which is the extended width string for instant
                                    // values. A name shorter than the template gets the template;
                                    // otherwise the name itself is used.
                                    if (Header.__ValueType == (int)VT.VT_INSTANT)
                                        if (newMC[i].Name.Length < Profile.DataColumWidthExtend.Length)
                                            newMC[i].MeasString = Profile.DataColumWidthExtend;
                                        else
                                            newMC[i].MeasString = newMC[i].Name;
                                    else
                                        if (newMC[i].Name.Length < Profile.DataColumWidth.Length)
                                        newMC[i].MeasString = Profile.DataColumWidth;
                                    else
                                        newMC[i].MeasString = newMC[i].Name;
                                    // Setting j to the end ends the outer loop as well, so only
                                    // the first matching MC entry is used.
                                    j = currMCInfo.Length;
                                    break;

                                }
                            }
                        }
                    }
                }

                if (ShowDataTable)
                {
                    // Only the first descriptor gets empty-string defaults; other unmatched
                    // descriptors keep null Name and MeasString.
                    if (newMC[0].MeasString == null)
                        newMC[0].MeasString = "";
                    if (newMC[0].Name == null)
                        newMC[0].Name = "";
                    // Column headings for the new group are added before its first data row.
                    DataManager.AddMC(newMC, currShowStyle, Header);
                    if (Index != 0)
                        IsFirstMC = false;
                }
            }

            if (ShowDataTable)
            {
                if (newMC[0].MeasString == null)
                    newMC[0].MeasString = "";
                if (newMC[0].Name == null)
                    newMC[0].Name = "";
                // Every call adds one batch of rows; the position passed is 1-based within the
                // group.
                DataManager.AddDataToMC(newMC, Data, Index + 1, IsFirstMC, currShowStyle, Header);
                Index++;
            }
        }

        private bool InitInstance()
        {
            return false;
        }

        /// <summary>
        /// Sets MergeAcross on the child node at position Column of every row that matches the
        /// worksheet, table type and session, and also the group when GroupID is not -1. The value
        /// is the widest text measured among those cells. Column is an index into the row's child
        /// nodes, not a spreadsheet column number.
        /// </summary>
        public static void ResizeColumn(XmlDocument XMLDoc, string WorkSheetName, int Session, enTableType TableType, int GroupID, int Column, bool IsBold)
        {
            XmlNamespaceManager NSmgr = new XmlNamespaceManager(XMLDoc.NameTable);
            NSmgr.AddNamespace("", "urn:schemas-microsoft-com:office:spreadsheet");
            NSmgr.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");
            int Max = 0;
            int Len = 0;
            string XPathExpression;
            // XPathLiteral quotes the worksheet name; TableType, Session and GroupID are placed
            // into the expression as plain text.
            if (GroupID == -1)
                XPathExpression = String.Format("ss:Workbook//ss:Worksheet[@ss:Name={0}" +
                                "]//ss:Table//ss:Row[@ss:TableType='" + TableType.ToString() +
                                "'] [@ss:Session='" + Session + "']", XMLDef.XPathLiteral(WorkSheetName));
            else
                XPathExpression = String.Format("ss:Workbook//ss:Worksheet[@ss:Name={0}" +
                                "]//ss:Table//ss:Row[@ss:TableType='" + TableType.ToString() +
                                "'] [@ss:Session='" + Session + "'][@ss:GroupID='" + GroupID + "']", XMLDef.XPathLiteral(WorkSheetName));
            // When no rows match, both loops are skipped and the document is left unchanged.
            XmlNodeList NodeList = XMLDoc.SelectNodes(XPathExpression, NSmgr);
            for (int i = 0; i < NodeList.Count; i++)
            {
                XmlNode tmp = null;
                tmp = NodeList[i].ChildNodes[Column];
                if (tmp != null)
                {
                    // Text containing "&#10" is split on '&'. Each piece counts as (length - 6) /
                    // 2; for example, a 12-character piece gives 3.
                    if (tmp.InnerText.IndexOf("&#10") != -1)
                    {
                        String[] SubString = tmp.InnerText.Split(new char[] { '&' });
                        foreach (string s in SubString)
                        {
                            Len = (s.Length - 6) / 2;
                            if (Len > Max)
                                Max = Len;
                        }
                    }
                    else
                    {
                        // Other text is measured by ServiceCell.GetColumnCountMerge, and IsBold is
                        // passed on to it.
                        Len = ServiceCell.GetColumnCountMerge(tmp.InnerText, 10, IsBold);
                        if (Len > Max)
                            Max = Len;
                    }
                }
            }

            // The measuring pass skips rows that have no child at Column, but this pass throws
            // ATFormatException for such a row, so a short row fails only here.
            for (int i = 0; i < NodeList.Count; i++)
            {
                XmlNode Value = null;
                XmlNode Cell = null;
                Cell = NodeList[i].ChildNodes[Column];
                if (Cell == null)
                {
                    throw new ATFormatException();
                }
                // An existing MergeAcross is overwritten; otherwise a new attribute in the
                // spreadsheet namespace is appended.
                Value = Cell.Attributes.GetNamedItem("MergeAcross", "urn:schemas-microsoft-com:office:spreadsheet");
                if (Value == null)
                {
                    XmlAttribute Attr;
                    Attr = XMLDoc.CreateAttribute("MergeAcross", "urn:schemas-microsoft-com:office:spreadsheet");
                    Attr.Value = Max.ToString();
                    Cell.Attributes.Append(Attr);
                }
                else
                    Value.Value = Max.ToString();
            }

        }

        /// <summary>
        /// Same row selection as the other overload, but it writes the given MaxLength into
        /// MergeAcross without measuring any text.
        /// </summary>
        public static void ResizeColumn(XmlDocument XMLDoc, string WorkSheetName, int Session, enTableType TableType, int GroupID, int Column, int MaxLength)
        {
            XmlNamespaceManager NSmgr = new XmlNamespaceManager(XMLDoc.NameTable);
            NSmgr.AddNamespace("", "urn:schemas-microsoft-com:office:spreadsheet");
            NSmgr.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");
            string XPathExpression;
            if (GroupID == -1)
                XPathExpression = String.Format("ss:Workbook//ss:Worksheet[@ss:Name={0}" +
                                "]//ss:Table//ss:Row[@ss:TableType='" + TableType.ToString() +
                                "'] [@ss:Session='" + Session + "']", XMLDef.XPathLiteral(WorkSheetName));
            else
                XPathExpression = String.Format("ss:Workbook//ss:Worksheet[@ss:Name={0}" +
                                "]//ss:Table//ss:Row[@ss:TableType='" + TableType.ToString() +
                                "'] [@ss:Session='" + Session + "'][@ss:GroupID='" + GroupID + "']", XMLDef.XPathLiteral(WorkSheetName));
            XmlNodeList NodeList = XMLDoc.SelectNodes(XPathExpression, NSmgr);
            for (int i = 0; i < NodeList.Count; i++)
            {
                XmlNode Value = null;
                XmlNode Cell = null;
                Cell = NodeList[i].ChildNodes[Column];
                if (Cell == null)
                {
                    throw new ATFormatException();
                }
                Value = Cell.Attributes.GetNamedItem("MergeAcross", "urn:schemas-microsoft-com:office:spreadsheet");
                if (Value == null)
                {
                    XmlAttribute Attr;
                    Attr = XMLDoc.CreateAttribute("MergeAcross", "urn:schemas-microsoft-com:office:spreadsheet");
                    Attr.Value = MaxLength.ToString();
                    Cell.Attributes.Append(Attr);
                }
                else
                    Value.Value = MaxLength.ToString();
            }
        }

        #region Private functions
        /// <summary> Функция добавления стилей в XMLSSM (в Doc) </summary>
        private void FillStyles()
        {
            // An empty style table is reported as an internal error. Entries are added in array
            // order, position 0 first.
            if (ssStyles.Length == 0)
                throw new ATLibraryException(enErrorsID.ERR_INTERNAL_LIBRARY_ERROR);
            for (int i = 0; i < ssStyles.Length; i++)
                XMLManager.AddStyle(ssStyles[i]);
        }

        /// <summary> Добавление сплошной рамки к стилю </summary>
        private static void AddBorder(ssStyle Style, ssPosition Position, double Weight)
        {
            // The border style is always continuous; a weight of 0 is used for the left edges of
            // the data state styles below.
            ssBorder Border = new ssBorder(Position);
            Border.LineStyle = ssLineStyle.Continuous;
            Border.Weight = Weight;
            Style.Borders.AddBorder(Border);
        }

        /// <summary> Установка сплошной заливки стиля </summary>
        private static void SetInterior(ssStyle Style, string Color)
        {
            ssInterior Interior = new ssInterior();
            Interior.Color = Color;
            Interior.Pattern = ssPattern.Solid;
            Style.Interior = Interior;
        }

        /// <summary> Установка горизонтального выравнивания стиля </summary>
        private static void SetHorizontal(ssStyle Style, ssHorizontal Horizontal)
        {
            // A new Alignment object replaces any earlier one on the style, so vertical or wrap
            // settings made before this call are lost.
            ssAlignment Alignment = new ssAlignment();
            Alignment.Horizontal = Horizontal;
            Style.Alignment = Alignment;
        }

        /// <summary> Создание стиля со шрифтом Tahoma 8 и сплошными рамками с заданных сторон </summary>
        private static ssStyle CreateTahomaStyle(SL Name, Color FontColor, bool IsBold, params ssPosition[] Borders)
        {
            // The enum name serves as both style ID and style name, which is how other code refers
            // to the style, for example through ssStyles[1].ID.
            ssStyle Style = new ssStyle(Name.ToString(), Name.ToString());
            Style.Borders = new ssBorders();
            foreach (ssPosition Position in Borders)
                AddBorder(Style, Position, 1d);
            Style.Font = new ssFont();
            Style.Font.FontName = "Tahoma";
            Style.Font.Size = 8;
            Style.Font.Bold = IsBold;
            Style.Font.Color = FontColor;
            return Style;
        }

        /// <summary> Функция инициализации стилей </summary>
        private void InitializeStyles()
        {
            Color BaseColor = Color.Black;
            
            // массив стилей 
            ssStyles = new ssStyle[(int)SL.Styles_N];

            //0
            ssStyles[0] = new ssStyle("Default", "Normal");
            // The Default style is the only one using Calibri; it has an empty border set and
            // bottom vertical alignment.
            ssAlignment DefaultAlignment = new ssAlignment();
            DefaultAlignment.Vertical = ssVertical.Bottom;
            ssStyles[0].Alignment = DefaultAlignment;
            ssStyles[0].Borders = new ssBorders();
            ssStyles[0].Font = new ssFont();
            ssStyles[0].Font.FontName = "Calibri";
            ssStyles[0].Font.Size = 8;
            ssStyles[0].Font.Color = BaseColor;

            //1
            ssStyles[1] = CreateTahomaStyle(SL.DataType, BaseColor, true, ssPosition.Bottom, ssPosition.Left, ssPosition.Top, ssPosition.Right);

            //2
            ssStyles[2] = CreateTahomaStyle(SL.HeaderTable_TopLeft, BaseColor, true, ssPosition.Left, ssPosition.Top);

            //3
            ssStyles[3] = CreateTahomaStyle(SL.HeaderTable_TopRigth, BaseColor, false, ssPosition.Left, ssPosition.Right, ssPosition.Top);
            SetHorizontal(ssStyles[3], ssHorizontal.Center);

            //4
            ssStyles[4] = CreateTahomaStyle(SL.HeaderTable_MiddleLeft, BaseColor, true, ssPosition.Left, ssPosition.Top);

            //5
            ssStyles[5] = CreateTahomaStyle(SL.HeaderTable_MiddleRight, BaseColor, false, ssPosition.Left, ssPosition.Top, ssPosition.Right);
            SetHorizontal(ssStyles[5], ssHorizontal.Center);

            //6
            ssStyles[6] = CreateTahomaStyle(SL.HeaderTable_BottomLeft, BaseColor, true, ssPosition.Bottom, ssPosition.Left, ssPosition.Top);

            //7
            ssStyles[7] = CreateTahomaStyle(SL.HeaderTable_BottomRight, BaseColor, false, ssPosition.Bottom, ssPosition.Left, ssPosition.Top, ssPosition.Right);
            SetHorizontal(ssStyles[7], ssHorizontal.Center);

            //8
            ssStyles[8] = CreateTahomaStyle(SL.HeaderTable_Space, BaseColor, false, ssPosition.Left, ssPosition.Right);

            //9
            ssStyles[9] = CreateTahomaStyle(SL.MCInfoTable_Header, BaseColor, true, ssPosition.Bottom, ssPosition.Left, ssPosition.Top, ssPosition.Right);
            SetHorizontal(ssStyles[9], ssHorizontal.Left);

            //10
            ssStyles[10] = CreateTahomaStyle(SL.MCInfoTable_Header_Single_Left, BaseColor, false, ssPosition.Bottom, ssPosition.Left, ssPosition.Top, ssPosition.Right);
            SetHorizontal(ssStyles[10], ssHorizontal.Left);

            //11
            ssStyles[11] = CreateTahomaStyle(SL.MCInfoTable_Header_Single_Center, BaseColor, false, ssPosition.Bottom, ssPosition.Left, ssPosition.Top, ssPosition.Right);
            SetHorizontal(ssStyles[11], ssHorizontal.Left);

            //12
            ssStyles[12] = CreateTahomaStyle(SL.MCInfoTable_Header_Single_Right, BaseColor, false, ssPosition.Bottom, ssPosition.Left, ssPosition.Top, ssPosition.Right);
            SetHorizontal(ssStyles[12], ssHorizontal.Left);

            //13
            ssStyles[13] = CreateTahomaStyle(SL.MCInfoTable_Data_Up_Left, BaseColor, true, ssPosition.Bottom, ssPosition.Left);
            SetHorizontal(ssStyles[13], ssHorizontal.Left);

            //14
            ssStyles[14] = CreateTahomaStyle(SL.MCInfoTable_Data_Up_Center, BaseColor, false, ssPosition.Bottom, ssPosition.Left);
            SetHorizontal(ssStyles[14], ssHorizontal.Left);

            //15
            ssStyles[15] = CreateTahomaStyle(SL.MCInfoTable_Data_Up_Right, BaseColor, false, ssPosition.Bottom, ssPosition.Left, ssPosition.Right);
            SetHorizontal(ssStyles[15], ssHorizontal.Left);

            //16
            ssStyles[16] = CreateTahomaStyle(SL.MCInfoTable_Data_Center_Left, BaseColor, true, ssPosition.Bottom, ssPosition.Left);
            SetHorizontal(ssStyles[16], ssHorizontal.Left);

            //17
            ssStyles[17] = CreateTahomaStyle(SL.MCInfoTable_Data_Center_Center, BaseColor, false, ssPosition.Bottom, ssPosition.Left);
            SetHorizontal(ssStyles[17], ssHorizontal.Left);

            //18
            ssStyles[18] = CreateTahomaStyle(SL.MCInfoTable_Data_Center_Right, BaseColor, false, ssPosition.Bottom, ssPosition.Left, ssPosition.Right);
            SetHorizontal(ssStyles[18], ssHorizontal.Left);

            //19
            ssStyles[19] = CreateTahomaStyle(SL.MCInfoTable_Data_Bottom_Left, BaseColor, true, ssPosition.Bottom, ssPosition.Left);
            SetHorizontal(ssStyles[19], ssHorizontal.Left);

            //20
            ssStyles[20] = CreateTahomaStyle(SL.MCInfoTable_Data_Bottom_Center, BaseColor, false, ssPosition.Bottom, ssPosition.Left);
            SetHorizontal(ssStyles[20], ssHorizontal.Left);

            //21
            ssStyles[21] = CreateTahomaStyle(SL.MCInfoTable_Data_Bottom_Right, BaseColor, false, ssPosition.Bottom, ssPosition.Left, ssPosition.Right);
            SetHorizontal(ssStyles[21], ssHorizontal.Left);

            //22
            ssStyles[22] = CreateTahomaStyle(SL.TableLegend_State_0, BaseColor, false, ssPosition.Top, ssPosition.Bottom, ssPosition.Left, ssPosition.Right);
            // The legend state fills at positions 22 to 28 use the same colors, in the same order,
            // as the data state fills at positions 34 and 36 to 41. Changing one color without its
            // pair makes the legend differ from the data cells.
            SetInterior(ssStyles[22], "#B0E9AB");
            SetHorizontal(ssStyles[22], ssHorizontal.Center);

            //23
            ssStyles[23] = CreateTahomaStyle(SL.TableLegend_State_1, BaseColor, false, ssPosition.Top, ssPosition.Bottom, ssPosition.Left, ssPosition.Right);
            SetInterior(ssStyles[23], "#ACCDEA");
            SetHorizontal(ssStyles[23], ssHorizontal.Center);

            //24
            ssStyles[24] = CreateTahomaStyle(SL.TableLegend_State_2, BaseColor, false, ssPosition.Top, ssPosition.Bottom, ssPosition.Left, ssPosition.Right);
            SetInterior(ssStyles[24], "#FF7878");
            SetHorizontal(ssStyles[24], ssHorizontal.Center);

            //25
            ssStyles[25] = CreateTahomaStyle(SL.TableLegend_State_3, BaseColor, false, ssPosition.Top, ssPosition.Bottom, ssPosition.Left, ssPosition.Right);
            SetInterior(ssStyles[25], "#FFB591");
            SetHorizontal(ssStyles[25], ssHorizontal.Center);

            //26
            ssStyles[26] = CreateTahomaStyle(SL.TableLegend_State_4, BaseColor, false, ssPosition.Top, ssPosition.Bottom, ssPosition.Left, ssPosition.Right);
            SetInterior(ssStyles[26], "#FFFF8C");
            SetHorizontal(ssStyles[26], ssHorizontal.Center);

            //27
            ssStyles[27] = CreateTahomaStyle(SL.TableLegend_State_5, BaseColor, false, ssPosition.Top, ssPosition.Bottom, ssPosition.Left, ssPosition.Right);
            SetInterior(ssStyles[27], "#CEA8E6");
            SetHorizontal(ssStyles[27], ssHorizontal.Center);

            //28
            ssStyles[28] = CreateTahomaStyle(SL.TableLegend_State_6, BaseColor, false, ssPosition.Top, ssPosition.Bottom, ssPosition.Left, ssPosition.Right);
            SetInterior(ssStyles[28], "#AFAFAF");
            SetHorizontal(ssStyles[28], ssHorizontal.Center);

            //29
            ssStyles[29] = CreateTahomaStyle(SL.TableLegend_Value, BaseColor, false, ssPosition.Top, ssPosition.Right, ssPosition.Bottom, ssPosition.Left);
            SetHorizontal(ssStyles[29], ssHorizontal.Center);

            //30
            ssStyles[30] = CreateTahomaStyle(SL.DataTable_DataTime_HEADER, BaseColor, true, ssPosition.Top, ssPosition.Right, ssPosition.Bottom, ssPosition.Left);
            SetHorizontal(ssStyles[30], ssHorizontal.Center);

            //31
            ssStyles[31] = CreateTahomaStyle(SL.DataTable_DataTime_Value, BaseColor, false, ssPosition.Bottom, ssPosition.Top, ssPosition.Left, ssPosition.Right);
            SetHorizontal(ssStyles[31], ssHorizontal.Left);

            //32
            ssStyles[32] = CreateTahomaStyle(SL.DataTable_State_White, BaseColor, false, ssPosition.Bottom);
            // The left border here has weight 0, while CreateTahomaStyle gives weight 1 to the
            // bottom border.
            AddBorder(ssStyles[32], ssPosition.Left, 0d);
            SetInterior(ssStyles[32], "#FFFFFF");

            //33
            ssStyles[33] = CreateTahomaStyle(SL.DataTable_State_White_5, BaseColor, false, ssPosition.Bottom);
            AddBorder(ssStyles[33], ssPosition.Left, 0d);
            AddBorder(ssStyles[33], ssPosition.Right, 1d);
            SetInterior(ssStyles[33], "#FFFFFF");

            //34
            ssStyles[34] = CreateTahomaStyle(SL.DataTable_State_0, BaseColor, false, ssPosition.Bottom, ssPosition.Left);
            SetInterior(ssStyles[34], "#B0E9AB");

            //35
            ssStyles[35] = CreateTahomaStyle(SL.DataTable_State_White_0, BaseColor, false, ssPosition.Bottom, ssPosition.Left);
            SetInterior(ssStyles[35], "#FFFFFF");

            //36
            ssStyles[36] = CreateTahomaStyle(SL.DataTable_State_1, BaseColor, false, ssPosition.Bottom);
            AddBorder(ssStyles[36], ssPosition.Left, 0d);
            SetInterior(ssStyles[36], "#ACCDEA");

            //37
            ssStyles[37] = CreateTahomaStyle(SL.DataTable_State_2, BaseColor, false, ssPosition.Bottom);
            AddBorder(ssStyles[37], ssPosition.Left, 0d);
            SetInterior(ssStyles[37], "#FF7878");

            //38
            ssStyles[38] = CreateTahomaStyle(SL.DataTable_State_3, BaseColor, false, ssPosition.Bottom);
            AddBorder(ssStyles[38], ssPosition.Left, 0d);
            SetInterior(ssStyles[38], "#FFB591");

            //39
            ssStyles[39] = CreateTahomaStyle(SL.DataTable_State_4, BaseColor, false, ssPosition.Bottom);
            AddBorder(ssStyles[39], ssPosition.Left, 0d);
            SetInterior(ssStyles[39], "#FFFF8C");

            //40
            ssStyles[40] = CreateTahomaStyle(SL.DataTable_State_5, BaseColor, false, ssPosition.Bottom);
            AddBorder(ssStyles[40], ssPosition.Left, 0d);
            SetInterior(ssStyles[40], "#CEA8E6");

            //41
            ssStyles[41] = CreateTahomaStyle(SL.DataTable_State_6, BaseColor, false, ssPosition.Bottom);
            AddBorder(ssStyles[41], ssPosition.Left, 0d);
            AddBorder(ssStyles[41], ssPosition.Right, 1d);
            SetInterior(ssStyles[41], "#AFAFAF");

            //42
            ssStyles[42] = CreateTahomaStyle(SL.DataTable_Value, BaseColor, false, ssPosition.Bottom);
            SetHorizontal(ssStyles[42], ssHorizontal.Right);

            //43
            ssStyles[43] = CreateTahomaStyle(SL.DataTable_State_Empty, BaseColor, false, ssPosition.Left, ssPosition.Bottom, ssPosition.Right);
            SetHorizontal(ssStyles[43], ssHorizontal.Left);

            //44
            ssStyles[44] = CreateTahomaStyle(SL.DataTable_MC_Name, BaseColor, true, ssPosition.Top, ssPosition.Right, ssPosition.Bottom, ssPosition.Left);
            SetHorizontal(ssStyles[44], ssHorizontal.Left);
            
            //45
            ssStyles[45] = CreateTahomaStyle(SL.Cgf_Header_Table_Left, BaseColor, true, ssPosition.Left, ssPosition.Top, ssPosition.Right, ssPosition.Bottom);

            //46
            ssStyles[46] = CreateTahomaStyle(SL.Cgf_Header_Table_Center, BaseColor, true, ssPosition.Top, ssPosition.Bottom, ssPosition.Right);

            //47
            ssStyles[47] = CreateTahomaStyle(SL.Cgf_Header_Table_Right, BaseColor, true, ssPosition.Top, ssPosition.Bottom, ssPosition.Right, ssPosition.Left);

            //48
            ssStyles[48] = CreateTahomaStyle(SL.Cgf_Name_Table_Left, BaseColor, true, ssPosition.Bottom);

            //49
            ssStyles[49] = CreateTahomaStyle(SL.Cgf_Name_Table_Center, BaseColor, true, ssPosition.Bottom);

            //50
            ssStyles[50] = CreateTahomaStyle(SL.Cgf_Name_Table_Rigth, BaseColor, true, ssPosition.Bottom);

            //51
            ssStyles[51] = CreateTahomaStyle(SL.Cfg_Table_Left, BaseColor, false, ssPosition.Bottom, ssPosition.Right, ssPosition.Left);

            //52
            ssStyles[52] = CreateTahomaStyle(SL.Cfg_Table_Right, BaseColor, false, ssPosition.Bottom, ssPosition.Right);
            SetHorizontal(ssStyles[52], ssHorizontal.Left);

            //53
            ssStyles[53] = CreateTahomaStyle(SL.Cfg_Table_Left_Top, BaseColor, false, ssPosition.Right, ssPosition.Left);

            //54
            ssStyles[54] = CreateTahomaStyle(SL.Cfg_Table_Left_Middle, BaseColor, false, ssPosition.Right, ssPosition.Left);

            //55
            ssStyles[55] = CreateTahomaStyle(SL.Cfg_Table_Left_Bottom, BaseColor, false, ssPosition.Bottom, ssPosition.Right, ssPosition.Left);

            //56
            ssStyles[56] = CreateTahomaStyle(SL.Cfg_Table_Right_Top, BaseColor, false, ssPosition.Top, ssPosition.Right, ssPosition.Right);
            SetHorizontal(ssStyles[56], ssHorizontal.Left);

            //57
            ssStyles[57] = CreateTahomaStyle(SL.Cfg_Table_Right_Middle, BaseColor, false, ssPosition.Right);
            SetHorizontal(ssStyles[57], ssHorizontal.Left);

            //58
            ssStyles[58] = CreateTahomaStyle(SL.Cfg_Table_Right_Bottom, BaseColor, false, ssPosition.Right, ssPosition.Bottom);
            SetHorizontal(ssStyles[58], ssHorizontal.Left);

            //59
            ssStyles[59] = CreateTahomaStyle(SL.Cgf_GroupName, BaseColor, true);

            //60
            ssStyles[60] = CreateTahomaStyle(SL.Inf_Table_Right_Top, BaseColor, false, ssPosition.Bottom, ssPosition.Left, ssPosition.Top, ssPosition.Right);

            //61
            ssStyles[61] = CreateTahomaStyle(SL.Inf_Table_Left_Top, BaseColor, false, ssPosition.Bottom, ssPosition.Left, ssPosition.Top, ssPosition.Right);
            // The wrap alignment is assigned directly, not through SetHorizontal, so style 61
            // keeps top vertical alignment and no horizontal setting.
            ssAlignment WrapAlignment = new ssAlignment();
            WrapAlignment.WrapText = ssWrapText._true;
            WrapAlignment.Vertical = ssVertical.Top;
            ssStyles[61].Alignment = WrapAlignment;

            //62
            ssStyles[62] = CreateTahomaStyle(SL.Inf_Table_Right_Midle, BaseColor, false, ssPosition.Bottom, ssPosition.Left, ssPosition.Top, ssPosition.Right);

            //63
            ssStyles[63] = CreateTahomaStyle(SL.Inf_Table_Left_Midle, BaseColor, false, ssPosition.Bottom, ssPosition.Left, ssPosition.Top, ssPosition.Right);

            //64
            ssStyles[64] = CreateTahomaStyle(SL.Inf_Table_Right_Bottom, BaseColor, false, ssPosition.Bottom, ssPosition.Left, ssPosition.Top, ssPosition.Right);

            //65
            ssStyles[65] = CreateTahomaStyle(SL.Inf_Table_Left_Bottom, BaseColor, false, ssPosition.Bottom, ssPosition.Left, ssPosition.Top, ssPosition.Right);

            //66
            ssStyles[66] = new ssStyle(SL.DeliverExports.ToString(), SL.DeliverExports.ToString());
            // Style 66 is built without CreateTahomaStyle, so it has no font and carries only a
            // dashed top border.
            ssStyles[66].Borders = new ssBorders();
            ssBorder DashBorder = new ssBorder(ssPosition.Top);
            DashBorder.LineStyle = ssLineStyle.Dash;
            DashBorder.Weight = 1d;
            ssStyles[66].Borders.AddBorder(DashBorder);
        }

        /// <summary> Функция сброса структуры данных, инициализирует структуру в ноль </summary>
        private void ResetTableData()
        {
            // Called by NewList so that each worksheet begins with no groups, no data manager, no
            // MC information and a first-MC flag of true.
            currMC = -1;
            currTariffID = -1;
            DataManager = null;
            currMCInfo = null;
            IsFirstMC = true;
            Index = 0;
            newMC = null;
            PeriodCount = -1;
            PeriodType = -1;
            MCInfoTable = null;
            // The display flags and the layout are read from cSetting again for every new sheet,
            // so changed settings take effect at the next NewList.
            currShowStyle = cSetting.GetShowStyleDataTable();
            ShowDataTable = cSetting.GetIsExportDataTable();
            ShowLegendTable = cSetting.GetIsLegendTable();
            ShowMCInfoTable = cSetting.GetIsExportMCInfo();
            LastMCCount = 0;
        }

        /// <summary>
        /// Builds a row named after the list, with one cell that holds the header's data type name
        /// in style 1.
        /// </summary>
        private extRow SetDataTypeRow(string ListName, extHeader Header)
        {
            extRow DataTypeRow = new extRow(ListName);

            extStdTextCell DataTypeCell = new extStdTextCell();
            DataTypeCell.Text = Header.DataTypeName;
            DataTypeCell.StyleID = ssStyles[1].ID;
            DataTypeRow.AddCell(DataTypeCell);

            return DataTypeRow;
        }
        #endregion

    }
}
