/*
 * Holds the library's caption texts by number and turns a number into text; when the host supplies
 * `Main.fpGetCaptionText`, that callback answers instead. `ERRORS_ID` maps an error code to its
 * caption number: code k sits at index k and maps to 30 + k, so code 5 gives caption 35,
 * "Внутренняя ошибка библиотеки". `CAPTIONS_ID` maps index 0 to caption 0 and index 1 to caption
 * 29. Every lookup ends in `GetCaptionText(int)`.
 */
using System;

namespace ralnelin
{
    /// <summary>
    /// Named captions.
    /// </summary>
    public enum enCaptions
    {
        /// <summary>
        /// The value is a caption number, so `Information` resolves to caption 27, "Информация".
        /// </summary>
        Information = 27    // имя листа и секция информации
    }

    /// <summary>
    /// Тексты заголовков библиотеки, по номеру заголовка.
    /// </summary>
    public class cConst
    {
        /// <summary>
        /// 65 entries, numbered 0 to 64; a caption's number is its position, so entries must not be
        /// inserted or removed. Numbers 28 and 47 to 59 are empty strings that keep the later
        /// numbers in place.
        /// </summary>
        private static readonly String[] Captions = new String[] {
            "",                                     //0  пустой заголовок
            "Версия прибора",                       //1
            "Адрес прибора",                        //2
            "Адрес объекта",                        //3
            "Идентификатор прибора",                //4
            "Тип запрашиваемой секции",             //5
            "Параметр",                             //6
            "Тип данных",                           //7
            "Тип значения",                         //8
            "Период интегрирования [мин]",          //9
            "Количество периодов интегрирования",   //10
            "Измерительный канал",                  //11
            "Группа значений",                      //12
            "Коэффициент действия энергии",         //13
            "Статус",                               //14
            "Условные обозначения",                 //15
            "Переполнение",                         //16 AT_STATUSES
            "Восстановлено",                        //17
            "Изменено оператором",                  //18
            "Может быть неточным",                  //19
            "Изменены параметры",                   //20
            "Вне допустимых пределов",              //21
            "Повреждено",                           //22
            "День",                                 //23
            "Месяц",                                //24
            "Год",                                  //25
            "Дата/время",                           //26
            "Информация",                           //27 имя листа
            "",                                     //28
            "Выгрузка в Excel",                     //29 CAP_EXPORT_IN_EXCEL
            "Нет ошибки",                                               //30 enErrorsID
            "Ошибочный номер строки",                                   //31
            "Ошибочный код ошибки",                                     //32
            "Ошибочный тип пользователя",                               //33
            "Ошибочный формат файла",                                   //34
            "Внутренняя ошибка библиотеки",                             //35
            "Невозможно загрузить библиотеку устройств",                //36
            "Ошибка запуска библиотеки",                                //37
            "Не поддерживается импорт конфигурации",                    //38
            "Не поддерживается конфигурация устройств",                 //39
            "Ошибка доступа к файлу",                                   //40
            "Ошибка размера файла",                                     //41
            "Ошибка в структуре файла настроек",                        //42
            "Ошибка в файле данных",                                    //43
            "Данные информационного объекта не поддерживаются при импорте", //44
            "Некорректный порядок вызова функций",                      //45
            "Ошибка записи файла",                                      //46
            "", "", "", "", "", "", "", "", "", "", "", "", "",         //47-59
            "Заводской номер",                      //60
            "Дата-время запроса",                   //61
            "Параметр",                             //62
            "Значение",                             //63
            "Секция"                                //64
        };

        /// <summary>
        /// Номер заголовка с описанием каждого кода enErrorsID (индекс - код ошибки).
        /// </summary>
        public static readonly int[] ERRORS_ID = new int[] {
            30, 31, 32, 33, 34, 35, 36, 37, 38, 39, 40, 41, 42, 43, 44, 45, 46
        };

        /// <summary>
        /// Номер заголовка для каждого enCaptionsID (индекс - enCaptionsID).
        /// </summary>
        public static readonly int[] CAPTIONS_ID = new int[] { 0, 29 };

        /// <summary>
        /// Returns caption ID: the host's text when Main.fpGetCaptionText is set, otherwise the
        /// library's own. An unknown ID throws ERR_INCORRECT_STRING_ID.
        /// </summary>
        public static String GetCaptionText(int ID)
        {
            // With a host callback set, the ID goes to the host unchecked and the table below is
            // never consulted, not even as a fallback.
            if (Main.fpGetCaptionText != null)
                return Main.fpGetCaptionText(ID);
            // Valid numbers are 0 to 64; for example, -1 or 65 throws `ATLibraryException` with
            // `ERR_INCORRECT_STRING_ID`.
            if (ID < 0 || ID >= Captions.Length)
                throw new ATLibraryException(enErrorsID.ERR_INCORRECT_STRING_ID);
            // Numbers 0, 28 and 47 to 59 return an empty string rather than throwing.
            return Captions[ID];
        }

        /// <summary>
        /// Casts the enum to its number, so `enCaptions.Information` gives the same text as
        /// `GetCaptionText(27)`.
        /// </summary>
        public static String GetCaptionText(enCaptions Caption)
        {
            return GetCaptionText((int)Caption);
        }
    }
}
