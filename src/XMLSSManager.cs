using System;
using System.Xml;
using System.Xml.Schema;

namespace ralnelin
{
	/// <summary>
	/// Менеджер, создающий xml-документ в XMLSS-формате
	/// </summary>
	public class XMLSSManager
	{
		/// <summary>
		/// At most 200 worksheets are allowed per workbook, though no method in this class checks
		/// the count.
		/// </summary>
		private const int MAXWorksheet = 200;
		private XmlDocument XMLDoc;
		private string	currFilePath;
        private System.IO.FileStream filestream;
        private const long MAX_FileSize = 500000;

        /// <summary>
        /// Ищет в открытом xml-документе заданый Worksheet и возвращает найденый элемент
        /// </summary>
        /// <param name="WorkSheetName"> Имя (атрибут Name) Worksheet'а, который необходимо найти
        /// </param>
        /// <returns>Возвращает найденный xmlNode(Worksheet) .</returns>
        public XmlNode GetWorksheet(string WorkSheetName) {
            // A missing sheet yields null rather than an error.
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(XMLDoc.NameTable);
            // The default and "ss" prefixes both map to the spreadsheet namespace, so XPath can
            // match elements written with either form.
            nsmgr.AddNamespace("", "urn:schemas-microsoft-com:office:spreadsheet");
            nsmgr.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");
            XmlElement root = XMLDoc.DocumentElement;

            String xPathToSheet = String.Format("//ss:Workbook//ss:Worksheet[@ss:Name={0}]", XMLDef.XPathLiteral(WorkSheetName));
            XmlNode thisSheet = root.SelectSingleNode(xPathToSheet, nsmgr);            

            return thisSheet;
        }

        /// <summary>
        /// Возвращает XmlDocument открытого в данный момент в менеджере файла
        /// </summary>
        /// <returns>XmlDocument открытого в данный момент в менеджере файла.</returns>
        public XmlDocument GetXmlDocument() {
            return this.XMLDoc;
        }
		
        /// <summary>
        /// Создает новый объект класа XMLSSManager, 
        /// </summary>
        /// <param name="FilePath">Полный путь к файлу, с которым производится работа
        /// </param>
		public XMLSSManager(string FilePath)
		{
            // The path is kept so that SaveDoc, CloseDoc and OwerFlowFile all act on the same
            // file.
            currFilePath = FilePath;
            XMLDoc = new XmlDocument();
            if(System.IO.File.Exists(FilePath)) {
                try {
                    System.IO.FileInfo fi = new System.IO.FileInfo(currFilePath);
                    // The size limit from settings is read in millions of bytes; with a limit of
                    // 5, files over 5,000,000 bytes are refused.
                    if(fi.Length > cSetting.GetMaxFileLength() * 1000000)
                        throw new ATLibraryException(enErrorsID.ERR_FILE_SIZE_ERROR);
                    // CheckFile always returns true, so this early return is never taken.
                    if(!CheckFile(FilePath)) return;
                    // The read-only flag is cleared only for the load and then set again, so the
                    // file stays read-only while the manager holds it.
                    System.IO.File.SetAttributes(currFilePath, System.IO.FileAttributes.Normal);
                    XMLDoc.Load(currFilePath);
                    System.IO.File.SetAttributes(currFilePath, System.IO.FileAttributes.ReadOnly);
                }
                catch(XmlException) {
                    // Only an empty file, as the constructor leaves it when nothing was saved, is
                    // started anew; a file with content that does not parse is kept and refused.
                    if(new System.IO.FileInfo(currFilePath).Length != 0)
                        throw new ATLibraryException(enErrorsID.ERR_XML_FILE_INCORRECT);
                    System.IO.File.SetAttributes(currFilePath, System.IO.FileAttributes.Normal);
                    System.IO.FileStream fs = System.IO.File.Create(FilePath);
                    fs.Close();
                    CreateNewDocument();
                }
                catch(Exception) {
                    throw new CustomException((int)enErrorsID.ERR_FILE_ACSESS_ERROR);
                }                
            }
            else {
                // A missing file is created empty on disk at once, so SaveDoc can rely on the file
                // existing.
                System.IO.FileStream fs = System.IO.File.Create(FilePath);
                fs.Close();
                CreateNewDocument();
            }
		}
        /// <summary>
        /// Сохраняет файл на диск.
        /// </summary>
		public void SaveDoc()
		{
            // Saving requires the file to exist already; the constructor creates it, so a file
            // deleted afterwards makes the save fail.
            if(System.IO.File.Exists(currFilePath))
                System.IO.File.SetAttributes(currFilePath, System.IO.FileAttributes.Normal);
            else throw new CustomException((int)enErrorsID.ERR_FILE_ACSESS_ERROR); // Ошибка! Файл не найден.
            try {
                // The stream is opened only to prove that the file can be written and is closed
                // before XmlDocument.Save writes the file itself.
                System.IO.FileStream fs = new System.IO.FileStream(currFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Write);
                if(fs.CanWrite) {
                    fs.Close();
                    XMLDoc.Save(currFilePath);
                }
                else fs.Close();
                // The file is marked read-only again after every save, whether or not anything was
                // written.
                System.IO.File.SetAttributes(currFilePath, System.IO.FileAttributes.ReadOnly); 
            }
            catch(Exception) {
                throw new CustomException((int)enErrorsID.ERR_FILE_ACSESS_ERROR);
            }
        }

