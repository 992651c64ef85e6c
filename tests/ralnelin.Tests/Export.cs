using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using ralnelin.ExportConfig;
using ralnelin.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ralnelin.Tests
{
    /// <summary>
    /// What the tests share: a fresh export file with the default settings, a host's made-up
    /// readings, and queries on the written file.
    /// </summary>
    static class Export
    {
        public const string SS = "urn:schemas-microsoft-com:office:spreadsheet";
        public static readonly ST_DEVICE_KEY Key = NewKey("DEV-01", 17);

        /// <summary>Deactivates, resets the settings and points the file setting at a new path.</summary>
        public static string UseNewFile()
        {
            Main.DeActivate();
            Main.fpGetCaptionText = null;
            Settings.Default.Reset();
            // The host's culture: journal dates are read day first, numbers get a decimal comma.
            CultureInfo.CurrentCulture = new CultureInfo("ru-RU");
            string FilePath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            Settings.Default.FilePath = FilePath;
            return FilePath;
        }

        /// <summary>Activates the file and adds one sheet of the given node type.</summary>
        public static StdTableManager Start(enNodeType NodeType)
        {
            Assert.Equal((int)enErrorsID.ERR_OK, Main.Activate());
            Assert.Equal((int)enErrorsID.ERR_OK, Main.NewList(TableType.Config, NodeType, Key));
            return Main.TableManager;
        }

        public static ST_DEVICE_KEY NewKey(string DeviceID, uint Address)
        {
            ST_DEVICE_KEY NewKey = new ST_DEVICE_KEY();
            NewKey.DeviceID = DeviceID;
            NewKey.dNetAddress = 1;
            NewKey.dAddress = Address;
            return NewKey;
        }

        public static extHeader NewHeader(string FactoryNumber)
        {
            extHeader Header = new extHeader();
            Header.DeviceName = "Счётчик";
            Header.NetAddress = "1";
            Header.DeviceAddress = "17";
            Header.Identifier = "DEV-01";
            Header.FactoryNumber = FactoryNumber;
            Header.DateTime = "14.12.2026 10:00:00";
            Header.CfgName = "Конфигурация";
            return Header;
        }

        static readonly string[] Captions = { "Группа", "Значение", "Единицы", "Напряжение", "Ток" };
        static readonly string[] ValueTexts = { "220.0", "В", "5.00", "А" };

        /// <summary>One group, two value columns, two parameters.</summary>
        public static void SaveConfig(StdTableManager Manager, extHeader Header)
        {
            GroupData Group = new GroupData();
            Group.ColumnCount = 2;
            Group.ValueName = new int[] { 1, 2 };
            for (int i = 0; i < 2; i++)
            {
                ParameterData Parameter = new ParameterData(2);
                Parameter.Name = 3 + i;
                Parameter.ColumnText = new int[] { 2 * i, 2 * i + 1 };
                Group.AddParameterData(Parameter);
            }
            CfgData Config = new CfgData();
            Config.AddGroup(Group);
            Manager.SaveConfig(Key, Header, Config, delegate (int ID) { return Captions[ID]; },
                delegate (int ID) { return ValueTexts[ID]; }, delegate (int Count) { return 1; });
        }

        public static extMCInfo[] Channels(int Count)
        {
            extMCInfo[] Channels = new extMCInfo[Count];
            for (int i = 0; i < Count; i++)
            {
                Channels[i] = new extMCInfo(i + 1);
                Channels[i].MCIDName = "Канал " + (i + 1);
                Channels[i].PQGroup = "Энергия";
                Channels[i].PQType = "Приём";
                Channels[i].PQMSU = "1";
                Channels[i].AddTariff(new extTariffInfo(0, "Сумма"));
                // A second tariff puts the tariff into the later channels' names.
                if (i > 0)
                    Channels[i].AddTariff(new extTariffInfo(1, "Т1"));
            }
            return Channels;
        }

        public static REQ_DATA Reading(int MCID, int Period, double Value, int State)
        {
            REQ_DATA Reading = new REQ_DATA();
            Reading.MCID = MCID;
            Reading.Value = Value;
            Reading.State = State;
            Reading.DT = new DATETIME(2026, 12, 14, (ushort)(Period / 2), (ushort)(Period % 2 * 30), 0, 0);
            return Reading;
        }

        /// <summary>
        /// A data sheet: header, channel table and one SaveData call for each reading, channel by
        /// channel; States[channel][period] gives each reading's State.
        /// </summary>
        public static StdTableManager SaveData(int[][] States, int ValueType = (int)enSpeedType.d_POUINT,
            int PeriodType = (int)PT.P_MINUTE, int PeriodCount = 30)
        {
            StdTableManager Manager = Start(enNodeType.DataMeas);
            extHeader Header = NewHeader("0123456");
            Header.DataTypeName = "Профиль мощности";
            Header.__ValueType = ValueType;
            Header.__PeriodType = PeriodType;
            Header.__PeriodCount = PeriodCount;
            Manager.CreateTableHeader(Key, Header);
            Manager.CreateMCInfoTable(Key, Channels(States.Length));
            for (int MC = 0; MC < States.Length; MC++)
                for (int Period = 0; Period < States[MC].Length; Period++)
                    Manager.SaveData(Key, new REQ_DATA[] { Reading(MC + 1, Period + 1, 10 * (MC + 1) + Period + 0.25, States[MC][Period]) }, Header);
            return Manager;
        }

        /// <summary>Saves and loads the file back.</summary>
        public static XmlDocument Saved()
        {
            Main.Save();
            XmlDocument Doc = new XmlDocument();
            Doc.Load(Settings.Default.FilePath);
            return Doc;
        }

        public static XmlNodeList Select(XmlDocument Doc, string XPath)
        {
            XmlNamespaceManager Nsm = new XmlNamespaceManager(Doc.NameTable);
            Nsm.AddNamespace("ss", SS);
            return Doc.SelectNodes(XPath, Nsm);
        }

        /// <summary>The rows of a table type, in the given session or in all.</summary>
        public static XmlNodeList Rows(XmlDocument Doc, enTableType TableType, int Session = -1)
        {
            return Select(Doc, "//ss:Row[@ss:TableType='" + TableType + "']" + (Session < 0 ? "" : "[@ss:Session='" + Session + "']"));
        }

        /// <summary>The text of the first cell tagged with this data type.</summary>
        public static string Cell(XmlDocument Doc, enDataType DataType)
        {
            return Select(Doc, "//ss:Cell[@ss:DataType='" + DataType + "']")[0].InnerText;
        }

        /// <summary>The measured values written, in document order.</summary>
        public static string Values(XmlDocument Doc)
        {
            List<string> Texts = new List<string>();
            foreach (XmlNode Cell in Select(Doc, "//ss:Cell[@ss:StyleID='" + SL.DataTable_Value + "']"))
                Texts.Add(Cell.InnerText);
            return string.Join("|", Texts);
        }

        /// <summary>The texts of a row's cells.</summary>
        public static string Texts(XmlNode Row)
        {
            List<string> Texts = new List<string>();
            foreach (XmlNode Cell in Row.ChildNodes)
                Texts.Add(Cell.InnerText);
            return string.Join("|", Texts);
        }

        public static int MergeAcross(XmlNode Cell)
        {
            XmlAttribute Merge = Cell.Attributes["MergeAcross", SS];
            return Merge == null ? 0 : int.Parse(Merge.Value);
        }

        /// <summary>How many columns the cells of a row span.</summary>
        public static int Span(XmlNode Row)
        {
            int Columns = 0;
            foreach (XmlNode Cell in Row.ChildNodes)
                Columns += MergeAcross(Cell) + 1;
            return Columns;
        }
    }
}
