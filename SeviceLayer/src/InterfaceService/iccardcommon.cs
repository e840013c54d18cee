using System.Runtime.InteropServices;

namespace SeviceLayer.InterfaceService
{
    /// <summary>The M1 (IC) card reader library: open the reader on a serial port, read a card's serial number.</summary>
    public static class iccardcommon
    {
        /// <summary>Opens the reader on port (0 = COM1) at the given baud; a handle, negative on failure.</summary>
        [DllImport("iccard.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int rf_init(short port, int baud);

        /// <summary>Finds a card; 0 and its serial number when one is there.</summary>
        [DllImport("iccard.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern short rf_card(int icdev, byte mode, out uint snr);

        [DllImport("iccard.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern short rf_beep(int icdev, ushort msec);

        [DllImport("iccard.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern short rf_reset(int icdev, ushort msec);

        [DllImport("iccard.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern short rf_exit(int icdev);
    }
}