        /// <summary>
        /// Проверяет размер файла на превышения установленного предела
        /// </summary>
        /// <returns>Возвращает информацию bool YES/NO о превышении
        /// </returns>
        public bool OwerFlowFile() {
            // A missing file counts as not overflowing.
            if(!System.IO.File.Exists(currFilePath))
                return false;
            System.IO.FileInfo fileInfo = new System.IO.FileInfo(currFilePath);
            // This uses the same limit in millions of bytes as the constructor, so a file the
            // constructor accepted fails here only after it has grown.
            if(fileInfo.Length > cSetting.GetMaxFileLength() * 1000000)
                return true;
            return false;
            
        }
        
        /// <summary>
        /// Закрывает исходный документ файл
        /// </summary>
        public void CloseDoc() {
            // This only clears the read-only flag so that other programs can modify the file; the
            // in-memory document stays usable.
            if(System.IO.File.Exists(currFilePath))
                System.IO.File.SetAttributes(currFilePath, System.IO.FileAttributes.Normal);
        }


		
        /// <summary>
        /// Проверка входного файла; всегда возвращает истину
        /// </summary>
		/// <returns> bool - переменная возвращающая истину при удаче проверки
		/// </returns>
		private bool CheckFile(string FilePath)
		{
			return true;
		}

        public static void ValidationHandler(object sender, ValidationEventArgs args) {
        }

        /// <summary>
        /// Генерация пустого документа с заполненными атрибутами.
        /// </summary>
		private bool CreateNewDocument()
		{			
			// The old document is dropped entirely, including any nodes that were partly loaded.
			XMLDoc = new XmlDocument();
			CreateStdTemplate();
			return true;
		}

		private void CreateStdTemplate()
		{
			XmlDeclaration ver = XMLDoc.CreateXmlDeclaration("1.0", null, null);
			// This processing instruction lets the platform's shell open the file in the
			// spreadsheet program instead of a plain XML viewer.
			XmlProcessingInstruction st = XMLDoc.CreateProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");

			XmlElement rootElem = XMLDoc.CreateElement("Workbook", "urn:schemas-microsoft-com:office:spreadsheet");
			XMLDoc.AppendChild(rootElem);

			XmlNode root = XMLDoc.DocumentElement;
			// The declaration and processing instruction must come before the root element, so
			// they are inserted only after the root exists.
			XMLDoc.InsertBefore(ver, root);
			XMLDoc.InsertBefore(st, root);
		}

        /// <summary>
        /// Добавляет в документ данные о стиле ячеек.
        /// </summary>
        /// <param name="Style">Объект класса ssStyle описывающий необходимый стиль</param>
        /// <returns>Возвращает true при удачном добавлении элемента</returns>
        public bool AddStyle(ssStyle Style) {
            return Style.AddXMLData(XMLDoc);
        }
        
