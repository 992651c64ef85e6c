/*
 * Declares a device record holding an unmanaged pointer and two unsigned 32-bit addresses, a
 * record of reading fields, and callback delegates keyed by an int.
 */
using System;

namespace ralnelin
{
    public struct STORAGE_DEVICE
    {
        public IntPtr pDeviceID;
        public UInt32 dNetAddress, dAddress;
    };
    public struct FW_DATA
    {
        int DataID;
        int MCID;
        int TariffID;
        int State;
        double Value;
    }

    public delegate int dlgtProcCallBack(int Count);
    public delegate string dlgtGetValueDesc(int ValueIndex);
    public delegate string dlgtGetCaptionDesc(int CaptionID);
    public delegate string dlgtGetCaptionText(int CaptionID);
}
