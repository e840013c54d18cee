using System.Collections.Generic;
using System.Drawing;

namespace SeviceLayer.InterfaceService
{
    /// <summary>ESC/POS command bytes for receipt printers.</summary>
    public static class PrinterCmdUtils
    {
        private const byte ESC = 0x1B;
        private const byte FS = 0x1C;
        private const byte GS = 0x1D;
        private const byte LF = 0x0A;

        /// <summary>n line feeds.</summary>
        public static byte[] nextLine(int lineNum)
        {
            byte[] result = new byte[lineNum < 0 ? 0 : lineNum];
            for (int i = 0; i < result.Length; i++) result[i] = LF;
            return result;
        }

        /// <summary>GS V 66 0: feed to the cutter and cut, leaving one point uncut.</summary>
        public static byte[] feedPaperCutPartial()
        {
            return new byte[] { GS, 0x56, 66, 0 };
        }

        /// <summary>GS ! n: character height times 1..8 (width unchanged, so column widths hold).</summary>
        public static byte[] fontSetTimes(int times)
        {
            return new byte[] { GS, 0x21, (byte)(Clamp(times) - 1) };
        }

        /// <summary>FS ! n for Chinese characters (ZhenDa printers): double height when times > 1.</summary>
        public static byte[] ZhenDaCHNfontSetTimes(int times)
        {
            return new byte[] { FS, 0x21, (byte)(times > 1 ? 0x08 : 0x00) };
        }

        /// <summary>ESC ! n for ASCII characters (ZhenDa printers): double height when times > 1.</summary>
        public static byte[] ZhenDaENfontSetTimes(int times)
        {
            return new byte[] { ESC, 0x21, (byte)(times > 1 ? 0x10 : 0x00) };
        }

        /// <summary>The parts joined in order.</summary>
        public static byte[] byteMerger(List<byte[]> byteList)
        {
            var all = new List<byte>();
            foreach (byte[] b in byteList)
            {
                if (b != null) all.AddRange(b);
            }
            return all.ToArray();
        }

        /// <summary>GS v 0: the bitmap as a raster image, a dot for every dark pixel.</summary>
        public static byte[] bmpToByte(Bitmap bmp)
        {
            int width = bmp.Width, height = bmp.Height;
            int bytesPerRow = (width + 7) / 8;
            var data = new byte[8 + bytesPerRow * height];
            data[0] = GS; data[1] = 0x76; data[2] = 0x30; data[3] = 0;
            data[4] = (byte)(bytesPerRow % 256); data[5] = (byte)(bytesPerRow / 256);
            data[6] = (byte)(height % 256); data[7] = (byte)(height / 256);
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    Color c = bmp.GetPixel(x, y);
                    int gray = (c.R * 299 + c.G * 587 + c.B * 114) / 1000;
                    if (c.A > 127 && gray < 128)
                    {
                        data[8 + y * bytesPerRow + x / 8] |= (byte)(0x80 >> (x % 8));
                    }
                }
            }
            return data;
        }

        private static int Clamp(int times)
        {
            return times < 1 ? 1 : (times > 8 ? 8 : times);
        }
    }
}
