// Stands in for ThoughtWorks.QRCode's QRCodeEncoder (the library is not served here).
// Only the members the checkout calls; the QR matrix comes from QRCoder, drawn into a Bitmap.
using System;
using System.Drawing;
using System.Text;
using QRCoder;

namespace ThoughtWorks.QRCode.Codec
{
    public class QRCodeEncoder
    {
        public enum ENCODE_MODE { ALPHA_NUMERIC, NUMERIC, BYTE }

        public enum ERROR_CORRECTION { L, M, Q, H }

        public ENCODE_MODE QRCodeEncodeMode { get; set; } = ENCODE_MODE.BYTE;

        public ERROR_CORRECTION QRCodeErrorCorrect { get; set; } = ERROR_CORRECTION.M;

        /// <summary>0 lets the encoder pick the smallest version that fits.</summary>
        public int QRCodeVersion { get; set; } = 7;

        /// <summary>Pixels per module.</summary>
        public int QRCodeScale { get; set; } = 4;

        public Color QRCodeBackgroundColor { get; set; } = Color.White;

        public Color QRCodeForegroundColor { get; set; } = Color.Black;

        public Bitmap Encode(string content)
        {
            return Encode(content, Encoding.UTF8);
        }

        public Bitmap Encode(string content, Encoding encoding)
        {
            QRCodeGenerator.ECCLevel level;
            switch (QRCodeErrorCorrect)
            {
                case ERROR_CORRECTION.L: level = QRCodeGenerator.ECCLevel.L; break;
                case ERROR_CORRECTION.Q: level = QRCodeGenerator.ECCLevel.Q; break;
                case ERROR_CORRECTION.H: level = QRCodeGenerator.ECCLevel.H; break;
                default: level = QRCodeGenerator.ECCLevel.M; break;
            }
            bool utf8 = encoding != null && encoding.WebName == "utf-8";
            int version = QRCodeVersion <= 0 ? -1 : QRCodeVersion;
            QRCodeData data;
            using (QRCodeGenerator generator = new QRCodeGenerator())
            {
                try
                {
                    data = generator.CreateQrCode(content, level, utf8, false, QRCodeGenerator.EciMode.Default, version);
                }
                catch (Exception) when (version > 0)
                {
                    // The text does not fit the fixed version: let the size grow as needed.
                    data = generator.CreateQrCode(content, level, utf8, false, QRCodeGenerator.EciMode.Default, -1);
                }
            }
            int modules = data.ModuleMatrix.Count;
            int scale = Math.Max(1, QRCodeScale);
            Bitmap bmp = new Bitmap(modules * scale, modules * scale);
            using (Graphics g = Graphics.FromImage(bmp))
            using (SolidBrush fore = new SolidBrush(QRCodeForegroundColor))
            {
                g.Clear(QRCodeBackgroundColor);
                for (int y = 0; y < modules; y++)
                {
                    for (int x = 0; x < modules; x++)
                    {
                        if (data.ModuleMatrix[y][x])
                        {
                            g.FillRectangle(fore, x * scale, y * scale, scale, scale);
                        }
                    }
                }
            }
            data.Dispose();
            return bmp;
        }
    }
}
