/*
 * Writes a byte buffer to a Windows printer queue as a single RAW spooler job. The printer is
 * opened, a document and then a page are started, and the bytes are written. The page, the
 * document and the printer are then closed in reverse order. SendStringToPrinter turns each char
 * into one byte and goes through the same path. A failure in any step gives false and a log line
 * with the last Win32 error.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace SeviceLayer.InterfaceService
{
    /// <summary>Sends bytes straight to a printer queue through the spooler (winspool.drv), bypassing the driver's rendering.</summary>
    public static class RawPrinterHelper
    {
        /// <summary>
        /// Sequential layout with ANSI strings matches the DOC_INFO_1A structure that
        /// StartDocPrinterA expects at level 1.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class DOCINFOA
        {
            [MarshalAs(UnmanagedType.LPStr)] public string pDocName;
            [MarshalAs(UnmanagedType.LPStr)] public string pOutputFile;
            [MarshalAs(UnmanagedType.LPStr)] public string pDataType;
        }

        [DllImport("winspool.drv", EntryPoint = "OpenPrinterA", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern bool OpenPrinter([MarshalAs(UnmanagedType.LPStr)] string szPrinter, out IntPtr hPrinter, IntPtr pd);

        [DllImport("winspool.drv", EntryPoint = "ClosePrinter", SetLastError = true, ExactSpelling = true)]
        private static extern bool ClosePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", EntryPoint = "StartDocPrinterA", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true)]
        private static extern bool StartDocPrinter(IntPtr hPrinter, int level, [In, MarshalAs(UnmanagedType.LPStruct)] DOCINFOA di);

        [DllImport("winspool.drv", EntryPoint = "EndDocPrinter", SetLastError = true, ExactSpelling = true)]
        private static extern bool EndDocPrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", EntryPoint = "StartPagePrinter", SetLastError = true, ExactSpelling = true)]
        private static extern bool StartPagePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", EntryPoint = "EndPagePrinter", SetLastError = true, ExactSpelling = true)]
        private static extern bool EndPagePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", EntryPoint = "WritePrinter", SetLastError = true, ExactSpelling = true)]
        private static extern bool WritePrinter(IntPtr hPrinter, byte[] pBytes, int dwCount, out int dwWritten);

        /// <summary>Sends the bytes to the named printer as one RAW document.</summary>
        public static bool SendBytesToPrinter(string szPrinterName, byte[] bytes)
        {
            IntPtr hPrinter;
            bool success = false;
            // The RAW data type tells the spooler to pass the bytes to the printer unchanged, so
            // printer command codes reach the device as written.
            var di = new DOCINFOA { pDocName = "RAW Document", pDataType = "RAW" };
            if (OpenPrinter(szPrinterName.Normalize(), out hPrinter, IntPtr.Zero))
            {
                if (StartDocPrinter(hPrinter, 1, di))
                {
                    if (StartPagePrinter(hPrinter))
                    {
                        int dwWritten;
                        // Only WritePrinter's result sets success. The nested ifs make each End or
                        // Close call follow only a Start or Open call that succeeded.
                        success = WritePrinter(hPrinter, bytes, bytes.Length, out dwWritten);
                        EndPagePrinter(hPrinter);
                    }
                    EndDocPrinter(hPrinter);
                }
                ClosePrinter(hPrinter);
            }
            // A failure to open the printer or to start the document or page also leaves success
            // false, so every kind of failure is logged here.
            if (!success)
            {
                Log4NetService.NotesToFile("RawPrinterHelper 打印失败:" + szPrinterName + " 错误码:" + Marshal.GetLastWin32Error());
            }
            return success;
        }

        /// <summary>Sends the text to the named printer, each char (a command code 0-255) as one byte.</summary>
        public static bool SendStringToPrinter(string szPrinterName, string szString)
        {
            // Latin-1 maps chars 0 to 255 to the same byte values, and chars above 255 become '?'.
            // A null string sends an empty job.
            return SendBytesToPrinter(szPrinterName, Encoding.GetEncoding("iso-8859-1").GetBytes(szString ?? ""));
        }
    }
}
