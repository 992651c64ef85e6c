/*
 * Provides static helpers that look up caption and error texts through index tables, check
 * user-type codes and show a settings dialog. It also defines small model classes that turn their
 * settings into spreadsheet XML nodes in the urn:schemas-microsoft-com:office:spreadsheet
 * namespace. ssAlignment and ssData each build one element with the caller's XmlDocument, so the
 * node belongs to that document. extRow holds a growing array of cells for a named worksheet.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ralnelin
{
	public class XMLSSLib
	{
		/// <summary>
		/// An id at or past the end of CAPTIONS_ID throws ATLibraryException with
		/// ERR_INCORRECT_STRING_ID; otherwise the mapped caption number goes to GetCaptionText.
		/// </summary>
		public static string GetCaptionDecription(int CaptionID,byte Length)
		{
			// The caption id is first mapped through CAPTIONS_ID to a caption number.
			if(CaptionID >= cConst.CAPTIONS_ID.Length)
			{
				throw new ATLibraryException(enErrorsID.ERR_INCORRECT_STRING_ID);
			}
			return cConst.GetCaptionText(cConst.CAPTIONS_ID[CaptionID]);
		}
		/// <summary>
		/// Uses the same two-step lookup as GetCaptionDecription, but through ERRORS_ID, and throws
		/// ERR_UNKNOWN_ERROR_CODE for codes past the end of that table.
		/// </summary>
		public static string GetErrorDescriptions(int ErrorCode, byte Length)
		{
			if(ErrorCode >= cConst.ERRORS_ID.Length) 
			{
				throw new ATLibraryException(enErrorsID.ERR_UNKNOWN_ERROR_CODE);
			}
			return cConst.GetCaptionText(cConst.ERRORS_ID[ErrorCode]);
		}
		/// <summary>
		/// Only checks Type: the four listed user types return with no effect, and any other byte
		/// value throws ERR_UNKNOWN_USER_TYPE.
		/// </summary>
		public static void SetUserType(byte Type, string Name, string Pass)
		{
			switch((eUserType)Type)
			{
				case eUserType.Administrator:
				case eUserType.Operator:
				case eUserType.SuperVisor:
				case eUserType.User:
					break;
				default:
					throw new ATLibraryException(enErrorsID.ERR_UNKNOWN_USER_TYPE);
			}
		}
		public static void SetLanguage(uint LanguageID)
		{
		}
		/// <summary>
		/// ShowDialog blocks until the dialog closes, and only then is the form disposed; if
		/// MainHWND is not a control handle, FromHandle gives null and the dialog opens without an
		/// owner.
		/// </summary>
		public static void ShowSetting(IntPtr MainHWND)
		{
			dlgSetting frmSetting = new dlgSetting();
			frmSetting.ShowInTaskbar = false;
			frmSetting.ShowDialog(Control.FromHandle(MainHWND));
			frmSetting.Dispose();
		}
	}
	public class ssAlignment
	{
		private ssHorizontal _Horizontal;
		private ssVertical _Vertical;
		private ssWrapText _WrapText;

		public ssAlignment()
		{
			_Horizontal = ssHorizontal._IsEmty;
			_Vertical = ssVertical._IsEmty;
			_WrapText = ssWrapText._false;
		}
		public ssHorizontal Horizontal
		{
			get{ return _Horizontal;}
			set{_Horizontal = value;}
		}
		public ssVertical Vertical
		{
			get{ return _Vertical;}
			set{_Vertical = value;}
		}
		public ssWrapText WrapText
		{
			get{ return _WrapText;}
			set{_WrapText = value;}
		}
		/// <summary>
		/// Horizontal is written as the enum name, while Vertical goes through XMLDef.vssAlignment,
		/// indexed by the enum's integer; either one is skipped when it is _IsEmty.
		/// </summary>
		public XmlNode GetXMLData(XmlDocument XMLDoc)
		{
			XmlNode AlignmentNode = XMLDoc.CreateNode(XmlNodeType.Element,"ss","Alignment","urn:schemas-microsoft-com:office:spreadsheet");
			XmlAttribute TypeAttr;
			if(_Horizontal != ssHorizontal._IsEmty)
			{
				TypeAttr = XMLDoc.CreateAttribute("ss","Horizontal","urn:schemas-microsoft-com:office:spreadsheet");
				TypeAttr.Value = _Horizontal.ToString();
				AlignmentNode.Attributes.Append(TypeAttr);
			}
			if(_Vertical != ssVertical._IsEmty)
			{
				TypeAttr = XMLDoc.CreateAttribute("ss","Vertical","urn:schemas-microsoft-com:office:spreadsheet");
				TypeAttr.Value = XMLDef.vssAlignment[(int)_Vertical];
				AlignmentNode.Attributes.Append(TypeAttr);
			}
			// WrapText is always written, so a freshly constructed alignment still yields
			// WrapText="0".
			TypeAttr = XMLDoc.CreateAttribute("ss","WrapText","urn:schemas-microsoft-com:office:spreadsheet");
			if(_WrapText == ssWrapText._true)
			{
				TypeAttr.Value = "1";
				AlignmentNode.Attributes.Append(TypeAttr);
			}
			else
			{
				TypeAttr.Value = "0";
				AlignmentNode.Attributes.Append(TypeAttr);
			}
			return AlignmentNode;
		}
	}
	public class ssData
	{
		private string _Value;
		private ssType _Type;

		public ssData(ssType Type)
		{
			Value = "";
			_Type = Type;
		}
		public string Value
		{
			get{return _Value;}
			set{_Value = value;}
		}
		public ssType Type
		{
			get{return _Type;}
			set{_Type = value;}
		}
		/// <summary>
		/// Returns null when Value is empty, so callers must check for null; otherwise the text
		/// becomes the element content, and ss:Type comes from XMLDef.vssType indexed by the enum's
		/// integer.
		/// </summary>
		public XmlNode GetXMLData(XmlDocument XMLDoc)
		{
			XmlElement DataNode = XMLDoc.CreateElement("ss", "Data", "urn:schemas-microsoft-com:office:spreadsheet");
			if(_Value.Length == 0) return null;
			DataNode.InnerText = _Value;
			XmlAttribute TypeAttr = DataNode.SetAttributeNode("Type", "urn:schemas-microsoft-com:office:spreadsheet");
			TypeAttr.Value = XMLDef.vssType[(int)_Type];
			return DataNode;
		}
	}
	public class extRow
	{
		private string _WorkSheetName;
		private extCell[] Cells;
		private string  _StyleID;
		public extRow(string WorkSheetName)
		{
			_WorkSheetName = WorkSheetName;
			Cells = new extCell[0];
			_StyleID = "Default";
		}
		public int Length
		{
			get{return Cells.Length;}
		}
		public string StyleID
		{
			get{return _StyleID;}
			set{_StyleID = value;}
		}
		public string WorkSheetName
		{
			get{return _WorkSheetName;}
		}
		/// <summary>
		/// Each call allocates an array one slot longer; for example, with 3 cells it creates 4
		/// slots, copies 3 and stores the new cell at index 3.
		/// </summary>
		public void AddCell(extCell Cell)
		{
			extCell[] Temp = Cells;
			Cells = new extCell[Temp.Length + 1];
			Array.Copy(Temp,Cells,Temp.Length);
			Cells[Cells.Length-1] = Cell;
		}
		/// <summary>
		/// An index at or past Length returns null.
		/// </summary>
		public extCell GetCell(int index)
		{
			if(index < Cells.Length)
			{
				return Cells[index];
			}
			else
			{
				return null;
			}
		}
		/// <summary>
		/// An index at or past Length is ignored, so this never grows the row; use AddCell to
		/// append.
		/// </summary>
		public void SetCell(extCell Cell, int index)
		{
			if(index < Cells.Length)
			{
				Cells[index] = Cell;
			}
		}
	}
}
//end of file
