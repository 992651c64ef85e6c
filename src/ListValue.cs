using System;

namespace ralnelin
{
    /// <summary>
    /// Значения параметра конфигурации, выводимые списком в колонке ColumnIndex.
    /// </summary>
    public class ListValue
    {
        public int ColumnIndex;
        public String[] Values;
    }
}
