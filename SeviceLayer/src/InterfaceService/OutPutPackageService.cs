using System;
using System.IO.Ports;

namespace SeviceLayer.InterfaceService
{
    /// <summary>Trays of the bag dispenser.</summary>
    public enum OutPutPackageCMD
    {
        OpenTray1 = 1,
        OpenTray2 = 2,
        OpenTray3 = 3
    }

    /// <summary>
    /// The bag dispenser on a serial port. Each command goes out as a 4-byte frame
    /// 0xAA, kind, value, 0x55 (kind 0x01 = set mode, 0x02 = open tray n).
    /// </summary>
    public static class OutPutPackageService
    {
        private static SerialPort port;

        /// <summary>Opens the dispenser's port, e.g. ("COM3", "9600").</summary>
        public static void InitPackageDev(string portName, string baud)
        {
            if (port != null && port.IsOpen)
            {
                port.Close();
            }
            port = new SerialPort(portName, int.Parse(baud), Parity.None, 8, StopBits.One);
            port.Open();
            Log4NetService.NotesToFile2("吐袋机端口已打开:" + portName + "," + baud);
        }

        public static void SetOutPackMode(int mode)
        {
            Send(0x01, mode);
        }

        /// <summary>Opens the tray numbered by an OutPutPackageCMD value.</summary>
        public static void SendOutPackCMD(int cmd)
        {
            Send(0x02, cmd);
        }

        private static void Send(byte kind, int value)
        {
            if (port == null || !port.IsOpen)
            {
                Log4NetService.NotesToFile2("吐袋机端口未打开");
                return;
            }
            byte[] frame = { 0xAA, kind, (byte)value, 0x55 };
            port.Write(frame, 0, frame.Length);
            Log4NetService.NotesToFile2("吐袋机指令:" + BitConverter.ToString(frame));
        }
    }
}
