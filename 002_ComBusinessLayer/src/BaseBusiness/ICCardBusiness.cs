/*
 * Reads a contactless card's serial number through a reader on the serial port set in
 * CommBusiness.sysCashBoxScreenParam. Read_Card opens the reader, asks for a card, beeps, and
 * formats the number with getICCardSNR. Every path past the NONE check closes the reader through
 * ExitCard.
 */
using ComBusinessLayer.IBaseBusiness;
using SeviceLayer;
using InterfaceService = SeviceLayer.InterfaceService;
using System;
using System.IO.Ports;

namespace ComBusinessLayer.BaseBusiness
{
    public class ICCardBusiness : IICCardBusiness
    {
        private string membercode;
        private string portname = "COM1";
        private short port;
        private int baud = 4;
        public int icdev;
       static ushort tagtype = 0;//卡片类型
       static byte size = 0;//指表返回的 Snr 卡号长度
      /// <summary>
      /// Set by rf_card and read by getICCardSNR. Being static, it is shared by all instances, so
      /// Read_Card resets it to 0 first.
      /// </summary>
      static  uint snr = 0;
       public  static short st;
       public static int sec;

        private delegate string MyDelegate2();

        public string ReadCard()
        {
            return Read_Card();
        }

        public string Read_Card()
        {
            string cardno = "";
            ICCardBusiness.snr = 0u;
            // A port setting of NONE, in any letter case, turns reading off and returns an empty
            // string before any reader call.
            if ("NONE".Equals(CommBusiness.sysCashBoxScreenParam.ICReaderPort.ToUpper()))
            {
                return cardno;
            }
            try
            {
                portname = CommBusiness.sysCashBoxScreenParam.ICReaderPort;
                // Takes the trailing digits of the port name as the port number, so "COM3"
                // gives 3 and "COM12" gives 12.
                int digitStart = portname.Length;
                while (digitStart > 0 && char.IsDigit(portname[digitStart - 1]))
                {
                    digitStart--;
                }
                short.TryParse(portname.Substring(digitStart), out port);
                baud = int.Parse(CommBusiness.sysCashBoxScreenParam.ICReaderBaud);

                // The parsed number is decremented before rf_init, so COM3 is passed as 2.
                port--;

                icdev = InterfaceService.iccardcommon.rf_init(port, baud);

                if (icdev < 0)
                {
                    Log4NetService.NotesToFile("初始化读卡器失败");
                    ExitCard();
                    return "";
                }
                ICCardBusiness.st = InterfaceService.iccardcommon.rf_card(icdev, 0, out ICCardBusiness.snr);
                // Any nonzero status from rf_card means no card number was read, so an empty
                // string is returned.
                if (ICCardBusiness.st != 0)
                {
                    ExitCard();
                    return "";
                }
                InterfaceService.iccardcommon.rf_beep(icdev, 10);
                cardno = getICCardSNR();
                Log4NetService.NotesToFile("读卡成功：" + cardno);

                return cardno;
            }
            catch
            {
            }
            finally
            {
                // Runs on every path inside try, including a failed baud parse, so the reader is
                // reset and closed.
                ExitCard();
            }
            return cardno;
        }

        public void ExitCard()
        {
            try
            {
                // Errors from reset or exit are dropped, so closing never throws out of
                // Read_Card's finally block.
                InterfaceService.iccardcommon.rf_reset(icdev, 10);
                InterfaceService.iccardcommon.rf_exit(icdev);
            }
            catch { }
        }

        public string getICCardSNR()
        {
            // The number is written in decimal and left-padded to ten digits: snr 12345 gives
            // "0000012345".
            string str = ICCardBusiness.snr.ToString().PadLeft(10, '0');
            return str;
        }
    }
}
