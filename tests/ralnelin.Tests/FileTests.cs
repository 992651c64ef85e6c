/*
 * Exercises the file side of an export session: Activate opening or refusing the workbook file,
 * Save writing it, OwerFlowFile comparing it with MaxFileLength, and EditFile and Close handing
 * the file over and releasing it. Each test starts from Export.UseNewFile and then drives Main's
 * static session in order: Activate, work, Save or DeActivate, with State and IsActivate reporting
 * whether a session is open. The last test changes a saved file by hand, reopens it and checks
 * that a second session places its header after divider rows of the first.
 */
using System.IO;
using System.Xml;
using ralnelin.Properties;
using Xunit;

namespace ralnelin.Tests
{
    public class FileTests
    {
        [Fact]
        public void ActivateCreatesTheFileAndDeActivateEndsTheState()
        {
            string FilePath = Export.UseNewFile();
            // No session is open before Activate, and Activate both creates the file and opens the
            // state that DeActivate ends; CheckSaveDeviceConfig is called inside that open
            // session.
            Assert.False(Main.State());
            Assert.Equal((int)enErrorsID.ERR_OK, Main.Activate());
            Assert.True(File.Exists(FilePath));
            Assert.True(Main.State());
            Assert.True(Main.IsActivate());
            Assert.Equal((int)enErrorsID.ERR_OK, Main.CheckSaveDeviceConfig());
            Assert.Equal((int)enErrorsID.ERR_OK, Main.DeActivate());
            Assert.False(Main.State());
        }

        [Fact]
        public void ActivateRefusesAFileOverTheSizeLimitOrThatDoesNotParse()
        {
            string FilePath = Export.UseNewFile();
            // The padding makes the file large while it stays well-formed, so the refusal at a
            // tiny MaxFileLength comes from size alone, and it is thrown as a CustomException
            // rather than returned as a code.
            File.WriteAllText(FilePath, "<Workbook xmlns=\"" + Export.SS + "\">" + new string(' ', 2000) + "</Workbook>");
            Settings.Default.MaxFileLength = 0.001m;
            Assert.Throws<CustomException>(delegate { Main.Activate(); });
            Assert.False(Main.State());

            // A file cut short is kept as it is.
            Settings.Default.MaxFileLength = 1;
            // With the limit back at 1 the size check passes; the unclosed element makes the XML
            // unparsable, which Activate reports as ERR_XML_FILE_INCORRECT instead of throwing.
            File.WriteAllText(FilePath, "<Workbook xmlns=\"" + Export.SS + "\"><Worksheet");
            Assert.Equal((int)enErrorsID.ERR_XML_FILE_INCORRECT, Main.Activate());
            Assert.False(Main.State());
            // The failed Activate leaves the broken file on disk untouched.
            Assert.EndsWith("<Worksheet", File.ReadAllText(FilePath));
        }

        [Fact]
        public void SaveWritesTheFileThatOwerFlowFileEditFileAndCloseWorkOn()
        {
            Export.UseNewFile();
            StdTableManager Manager = Export.Start(enNodeType.Config);
            extHeader Header = Export.NewHeader("0123456");
            // The name holds the literal text "&#10;", so Save must escape its ampersand, as the
            // check on the written file shows.
            Header.DeviceName = "Счётчик&#10;v1";
            Export.SaveConfig(Manager, Header);
            Assert.Equal((int)enErrorsID.ERR_OK, Main.Save());
            string FilePath = Settings.Default.FilePath;
            Assert.Contains("Счётчик&amp;#10;v1", File.ReadAllText(FilePath));
            Assert.False(Main.OwerFlowFile());
            // Shrinking the limit after the save makes the same file count as overflowing, so
            // OwerFlowFile measures against the current setting.
            Settings.Default.MaxFileLength = 0.000001m;
            Assert.True(Main.OwerFlowFile());

            // EditFile rewrites the file so the entity text appears unescaped, and leaves it
            // read-only until Close clears that flag.
            Manager.EditFile();
            Assert.Contains("Счётчик&#10;v1", File.ReadAllText(FilePath));
            Assert.DoesNotContain("&amp;#10;", File.ReadAllText(FilePath));
            Assert.NotEqual((FileAttributes)0, File.GetAttributes(FilePath) & FileAttributes.ReadOnly);
            Manager.Close();
            Assert.Equal((FileAttributes)0, File.GetAttributes(FilePath) & FileAttributes.ReadOnly);
        }

        [Fact]
        public void ASecondSessionOnASavedFileFollowsDividerRows()
        {
            Export.UseNewFile();
            Export.SaveConfig(Export.Start(enNodeType.Config), Export.NewHeader("1"));
            Main.Save();
            Main.DeActivate();
            // A spreadsheet program that saves the file puts its column widths before the rows.
            XmlDocument Written = new XmlDocument();
            Written.Load(Settings.Default.FilePath);
            // The Column element becomes the first child of Table, ahead of every Row, which the
            // second session has to step over.
            Export.Select(Written, "//ss:Table")[0].PrependChild(Written.CreateElement("Column", Export.SS));
            // Clearing the attributes lets XmlDocument.Save overwrite the file whatever flags the
            // first session left on it.
            File.SetAttributes(Settings.Default.FilePath, FileAttributes.Normal);
            Written.Save(Settings.Default.FilePath);

            Assert.Equal((int)enErrorsID.ERR_OK, Main.Activate());
            Main.NewList(TableType.Config, enNodeType.Config, Export.Key);
            Export.SaveConfig(Main.TableManager, Export.NewHeader("2"));
            XmlDocument Doc = Export.Saved();

            // The second session reuses the one sheet and adds a second entry to its session list.
            Assert.Equal(1, Export.Select(Doc, "//ss:Worksheet").Count);
            Assert.Equal(2, Export.Select(Doc, "//ss:SessionList/ss:Session").Count);
            Assert.Equal(7, Export.Rows(Doc, enTableType.ConfigHeaderTable, 1).Count);
            // Session 1 carries the factory number of the second header, not the first.
            Assert.Equal("2", Export.Select(Doc, "//ss:Row[@ss:Session='1']/ss:Cell[@ss:DataType='CfgHeader_FactoryNumberVal']")[0].InnerText);
            // Three divider rows of session 0 stand before the new header; the middle one holds
            // the dotted line, a third of the divider length wide.
            XmlNode Row = Export.Rows(Doc, enTableType.ConfigHeaderTable, 1)[0];
            // Stepping back three siblings from session 1's first header row must land only on
            // rows of session 0, the divider rows.
            for (int i = 0; i < 3; i++)
            {
                Row = Row.PreviousSibling;
                Assert.Equal("0", Row.Attributes["Session", Export.SS].Value);
            }
            XmlNode Dotted = Export.Select(Doc, "//ss:Cell[@ss:StyleID='DeliverExports']")[0];
            // After the loop Row is the first divider, so its next sibling is the middle one
            // holding the dotted cell.
            Assert.Equal(Row.NextSibling, Dotted.ParentNode);
            Assert.Equal(10, Export.MergeAcross(Dotted));
        }
    }
}
