/*
 * Models spreadsheet rows as arrays of ssCell and serializes them into SpreadsheetML ss:Row
 * elements. ssRow writes AutoFitHeight, then TableType, Session and GroupID only when each differs
 * from its null marker, then each cell's XML in insertion order. ssFastRow and ssEditRow reuse the
 * same cell storage through the base constructor, and ssEditRow can also write its cells into a
 * row or table node supplied by the caller. Two helpers count columns, one from written XML cells
 * and one from stored cells; both count a merge value of n as n + 1 columns.
 */
using System;
using System.Xml;



namespace ralnelin
{
    /// <summary>
    /// Класс предоставляет описание строки.
    /// Строка состоит из ячеек.
    /// </summary>
    public class ssRow
    {
        /// <summary>
        /// Every ssRow constructor sets this to 0. ssEditRow starts it at -1 and stores the column
        /// passed to its two-argument AddCell.
        /// </summary>
        protected int ColumnPosition;

        /// <summary>
        /// Массив ячеек, которыми заполнена строка.
        /// </summary>
        protected ssCell[] _Cell;

        /// <summary>
        /// Тип листа к которому принадлежит строка. 
        /// </summary>
        protected enTableType TableType;

        /// <summary>
        /// Тип строки признак строка К журналу, Из журнала или новая.
        /// </summary>
        protected int Session;



        /// <summary>
        /// ИД группы
        /// </summary>
        public int GroupID;



        /// <summary>
        /// Конструктор. Для создания новой строки.
        /// </summary>
        public ssRow()
        {
            // These defaults mean "not set": TableType Null, Session equal to enRowType.Null and
            // GroupID -1. With them, GetXMLData writes none of those three attributes.
            _Cell = new ssCell[0];
            ColumnPosition = 0;
            TableType = enTableType.Null;
            Session = (int)enRowType.Null;
            GroupID = -1;
        }
        /// <summary>
        /// Конструктор. Для создания новой строки.
        /// </summary>
        /// <param name="Session"></param>
        public ssRow(int Session)
        {
            _Cell = new ssCell[0];
            ColumnPosition = 0;
            TableType = enTableType.Null;
            this.Session = Session;
            GroupID = -1;
        }
        /// <summary>
        /// Конструктор. Для создания новой строки.
        /// </summary>
        /// <param name="TableType"></param>
        /// <param name="Session"></param>
        public ssRow(enTableType TableType, int Session)
        {
            _Cell = new ssCell[0];
            ColumnPosition = 0;
            this.TableType = TableType;
            this.Session = Session;
            GroupID = -1;
        }
        public ssRow(enTableType TableType, int GroupID, int Session)
        {
            _Cell = new ssCell[0];
            ColumnPosition = 0;
            this.TableType = TableType;
            this.Session = Session;
            this.GroupID = GroupID;
        }


        /// <summary>
        /// Метод добавляет ячейку.
        /// </summary>
        /// <param name="Cell"></param>
        public virtual void AddCell(ssCell Cell)
        {
            // The array is rebuilt one element longer for each cell. The new cell goes at the last
            // index, which the following copy of the old cells never reaches, so insertion order
            // is kept.
            ssCell[] newCell = new ssCell[_Cell.Length + 1];
            newCell[_Cell.Length] = Cell;
            Array.Copy(_Cell, newCell, _Cell.Length);
            _Cell = newCell;
        }


        /// <summary>
        /// Returns the stored array itself. AddCell replaces that array, so a reference taken
        /// earlier does not see cells added afterwards.
        /// </summary>
        public ssCell[] Cell
        {
            get { return _Cell; }
        }

        /// <summary>
        /// Метод возвращает XMLNode содержащий информацию по данной строке.
        /// </summary>
        /// <param name="XMLDoc"></param>
        /// <returns></returns>
        public virtual System.Xml.XmlNode GetXMLData(System.Xml.XmlDocument XMLDoc)
        {
            XmlElement Row = XMLDoc.CreateElement("ss", "Row", "urn:schemas-microsoft-com:office:spreadsheet");

            XmlAttribute attr = Row.SetAttributeNode("AutoFitHeight", "urn:schemas-microsoft-com:office:spreadsheet");
            attr.Value = "1";

            if (TableType != enTableType.Null)
            {
                XmlAttribute attrTT = Row.SetAttributeNode("TableType", "urn:schemas-microsoft-com:office:spreadsheet");
                // The enum is written by its name through ToString, not by its numeric value.
                attrTT.Value = TableType.ToString();
            }
            if (Session != (int)enRowType.Null)
            {
                XmlAttribute attrS = Row.SetAttributeNode("Session", "urn:schemas-microsoft-com:office:spreadsheet");
                attrS.Value = Session.ToString();
            }
            if (GroupID != -1)
            {
                XmlAttribute atGroupId = Row.SetAttributeNode("GroupID", "urn:schemas-microsoft-com:office:spreadsheet");
                atGroupId.Value = GroupID.ToString();
            }

            // Each cell produces its own node through ssCell.GetXMLData, so the cell order here is
            // the column order in the output.
            for (int I = 0; I < _Cell.Length; I++)
            {
                Row.AppendChild(_Cell[I].GetXMLData(XMLDoc));
            }

            return Row;
        }


