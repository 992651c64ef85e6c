/*
 * Holds one cell style and writes it into an XMLSS document as a Style element. The style has an
 * ID, a name, and optional alignment, borders, font, interior, numbering-format and protection
 * parts. AddXMLData first makes sure the workbook has a Styles element. It skips the write when a
 * style with the same ID already exists; otherwise it builds the element from the parts that are
 * set and appends it.
 */
using System;
using System.Xml;
using System.Xml.Schema;

namespace ralnelin
{
	/// <summary>
	/// Класс содержит в себе данные о стиле ячеек в электронном документе.
	/// </summary>
	public class ssStyle
	{
		/// <summary>
		/// Written as ss:ID; AddXMLData compares it with the IDs of existing styles to avoid
		/// writing a second copy.
		/// </summary>
		private string _ID;
		private string _Name;
		private ssAlignment _Alignment;
		private ssBorders _Borders;
		private ssFont _Font;
		private ssInterior _Interior;
		private ssNumberingFormat _NumberingFormat;
		private ssProtection _Protection;
		
		/// <summary>
		/// Констркутор по-умолчанию.
		/// </summary>
		/// <param name="ID">Идентификатор стиля</param>
		/// <param name="Name">Имя стиля.</param>
		public ssStyle(string ID, string Name)
		{
			_ID = ID;
			_Name = Name;
			// Borders is the only part created here. AddXMLData appends it without a null check,
			// so setting Borders to null makes that call throw NullReferenceException.
			_Borders = new ssBorders();
		}

		public string ID
		{
			get
			{
				return _ID;
			}
			set
			{
				_ID = value;
			}
		}
		public string Name
		{
			get
			{
				return _Name;
			}
			set
			{
				_Name = value;
			}
		}
		public ssAlignment Alignment
		{
			get
			{
				return _Alignment;
			}
			set
			{
				_Alignment = value;
			}
		}
		public ssBorders Borders
		{
			get
			{
				return _Borders;
			}
			set
			{
				_Borders = value;
			}
		}
		public ssFont Font
		{
			get
			{
				return _Font;
			}
			set
			{
				_Font = value;
			}
		}
		public ssInterior Interior
		{
			get
			{
				return _Interior;
			}
			set
			{
				_Interior = value;
			}
		}
		public ssNumberingFormat NumberingFormat
		{
			get
			{
				return _NumberingFormat;
			}
			set
			{
				_NumberingFormat = value;
			}
		}
		public ssProtection Protection
		{
			get
			{
				return _Protection;
			}
			set
			{
				_Protection = value;
			}
		}
		
        /// <summary>
        /// Добавляет данные о стиле документа в формате XML/XMLSS в DOM дерево.
        /// </summary>
        /// <param name="XMLDoc">DOM дерево, в которое будет добавлен ssStyle</param>
        /// <returns>Возвращает true при удачном добавлении</returns>
		public bool AddXMLData(System.Xml.XmlDocument XMLDoc) {
            // Created up front but thrown only when an existing Style element has no ID attribute
            // in the spreadsheet namespace.
            ATLibraryException ErrEx = new ATLibraryException(enErrorsID.ERR_XML_FILE_INCORRECT);
            string nodePath;

            XmlNamespaceManager nsmgr = new XmlNamespaceManager(XMLDoc.NameTable);
            nsmgr.AddNamespace("", "urn:schemas-microsoft-com:office:spreadsheet");
            nsmgr.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");
            XmlElement root = XMLDoc.DocumentElement;
            nodePath = String.Format("//ss:Workbook//ss:Styles");
            XmlNodeList StyleNodeList = root.SelectNodes(nodePath, nsmgr);

			XmlNode styles;
			XmlNode workbook;
			
			// When no Styles element exists, one is created and appended as the last child of
			// Workbook, after any elements already there.
			if(StyleNodeList.Count == 0) {
				styles = XMLDoc.CreateNode(XmlNodeType.Element, "Styles", "urn:schemas-microsoft-com:office:spreadsheet");				
				nodePath = String.Format("//ss:Workbook");
				workbook = root.SelectSingleNode(nodePath, nsmgr);                
				workbook.AppendChild(styles);
			}
            root = XMLDoc.DocumentElement;
            nodePath = String.Format("//ss:Workbook//ss:Styles//ss:Style");
            StyleNodeList = root.SelectNodes(nodePath, nsmgr);
            // Styles are matched by ID only: if one already carries this ID, the call returns true
            // without comparing name or contents. The first definition written is the one that
            // stays.
            if (StyleNodeList.Count != 0) {
                for(int ibr = 0; ibr < StyleNodeList.Count; ibr++) {
                    XmlAttributeCollection ac = StyleNodeList.Item(ibr).Attributes;
                    XmlNode ssID = ac.GetNamedItem("ID", "urn:schemas-microsoft-com:office:spreadsheet");
                    if(ssID == null) {
                        throw ErrEx;
                    }

                    if(ssID.Value == _ID) {
                        // Если этот стиль уже создан
                        return true;
                    }
                }
            }
            XmlNode style = XMLDoc.CreateNode(XmlNodeType.Element, "Style", "urn:schemas-microsoft-com:office:spreadsheet");
            // Both attributes get the ss prefix in the spreadsheet namespace, the same namespace
            // the ID lookup above searches.
            XmlNode ID = XMLDoc.CreateNode(XmlNodeType.Attribute, "ss", "ID", "urn:schemas-microsoft-com:office:spreadsheet");
            ID.Value = _ID;
            XmlNode Name = XMLDoc.CreateNode(XmlNodeType.Attribute, "ss", "Name", "urn:schemas-microsoft-com:office:spreadsheet");
            Name.Value = _Name;

            style.Attributes.SetNamedItem(ID);
            style.Attributes.SetNamedItem(Name);
            // Children follow the field order Alignment, Borders, Font, Interior, NumberingFormat,
            // Protection; each optional part left null is omitted.
            if (_Alignment != null) {
                style.AppendChild(_Alignment.GetXMLData(XMLDoc));
            }            
            style.AppendChild(_Borders.GetXMLData(XMLDoc));
            if (_Font != null) {
                style.AppendChild(_Font.GetXMLData(XMLDoc));
            }

            if (_Interior != null) {
                style.AppendChild(_Interior.GetXMLData(XMLDoc));
            }
            if (_NumberingFormat != null) {
                style.AppendChild(_NumberingFormat.GetXMLData(XMLDoc));
            }
            if (_Protection != null) {
                style.AppendChild(_Protection.GetXMLData(XMLDoc));
            }
            nodePath = String.Format("//ss:Workbook//ss:Styles");
            // The new style goes into the first Styles element found, which is the one created
            // above when none existed.
            XmlNode ss = root.SelectSingleNode(nodePath, nsmgr);
            ss.AppendChild(style);

            return true;
		}
	}
}
