/*
 * Tests of the measured-data sheet. Export.SaveData writes a header, a channel table and one
 * reading per call. Each reading's value is 10 × channel + period + 0.25, and its state comes from
 * States[channel][period]. Each test then saves, reloads and queries the file. The tests cover the
 * header and its later update, the channel, legend and data tables, the layout with dates in
 * columns, switching off each table, values hidden by state flags, fixed widths and date labels
 * per value and period type. Throughout, every row of the data table must span as many columns as
 * its caption row.
 */
using System.Xml;
using ralnelin.Properties;
using Xunit;

namespace ralnelin.Tests
{
    public class DataTests
    {
        [Fact]
        public void SaveDataWritesTheChannelTableTheLegendAndTheDataTable()
        {
            Export.UseNewFile();
            // Two channels with four periods each. Only channel 2, period 3 has a non-zero state,
            // 4.
            StdTableManager Manager = Export.SaveData(new int[][] { new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 4, 0 } });
            extHeader Changed = new extHeader();
            Changed.DateTime = "15.12.2026 08:00:00";
            // The update header sets only DateTime. The factory number checked below still shows
            // the first header's value.
            Manager.UpdateDataTableHeader(Export.Key, Changed);
            XmlDocument Doc = Export.Saved();

            Assert.Equal("0123456", Export.Cell(Doc, enDataType.DHeader_FactoryNumberVal));
            Assert.Equal("Профиль мощности", Export.Cell(Doc, enDataType.DHeader_DataTypeVal));
            Assert.Equal("15.12.2026 08:00:00", Export.Cell(Doc, enDataType.DHeader_DateTimeVal));
            XmlNodeList Channels = Export.Rows(Doc, enTableType.DataMCInfoTable);
            Assert.Equal("Измерительный канал|Группа значений|Тип значения|Коэффициент действия энергии", Export.Texts(Channels[0]));
            // Row 0 is the caption row, so row 2 is channel 2.
            Assert.Equal("Канал 2|Энергия|Приём|1", Export.Texts(Channels[2]));
            XmlNodeList Legend = Export.Rows(Doc, enTableType.DataLegendTable);
            Assert.Equal("Условные обозначения|Переполнение|Восстановлено|Изменено оператором|Может быть неточным|Изменены параметры|Вне допустимых пределов|Повреждено", Export.Texts(Legend[1]));

            XmlNodeList Rows = Export.Rows(Doc, enTableType.DataMeasTable);
            // Channel 2 has two tariffs, so its caption carries the tariff name. Each channel
            // column is followed by a status column.
            Assert.Equal("Дата/время|Канал 1|Статус|Канал 2(Сумма)|Статус", Export.Texts(Rows[0]));
            // Period p is dated at hour p / 2 and minute p % 2 × 30. Period 1 is therefore 00:30
            // and period 4 is 02:00.
            Assert.Equal("14.12.2026 00:30", Rows[1].ChildNodes[0].InnerText);
            Assert.Equal("14.12.2026 02:00", Rows[4].ChildNodes[0].InnerText);
            // Values run row by row, channel 1 then channel 2: 10.25 and 20.25 for period 1. They
            // are written with the ru-RU decimal comma set by UseNewFile.
            Assert.Equal("10,25|20,25|11,25|21,25|12,25|22,25|13,25|23,25", Export.Values(Doc));
            Assert.Equal(5, Rows.Count);
            foreach (XmlNode Row in Rows)
                Assert.Equal(Export.Span(Rows[0]), Export.Span(Row));
            // Bit 2 of the flagged reading colours its third status cell (channel 2, period 3).
            Assert.Equal("DataTable_State_2", Rows[3].ChildNodes[12].Attributes["StyleID", Export.SS].Value);
            Assert.Equal(1, Export.Select(Doc, "//ss:Cell[@ss:StyleID='DataTable_State_2']").Count);
        }

        [Fact]
        public void UpdateDataTableHeaderWithoutADataHeaderBuildsItOnTheConfigurationSheet()
        {
            Export.UseNewFile();
            // A configuration sheet with no data header created on it.
            StdTableManager Manager = Export.Start(enNodeType.Config);
            Export.SaveConfig(Manager, Export.NewHeader("0123456"));
            Manager.UpdateDataTableHeader(Export.Key, Export.NewHeader("0123456"));
            XmlNodeList Rows = Export.Rows(Export.Saved(), enTableType.DataHeaderTable);
            // The update builds a five-row data header there.
            Assert.Equal(5, Rows.Count);
            Assert.StartsWith("Версия прибора|", Export.Texts(Rows[0]));
            Assert.StartsWith("Заводской номер|0123456|", Export.Texts(Rows[4]));
        }

        [Fact]
        public void DatesInColumnsGiveOneRowPerChannel()
        {
            Export.UseNewFile();
            // Dates become columns and channels become rows.
            Settings.Default.ShowStyleDataTable = enMCIDShowStyle.DateTimeInCollumns;
            Settings.Default.IsLegendTable = false;
            Export.SaveData(new int[][] { new int[] { 0, 0 }, new int[] { 0, 0 } });
            XmlDocument Doc = Export.Saved();

            XmlNodeList Rows = Export.Rows(Doc, enTableType.DataMeasTable);
            Assert.Equal("|14.12.2026 00:30|Статус|14.12.2026 01:00|Статус", Export.Texts(Rows[0]));
            // In data rows, each value is followed by seven empty status cells, one per legend
            // flag. In the caption row, those seven share one "Статус" cell.
            Assert.Equal("Канал 1|10,25||||||||11,25|||||||", Export.Texts(Rows[1]));
            Assert.Equal("Канал 2(Сумма)|20,25||||||||21,25|||||||", Export.Texts(Rows[2]));
            // A caption row plus one row for each of the two channels.
            Assert.Equal(3, Rows.Count);
            Assert.Equal(Export.Span(Rows[0]), Export.Span(Rows[2]));
            // Both channels are kept in the sheet's settings.
            Assert.Equal(2, Doc.GetElementsByTagName("MCID", "urn:admintools:storage:exportinspreedsheet").Count);
        }