        /// <summary>
        /// Добавляет в документ Worksheet.
        /// </summary>
        /// <param name="Name">Имя Worksheet</param>
        /// <returns>Возвращает имя найденного или добавленного Worksheet</returns>
        public string AddWorksheet(String Name, enExportType ExportType, ST_DEVICE_KEY Key, enNodeType NodeType) {
            string nodePath;
            XmlNode equalExportTypeNode;
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(XMLDoc.NameTable);
            nsmgr.AddNamespace("", "urn:schemas-microsoft-com:office:spreadsheet");
            nsmgr.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");
            XmlElement root = XMLDoc.DocumentElement;
            // find xmlnode with equal Export Type
            if(ExportType == enExportType.OnDeviceKey) {
                nodePath = String.Format("//ss:Workbook//ss:Worksheet//ss:ListInfo//ss:ExportInfo[@ss:ExportType='" + ExportType + "' ][@ss:DevAddress ='" + Key.dAddress + "'][@ss:NetAddress ='" + Key.dNetAddress + "'][@ss:DeviceID ={0}]", XMLDef.XPathLiteral(Key.DeviceID));
            }
            else if (ExportType == enExportType.OnNodeType) {
                nodePath = String.Format("//ss:Workbook//ss:Worksheet//ss:ListInfo//ss:ExportInfo[@ss:ExportType='" + ExportType + "' ][@ss:NodeType ='" + NodeType + "']");
            }
            else {
                nodePath = String.Format("//ss:Workbook//ss:Worksheet//ss:ListInfo//ss:ExportInfo[@ss:ExportType='" + ExportType + "']");
            }
            // SelectSingleNode returns the first match in document order, so the oldest matching
            // sheet is reused.
            equalExportTypeNode = root.SelectSingleNode(nodePath, nsmgr);
            
            // In AllInOne mode an existing match is discarded, so every call adds a new sheet.
            if (ExportType == enExportType.AllInOne) {
                equalExportTypeNode = null;
            }

            if(equalExportTypeNode != null) {
                // The matching node is ExportInfo; its grandparent is the Worksheet, and its name
                // attribute may be stored with or without the "ss:" prefix.
                if (equalExportTypeNode.ParentNode.ParentNode.Attributes["ss:Name"] == null) {
                    return equalExportTypeNode.ParentNode.ParentNode.Attributes["Name"].Value;
                }
                else {
                    return equalExportTypeNode.ParentNode.ParentNode.Attributes["ss:Name"].Value;
                }
            }
            // When no match is found, the passed Name is used as is and is not checked against
            // existing sheet names.
            ssWorksheet NewWorksheet = new ssWorksheet(Name);
            ssTable NewTable = new ssTable();
            NewWorksheet.Table = NewTable;
            NewWorksheet.AddXMLData(XMLDoc);
            
            // The ListInfo record carries the export key, and later calls to this method and to
            // GenLastWorkSheetName search for it.
            atListInfo Info = new atListInfo(Name, ExportType, NodeType, Key);
            Info.AddXMLData(XMLDoc);
            
            return Name;
		}
        /// <summary>
        /// This overload adds a sheet with no ListInfo, so the keyed lookups will never find it.
        /// </summary>
        public bool AddWorksheet(String Name) {
            ssWorksheet NewWorksheet = new ssWorksheet(Name);
            ssTable NewTable = new ssTable();
            NewWorksheet.Table = NewTable;
            return NewWorksheet.AddXMLData(XMLDoc);
        }

        /// <summary>
        /// This always returns true; errors surface only as exceptions from atSessionList.
        /// </summary>
        public bool AddNewSession(string WorkSheetName) {
            atSessionList sessionList = new atSessionList(WorkSheetName);
            sessionList.AddXMLData(XMLDoc);
            return true;
        }

