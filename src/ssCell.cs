using System;
using System.Drawing;
using System.Xml;

namespace ralnelin
{
    /// <summary>
    /// Класс предоставляет описание ячейки строки.
    /// </summary>
    public class ssCell
    {
        private string _StyleID;
        private ssData _Data;
        private int _MergeCell;
        private string _DataType;

        /// <summary>
        /// Конструктор. Пустая ячейка.
        /// </summary>
        public ssCell()
        {
            _MergeCell = 0;
        }

        /// <summary>
        /// Конструктор. Ячейка, объединённая ещё с MergeAcross колонками.
        /// </summary>
        public ssCell(int MergeAcross)
        {
            _MergeCell = MergeAcross;
        }

        /// <summary>
        /// Конструктор. Ячейка с типом данных; по нему её находят в документе (ss:DataType).
        /// </summary>
        public ssCell(enDataType DataType)
            : this(DataType.ToString())
        {
        }

        public ssCell(string DataType)
        {
            _DataType = DataType;
        }

        /// <summary>
        /// Конструктор. Ячейка с типом данных, шириной под текст Text; сам текст не пишется.
        /// </summary>
        public ssCell(string Text, enDataType DataType)
            : this(ServiceCell.GetColumnCountMerge(Text, 10, false), DataType)
        {
        }

        public ssCell(int MergeAcross, enDataType DataType)
        {
            _MergeCell = MergeAcross;
            _DataType = DataType.ToString();
        }

        public string StyleID
        {
            get { return _StyleID; }
            set { _StyleID = value; }
        }

        public ssData Data
        {
            get { return _Data; }
            set { _Data = value; }
        }

        public int MergeCell
        {
            get { return _MergeCell; }
            set { _MergeCell = value; }
        }

        /// <summary>
        /// Метод возвращает XMLNode содержащий информацию по данной ячейке.
        /// </summary>
        public XmlNode GetXMLData(XmlDocument XMLDoc)
        {
            XmlElement Cell = XMLDoc.CreateElement("ss", "Cell", "urn:schemas-microsoft-com:office:spreadsheet");
            XmlAttribute attr;

            if (_StyleID != null)
            {
                attr = Cell.SetAttributeNode("StyleID", "urn:schemas-microsoft-com:office:spreadsheet");
                attr.Value = _StyleID;
            }
            if (_MergeCell > 0)
            {
                attr = Cell.SetAttributeNode("MergeAcross", "urn:schemas-microsoft-com:office:spreadsheet");
                attr.Value = _MergeCell.ToString();
            }
            if (_DataType != null)
            {
                attr = Cell.SetAttributeNode("DataType", "urn:schemas-microsoft-com:office:spreadsheet");
                attr.Value = _DataType;
            }
            if (_Data != null)
            {
                // ssData gives null for an empty value, and then the cell has no Data child.
                XmlNode Data = _Data.GetXMLData(XMLDoc);
                if (Data != null)
                {
                    Cell.AppendChild(Data);
                }
            }
            return Cell;
        }
    }

    /// <summary>
    /// Расчёт ширины ячеек по тексту.
    /// </summary>
    public class ServiceCell
    {
        private static Graphics Measure;

        /// <summary>
        /// Returns how many columns beyond the first the text needs (its MergeAcross), measured
        /// in Profile.GlobalFontName at FontSize points against columns of Profile.CollumnWidthmm.
        /// </summary>
        public static int GetColumnCountMerge(string Text, int FontSize, bool IsBold)
        {
            if (Text == null || Text.Length == 0)
                return 0;
            if (Measure == null)
            {
                Measure = Graphics.FromImage(new Bitmap(1, 1));
                Measure.PageUnit = GraphicsUnit.Pixel;
            }
            using (Font TextFont = new Font(Profile.GlobalFontName, FontSize, IsBold ? FontStyle.Bold : FontStyle.Regular))
            {
                // Pixels to millimetres at the resolution of the measuring surface.
                double Width = Measure.MeasureString(Text, TextFont).Width * 25.4 / Measure.DpiX;
                int Columns = (int)Math.Ceiling(Width / Profile.CollumnWidthmm);
                return Math.Max(Columns - 1, 0);
            }
        }
    }
}
