using System;

namespace ralnelin
{
    /// <summary>
    /// Заголовок выгружаемого листа, заполняется вызывающей программой. Пустое или null
    /// текстовое поле в таблицу не пишется.
    /// </summary>
    public class extHeader
    {
        /// <summary>
        /// Every field starts as null or 0 and nothing fills it in. The caller sets only the fields
        /// it needs.
        /// </summary>
        public String DeviceName;       //версия прибора или имя конфигурации
        public String DataTypeName;     //тип данных
        public String NetAddress;       //адрес объекта
        public String DeviceAddress;    //адрес прибора
        public String Identifier;       //идентификатор прибора
        public String FactoryNumber;    //заводской номер
        public String DateTime;         //дата-время запроса
        public String ValueType;        //тип значения
        public String PeriodType;       //период интегрирования
        public String PeriodCount;      //количество периодов интегрирования
        public String CfgName;          //запрашиваемая секция

        /// <summary>
        /// These numeric codes sit beside the display strings above. Nothing keeps the text and the
        /// number in step, so both must be set.
        /// </summary>
        public int __ValueType;         //тип значения (VT, enSpeedType)
        public int __PeriodType;        //тип периода (PT, enPeriodType)
        public int __PeriodCount;       //количество периодов
    }
}