        public virtual System.Xml.XmlNode GetXMLJournal(System.Xml.XmlDocument XMLDoc, int NumbRow)
        {
            XmlElement Row = XMLDoc.CreateElement("ss", "Row", "urn:schemas-microsoft-com:office:spreadsheet");

            XmlAttribute attr = Row.SetAttributeNode("AutoFitHeight", "urn:schemas-microsoft-com:office:spreadsheet");
            attr.Value = "1";

            // Height is set only for multi-line rows: NumbRow 3 gives Height "33", while NumbRow 0
            // or 1 leaves the row to AutoFitHeight alone.
            if (NumbRow > 1)
            {
                XmlAttribute attr1 = Row.SetAttributeNode("Height", "urn:schemas-microsoft-com:office:spreadsheet");
                attr1.Value = (NumbRow * 11).ToString().Replace(",", ".");
            }

            if (TableType != enTableType.Null)
            {
                XmlAttribute attrTT = Row.SetAttributeNode("TableType", "urn:schemas-microsoft-com:office:spreadsheet");
                attrTT.Value = TableType.ToString();
            }
            if (Session != (int)enRowType.Null)
            {
                XmlAttribute attrS = Row.SetAttributeNode("Session", "urn:schemas-microsoft-com:office:spreadsheet");
                attrS.Value = Session.ToString();
            }
            if (GroupID != -1)
            {
                XmlAttribute atGroupId = Row.SetAttributeNode("GroupID", "urn:schemas-microsoft-com:office:spreadsheet");
                atGroupId.Value = GroupID.ToString();
            }

            for (int I = 0; I < _Cell.Length; I++)
            {
                Row.AppendChild(_Cell[I].GetXMLData(XMLDoc));
            }

            return Row;
        }

        /// <summary>
        /// This counts columns from already-written XML cells. A cell spans its ss:MergeAcross
        /// value plus one column, or one without it. A non-numeric value makes Convert.ToInt32
        /// throw.
        /// </summary>
        public static int GetRowCollumnCount(XmlNodeList Cells)
        {
            XmlNode atrMergeAcross;
            int COL = 0;
            for (int i = 0; i < Cells.Count; i++)
            {
                // The attribute is looked up by local name in the spreadsheet namespace, so a
                // MergeAcross attribute in another namespace leaves the cell counted as a single
                // column.
                atrMergeAcross = Cells[i].Attributes.GetNamedItem("MergeAcross", "urn:schemas-microsoft-com:office:spreadsheet");
                if (atrMergeAcross == null)
                    COL++;
                else
                    COL += Convert.ToInt32( atrMergeAcross.Value) + 1;
            }
            return COL;
        }

        /// <summary>
        /// Метод возвращает количество колонок хранящихся в строке
        /// </summary>
        /// <returns>Количество ячеек.</returns>
        public int GetCollumnCount()
        {
            // A cell spans its MergeCell plus one column. For example, cells with MergeCell 0, 3,
            // 0 give 1 + 4 + 1 = 6.
            int CheckColl = 0;
            for (int I = 0; I < _Cell.Length; I++)
            {
                // Both branches add MergeCell + 1, because for MergeCell 0 that sum is 1.
                if (_Cell[I].MergeCell == 0)
                    CheckColl += 1;
                else
                    CheckColl += _Cell[I].MergeCell + 1;
            }
            return CheckColl;
        }

    }


    /// <summary>
    /// Класс содержит строку заполненую исключительно фиксированными размерами ячеек
    /// </summary>
    public class ssFastRow : ssRow
    {
        /// <summary>
        /// The base ssRow() constructor runs first; it empties the cells and sets TableType to Null
        /// and GroupID to -1. Only Session is then assigned.
        /// </summary>
        public ssFastRow()
        {
            Session = (int)enRowType.Null;
        }

        public ssFastRow(int Session, enTableType TableType)
        {
            this.Session = Session;
            this.TableType = TableType;
        }

