/*
 * Covers the text lookups and argument checks of XMLSSLib and a caption callback supplied by the
 * host. The first test checks sample texts, that each error code below ERRS_N has a description of
 * its own, and that out-of-range codes and user types raise ATLibraryException carrying a specific
 * error code. The second installs Main.fpGetCaptionText, runs data, configuration and information
 * exports, and checks that all of them land on the one sheet named from the host's caption.
 */
using System.Xml;
using Xunit;

namespace ralnelin.Tests
{
    public class XMLSSLibTests
    {
        [Fact]
        public void TextsAndChecks()
        {
            Assert.Equal("Ошибка размера файла", XMLSSLib.GetErrorDescriptions((int)enErrorsID.ERR_FILE_SIZE_ERROR, 0));
            Assert.Equal("Ошибка записи файла", XMLSSLib.GetErrorDescriptions((int)enErrorsID.ERR_FILE_WRITE_ERROR, 0));
            Assert.Equal("Выгрузка в Excel", XMLSSLib.GetCaptionDecription((int)enCaptionsID.CAP_EXPORT_IN_EXCEL, 0));
            Assert.Equal("", XMLSSLib.GetCaptionDecription((int)enCaptionsID.CAP_EMPTY, 0));
            // Every code has a description of its own.
            System.Collections.Generic.List<string> Texts = new System.Collections.Generic.List<string>();
            for (int Code = 0; Code < (int)enErrorsID.ERRS_N; Code++)
            {
                // Checking before adding makes any repeated description fail at the code that
                // repeats it.
                Assert.DoesNotContain(XMLSSLib.GetErrorDescriptions(Code, 0), Texts);
                Texts.Add(XMLSSLib.GetErrorDescriptions(Code, 0));
            }
            // A known user type and this language are accepted without an exception.
            XMLSSLib.SetUserType((byte)eUserType.Operator, "", "");
            XMLSSLib.SetLanguage(1049);

            // ERRS_N itself is the first code outside the table.
            ATLibraryException Error = Assert.Throws<ATLibraryException>(delegate { XMLSSLib.GetErrorDescriptions((int)enErrorsID.ERRS_N, 0); });
            Assert.Equal((int)enErrorsID.ERR_UNKNOWN_ERROR_CODE, Error.GetErrorCode());
            Error = Assert.Throws<ATLibraryException>(delegate { XMLSSLib.GetCaptionDecription((int)enCaptionsID.CAPS_N, 0); });
            Assert.Equal((int)enErrorsID.ERR_INCORRECT_STRING_ID, Error.GetErrorCode());
            // A user type of 9 is rejected with its own error code.
            Error = Assert.Throws<ATLibraryException>(delegate { XMLSSLib.SetUserType(9, "", ""); });
            Assert.Equal((int)enErrorsID.ERR_UNKNOWN_USER_TYPE, Error.GetErrorCode());
        }

        [Fact]
        public void AHostsCaptionTextsNameTheSheets()
        {
            Export.UseNewFile();
            // A caption with an apostrophe names the sheet that every export then looks up.
            Main.fpGetCaptionText = delegate (int ID) { return "Host's caption " + ID; };
            StdTableManager Manager = Export.SaveData(new int[][] { new int[] { 0, 0 } });
            Export.SaveConfig(Manager, Export.NewHeader("0123456"));
            InfData Information = new InfData();
            Information.AddInformationString("Версия ПО", "1.02");
            Manager.SaveInformation(Export.Key, Export.NewHeader(null), Information, delegate (int Count) { return 1; });
            XmlDocument Doc = Export.Saved();
            // The callback is cleared before the asserts, so a failing assert cannot leave it
            // installed for later tests.
            Main.fpGetCaptionText = null;
            // The XPath literal uses double quotes because the sheet name holds an apostrophe.
            Assert.Equal(1, Export.Select(Doc, "//ss:Worksheet[@ss:Name=\"Host's caption 27 1\"]").Count);
            Assert.Equal(67, Export.Select(Doc, "//ss:Styles/ss:Style").Count);
            Assert.Equal("10,25|11,25", Export.Values(Doc));
            Assert.Equal("Версия ПО|1.02", Export.Texts(Export.Rows(Doc, enTableType.InfoData)[1]));
        }
    }
}