        public string GenNewWorksheetName() {
            ATLibraryException ErrEx = new ATLibraryException(enErrorsID.ERR_XML_FILE_INCORRECT);
            string nodePath;
            XmlNodeList nodeList;

            XmlNamespaceManager nsmgr = new XmlNamespaceManager(XMLDoc.NameTable);
            nsmgr.AddNamespace("", "urn:schemas-microsoft-com:office:spreadsheet");
            nsmgr.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");
            XmlElement root = XMLDoc.DocumentElement;

            // get quantity of worksheets
            nodePath = String.Format("//ss:Workbook//ss:Worksheet");
            nodeList = root.SelectNodes(nodePath, nsmgr);

            // The new number is the sheet count plus one; with 3 sheets the name ends in " 4".
            int newIndex = nodeList.Count + 1;

            string sheetName = cConst.GetCaptionText(enCaptions.Information) + " " + newIndex.ToString();
            
            // check for existing
            nodePath = String.Format("//ss:Workbook//ss:Worksheet[@ss:Name={0}]", XMLDef.XPathLiteral(sheetName));
            XmlNode thisSheet = root.SelectSingleNode(nodePath, nsmgr);

            // If a sheet with that name already exists, for example after a sheet was removed and
            // the numbering left a gap, this throws instead of searching for a free name.
            if (thisSheet != null) {
                throw ErrEx;
            }
            return sheetName;
		}

        public string GenLastWorkSheetName(ST_DEVICE_KEY Key, enNodeType NodeType) {
            string nodePath;
            XmlNode xmlNode;

            XmlNamespaceManager nsmgr = new XmlNamespaceManager(XMLDoc.NameTable);
            nsmgr.AddNamespace("", "urn:schemas-microsoft-com:office:spreadsheet");
            nsmgr.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");
            XmlElement root = XMLDoc.DocumentElement;
            // find worksheet
            if(cSetting.GetExportType() == enExportType.OnDeviceKey) {
                nodePath = String.Format("//ss:Workbook//ss:Worksheet//ss:ListInfo//ss:ExportInfo[@ss:ExportType='" + cSetting.GetExportType() + "' ][@ss:DevAddress ='" + Key.dAddress + "'][@ss:NetAddress ='" + Key.dNetAddress + "'][ @ss:DeviceID ={0}]", XMLDef.XPathLiteral(Key.DeviceID));
            }
            else if (cSetting.GetExportType() == enExportType.OnNodeType) {
                nodePath = String.Format("//ss:Workbook//ss:Worksheet//ss:ListInfo//ss:ExportInfo[@ss:ExportType='" + cSetting.GetExportType() + "' ][@ss:NodeType ='" + NodeType + "']");
            }
            else {
                nodePath = String.Format("//ss:Workbook//ss:Worksheet//ss:ListInfo//ss:ExportInfo[@ss:ExportType='" + cSetting.GetExportType() + "']");
            }
            // In AllInOne mode several sheets share the same key, so the last one in document order
            // is taken.
            if(cSetting.GetExportType() == enExportType.AllInOne) {
                XmlNodeList Nodes = root.SelectNodes(nodePath, nsmgr);
                if(Nodes.Count == 0)
                    throw new ATFormatException();
                xmlNode = Nodes[Nodes.Count - 1];
            }
            else {
                xmlNode = root.SelectSingleNode(nodePath, nsmgr);
            }
            // If no sheet matches in the other modes, that is reported as in AllInOne mode.
            if(xmlNode == null)
                throw new ATFormatException();
            xmlNode = xmlNode.ParentNode.ParentNode;
            
            // The unprefixed "Name" attribute is checked first, the reverse of the order used in
            // AddWorksheet.
            if(xmlNode.Attributes["Name"] != null) {
                return xmlNode.Attributes["Name"].Value;
            }
            else if(xmlNode.Attributes["ss:Name"] != null) {
                return xmlNode.Attributes["ss:Name"].Value;
            }
            // Null is returned only when the worksheet has neither name attribute.
            return null;
		}
        public string GenLastWorkSheetName() {
            string nodePath;

            XmlNamespaceManager nsmgr = new XmlNamespaceManager(XMLDoc.NameTable);
            nsmgr.AddNamespace("", "urn:schemas-microsoft-com:office:spreadsheet");
            nsmgr.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");
            XmlElement root = XMLDoc.DocumentElement;
            // find worksheet
            nodePath = String.Format("//ss:Workbook//ss:Worksheet");
            XmlNodeList nodeList = root.SelectNodes(nodePath, nsmgr);
            int wscount = nodeList.Count;
            // This assumes sheets are numbered 1..count; with 3 sheets it returns the caption
            // followed by " 3", whatever the real name of the last sheet is.
            return cConst.GetCaptionText(enCaptions.Information) + " " + wscount.ToString();
        }
        /// <summary>
        /// Добавляет в документ таблицу Worksheet с заданным именем и заполненную данными из Row
        /// </summary>
        /// <param name="Row">extRow Object for add table</param>
        /// <returns>Возвращает true при удачном добавлении элемента</returns>
        public bool AddRow(extRow Row) {
            ssTable NewTable = new ssTable();
            ssRow NewRow = new ssRow();
            ssCell NewCell;
            ssData data;
            // Every cell is written as a String, whatever the content looks like.
            for(int ibr_cell = 0; ibr_cell < Row.Length; ibr_cell++) {
                NewCell = new ssCell();
                data = new ssData(ssType.String);
                data.Value = Row.GetCell(ibr_cell).GetValue();
                NewCell.StyleID = Row.GetCell(ibr_cell).StyleID;
                NewCell.Data = data;
                NewRow.AddCell(NewCell);
            }
            // The row is appended to the sheet named in Row.WorkSheetName; the new ssTable only
            // acts as the helper that does the writing.
            NewTable.AddRows(this.XMLDoc, NewRow, Row.WorkSheetName);
            return true;
        }