        /// <summary>
        /// Метод возвращает XMLNode содержащий информацию по данной строке.
        /// </summary>
        /// <param name="XMLDoc"></param>
        /// <returns></returns>
        public virtual System.Xml.XmlNode GetXMLData(System.Xml.XmlDocument XMLDoc)
        {
            // This method is declared virtual rather than override, so it hides ssRow.GetXMLData.
            // It runs only when called through an ssFastRow-typed reference; a call through an
            // ssRow reference runs the base version. Unlike the base version, it writes no GroupID
            // attribute.
            XmlElement Row = XMLDoc.CreateElement("ss", "Row", "urn:schemas-microsoft-com:office:spreadsheet");

            XmlAttribute attr = Row.SetAttributeNode("AutoFitHeight", "urn:schemas-microsoft-com:office:spreadsheet");
            attr.Value = "1";

            if (TableType != enTableType.Null)
            {
                XmlAttribute attrTT = Row.SetAttributeNode("TableType", "urn:schemas-microsoft-com:office:spreadsheet");
                attrTT.Value = TableType.ToString();
            }
            if (Session != (int)enRowType.Null)
            {
                XmlAttribute attrS = Row.SetAttributeNode("Session", "urn:schemas-microsoft-com:office:spreadsheet");
                attrS.Value = Session.ToString();
            }

            for (int I = 0; I < _Cell.Length; I++)
            {
                Row.AppendChild(_Cell[I].GetXMLData(XMLDoc));
            }
            return Row;
        }
    }

    public class ssEditRow : ssRow
    {
        private int _IndexRow;

        /// <summary>
        /// Both constructors rely on the implicit base ssRow() call, so Session stays at
        /// enRowType.Null and GroupID at -1 unless they are set later.
        /// </summary>
        public ssEditRow(int IndexRow, enTableType TableType)
        {
            _IndexRow = IndexRow;
            ColumnPosition = -1;
            this.TableType = TableType;
        }
        public ssEditRow(int IndexRow)
        {
            _IndexRow = IndexRow;
            ColumnPosition = -1;
            TableType = enTableType.Null;
        }


        /// <summary>
        /// Appends like AddCell and also records Column as ColumnPosition. ColumnPosition therefore
        /// holds the column of the most recent positioned cell, not a running total.
        /// </summary>
        public virtual void AddCell(ssCell Cell, int Column)
        {
            ssCell[] newCell = new ssCell[_Cell.Length + 1];
            newCell[_Cell.Length] = Cell;
            Array.Copy(_Cell, newCell, _Cell.Length);
            _Cell = newCell;
            ColumnPosition = Column;
        }

        /// <summary>
        /// This overload only appends and leaves ColumnPosition as it was.
        /// </summary>
        public override void AddCell(ssCell Cell)
        {
            ssCell[] newCell = new ssCell[_Cell.Length + 1];
            newCell[_Cell.Length] = Cell;
            Array.Copy(_Cell, newCell, _Cell.Length);
            _Cell = newCell;
        }


        /// <summary>
        /// Writes only the cells, into a Row node the caller already created, so no row attributes
        /// are added here.
        /// </summary>
        public virtual void GetXMLData(System.Xml.XmlDocument XMLDoc, System.Xml.XmlNode Row, bool _empty)
        {
            for (int I = 0; I < _Cell.Length; I++)
            {
                Row.AppendChild(_Cell[I].GetXMLData(XMLDoc));
            }
        }

        /// <summary>
        /// Builds a complete ss:Row, appends it to the given Table node itself and returns nothing.
        /// Unlike ssRow.GetXMLData, it never writes GroupID.
        /// </summary>
        public virtual void GetXMLData(System.Xml.XmlDocument XMLDoc, System.Xml.XmlNode Table)
        {
            XmlElement Row = XMLDoc.CreateElement("ss", "Row", "urn:schemas-microsoft-com:office:spreadsheet");


            XmlAttribute attr = Row.SetAttributeNode("AutoFitHeight", "urn:schemas-microsoft-com:office:spreadsheet");
            attr.Value = "1";


            if (TableType != enTableType.Null)
            {
                XmlAttribute attrTT = Row.SetAttributeNode("TableType", "urn:schemas-microsoft-com:office:spreadsheet");
                attrTT.Value = TableType.ToString();
            }
            if (Session != (int)enRowType.Null)
            {
                XmlAttribute attrS = Row.SetAttributeNode("Session", "urn:schemas-microsoft-com:office:spreadsheet");
                attrS.Value = Session.ToString();
            }



            for (int I = 0; I < _Cell.Length; I++)
            {
                Row.AppendChild(_Cell[I].GetXMLData(XMLDoc));
            }

            Table.AppendChild(Row);
        }
    }
}
