/*
 * Tests of the configuration sheet. Each test starts from a fresh file with reset settings, builds
 * one sheet through Export.SaveConfig, then saves and reloads the XML. Rows and cells are then
 * found by their ss:TableType, ss:Session and ss:DataType attributes. The tests check the header
 * texts and the group table's rows, that every column keeps one width across the group, that a
 * longer device name gives a wider merged cell, and that fixed width settings replace auto-sizing.
 */
using System.Xml;
using ralnelin.Properties;
using Xunit;

namespace ralnelin.Tests
{
    public class ConfigTests
    {
        [Fact]
        public void SaveConfigWritesTheHeaderAndOneTablePerGroup()
        {
            // This call must come first: it deactivates and resets settings, so values changed by
            // an earlier test do not carry over.
            Export.UseNewFile();
            Export.SaveConfig(Export.Start(enNodeType.Config), Export.NewHeader("0123456"));
            XmlDocument Doc = Export.Saved();

            // Seven header rows are written in session 0.
            Assert.Equal(7, Export.Rows(Doc, enTableType.ConfigHeaderTable, 0).Count);
            Assert.Equal("Заводской номер", Export.Cell(Doc, enDataType.CfgHeader_FactoryNumber));
            Assert.Equal("0123456", Export.Cell(Doc, enDataType.CfgHeader_FactoryNumberVal));
            // The value comes from the header's DeviceName. The node type value on the next lines
            // comes from its CfgName.
            Assert.Equal("Счётчик", Export.Cell(Doc, enDataType.CfgHeader_DeviceVersionNameVal));
            Assert.Equal("Конфигурация", Export.Cell(Doc, enDataType.CfgHeader_NodeTypeVal));
            Assert.Equal("Тип запрашиваемой секции", Export.Cell(Doc, enDataType.CfgHeader_NodeType));

            XmlNodeList Rows = Export.Rows(Doc, enTableType.ConfigDataTable, 0);
            // The row just before the first table row holds the group's caption.
            Assert.Equal("Группа", Export.Texts(Rows[0].PreviousSibling));
            // Value names 1 and 2 map through the caption delegate to "Значение" and "Единицы".
            Assert.Equal("Параметр|Значение|Единицы", Export.Texts(Rows[0]));
            // Parameter 0 has Name 3, giving "Напряжение", and column texts 0 and 1, giving
            // "220.0" and "В".
            Assert.Equal("Напряжение|220.0|В", Export.Texts(Rows[1]));
            Assert.Equal("Ток|5.00|А", Export.Texts(Rows[2]));
            Assert.Equal(3, Rows.Count);
            // Each column is as wide as its widest text, in every row of the group.
            for (int Column = 0; Column < 3; Column++)
            {
                int Width = Export.MergeAcross(Rows[0].ChildNodes[Column]);
                // A width above zero means each column merges at least one extra cell.
                Assert.True(Width > 0);
                foreach (XmlNode Row in Rows)
                    Assert.Equal(Width, Export.MergeAcross(Row.ChildNodes[Column]));
            }
        }

        [Fact]
        public void AColumnIsAsWideAsItsText()
        {
            int[] Widths = new int[2];
            string[] Names = { "Счётчик", "Счётчик электрической энергии трёхфазный многотарифный" };
            for (int i = 0; i < 2; i++)
            {
                extHeader Header = Export.NewHeader("0123456");
                Header.DeviceName = Names[i];
                // A new file for each name keeps the two measurements apart.
                Export.UseNewFile();
                Export.SaveConfig(Export.Start(enNodeType.Config), Header);
                XmlDocument Doc = Export.Saved();
                Widths[i] = Export.MergeAcross(Export.Select(Doc, "//ss:Cell[@ss:DataType='CfgHeader_DeviceVersionNameVal']")[0]);
            }
            // The message shows both widths if the check fails.
            Assert.True(Widths[1] > 2 * Widths[0], Widths[0] + " " + Widths[1]);
        }

        [Fact]
        public void ColumnsTakeTheSetWidthsWhenNotAutoSized()
        {
            Export.UseNewFile();
            // The fixed widths are set after UseNewFile, because that call resets every setting.
            Settings.Default.AutoSizeConfigParameterColumn = false;
            Settings.Default.CongifParameterColumnWidth = 25;
            Settings.Default.AutoSizeConfigColumn = false;
            Settings.Default.CongifColumnWidth = 4;
            Export.SaveConfig(Export.Start(enNodeType.Config), Export.NewHeader("0123456"));
            // Index 1 is the first parameter row, after the caption row.
            XmlNode Row = Export.Rows(Export.Saved(), enTableType.ConfigDataTable, 0)[1];
            Assert.Equal(25, Export.MergeAcross(Row.ChildNodes[0]));
            Assert.Equal(4, Export.MergeAcross(Row.ChildNodes[1]));
            // The value and units columns both take CongifColumnWidth.
            Assert.Equal(4, Export.MergeAcross(Row.ChildNodes[2]));
        }
    }
}
