/*
 * A settings form that copies each stored export setting into its control on load, and copies them
 * back on OK before saving them with Settings.Save and closing. Cancel only closes, so nothing in
 * Settings.Default changes. The file button puts the chosen path into the text box, and only OK
 * stores it. Load and OK must map the same control to the same setting in the same way, so opening
 * the form and pressing OK leaves the settings as they were.
 */
using System;
using System.Windows.Forms;
using ralnelin.Properties;

namespace ralnelin
{
    /// <summary>
    /// Диалог настроек выгрузки. OK сохраняет настройки, Отмена закрывает окно без изменений.
    /// </summary>
    public partial class dlgSetting : Form
    {
        public dlgSetting()
        {
            InitializeComponent();
        }

        private void dlgSetting_Load(object sender, EventArgs e)
        {
            Settings Setting = Settings.Default;
            txtFilePath.Text = Setting.FilePath;
            // The combo index is the enum's integer value, and OK casts it back. The combo items
            // must therefore follow the order of enExportType's values. A stored value with no
            // matching item makes the SelectedIndex setter throw.
            cmbExportType.SelectedIndex = (int)Setting.ExportType;
            // NumericUpDown.Value throws if the stored setting lies outside the control's
            // Minimum..Maximum range. The same holds for every nud control below.
            nudMaxFileLength.Value = Setting.MaxFileLength;
            chkIsExportMCInfo.Checked = Setting.IsExportMCInfo;
            chkIsExportDataTable.Checked = Setting.IsExportDataTable;
            chkIsLegendTable.Checked = Setting.IsLegendTable;
            cmbShowStyleDataTable.SelectedIndex = (int)Setting.ShowStyleDataTable;
            nudDeviderLinesCount.Value = Setting.DeviderLinesCount;
            chkIsUsePunktirLine.Checked = Setting.IsUsePunktirLine;
            nudDeviderLength.Value = Setting.DeviderLength;
            chkAutoSizeConfigParameterColumn.Checked = Setting.AutoSizeConfigParameterColumn;
            nudCongifParameterColumnWidth.Value = Setting.CongifParameterColumnWidth;
            chkAutoSizeConfigColumn.Checked = Setting.AutoSizeConfigColumn;
            nudCongifColumnWidth.Value = Setting.CongifColumnWidth;
            chkAutoSizeDataColumn.Checked = Setting.AutoSizeDataColumn;
            nudDataColumnWidth.Value = Setting.DataColumnWidth;
            chkShowAdditionCharacters.Checked = Setting.ShowAdditionCharacters;
            nudNAPoint.Value = Setting.NAPoint;
            chkIntervalDateTime.Checked = Setting.IntervalDateTime;
        }

        private void btnFilePath_Click(object sender, EventArgs e)
        {
            // Seeding the dialog with the current text opens it at the path already set.
            saveFileDialog.FileName = txtFilePath.Text;
            // A cancelled dialog leaves the text box as it was.
            if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                txtFilePath.Text = saveFileDialog.FileName;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Settings Setting = Settings.Default;
            Setting.FilePath = txtFilePath.Text;
            Setting.ExportType = (enExportType)cmbExportType.SelectedIndex;
            // Value is assigned back without a cast, so this setting is held as a decimal.
            Setting.MaxFileLength = nudMaxFileLength.Value;
            Setting.IsExportMCInfo = chkIsExportMCInfo.Checked;
            Setting.IsExportDataTable = chkIsExportDataTable.Checked;
            Setting.IsLegendTable = chkIsLegendTable.Checked;
            Setting.ShowStyleDataTable = (enMCIDShowStyle)cmbShowStyleDataTable.SelectedIndex;
            // The cast to int drops any fractional part the control allows, so 2.7 is stored as 2.
            Setting.DeviderLinesCount = (int)nudDeviderLinesCount.Value;
            Setting.IsUsePunktirLine = chkIsUsePunktirLine.Checked;
            Setting.DeviderLength = nudDeviderLength.Value;
            Setting.AutoSizeConfigParameterColumn = chkAutoSizeConfigParameterColumn.Checked;
            Setting.CongifParameterColumnWidth = nudCongifParameterColumnWidth.Value;
            Setting.AutoSizeConfigColumn = chkAutoSizeConfigColumn.Checked;
            Setting.CongifColumnWidth = nudCongifColumnWidth.Value;
            Setting.AutoSizeDataColumn = chkAutoSizeDataColumn.Checked;
            Setting.DataColumnWidth = nudDataColumnWidth.Value;
            Setting.ShowAdditionCharacters = chkShowAdditionCharacters.Checked;
            Setting.NAPoint = (int)nudNAPoint.Value;
            Setting.IntervalDateTime = chkIntervalDateTime.Checked;
            // The assignments above already change Settings.Default in memory. Save writes them to
            // the settings store.
            Setting.Save();
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
