/*
 * Drives receipt printing, the cash drawer and IC card reading through the checkout's business
 * classes, with the devices replaced by libraries that write to plain files in the test directory.
 * A test makes an empty file with Port, points the static settings at it, runs the call and reads
 * the bytes back. Calls that print on their own thread are waited for by rereading the file every
 * 50 ms, at most 100 times, until a known text appears. The settings are static CommBusiness
 * fields shared across tests, so the constructor resets the printer setting.
 */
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

        /// <summary>
        /// Without this reset, a printer name set by an earlier test, such as the queue that
        /// DrawerCommandByDriverGoesRawToThePrinterQueue sets, would reach the next one.
        /// </summary>
        public DeviceTests()
        {
            CommBusiness.sysPrnParam = new PrinterParam { PrnPortType = "端口打印", PrnName = "" };
        }

        /// <summary>A port or printer queue stand-in: an existing file the setting names.</summary>
        private string Port(string name)
        {
            string path = Path.Combine(Dir, name);
            // Writing an empty array creates or truncates the file, so afterwards it holds only
            // what the call under test wrote.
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
            // The figures agree: 2 × 12.50 = 25 for the line, the bill and the cash payment, so
            // the total prints as 25.00.
            var master = new t_sale_master_Model { saleid = "S9", billno = "B-0009", amt = 25m, billdate = new DateTime(2026, 1, 2, 3, 4, 5) };
            var details = new List<t_sale_detail_Model> { new t_sale_detail_Model { saleid = "S9", productname = "矿泉水", qty = 2, rrprice = 12.5m, rramt = 25m } };
            var pays = new List<t_sale_payway_Model> { new t_sale_payway_Model { saleid = "S9", paycode = "01", payname = "现金", payamt = 25m } };

            // This call returns the printer status directly, and the file is read right after it,
            // with no polling.
            Assert.Equal(EnumPrinterStatus.Normal, PrnModelBusiness.PrnTickInfoThread(master, details, pays, null, prn, new PrnSendModel()));

            byte[] sent = File.ReadAllBytes(queue);
            string text = Encoding.UTF8.GetString(sent);
            Assert.Contains("单号：B-0009", text);
            Assert.Contains("金额合计：25.00", text);
            Assert.Equal(new byte[] { 0x1D, 0x56, 66, 0 }, sent.Skip(sent.Length - 4).ToArray()); // partial cut last
        }

        [Fact]
        public void MallOrderTicketPrintsTheOrdersDateAmountsAndDelivery()
        {
            StartCloudServer(); // the printed order is then marked on the server
            string lpt = Port("LPT1");
            // The setting object is replaced, not edited. The original amount and discount
            // switches go with the expected 原价金额 and 优惠 lines: the 30 original amount less the 5
            // coupon gives the 25 goods amount.
            CommBusiness.sysPrnParam = new PrinterParam { PrnPortType = "端口打印", PrnPort = lpt, PrnWordWidth = "32", PMEProductOrgAmount = "1", PMETotalYh = "1" };
            var order = new t_mall_order_master_Model { billno = "M001", createtime = new DateTime(2026, 3, 4, 5, 6, 7), goodsamtori = 30m, goodsamt = 25m, coupons = 5m,
                deliveryfee = 6m, consigneename = "李四", consigneemobile = "13800000000", consigneeaddress = "人民路1号" };

            PrnModelBusiness.PrnMallOrderInfo(order, null); // prints on its own thread
            string text = "";
            // The sleep sits in the loop's increment, so it follows only a read that still lacks
            // the mobile number. After 100 reads, about 5 seconds, the asserts run on whatever was
            // read.
            for (int i = 0; i < 100 && !text.Contains("13800000000"); i++, System.Threading.Thread.Sleep(50))
                text = Encoding.Default.GetString(File.ReadAllBytes(lpt));

            Assert.Contains("日期：2026-03-04 05:06:07", text);
            Assert.Contains("原价金额：30.00", text);
            Assert.Contains("优惠：5.00", text);
            Assert.Contains("配送费：6.00", text);
            Assert.Contains("人民路1号", text);
        }

        [Fact]
        public void SaleReportOnlyGoesToTheReportLibraryWithTheLocalDatabase()
        {
            // The current directory and ZMPRNSALE_LOG are process-wide, so the finally block
            // restores both for later tests.
            string cwd = Environment.CurrentDirectory, log = Path.Combine(Dir, "zmprnsale.log");
            Environment.CurrentDirectory = Dir;
            Environment.SetEnvironmentVariable("ZMPRNSALE_LOG", log);
            try
            {
                SeviceLayer.DbService.DbHelper.DbPath = Path.Combine(Dir, "Data", "bycloudzm.db"); // where the program keeps it
                t_sale_master_Model bill = SaveCashBill(1, "SALE1", "B0001");
                Directory.CreateDirectory(Path.Combine(Dir, "LabelPrint", "LabelSign"));
                // The template's relative folder LabelPrint/LabelSign resolves inside Dir because
                // the current directory was moved there.
                File.WriteAllText(Path.Combine(Dir, "LabelPrint", "LabelSign", "系统标签销售单.rmf"), "");

                PrnModelBusiness.PrnTickInfo(bill, null, null, null, new PrinterParam { JustPrintSaleReport = "1" }, new PrnSendModel()); // on its own thread
                string line = "";
                // Waiting for the trailing newline keeps a half-written line from ending the wait
                // early.
                for (int i = 0; i < 100 && !line.EndsWith("\n"); i++, System.Threading.Thread.Sleep(50))
                    line = File.Exists(log) ? File.ReadAllText(log) : "";

                Assert.EndsWith("|B0001|0.00|0|测试店|1\n", line);
            }
            finally
            {
                Environment.SetEnvironmentVariable("ZMPRNSALE_LOG", null);
                Environment.CurrentDirectory = cwd;
            }
        }

        [Fact]
        public void DrawerCommandGoesToTheParallelPort()
        {
            string lpt = Port("LPT2");
            CommBusiness.sysCashBoxScreenParam.OpenCashierBoxPort = lpt;
            // The command is a comma-separated list of decimal bytes: 27,112,0,60,255 is ESC p,
            // the ESC/POS drawer pulse, and the file must hold exactly these five bytes.
            CommBusiness.sysCashBoxScreenParam.OpenCashierBoxCmd = "27,112,0,60,255";

            new CashBoxBusiness().PushCashBoxHandle();

            Assert.Equal(new byte[] { 27, 112, 0, 60, 255 }, File.ReadAllBytes(lpt));
        }

        [Fact]
        public void DrawerCommandByDriverGoesRawToThePrinterQueue()
        {
            CommBusiness.sysPrnParam.PrnName = Port("XP-80");
            // This value opens the drawer through the printer driver, so the bytes go to the queue
            // named by sysPrnParam.PrnName instead of a port.
            CommBusiness.sysCashBoxScreenParam.OpenCashierBoxPort = "驱动开钱箱";
            CommBusiness.sysCashBoxScreenParam.OpenCashierBoxCmd = "27,112,0,50,250";

            new CashBoxBusiness().PushCashBoxHandle();

            Assert.Equal(new byte[] { 27, 112, 0, 50, 250 }, File.ReadAllBytes(CommBusiness.sysPrnParam.PrnName));
        }

        [Fact]
        public void MemberCardIsReadFromTheReader()
        {
            CommBusiness.sysCashBoxScreenParam.ICReaderPort = "COM1";
            CommBusiness.sysCashBoxScreenParam.ICReaderBaud = "9600";
            var reader = new ICCardBusiness();
            Assert.Equal("", reader.ReadCard()); // no card on the reader

            // The card serial comes back zero-padded to ten digits: 12345 gives 0000012345.
            standin_place_card(12345);
            Assert.Equal("0000012345", reader.ReadCard());
        }
    }
}
