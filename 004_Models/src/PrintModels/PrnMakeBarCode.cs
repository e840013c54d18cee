/*
 * Turns a string into an image with the ZXing library. GeneratorQR builds a 256 by 256 QR code and
 * GeneratorBar a Code 128 barcode. Each call creates its own writer, so calls share no state.
 */
using ZXing;
using System.Drawing;
using ZXing.Common;
using ZXing.QrCode.Internal;
using ZXing.OneD;

namespace Models.PrintModels
{
    public static class PrnMakeBarCode
    {
        /// <summary>
        /// 生成二维条码
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static Image GeneratorQR(string msg)
        {
            var WriteCode = new ZXing.BarcodeWriter()
            {
                Format = BarcodeFormat.QR_CODE,
                Options = {Hints = {{EncodeHintType.CHARACTER_SET,"UTF-8"}}}

            };
            // Hints already holds the character-set entry from the initializer. Add with an
            // existing key would throw, so only new keys can be added this way.
            WriteCode.Options.Hints.Add(EncodeHintType.ERROR_CORRECTION, ErrorCorrectionLevel.H);//设置二维码容错率
            int Size = 256;//二维码设计为256*256像素
            WriteCode.Options.Height = Size;
            WriteCode.Options.Width = Size;
            // Margin 0 leaves no blank border around the code.
            WriteCode.Options.Margin = 0;
            //调用生成QR图片
            BitMatrix matrix = WriteCode.Encode(msg);//生成二维码
            Bitmap bitmap = WriteCode.Write(matrix);
            return bitmap;
        }
        /// <summary>
        /// 生成一般条码
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static Image GeneratorBar(string msg)
        {
            var encodeOptions = new EncodingOptions
            {
                Width = 150,
                Height = 60,
                PureBarcode = false
            };

            // 初始化条码生成器，设定为128格式  
            var writer = new BarcodeWriter
            {
                Options = encodeOptions,
                Format = BarcodeFormat.CODE_128
            };
            // 生成条码图片  
            var bitmap = writer.Write(msg);

            return bitmap;
        }
    }
    

}