        [Theory]
        [InlineData(false, true, true)]
        [InlineData(true, false, true)]
        [InlineData(true, true, false)]
        public void EachTableCanBeSwitchedOff(bool Channels, bool Legend, bool Data)
        {
            Export.UseNewFile();
            Settings.Default.IsExportMCInfo = Channels;
            Settings.Default.IsLegendTable = Legend;
            Settings.Default.IsExportDataTable = Data;
            Export.SaveData(new int[][] { new int[] { 0, 0 }, new int[] { 0, 0 } });
            XmlDocument Doc = Export.Saved();

            // Three channel rows means a caption plus two channels; the legend table has two rows.
            Assert.Equal(Channels ? 3 : 0, Export.Rows(Doc, enTableType.DataMCInfoTable).Count);
            Assert.Equal(Legend ? 2 : 0, Export.Rows(Doc, enTableType.DataLegendTable).Count);
            // With the data table off, no value cells are written.
            Assert.Equal(Data ? "10,25|20,25|11,25|21,25" : "", Export.Values(Doc));
        }

        [Fact]
        public void AStateWithoutValueOrWithOverflowHidesTheValue()
        {
            Export.UseNewFile();
            Settings.Default.ShowAdditionCharacters = true;
            Settings.Default.NAPoint = 0;
            // NAPoint 0 prints 10.25 as "10". State 4 marks the third status cell with "+". State
            // 1 marks the first one and replaces the value with dashes.
            Export.SaveData(new int[][] { new int[] { 4, 100000, 1, int.MinValue } });
            XmlNodeList Rows = Export.Rows(Export.Saved(), enTableType.DataMeasTable);

            Assert.Equal("14.12.2026 00:30|10|–|–|+|–|–|–|–", Export.Texts(Rows[1]));
            // States 100000 and int.MinValue leave only the date and one empty cell, yet that row
            // still spans the full width.
            Assert.Equal("14.12.2026 01:00||", Export.Texts(Rows[2]));
            Assert.Equal("14.12.2026 01:30|--------|+|–|–|–|–|–|–", Export.Texts(Rows[3]));
            Assert.Equal("14.12.2026 02:00||", Export.Texts(Rows[4]));
            foreach (XmlNode Row in Rows)
                Assert.Equal(Export.Span(Rows[0]), Export.Span(Row));
        }

        [Fact]
        public void DataColumnsTakeTheSetWidthWhenNotAutoSized()
        {
            Export.UseNewFile();
            Settings.Default.AutoSizeDataColumn = false;
            Settings.Default.DataColumnWidth = 30;
            Export.SaveData(new int[][] { new int[] { 0 } });
            XmlNodeList Rows = Export.Rows(Export.Saved(), enTableType.DataMeasTable);
            // 30 mm in columns of 3 mm, beyond the first.
            Assert.Equal(9, Export.MergeAcross(Rows[0].ChildNodes[1]));
            // The data row's value cell takes the same width as its caption.
            Assert.Equal(9, Export.MergeAcross(Rows[1].ChildNodes[1]));
        }

        // The date labels of the data table: by value type, period, and the interval setting.
        [Theory]
        [InlineData((int)enSpeedType.d_POUINT, (int)PT.P_MINUTE, 30, true, "Дата/время", "14.12.2026 00:00 - 00:30")]
        [InlineData((int)enSpeedType.d_HEAT, (int)PT.P_HOUR, 2, false, "Дата/время", "13.12.2026 22:30 - 14.12.2026 00:30")]
        [InlineData((int)enSpeedType.d_WATER, (int)PT.P_DAY, 1, false, "День", "13.12.2026")]
        [InlineData((int)enSpeedType.d_INFO, (int)PT.P_MONTH, 1, false, "Месяц", "14.12.2026 00:30:00")]
        [InlineData((int)enSpeedType.d_WATER, (int)PT.P_YEAR, 1, false, "Год", "2025")]
        public void DateLabelsFollowTheValueAndPeriodType(int ValueType, int PeriodType, int PeriodCount, bool Interval, string Caption, string Label)
        {
            Export.UseNewFile();
            Settings.Default.IntervalDateTime = Interval;
            // Reading 1 falls at 00:30 on 14.12.2026. A 30-minute interval label ends at it, and a
            // two-hour label starts two hours earlier. The day label shows the previous day, the
            // year label shows 2025, and the month period with d_INFO shows the full timestamp.
            Export.SaveData(new int[][] { new int[] { 0 } }, ValueType, PeriodType, PeriodCount);
            XmlNodeList Rows = Export.Rows(Export.Saved(), enTableType.DataMeasTable);
            Assert.Equal(Caption, Rows[0].ChildNodes[0].InnerText);
            Assert.Equal(Label, Rows[1].ChildNodes[0].InnerText);
        }
    }
}
