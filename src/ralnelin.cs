/*
 * Declares two exception types and three plain field holders; none has logic beyond constructors
 * setting ErrorCode, so callers fill every other field directly.
 */
using System;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Security.Cryptography;

namespace ralnelin
{
    public class ATFormatException : Exception
    {
        public ATFormatException() : base()
        {
        }
    }

    public class CustomException : Exception
    {
        public int ErrorCode;
        public CustomException()
            : base()
        {
            ErrorCode = 0;
        }
        /// <summary>
        /// The base message stays the default, so the integer stored here is the only detail this
        /// exception carries.
        /// </summary>
        public CustomException(int errorcode) : base()
        {
            ErrorCode = errorcode;
        }
    }

    public class ST_DEVICE_KEY
    {
        public string DeviceID;
        public UInt32 dNetAddress;
        public UInt32 dAddress;
    }

    public class mDataInfo
    {
        public int DataID;
        public byte ValueType;
        public byte PeriodType;
        public UInt16 PeriodCount;
    }

    /// <summary>
    /// Holds public fields with no validation; values are taken as assigned.
    /// </summary>
    public class mDataDesc
    {
        public int MCCount;
        public int TariffCount;
        public byte EditType;
        public byte ValueType;
        public byte PeriodType;
        public UInt16 PeriodCount;
    }
}
