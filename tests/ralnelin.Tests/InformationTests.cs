/*
 * Checks that information and journal sheets written after a configuration in the same file take
 * over the configuration's factory number. AfterConfig saves a configuration header with factory
 * number 0123456 and opens an information sheet with NewList; the tests then add rows through
 * SaveInformation, or by feeding StructLineJournal entries to AddInformationColumns and flushing
 * them with SaveJournalInformation. Each test reads back the InfoData rows of session 1 from the
 * saved document, where the first row holds the column captions.
 */
using System.Xml;
using Xunit;

namespace ralnelin.Tests
{
    public class InformationTests
    {
        /// <summary>A configuration export into a new file, then a new sheet for the information.</summary>
        static StdTableManager AfterConfig()
        {
            Export.UseNewFile();
            StdTableManager Manager = Export.Start(enNodeType.Config);
            Export.SaveConfig(Manager, Export.NewHeader("0123456"));
            // Opening the information sheet with the same key makes the later saves land as
            // session 1 beside the configuration.
            Main.NewList(TableType.Config, enNodeType.Information, Export.Key);
            return Manager;
        }

        /// <summary>
        /// Every entry starts with NumbRow 1; tests change NumbRow or DataEvent_DatTim on the
        /// returned value where they need to.
        /// </summary>
        static StructLineJournal Line(string Caption, string Source, string DateTime, string Event)
        {
            StructLineJournal Line = new StructLineJournal();
            Line.CaptionName = Caption;
            Line.DiscriptionName = Source;
            Line.DateTimeEvent = DateTime;
            Line.DataEvent = Event;
            Line.NumbRow = 1;
            return Line;
        }

        [Fact]
        public void SaveInformationAfterAConfigurationTakesItsFactoryNumber()
        {
            StdTableManager Manager = AfterConfig();
            InfData Information = new InfData();
            Information.AddInformationString("Версия ПО", "1.02");
            Information.AddInformationString("Дата выпуска", "01.06.2025");
            // The header is given no factory number, so the one checked below must come from the
            // earlier configuration.
            Manager.SaveInformation(Export.Key, Export.NewHeader(null), Information, delegate (int Count) { return 1; });
            XmlDocument Doc = Export.Saved();

            Assert.Equal("0123456", Export.Select(Doc, "//ss:Row[@ss:Session='1']/ss:Cell[@ss:DataType='CfgHeader_FactoryNumberVal']")[0].InnerText);
            Assert.Equal("Информация", Export.Select(Doc, "//ss:Row[@ss:Session='1']/ss:Cell[@ss:DataType='CfgHeader_NodeTypeVal']")[0].InnerText);
            Assert.Equal("Секция", Export.Select(Doc, "//ss:Row[@ss:Session='1']/ss:Cell[@ss:DataType='CfgHeader_NodeType']")[0].InnerText);
            XmlNodeList Rows = Export.Rows(Doc, enTableType.InfoData, 1);
            // The caption row is followed by one row per added string, in the order they were
            // added.
            Assert.Equal("Параметр|Значение", Export.Texts(Rows[0]));
            Assert.Equal("Версия ПО|1.02", Export.Texts(Rows[1]));
            Assert.Equal("Дата выпуска|01.06.2025", Export.Texts(Rows[2]));
        }

        [Fact]
        public void AJournalAfterAConfigurationGetsOneRowPerLine()
        {
            StdTableManager Manager = AfterConfig();
            Manager.AddInformationColumns(Line("Событие", "Журнал", "5.3.2026 7:05:00", "Включение"));
            // With DataEvent_DatTim set, these raw event bytes are written out as a date-time, as
            // the third row asserts.
            StructLineJournal Packed = Line("Событие", "Журнал", "14.12.2026 10:00:00", "\u0005\u0003\u0018\u000e\u0007\u0009");
            Packed.DataEvent_DatTim = true;
            Manager.AddInformationColumns(Packed);
            // A date text that does not parse is kept as written, and a null event is shown as
            // "---".
            Manager.AddInformationColumns(Line("Событие", "Журнал", "не дата", null));
            // A date of the date form that is no date is reported, not left out.
            ATLibraryException Error = Assert.Throws<ATLibraryException>(delegate { Manager.AddInformationColumns(Line("Событие", "Журнал", "31.02.2026 10:00:00", "Сбой")); });
            Assert.Equal((int)enErrorsID.ERR_INTERNAL_LIBRARY_ERROR, Error.GetErrorCode());
            extHeader Header = Export.NewHeader(null);
            Header.CfgName = "Журнал событий";
            // SaveJournalInformation consumes the collected columns, so ValueColumns is empty
            // afterwards.
            Manager.SaveJournalInformation(Export.Key, Header, Manager.ValueColumns, 1, 1);
            Assert.Empty(Manager.ValueColumns);
            XmlDocument Doc = Export.Saved();

            Assert.Equal("0123456", Export.Select(Doc, "//ss:Row[@ss:Session='1']/ss:Cell[@ss:DataType='CfgHeader_FactoryNumberVal']")[0].InnerText);
            XmlNodeList Rows = Export.Rows(Doc, enTableType.InfoData, 1);
            Assert.Equal("Дата/время|Событие", Export.Texts(Rows[0]));
            // The date text is rewritten with two-digit day, month and hour.
            Assert.Equal("05.03.2026 07:05:00|Включение", Export.Texts(Rows[1]));
            Assert.Equal("14.12.2026 10:00:00|05.03.2024 14:07:09", Export.Texts(Rows[2]));
            Assert.Equal("не дата|---", Export.Texts(Rows[3]));
            // Four rows means the caption row plus three entries: the entry that threw added
            // nothing.
            Assert.Equal(4, Rows.Count);
        }

        [Fact]
        public void AJournalOfSeveralSourcesGroupsItsColumnsIntoOneRow()
        {
            StdTableManager Manager = AfterConfig();
            // Two sources each log two captions at the same time, the second caption with NumbRow
            // 3.
            for (int i = 1; i <= 2; i++)
            {
                Manager.AddInformationColumns(Line("Фаза A", "Прибор " + i, "14.12.2026 10:00:00", "Вкл" + i));
                StructLineJournal Second = Line("Фаза B", "Прибор " + i, "14.12.2026 10:00:00", "Выкл" + i);
                Second.NumbRow = 3;
                Manager.AddInformationColumns(Second);
            }
            Manager.SaveJournalInformation(Export.Key, Export.NewHeader(null), Manager.ValueColumns, 2, 2);
            XmlNodeList Rows = Export.Rows(Export.Saved(), enTableType.InfoData, 1);

            // With several sources a source column comes first, and each distinct caption becomes
            // its own column.
            Assert.Equal("Источник|Дата/время|Фаза A|Фаза B", Export.Texts(Rows[0]));
            // Entries of one source and one time are merged into a single row.
            Assert.Equal("Прибор 1|14.12.2026 10:00:00|Вкл1|Выкл1", Export.Texts(Rows[1]));
            Assert.Equal("Прибор 2|14.12.2026 10:00:00|Вкл2|Выкл2", Export.Texts(Rows[2]));
            Assert.Equal("33", Rows[1].Attributes["Height", Export.SS].Value);
            Assert.Equal(3, Rows.Count);
        }
    }
}
