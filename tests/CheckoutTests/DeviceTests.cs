using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using ComBusinessLayer.BaseBusiness;
using ComBusinessLayer.BaseBusiness.DevBusiness;
using Models.DBModels;
using Models.PrintModels;
using Xunit;

namespace CheckoutTests
{
    /// <summary>
    /// Receipt, drawer and card reader through 002's own device code, on the stand-ins of stubs/Devices
    /// (Mono dllmap: winspool for the raw USB printer queue and kernel32 CreateFile/WriteFile for the
    /// parallel port, both writing to a plain file; the IC card reader library). Serial devices (customer display, serial printer/drawer) are not
    /// tested: Mono's SerialPort cannot open a pseudo-terminal (TIOCMGET gives ENOTTY).
    /// </summary>
    [Collection("LocalDatabase")]
    public class DeviceTests : LocalDbTest
    {
        // the reader stand-in's own test hook: puts a card on the reader
        [DllImport("libiccardstandin.so")]
        private static extern void standin_place_card(uint snr);

        public DeviceTests()
        {
            CommBusiness.sysPrnParam = new PrinterParam { PrnPortType = "端口打印", PrnName = "" };
        }

        /// <summary>A port or printer queue stand-in: an existing file the setting names.</summary>
        private string Port(string name)
        {
            string path = Path.Combine(Dir, name);
            File.WriteAllBytes(path, new byte[0]);
            return path;
        }

        [Fact]
        public void SaleReceiptGoesRawToTheUsbPrinterQueue()
        {
            string queue = Port("XP-80");
            var prn = new PrinterParam
            {
                PrnPortType = "驱动打印", PrnDrvByUSB = "1", PrnName = queue, PrnPageType = "80", PrnWordWidth = "32", PrnNums = "1",
                PMHTicketTitle = "购物小票", PMHBillNo = "1", PMMProductName = "1", ProductNameWidth = "16",
                PMMProductNums = "1", ProductNumsWidth = "6", PMMProductAmount = "1", ProductAmountWidth = "10",
                PMETotalAmount = "1",
            };
            var master = new t_sale_master_Model { saleid = "S9", billno = "B-0009", amt = 25m, billdate = new DateTime(2026, 1, 2, 3, 4, 5) };
            var details = new List<t_sale_detail_Model> { new t_sale_detail_Model { saleid = "S9", productname = "矿泉水", qty = 2, rrprice = 12.5m, rramt = 25m } };
            var pays = new List<t_sale_payway_Model> { new t_sale_payway_Model { saleid = "S9", paycode = "01", payname = "现金", payamt = 25m } };

            Assert.Equal(EnumPrinterStatus.Normal, PrnModelBusiness.PrnTickInfoThread(master, details, pays, null, prn, new PrnSendModel()));

            byte[] sent = File.ReadAllBytes(queue);
            string text = Encoding.UTF8.GetString(sent);
            Assert.Contains("单号：B-0009", text);
            Assert.Contains("金额合计：25.00", text);
            Assert.Equal(new byte[] { 0x1D, 0x56, 66, 0 }, sent.Skip(sent.Length - 4).ToArray()); // partial cut last
        }

        [Fact]
        public void DrawerCommandGoesToTheParallelPort()
        {
            string lpt = Port("LPT2");
            CommBusiness.sysCashBoxScreenParam.OpenCashierBoxPort = lpt;
            CommBusiness.sysCashBoxScreenParam.OpenCashierBoxCmd = "27,112,0,60,255";

            new CashBoxBusiness().PushCashBoxHandle();

            Assert.Equal(new byte[] { 27, 112, 0, 60, 255 }, File.ReadAllBytes(lpt));
        }

        [Fact]
        public void MemberCardIsReadFromTheReader()
        {
            CommBusiness.sysCashBoxScreenParam.ICReaderPort = "COM1";
            CommBusiness.sysCashBoxScreenParam.ICReaderBaud = "9600";
            var reader = new ICCardBusiness();
            Assert.Equal("", reader.ReadCard()); // no card on the reader

            standin_place_card(12345);
            Assert.Equal("0000012345", reader.ReadCard());
        }
    }
}
