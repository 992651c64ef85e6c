/*
 * Drives the dlgSetting form through its named controls: OK must persist the edited values so the
 * cSetting getters see them after Reload, Cancel must drop them, and an export afterwards must use
 * the saved number of decimal places. The second test checks that XMLSSLib.ShowSetting shows the
 * dialog modally, catching the open form from an Application.Idle handler because the modal call
 * only returns once the form closes.
 */
using System;
using System.Windows.Forms;
using ralnelin.Properties;
using Xunit;

namespace ralnelin.Tests
{
    public class SettingsTests
    {
        static T Find<T>(Form Dialog, string Name) where T : Control
        {
            // Controls.Find searches nested controls too; taking the first match throws
            // IndexOutOfRangeException when no control has that name.
            return (T)Dialog.Controls.Find(Name, true)[0];
        }

        [Fact]
        public void OkKeepsTheEditedSettingsAndCancelDropsThem()
        {
            string FilePath = Export.UseNewFile();
            // A different saved path lets the test see that the dialog fills its fields from the
            // stored settings.
            Settings.Default.FilePath = "other.xml";
            Settings.Default.Save();

            dlgSetting Dialog = new dlgSetting();
            Dialog.Show();
            Assert.Equal("other.xml", Find<TextBox>(Dialog, "txtFilePath").Text);
            Find<TextBox>(Dialog, "txtFilePath").Text = FilePath;
            Find<NumericUpDown>(Dialog, "nudNAPoint").Value = 3;
            Find<ComboBox>(Dialog, "cmbShowStyleDataTable").SelectedIndex = (int)enMCIDShowStyle.DateTimeInCollumns;
            Find<CheckBox>(Dialog, "chkIsLegendTable").Checked = false;
            Find<Button>(Dialog, "btnOK").PerformClick();
            Assert.True(Dialog.IsDisposed);

            // Reload rereads the stored settings, so these checks prove OK saved the values rather
            // than only changing them in memory.
            Settings.Default.Reload();
            Assert.Equal(FilePath, cSetting.GetFilePath());
            Assert.Equal(3, cSetting.GetNAPoint());
            Assert.Equal(enMCIDShowStyle.DateTimeInCollumns, cSetting.GetShowStyleDataTable());
            Assert.False(cSetting.GetIsLegendTable());

            Dialog = new dlgSetting();
            Dialog.Show();
            Find<NumericUpDown>(Dialog, "nudNAPoint").Value = 5;
            Find<Button>(Dialog, "btnCancel").PerformClick();
            Assert.True(Dialog.IsDisposed);
            // Cancel closed and disposed the dialog without storing the 5.
            Assert.Equal(3, cSetting.GetNAPoint());

            // An export then follows the changed settings: three decimal places.
            Main.Activate();
            Main.NewList(TableType.Data, enNodeType.DataMeas, Export.Key);
            extHeader Header = Export.NewHeader("1");
            Header.__PeriodType = (int)PT.P_MINUTE;
            Main.TableManager.CreateTableHeader(Export.Key, Header);
            Main.TableManager.CreateMCInfoTable(Export.Key, Export.Channels(1));
            Main.TableManager.SaveData(Export.Key, new REQ_DATA[] { Export.Reading(1, 1, 10.25, 0) }, Header);
            // The reading 10.25 comes out with three decimal places, following the NAPoint set
            // through the dialog.
            Assert.Equal("10,250", Export.Values(Export.Saved()));
        }

        [Fact]
        public void ShowSettingOpensTheDialogModally()
        {
            Export.UseNewFile();
            bool Modal = false;
            EventHandler Idle = null;
            // The handler unsubscribes itself so it acts only once, and reads Modal before Cancel
            // closes the form and lets ShowSetting return.
            Idle = delegate
            {
                foreach (Form Open in Application.OpenForms)
                {
                    if (Open is dlgSetting)
                    {
                        Application.Idle -= Idle;
                        Modal = Open.Modal;
                        Find<Button>(Open, "btnCancel").PerformClick();
                        break;
                    }
                }
            };
            Application.Idle += Idle;
            XMLSSLib.ShowSetting(IntPtr.Zero);
            Assert.True(Modal);
        }
    }
}
