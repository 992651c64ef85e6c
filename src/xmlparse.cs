/*
 * Holds plain data records for timestamps and requested values, and helpers that read a Microsoft
 * Office 2003 XML Spreadsheet document. StdMCIDManager finds a named worksheet and reads the
 * DateTimeDisplay attribute of its AT:Settings node to pick a display style. clXMLNodeContainer
 * finds that worksheet's Table and hands out its Row nodes by index, appending empty rows when
 * asked for one that does not exist yet. The worksheet name is always passed through
 * XMLDef.XPathLiteral before it goes into an XPath query.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.Drawing.Design;

namespace ralnelin
{
	public class DATETIME
	{
		public DATETIME(ushort Year, ushort Month, ushort Day, ushort Hour, ushort Min, ushort Sec, ushort MSec)
		{
			this.Day = Day;
			this.Hour = Hour;
			this.Min = Min;
			this.Month = Month;
			this.MSec = MSec;
			this.Sec = Sec;
			this.Year = Year;
		}
		public DATETIME()
		{
		}
		public ushort Year;
		public ushort Month;
		public ushort Day;
		public ushort Hour;
		public ushort Min;
		public ushort Sec;
		public ushort MSec;
	}
	public class REQ_DATA
	{
		public int DataID;
		public int MCID;
		public int TariffID;
		public int State;
		public double Value;
		public DATETIME DT;
	}
	class MCIDList
	{
		string[] _MCIDList = new string[0];

		public void AddMCID(string MCID)
		{
			// Each call copies the whole array into a new one a single slot longer, so insertion
			// order is kept and duplicates are stored again.
			string[] buf = this._MCIDList;
			this._MCIDList = new string[buf.Length + 1];
			Array.Copy(buf, this._MCIDList, buf.Length);
			this._MCIDList[buf.Length] = MCID;
		}
	}
	public class StdMCIDManager
	{
		string _ListName;
        /// <summary>
        /// Keeps its enum default unless FillMCIDList reaches one of the two recognised attribute
        /// values.
        /// </summary>
        enMCIDShowStyle _MCIDShowStyle;

		public StdMCIDManager(XmlDocument XMLDoc, string ListName)
		{
			this._ListName = ListName;
			FillMCIDList(XMLDoc);
		}

		void FillMCIDList(XmlDocument XMLDoc)
		{
            XmlNamespaceManager nsm = new XmlNamespaceManager(XMLDoc.NameTable);
            nsm.AddNamespace("", @"urn:schemas-microsoft-com:office:spreadsheet");
            nsm.AddNamespace("ss", @"urn:schemas-microsoft-com:office:spreadsheet");
            nsm.AddNamespace("AT", @"urn:schemas-oblatia-ru:admintools:exportinexcel");

            XmlElement Doc = XMLDoc.DocumentElement;

            // Путь к рабочему листу
            string xpath = string.Format("//ss:Workbook//ss:Worksheet[@ss:Name={0}]", XMLDef.XPathLiteral(_ListName));
            // Each lookup below returns early when its node is missing, leaving the display style
            // unchanged rather than failing.
            XmlNode xnDateInterval = Doc.SelectSingleNode(xpath, nsm);

            if (xnDateInterval == null)
            {
                return;
            }
            
            // Путь к настройкам рабочего листа
            xpath = string.Format(".//AT:Settings");
            XmlNode xnSettings = xnDateInterval.SelectSingleNode(xpath, nsm);

            if (xnSettings == null)
            {
                return;
            }
            
            // GetNamedItem with a string matches the qualified name, so the attribute must carry
            // exactly the AT prefix.
            XmlNode DateTimeDisplay = xnSettings.Attributes.GetNamedItem("AT:DateTimeDisplay");
            if (DateTimeDisplay==null)
            {
                return;
            }

            // The comparison is case-sensitive, and any other value leaves the style unchanged.
            if (DateTimeDisplay.Value == "InRows")
            {
                this._MCIDShowStyle = enMCIDShowStyle.DateTimeInRows;
                return;
            }

            if (DateTimeDisplay.Value == "InCollumns")
            {
                this._MCIDShowStyle = enMCIDShowStyle.DateTimeInCollumns;
                return;
            }
		}

	}

	public class stMC
	{
		public string Name;
		public string MeasString;
		public int MCID;
		public int TariffID;
		
		public stMC(int MCID, int TariffID)
		{
			Name = MeasString;
			this.MCID = MCID;
			this.TariffID = TariffID;
		}
	}
	class clMCIDList
	{
		string[] _MCIDList;

		public clMCIDList()
		{
			_MCIDList = new string[0];
		}

		public void AddMCID(string MCID)
		{
			string[] buf = this._MCIDList;
			this._MCIDList = new string[buf.Length + 1];
			Array.Copy(buf, this._MCIDList, buf.Length);
			this._MCIDList[buf.Length] = MCID;
		}

		/// <summary>
		/// Linear search that returns the index of the first equal entry, or -1 when none matches
		/// or the list is empty.
		/// </summary>
		public int GetStringIndex(string Name)
		{
			for(int i = 0; i < this._MCIDList.Length;i++)
			{
				if (this._MCIDList[i] == Name)
				{
					return i;
				}
			}

			return -1;
		}

		public int Count
		{
			get
			{
				return this._MCIDList.Length;
			}
		}
	}

	// Класс для работы с рабочими листами в формате Microsoft Office 2003.
	public class clXMLNodeContainer
	{
		XmlDocument XMLDoc;
		XmlNode Table;
		XmlNodeList RowList;
		XmlNamespaceManager nsm;
		string xpath;
		string WorkSheetName;
		public bool CatchAddRows;

		public clXMLNodeContainer(XmlDocument XMLDoc, string WorkSheetName)
		{
			nsm = new XmlNamespaceManager(XMLDoc.NameTable);
			nsm.AddNamespace("", @"urn:schemas-microsoft-com:office:spreadsheet");
			nsm.AddNamespace("ss", @"urn:schemas-microsoft-com:office:spreadsheet");
			CatchAddRows = false;
			this.XMLDoc = XMLDoc;
			this.WorkSheetName = WorkSheetName;

			xpath = string.Format("//ss:Workbook//ss:Worksheet[@ss:Name={0}]//ss:Table", XMLDef.XPathLiteral(WorkSheetName));
			// A missing worksheet or Table is reported as ATFormatException, so every later method
			// can rely on Table being non-null.
			Table = XMLDoc.SelectSingleNode(xpath, nsm);
			if (Table == null)
			{
				throw new ATFormatException();
			}
			RefreshRowList();
		}

		public XmlNode GetTableNode()
		{
			
			return Table;
		}

		public XmlNode GetRow(int Item)
		{
			// Fast path: an index already inside the cached list is returned without querying the
			// document again.
			if (RowList.Count <= Item)
			{
				xpath = string.Format("//ss:Workbook//ss:Worksheet[@ss:Name={0}]//ss:Table//ss:Row", XMLDef.XPathLiteral(WorkSheetName));
				RowList = XMLDoc.SelectNodes(xpath, nsm);
				// XmlNodeList's indexer returns null for an out-of-range index, so this checks
				// whether the freshly queried list reaches Item.
				if ((RowList.Count<Item)||(RowList[Item]==null))
				{
					RefreshRowList();
					if ((RowList.Count < Item) || (RowList[Item] == null))
					{
						// Appends empty ssFastRow elements to the end of the Table, then
						// re-queries, so the node returned below comes from the updated list.
						for (int i = 0; i < Item + 1 - RowList.Count; i++)
						{
							ssFastRow r = new ssFastRow();
							Table.AppendChild(r.GetXMLData(XMLDoc));
						}
						RefreshRowList();
					}
				}
			}

			return RowList[Item];
		}

		/// <summary>
		/// Counts the cached list, which reflects rows added to the document by other code only
		/// after RefreshRowList is called.
		/// </summary>
		public int GetRowCount()
		{
			return RowList.Count;
		}

		public void RefreshRowList()
		{
			xpath = string.Format("//ss:Workbook//ss:Worksheet[@ss:Name={0}]//ss:Table//ss:Row", XMLDef.XPathLiteral(WorkSheetName));
			RowList = XMLDoc.SelectNodes(xpath, nsm);
		}

	}
}
