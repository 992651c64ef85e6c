/*
 * Checks the workbook structure that the first NewList lays down in a new file, and how
 * Settings.Default.ExportType decides whether later NewList calls add a session to an existing
 * sheet or open another sheet. The theory concatenates the session count of each sheet in sheet
 * order and compares the string with the expected one.
 */
using System.Xml;
using ralnelin.Properties;
using Xunit;

namespace ralnelin.Tests
{
    public class SheetTests
    {
        [Fact]
        public void TheFirstSheetOfANewFileGetsTheStylesListInfoAndASession()
        {
            Export.UseNewFile();
            Export.Start(enNodeType.Config);
            XmlDocument Doc = Export.Saved();
            Assert.Equal(67, Export.Select(Doc, "/ss:Workbook/ss:Styles/ss:Style").Count);
            XmlNodeList Sheets = Export.Select(Doc, "//ss:Worksheet");
            Assert.Equal(1, Sheets.Count);
            // The first sheet of a new file is named "Информация 1" even for a configuration
            // export.
            Assert.Equal("Информация 1", Sheets[0].Attributes["Name", Export.SS].Value);
            Assert.Equal(1, Export.Select(Doc, "//ss:Worksheet/ss:Table").Count);
            Assert.Equal("Standart", Export.Select(Doc, "//ss:ListInfo/ss:ExportInfo/@ss:ExportType")[0].Value);
            // Session numbering starts at 0.
            Assert.Equal("0", Export.Select(Doc, "//ss:SessionList/ss:Session/@ss:N")[0].Value);
        }

        // Three NewList calls: a configuration and a data sheet of one device, then a
        // configuration of another, whose identifier holds apostrophes; Sessions gives the number
        // of sessions on each sheet.
        [Theory]
        [InlineData(enExportType.Standart, "3")]
        [InlineData(enExportType.AllInOne, "111")]
        [InlineData(enExportType.OnDeviceKey, "21")]
        [InlineData(enExportType.OnNodeType, "21")]
        public void EachExportTypeReusesOrAddsSheets(enExportType ExportType, string Sessions)
        {
            Export.UseNewFile();
            Settings.Default.ExportType = ExportType;
            Main.Activate();
            Main.NewList(TableType.Config, enNodeType.Config, Export.Key);
            Main.NewList(TableType.Data, enNodeType.DataMeas, Export.Key);
            Main.NewList(TableType.Config, enNodeType.Config, Export.NewKey("Ввод 'Север'", 18));
            XmlDocument Doc = Export.Saved();

            // Each count is appended as digits, so "21" means two sheets, the first with two
            // sessions and the second with one; this reads unambiguously only while every count
            // stays below ten.
            string Counts = "";
            foreach (XmlNode Sheet in Export.Select(Doc, "//ss:Worksheet"))
                Counts += Sheet.SelectNodes("*[local-name()='SessionList']/*").Count;
            Assert.Equal(Sessions, Counts);
            // The export type is recorded in ExportInfo under its enum name.
            Assert.Equal(ExportType.ToString(), Export.Select(Doc, "//ss:ExportInfo/@ss:ExportType")[0].Value);
        }
    }
}
