/*
 * Runs one export with made-up device readings, from activation through saving to printing the
 * output file's full path. After `Activate` succeeds, each section starts with `Main.NewList` and
 * is then written through the shared table manager under the same device key: a configuration, a
 * measured-data table, an information list and an event journal. The data section needs its header
 * and channel table created before any readings are saved. `Main.Save` and `DeActivate` come only
 * after all sections are written.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using ralnelin;
using ralnelin.ExportConfig;

namespace ExportSample
{
    /// <summary>
    /// Does a host's part once with made-up readings: a configuration, measured data, information
    /// and a journal go into the file set in the settings, and its path is printed.
    /// </summary>
    static class Program
    {
        // Captions and values that a host would read from the device, by their IDs.
        static readonly string[] Captions = { "Параметры сети", "Значение", "Единицы", "Напряжение", "Ток" };
        /// <summary>
        /// `Captions` has five entries (IDs 0 to 4) and `Values` four (IDs 0 to 3); the
        /// configuration below uses every one of them.
        /// </summary>
        static readonly string[] Values = { "220.0", "В", "5.00", "А" };

        /// <summary>
        /// An ID outside 0 to 4 throws `IndexOutOfRangeException` from the array access.
        /// </summary>
        static string GetCaptionDesc(int CaptionID) { return Captions[CaptionID]; }
        static string GetValueDesc(int ValueIndex) { return Values[ValueIndex]; }
        /// <summary>
        /// Ignores `Count` and returns 1 for every call.
        /// </summary>
        static int ProcCallBack(int Count) { return 1; }

        static int Main()
        {
            // The host runs in its own culture; journal dates are read day first.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("ru-RU");

            // `Activate` must succeed before the table manager or `NewList` is used; any code
            // other than `ERR_OK` ends the run with exit code 1.
            int Result = ralnelin.Main.Activate();
            if (Result != (int)enErrorsID.ERR_OK)
            {
                Console.Error.WriteLine("Activate: " + XMLSSLib.GetErrorDescriptions(Result, 0));
                return 1;
            }
            // Taken after activation; the same manager writes all four sections.
            StdTableManager Manager = ralnelin.Main.TableManager;
            // This one key is passed to every `NewList` and manager call, so all sections belong
            // to the same device.
            ST_DEVICE_KEY Key = new ST_DEVICE_KEY();
            Key.DeviceID = "DEV-01";
            Key.dNetAddress = 1;
            Key.dAddress = 17;

            // Configuration: one group with two value columns and two parameters.
            ralnelin.Main.NewList(TableType.Config, enNodeType.Config, Key);
            extHeader Header = NewHeader();
            Header.CfgName = "Конфигурация";
            GroupData Group = new GroupData();
            Group.Name = 0;
            Group.ColumnCount = 2;
            // The IDs here are positions in `Captions` and `Values`: columns 1 and 2 are
            // "Значение" and "Единицы", `Voltage` (3) has the values "220.0" and "В", and
            // `Current` (4) has "5.00" and "А".
            Group.ValueName = new int[] { 1, 2 };
            ParameterData Voltage = new ParameterData(2);
            Voltage.Name = 3;
            Voltage.ColumnText = new int[] { 0, 1 };
            Group.AddParameterData(Voltage);
            ParameterData Current = new ParameterData(2);
            Current.Name = 4;
            Current.ColumnText = new int[] { 2, 3 };
            Group.AddParameterData(Current);
            CfgData Config = new CfgData();
            Config.AddGroup(Group);
            Manager.SaveConfig(Key, Header, Config, GetCaptionDesc, GetValueDesc, ProcCallBack);

            // Measured data: two channels over four half-hour periods, one reading flagged.
            ralnelin.Main.NewList(TableType.Data, enNodeType.DataMeas, Key);
            Header = NewHeader();
            Header.DataTypeName = "Профиль мощности";
            Header.ValueType = "Среднее";
            Header.PeriodType = "30";
            Header.PeriodCount = "4";
            Header.__ValueType = 1;     // VT_AVERAGE
            Header.__PeriodType = 1;    // P_MINUTE
            Header.__PeriodCount = 30;
            // The header is created before the channel table and the readings, and the same
            // `Header` object is then passed to each `SaveData` call.
            Manager.CreateTableHeader(Key, Header);
            // Channel numbers 1 and 2, and tariff 0 added below, match the `MCID` and `TariffID`
            // values of the readings.
            extMCInfo[] Channels = { new extMCInfo(1), new extMCInfo(2) };
            Channels[0].MCIDName = "Активная энергия";
            Channels[1].MCIDName = "Реактивная энергия";
            foreach (extMCInfo Channel in Channels)
            {
                Channel.PQGroup = "Энергия";
                Channel.PQType = "Приём";
                Channel.PQMSU = "1";
                Channel.AddTariff(new extTariffInfo(0, "Сумма"));
            }
            Manager.CreateMCInfoTable(Key, Channels);
            for (int MC = 1; MC <= 2; MC++)
            {
                for (int Period = 1; Period <= 4; Period++)
                {
                    REQ_DATA Reading = new REQ_DATA();
                    Reading.MCID = MC;
                    Reading.TariffID = 0;
                    // For example, channel 2 in period 3 gives 2 × 10.5 + 3 = 24.0; that reading
                    // is also the only one flagged as changed by the operator.
                    Reading.Value = MC * 10.5 + Period;
                    Reading.State = (MC == 2 && Period == 3) ? (int)AT_STATUSES.DATA_WAS_CHANGED_BY_OPERATOR : 0;
                    // The hour is `Period / 2` and the minute is `Period % 2 * 30`, so periods 1
                    // to 4 give 0:30, 1:00, 1:30 and 2:00.
                    Reading.DT = new DATETIME(2026, 12, 14, (ushort)(Period / 2), (ushort)(Period % 2 * 30), 0, 0);
                    // Each reading goes in its own one-element array, so there are eight calls in
                    // all.
                    Manager.SaveData(Key, new REQ_DATA[] { Reading }, Header);
                }
            }

            // Information.
            ralnelin.Main.NewList(TableType.Config, enNodeType.Information, Key);
            InfData Information = new InfData();
            Information.AddInformationString("Версия ПО", "1.02");
            Information.AddInformationString("Дата выпуска", "01.06.2025");
            // `NewHeader()` gives this section the device fields only, with no name set.
            Manager.SaveInformation(Key, NewHeader(), Information, ProcCallBack);

            // Journal of events.
            ralnelin.Main.NewList(TableType.Config, enNodeType.Information, Key);
            string[] Events = { "Включение", "Коррекция времени", "Выключение" };
            for (int i = 0; i < Events.Length; i++)
            {
                StructLineJournal Line = new StructLineJournal();
                Line.CaptionName = "Событие";
                Line.DiscriptionName = "Журнал событий";
                // Builds the hour as "0" plus `i + 1`, giving 01, 02 and 03; this yields a
                // two-digit hour only while there are at most nine events.
                Line.DateTimeEvent = "14.12.2026 0" + (i + 1) + ":15:00";
                Line.DataEvent = Events[i];
                Line.NumbRow = 1;
                // Every line is handed to the manager first; `SaveJournalInformation` is then
                // given `Manager.ValueColumns`.
                Manager.AddInformationColumns(Line);
            }
            Header = NewHeader();
            Header.CfgName = "Журнал событий";
            Manager.SaveJournalInformation(Key, Header, Manager.ValueColumns, 1, 1);

            // Save comes after all sections are written and before `DeActivate`.
            ralnelin.Main.Save();
            ralnelin.Main.DeActivate();
            // `GetFullPath` resolves a relative setting against the current directory.
            Console.WriteLine(Path.GetFullPath(cSetting.GetFilePath()));
            return 0;
        }

        /// <summary>
        /// Each call returns a new header, so `CfgName` or the data-type fields set for one section
        /// never carry into the next.
        /// </summary>
        static extHeader NewHeader()
        {
            extHeader Header = new extHeader();
            Header.DeviceName = "Счётчик СЭ-1 v1.0";
            Header.NetAddress = "1";
            Header.DeviceAddress = "17";
            Header.Identifier = "DEV-01";
            Header.FactoryNumber = "0123456";
            Header.DateTime = "14.12.2026 10:00:00";
            return Header;
        }
    }
}
