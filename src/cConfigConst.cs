/*
 * Shared byte codes for configuration parameters: value types, access modes and editor kinds, plus
 * a load-error marker value and the texts shown for checked and unchecked boxes.
 */
using System;

namespace ralnelin
{
    public class cConfigConst
    {
        public const byte VT_INT64 = 0x00;
        public const byte VT_DOUBLE = 0x01;
        public const byte VT_DATETIME = 0x02;
        public const byte VT_STRING = 0x03;
        public const byte VT_ARRAY_OF_BYTE = 0x04;

        public const byte P_READ_ONLY = 0x00;        /* для запроса достаточно стандартного Read метода */
        public const byte P_WRITE_ONLY = 0x01;       /* для выполнения достаточно стандартного Write метода */
        public const byte P_READ_WRITE = 0x02;       /* и запрос и выполнение через стандартные методы */

        /// <summary>
        /// Editor kinds run from 0x00 to 0x0d without gaps; a new kind needs the next free code so
        /// that existing values keep their meaning.
        /// </summary>
        public const byte EDIT_CHECK_BOX = 0x00;
        public const byte EDIT_INT64_COMBO = 0x01;
        public const byte EDIT_DOUBLE_COMBO = 0x02;
        public const byte EDIT_STRING_COMBO = 0x03;
        public const byte EDIT_DATETIME_COMBO = 0x04;
        public const byte EDIT_INT64_TEXT_BOX = 0x05;
        public const byte EDIT_DOUBLE_TEXT_BOX = 0x06;
        public const byte EDIT_STRING_TEXT_BOX = 0x07;
        public const byte EDIT_PASSWORD_BOX = 0x08;
        public const byte EDIT_DATETIME_PICKER = 0x09;
        public const byte EDIT_UINT8_LIST = 0x0a;
        public const byte EDIT_INT64_LIST = 0x0b;
        public const byte EDIT_DOUBLE_LIST = 0x0c;
        public const byte EDIT_DATETIME_LIST = 0x0d;

        public const Int32 PARAMETER_LOAD_ERROR = -2000000000;

        public const String CHECK_ON_STR = "+"; //ef - плюс
        /// <summary>
        /// This is a dash character, not the ASCII hyphen-minus, so text compared against it must
        /// use this constant.
        /// </summary>
        public const String CHECK_OFF_STR = "–"; //тире

        public cConfigConst()
       {
       }
    }
}