        public bool SetRow(extRow Row, int index) {
            return false;
        }


        public bool GetRow(extRow Row, int index) {
            return false;
        }


        /// <summary>
        /// Проверяет заносится ли заданый стиль с существующей Ссылкой, если элемент с заданой ссылкой, 
        /// но с другими атрибутами уже существует, передоает в стиль новую корректную ссылку и переименовывает стиль.
        /// </summary>
        /// <param name="Style">Проверяемый стиль</param>
        public void CheckExistAndRenameStyle(ssStyle Style) {
            string nodePath;
            XmlNodeList nodeList;
            XmlNode id, name;
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(XMLDoc.NameTable);
            nsmgr.AddNamespace("", "urn:schemas-microsoft-com:office:spreadsheet");
            nsmgr.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");
            XmlElement root = XMLDoc.DocumentElement;
            nodePath = String.Format("//ss:Workbook//ss:Styles//ss:Style[@ss:Name='" + Style.Name + "']");
            nodeList = root.SelectNodes(nodePath, nsmgr);
            // The rename is done only when exactly one style has this name; zero or duplicate
            // matches leave the style unchanged.
            if (nodeList.Count == 0 || nodeList.Count > 1) {
                return;
            }
            
            id = nodeList[0].Attributes.GetNamedItem("ss:ID");
            name = nodeList[0].Attributes.GetNamedItem("ss:Name");
            // The "Default" style and a style that already carries this ID are left alone.
            if (id.Value == "Default" || id.Value == Style.ID) {
                return;
            }

            // The style adopts the existing node's ID, and the existing node gets "_ID" added to
            // its name; with name "Hdr" and ID "s21" it becomes "Hdr_s21".
            Style.ID = id.Value;
            name.Value = name.Value + "_" + Style.ID;
            
            // If another style names the adopted ID as its parent, the derived style's ID is used
            // instead.
            nodePath = String.Format("//ss:Workbook//ss:Styles//ss:Style[@ss:Parent='" + Style.ID + "']");
            nodeList = root.SelectNodes(nodePath, nsmgr);
            if (nodeList.Count != 0) {
                id = nodeList[0].Attributes.GetNamedItem("ss:ID");
                Style.ID = id.Value;
            }
        }
	}
}
