using System;

namespace ralnelin
{
    //этот класс необходим для валидации стандартов, он например не содержит типа ячейки
    //и не накладывает ограничений на не типизированность(ячейка может содержать даные любого типа)
    public class extCell
    {
        private String _StyleID;

        public extCell()
        {

        }
        
        /// <summary>
        /// Returns an empty string here. Subclasses such as extStdTextCell return their own
        /// content.
        /// </summary>
        public virtual String GetValue()
        {
            return "";
        }

        public String StyleID
        {
            get
            {
                return _StyleID;
            }
            set
            {
                _StyleID = value;
            }
        }

    }
}
