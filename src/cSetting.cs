/*
 * Gives static access to the stored export settings. Each getter reads `Settings.Default` on every
 * call and keeps no copy, so a change saved through `dlgSetting` shows up on the next call.
 */
using System;
using ralnelin.Properties;

namespace ralnelin
{
    /// <summary>
    /// Сохранённые настройки выгрузки (их меняет dlgSetting).
    /// </summary>
    public class cSetting
    {
        public static string GetFilePath()
        {
            return Settings.Default.FilePath;
        }

        public static enExportType GetExportType()
        {
            return Settings.Default.ExportType;
        }

        /// <summary>
        /// In `dlgSetting` the control for this value allows 1 to 1000.
        /// </summary>
        public static decimal GetMaxFileLength()
        {
            return Settings.Default.MaxFileLength;
        }

        public static bool GetIsExportMCInfo()
        {
            return Settings.Default.IsExportMCInfo;
        }

        public static bool GetIsExportDataTable()
        {
            return Settings.Default.IsExportDataTable;
        }

        public static bool GetIsLegendTable()
        {
            return Settings.Default.IsLegendTable;
        }

        public static enMCIDShowStyle GetShowStyleDataTable()
        {
            return Settings.Default.ShowStyleDataTable;
        }

        /// <summary>
        /// In `dlgSetting` the control for this value allows 0 to 20.
        /// </summary>
        public static int GetDeviderLinesCount()
        {
            return Settings.Default.DeviderLinesCount;
        }

        public static bool GetIsUsePunktirLine()
        {
            return Settings.Default.IsUsePunktirLine;
        }

        /// <summary>
        /// In `dlgSetting` the control for this value allows 0 to 300.
        /// </summary>
        public static decimal GetDeviderLength()
        {
            return Settings.Default.DeviderLength;
        }

        public static bool GetAutoSizeConfigParameterColumn()
        {
            return Settings.Default.AutoSizeConfigParameterColumn;
        }

        public static decimal GetCongifParameterColumnWidth()
        {
            return Settings.Default.CongifParameterColumnWidth;
        }

        public static bool GetAutoSizeConfigColumn()
        {
            return Settings.Default.AutoSizeConfigColumn;
        }

        public static decimal GetCongifColumnWidth()
        {
            return Settings.Default.CongifColumnWidth;
        }

        public static bool GetShowAdditionCharacters()
        {
            return Settings.Default.ShowAdditionCharacters;
        }

        public static bool GetAutoSizeDataColumn()
        {
            return Settings.Default.AutoSizeDataColumn;
        }

        /// <summary>
        /// In `dlgSetting` the control for this value allows 3 to 300.
        /// </summary>
        public static decimal GetDataColumnWidth()
        {
            return Settings.Default.DataColumnWidth;
        }

        /// <summary>
        /// In `dlgSetting` the control for this value allows 0 to 10.
        /// </summary>
        public static int GetNAPoint()
        {
            return Settings.Default.NAPoint;
        }

        public static bool GetIntervalDateTime()
        {
            return Settings.Default.IntervalDateTime;
        }
    }
}
