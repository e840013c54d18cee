// Stands in for ThoughtWorks.QRCode's QRCodeEncoder (the library is not served here).
// Only the members the checkout calls; the QR matrix comes from QRCoder, drawn into a Bitmap.
using System.Drawing;
using System.Text;
using QRCoder;

namespace ThoughtWorks.QRCode.Codec
{
    public class QRCodeEncoder
    {
        public enum ENCODE_MODE { ALPHA_NUMERIC, NUMERIC, BYTE }

        public enum ERROR_CORRECTION { L, M, Q, H }

        /// <summary>
        /// Never read: QRCoder picks the mode from the content, unlike ThoughtWorks, which encodes
        /// in the mode set here.
        /// </summary>
        public ENCODE_MODE QRCodeEncodeMode { get; set; } = ENCODE_MODE.BYTE;

        public ERROR_CORRECTION QRCodeErrorCorrect { get; set; } = ERROR_CORRECTION.M;

        /// <summary>0 lets the encoder pick the smallest version that fits.</summary>
        public int QRCodeVersion { get; set; } = 7;

        /// <summary>Pixels per module.</summary>
        private const int Scale = 4;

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
            using (QRCodeGenerator generator = new QRCodeGenerator())
            using (QRCodeData data = generator.CreateQrCode(content, level, utf8, false, QRCodeGenerator.EciMode.Default, version))
            {
                int modules = data.ModuleMatrix.Count;
                // Each module is a fixed 4 pixels; ThoughtWorks takes this from a QRCodeScale
                // property, absent here.
                Bitmap bmp = new Bitmap(modules * Scale, modules * Scale);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    for (int y = 0; y < modules; y++)
                    {
                        for (int x = 0; x < modules; x++)
                        {
                            if (data.ModuleMatrix[y][x])
                            {
                                g.FillRectangle(Brushes.Black, x * Scale, y * Scale, Scale, Scale);
                            }
                        }
                    }
                }
                return bmp;
            }
        }
    }
}
