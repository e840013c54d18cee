/*
 * Tests the scale unit against the SDK libraries, which write each call they receive to the log
 * file named by an environment variable, so most tests assert the exact list of logged calls. The
 * constructor moves the working directory into the test folder and sets the log, weight and reply
 * variables. Dispose clears the log variable and restores the directory before the base cleanup.
 * Weight reading, zero and tare, and printing use the DLL path. Label-scale tests check download
 * results, export files and the device-row table. The serial frame parser is private, so it is
 * reached through reflection after its static buffer is reset.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using ElecGetWeight.BaseGetWeight;
using ElecGetWeight.IBaseGetWeight;
using Models.DBModels;
using Models.DeviceModels;
using Xunit;

namespace CheckoutTests
{
    // The scale layer (003) as the business layer uses it: `new ElecGetWeightUnit(sysElecParam)`.
    // The vendor DLLs are the stand-ins of stubs/ScaleSdk (SCALESDK_WEIGHT = what the scale shows,
    // SCALESDK_LOG = where they note the calls).
    [Collection("LocalDatabase")]
    public class ScaleTests : LocalDbTest
    {
        /// <summary>
        /// A field initializer runs before the constructor body moves the working directory, so
        /// this keeps the runner's directory for Dispose to put back.
        /// </summary>
        readonly string cwd = Environment.CurrentDirectory;
        /// <summary>
        /// Recomputed on each read from the base class's Dir, so it always points inside the
        /// current test's folder.
        /// </summary>
        string Log => Path.Combine(Dir, "sdk.log");

        public ScaleTests()
        {
            // Some code resolves bare file names against the working folder; the download test at
            // 162 depends on PLU.txt being found here.
            Environment.CurrentDirectory = Dir;
            Environment.SetEnvironmentVariable("SCALESDK_LOG", Log);
            // With no reply set, the drivers report this weight, which the null-reply reading rows
            // expect back as 1.25 in value.
            Environment.SetEnvironmentVariable("SCALESDK_WEIGHT", "1.25");
            // Cleared for every test so a reply set by one theory row cannot carry into the next
            // test.
            Environment.SetEnvironmentVariable("SCALESDK_REPLY", null);
        }

        /// <summary>
        /// The weight and reply variables are not cleared here; each new test's constructor sets
        /// them again.
        /// </summary>
        public override void Dispose()
        {
            Environment.SetEnvironmentVariable("SCALESDK_LOG", null);
            Environment.CurrentDirectory = cwd;
            base.Dispose();
        }

        /// <summary>
        /// An empty array when nothing was logged, so a test with no driver call compares against
        /// an empty list instead of failing on a missing file.
        /// </summary>
        string[] Calls() => File.Exists(Log) ? File.ReadAllLines(Log) : new string[0];

        /// <summary>
        /// ElecInitDLL "1" selects the DLL driver path; the first test shows COM3 opening as port 3
        /// at 9600 baud.
        /// </summary>
        static IElecGetWeightUnit DllScale(string name, string unit = "千克") =>
            new ElecGetWeightUnit(new ElectronicParam { ElecName = name, ElecPort = "COM3", ElecInitDLL = "1", PortType = "0", WeightUnit = unit });

        /// <summary>
        /// A new collection per call, because the failure test edits a product's code and must not
        /// change the others' data. The second product has an empty code, and the export rows show
        /// its barcode 1002 written where the code goes.
        /// </summary>
        static ObservableCollection<t_bi_product_Model> Products() => new ObservableCollection<t_bi_product_Model>
        {
            new t_bi_product_Model { id = 7, code = "1001", name = "苹果", sellprice = 12.5m, mprice1 = 11m, pricetype = 2 },
            new t_bi_product_Model { id = 8, code = "", barcode = "1002", name = "面包", sellprice = 3m, pricetype = 1, validday = 3 },
        };

        [Fact]
        public void DllScaleOpensOnThePortNumberAndCloses()
        {
            // Each init logs one open and each close one close, in call order, which gives the
            // four-line list checked at 61.
            var scale = DllScale("中科英泰S系列");
            Assert.True(scale.AutoInitElecDev());
            Assert.True(scale.AutocloseElecDev());
            // The port number is taken from the whole digit part of the name, so COM12 opens port
            // 12 rather than 1 or 2.
            var twoDigits = new ElecGetWeightUnit(new ElectronicParam { ElecName = "中科英泰S系列", ElecPort = "COM12", ElecInitDLL = "1", PortType = "0" });
            Assert.True(twoDigits.AutoInitElecDev());
            Assert.True(twoDigits.AutocloseElecDev());
            Assert.Equal(new[] { "pos_ad OpenADCom_stdcall 3 9600", "pos_ad CloseADCom_stdcall", "pos_ad OpenADCom_stdcall 12 9600", "pos_ad CloseADCom_stdcall" }, Calls());
        }

        [Fact]
        public void SerialScaleThatCannotOpenOrIsNoneReportsNotConnected()
        {
            // This path does not exist, so opening the serial port fails and init returns false.
            var param = new ElectronicParam { ElecName = "顶尖PBX", ElecPort = "/dev/no-such-scale", PortType = "0", ElecInitDLL = "0" };
            Assert.False(new ElecGetWeightUnit(param).AutoInitElecDev());
            // The same parameter object is reused with only the port changed; the name NONE also
            // makes init report that no scale is connected.
            param.ElecPort = "NONE";
            Assert.False(new ElecGetWeightUnit(param).AutoInitElecDev());
        }

        [Theory]
        [InlineData("中科英泰S系列", null, "千克", "1.250", true)]
        [InlineData("中科英泰ACS-S373", null, "千克", "1.250", true)]
        [InlineData("台衡ACS-S313/363", null, "千克", "1.250", true)]
        [InlineData("台衡ACS-S313/363", "0001.250P", "千克", "0", false)]   // even status digit: not stable
        [InlineData("寺岗RM5800", "2.5", "千克", "2.5", true)]
        [InlineData("顶尖PS1XD", null, "千克", "1.250", true)]
        [InlineData("顶尖PS1XD", "0;1250 KG", "G", "1.250", true)]        // grams turned into kg
        [InlineData("壹佳一C-P1", null, "千克", "1.250", true)]
        [InlineData("壹佳一C-P1", "0,1.25", "千克", "0", false)]          // fewer than six fields
        [InlineData("龙飞PC秤", null, "千克", "1.250", true)]
        [InlineData("安仕达3代", null, "千克", "1.25", true)]
        public void DllScaleReadsTheWeightItsDriverReports(string name, string reply, string unit, string kg, bool ok)
        {
            // Set before the unit is built so the driver answers with it. With a grams unit,
            // "0;1250 KG" gives 1250 / 1000 = 1.250 kg; "0,1.25" has only two comma fields, so the
            // weight stays 0 and the read fails.
            Environment.SetEnvironmentVariable("SCALESDK_REPLY", reply);
            var scale = DllScale(name, unit);
            try
            {
                // Init, then DllWeightInit, then the read, which is the order these tests call
                // them in; the finally closes the port even when an assertion throws.
                scale.AutoInitElecDev();
                scale.DllWeightInit();
                WeightData w = scale.ElecGetWeightDll();
                // Decimal equality ignores trailing zeros, so rows written as 1.25 and 1.250 check
                // the same value, not the number of decimals.
                Assert.Equal(decimal.Parse(kg), w.ProductsWeight);
                Assert.Equal(ok, w.WeightSuccess);
            }
            finally { scale.AutocloseElecDev(); }
        }

        [Fact]
        public void ZeroAndTareGoToTheScaleDriver()
        {
            // Four separate units, and the log holds only the four commands, so zero and tare are
            // sent without a logged open.
            DllScale("中科英泰S系列").ElecZero();
            DllScale("中科英泰S系列").ElecDecTare();
            DllScale("壹佳一C-P1").ElecZero();
            DllScale("壹佳一C-P1").ElecDecTare();
            Assert.Equal(new[] { "pos_ad send_zero_stdcall", "pos_ad set_tare_bykey_stdcall", "ScalesSDK OPO_Zero", "ScalesSDK OPO_Tare" }, Calls());
        }

        [Fact]
        public void ReceiptPrintsOnTheScalePrinterAndOpensItsDrawer()
        {
            // PrnModelBusiness.Printing.cs and CashBoxBusiness.cs call these statics.
            ElecGetWeightUnit.SendACSText("合计 12.50", 10);
            // Static calls, so no unit or open port is needed; the log keeps the order text, then
            // print, then drawer.
            ElecGetWeightUnit.PrintACSText(1);
            ElecGetWeightUnit.ACSOpenDrawer();
            Assert.Equal(new[] { "pos_ad PrintText 10 合计 12.50", "pos_ad BeginPrint 1", "pos_ad OpenCashDrawerEx" }, Calls());
        }

        [Theory]
        [InlineData("顶尖新SDK格式", "AclasSDK ExecTaskA 3232235796 2")]
        [InlineData("太航格式1", "ACS_FBd200 DownAllPLU 1 192.168.1.20 2")]
        [InlineData("太航格式2", "Pethnet dnallprice 192.168.1.20 2")]
        [InlineData("商盛电子秤-SS01", "FBx2 DownAllPLU 1 192.168.1.20 2")]
        [InlineData("数衡格式1", "DBAPI DB_Write_Plu_File 192.168.1.20 2")]
        [InlineData("容大格式1", "rtscale TransferPLUCluster")]
        [InlineData("顶尖格式2", "rtscale TransferPLUCluster")]
        [InlineData("迪宝格式1", "Dibalscop DataSend")]
        [InlineData("托利多格式1", "TransferEth Transfer_Ethernet")]
        public void LabelScaleDownloadWritesTheProductFileAndSendsIt(string brand, string call)
        {
            // A label-scale unit needs only DigitalScaleName; the brand is passed again to the
            // download call.
            var scale = new ElecGetWeightUnit(new ElectronicParam { DigitalScaleName = brand });
            var scales = new ObservableCollection<ElecDevItem> { new ElecDevItem(brand) { weigher_no = "1", ipaddress = "192.168.1.20", logpath = Path.Combine(Dir, "plu.txt") } };
            ElecDownloadRet ret = scale.ElecDownLoadProc(brand, Products(), scales);
            Assert.True(ret.DownloadSuccess, ret.DownloadRetStr);
            // Only the start of the call is matched, so later arguments in the logged line are not
            // checked.
            Assert.Contains(Calls(), c => c.StartsWith(call));
            // This brand also writes an item file beside the program in UTF-16, where code 1001
            // appears padded to 01001.
            if (brand == "迪宝格式1")
                Assert.StartsWith("01001,", File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + "dibalscopItems.txt", Encoding.Unicode));
        }

        [Fact]
        public void AFailedLabelScaleDownloadIsNotShownAsSuccess()
        {
            var products = Products();
            // A code with a letter makes this brand's download fail; the result text begins with
            // the scale's address and that code.
            products[0].code = "A1";
            var rongda = new ElecGetWeightUnit(new ElectronicParam { DigitalScaleName = "容大格式1" });
            var scales = new ObservableCollection<ElecDevItem> { new ElecDevItem { weigher_no = "1", ipaddress = "192.168.1.20", logpath = Path.Combine(Dir, "plu.txt") } };
            ElecDownloadRet ret = rongda.ElecDownLoadProc("容大格式1", products, scales);
            Assert.False(ret.DownloadSuccess);
            Assert.StartsWith("192.168.1.20 A1:", ret.DownloadRetStr);
            // Even after the failure, the last logged call disconnects from the scale, so the
            // connection is not left open.
            Assert.Equal("rtscale DisConnectEx 192.168.1.20", Calls().Last());

            scales[0].weigher_no = "";   // the scale number is not set: the download throws
            var shangsheng = new ElecGetWeightUnit(new ElectronicParam { DigitalScaleName = "商盛电子秤-SS01" });
            // The same scale list is reused; only the emptied scale number differs, and the
            // failure must come back as DownloadSuccess false.
            Assert.False(shangsheng.ElecDownLoadProc("商盛电子秤-SS01", Products(), scales).DownloadSuccess);

            // the SDK reports through its callback that it cannot open the file
            var aclas = new ElecGetWeightUnit(new ElectronicParam { DigitalScaleName = "顶尖新SDK格式", DigitalScaleDefaultExport = Path.Combine(Dir, "none.txt") });
            // Called directly with an export path to a file that is never created.
            Assert.False(aclas.DownToDingJian_AclasSDK(scales).DownloadSuccess);
        }

        [Fact]
        public void YiJiaDownloadSendsPluTxtFromTheWorkingFolder()
        {
            var scale = new ElecGetWeightUnit(new ElectronicParam { DigitalScaleName = "壹佳一C-L1" });
            var scales = new ObservableCollection<ElecDevItem> { new ElecDevItem { weigher_no = "1", ipaddress = "192.168.1.20" } };
            ElecDownloadRet ret = scale.ElecDownLoadProc("壹佳一C-L1", Products(), scales);
            // The first try fails because PLU.txt is not in the working folder yet; the message
            // ends in CR LF.
            Assert.Equal("192.168.1.20下传PLU失败\r\n", ret.DownloadRetStr);   // the SDK cannot open PLU.txt
            // Copied under the upper-case name into Dir, the working folder set by the
            // constructor, before the second try.
            File.Copy(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "plu.txt", Path.Combine(Dir, "PLU.txt"));
            Assert.True(scale.ElecDownLoadProc("壹佳一C-L1", Products(), scales).DownloadSuccess);
            Assert.Equal("SyncSDK ExecTaskA 3232235796 18 2", Calls().Last());
        }

        [Fact]
        public void DownloadFailsForAnUnknownBrandOrAScaleWithoutAnAddress()
        {
            var none = new ObservableCollection<ElecDevItem> { new ElecDevItem { weigher_no = "1", ipaddress = "", logpath = Path.Combine(Dir, "plu.txt") } };
            var unit = new ElecGetWeightUnit(new ElectronicParam { DigitalScaleName = "托利多格式1" });
            // For a known brand, a list whose only scale has no address yields this message
            // instead of a send.
            Assert.Equal("下传文本为空", unit.ElecDownLoadProc("托利多格式1", Products(), none).DownloadRetStr);
            var other = new ElecGetWeightUnit(new ElectronicParam { DigitalScaleName = "某品牌" });
            ElecDownloadRet ret = other.ElecDownLoadProc("某品牌", Products(), none);
            Assert.False(ret.DownloadSuccess);
            // A name no branch knows is refused with a message rather than an exception.
            Assert.StartsWith("系统目前不支持", ret.DownloadRetStr);
        }

        [Theory]
        [InlineData("迪宝格式1", "plu.csv", "plu.txt", "01001,000,12.50,苹果,0,0,1,0,0,0,0\r\n01002,000,3.00,面包,0,0,1,0,0,0,0\r\n")]
        [InlineData("顶尖格式2", "plu.txt", "plu.txp", "苹果\t1001\t1001\t2\t1250\t4\t16\t0\t7\t0\r\n面包\t1002\t1002\t2\t300\t9\t16\t0\t3\t0\r\n")]
        [InlineData("太航格式1", "plu.txt", "plu.txt", "1001,1001,苹果,12.50,0,7,16\r\n1002,1002,面包,3.00,1,3,16\r\n")]
        public void ExportWritesTheBrandsProductFileInGb2312(string brand, string asked, string written, string text)
        {
            var scale = new ElecGetWeightUnit(new ElectronicParam { DigitalScaleName = brand });
            // The asked path and the written file can differ: for one brand plu.csv becomes
            // plu.txt, for another plu.txt becomes plu.txp.
            ElecDownloadRet ret = scale.ElecExportFile(Products(), Path.Combine(Dir, asked));
            Assert.True(ret.DownloadSuccess, ret.DownloadRetStr);
            // Read back in gb2312. Prices are written as 12.50 with two decimals in two layouts
            // and as 1250 (12.50 × 100) in the other.
            Assert.Equal(text, File.ReadAllText(Path.Combine(Dir, written), Encoding.GetEncoding("gb2312")));
        }

        [Fact]
        public void ExportRefusesAnEmptyPathNoProductsAndABrandWithoutAFileLayout()
        {
            var scale = new ElecGetWeightUnit(new ElectronicParam { DigitalScaleName = "某品牌" });
            string path = Path.Combine(Dir, "out.txt");
            // Checked in order: empty path, then empty list, then a brand with no layout; none of
            // these writes out.txt.
            Assert.Equal("导出路径为空", scale.ElecExportFile(Products(), "").DownloadRetStr);
            Assert.Equal("没有要导出的商品列表！", scale.ElecExportFile(new ObservableCollection<t_bi_product_Model>(), path).DownloadRetStr);
            Assert.StartsWith("此电子秤格式不支持导出成文档", scale.ElecExportFile(Products(), path).DownloadRetStr);
            Assert.False(File.Exists(path));
        }

        [Fact]
        public void NaiKeSiExportWritesPluXmlBesideTheProgram()
        {
            var scale = new ElecGetWeightUnit(new ElectronicParam { DigitalScaleName = "耐克斯ADS-P" });
            // The given path is ignored for this brand; the XML is written to the base directory
            // instead.
            Assert.True(scale.ElecExportFile(Products(), Path.Combine(Dir, "x.txt")).DownloadSuccess);
            var doc = System.Xml.Linq.XDocument.Load(AppDomain.CurrentDomain.BaseDirectory + "PLU.xml");
            var plu = doc.Root.Elements("PLU").First();
            // PLUID comes from id 7, Price from sellprice and VIPprice from mprice1.
            Assert.Equal(new[] { "7", "苹果", "12.5", "11" }, new[] { "PLUID", "Name", "Price", "VIPprice" }.Select(n => (string)plu.Element(n)));
        }

        [Fact]
        public void ScaleListRowsAreStoredListedAndClearedAndTheFirstNamesTheExportFile()
        {
            var unit = new ElecGetWeightUnit(new ElectronicParam { DigitalScaleName = "太航格式1" });
            string file = Path.Combine(Dir, "plu.txt");
            int first = unit.InsertElecDev(new ElecDevItem("寺岗SM-110") { weigher_no = "1", ipaddress = "192.168.1.20", subtype = 2, logpath = file });
            // Ids are consecutive: the second insert returns the first id plus one.
            Assert.Equal(first + 1, unit.InsertElecDev(new ElecDevItem { weigher_no = "2" }));
            List<ElecDevItem> rows = unit.GetElecDevList<ElecDevItem>();
            Assert.Equal(new[] { "1", "2" }, rows.Select(r => r.weigher_no));
            // The row was stored without a port but comes back with 2128; subtype and logpath are
            // kept as given.
            Assert.Equal(new object[] { first, "2128", 2, file }, new object[] { rows[0].Id, rows[0].port, rows[0].subtype, rows[0].logpath });
            // The export goes to the first row's logpath, so the file must exist afterwards.
            Assert.True(unit.ElecExportProc("太航格式1", Products()).DownloadSuccess);
            Assert.True(File.Exists(file));
            // Clears every row, so the list is empty afterwards.
            unit.DeleteElecDev();
            Assert.Empty(unit.GetElecDevList<ElecDevItem>());
        }

        // GetBalWeight: the serial frame parsers, fed with frames made from the formats in the code.
        // Each frame is sent twice (buffered parsers read a frame when the next chunk arrives).
        [Theory]
        [InlineData("顶尖PBX", "\x01\x02S001.250\x03\x04", "1.250")]
        [InlineData("顶尖PBX", "\x01\x02U001.250\x03\x04", null)]          // no S: not stable
        [InlineData("衡顶PC秤", "\r01250", "1.25")]
        [InlineData("大华ACS-30AB", "\r01250", "1.25")]
        [InlineData("大华ACS-30AB2019", "\r01250", "12.5")]
        [InlineData("大华ACS", "01250", "1.250")]
        [InlineData("迪宝G系列", "002.500", "2.500")]
        [InlineData("友声ACS15A", "=052.100", "1.250")]
        [InlineData("建宇XK3190", "=052.100-", "-1.250")]
        [InlineData("凯士CAS", "\n\r01.250", "1.250")]
        [InlineData("凯士PR", "1.25\n\r", "1.25")]
        [InlineData("AMPT安普特", "ST,GS,+001.250kg\r\n", "1.250")]
        [InlineData("AMPT安普特", "US,GS,+001.250kg\r\n", null)]           // unstable in 自动 mode
        [InlineData("麟罗ACS-PC", "ST,GS,+001.250kg\r\n", "1.250")]
        [InlineData("太航ACS-L-POS", "\x02" + "1.250,kg\x03", "1.250")]
        [InlineData("耐克斯ADS-P", "\x02 01.250\r\n", "1.250")]
        [InlineData("托利多DIVA", "\x02" + "99S  01250\x03", "1.25")]
        [InlineData("安衡", "ST,GS,+001.250\n\r", "1.250")]
        [InlineData("耀华XK3190", "wn001.250kg", "1.250")]
        [InlineData("未知秤", "01250", null)]
        public void SerialFrameParsersReadTheWeight(string name, string frame, string kg)
        {
            // Stabilize mode "0" is the mode where an unstable frame is refused, as in the US row.
            var scale = new ElecGetWeightUnit(new ElectronicParam { ElecName = name, GetWeightStabilizeMode = "0" });
            // InitElecDev picks the frame format from ElecName, so it runs before parsing; an
            // unknown name yields no weight.
            scale.InitElecDev();
            // oldvalues is a static buffer shared by all units; it is emptied so a previous row's
            // leftover text cannot join this frame.
            typeof(ElecGetWeightUnit).GetField("oldvalues", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "");
            MethodInfo parse = typeof(ElecGetWeightUnit).GetMethod("GetBalWeight", BindingFlags.NonPublic | BindingFlags.Instance);
            object[] args = { frame, 0m };
            // The same args array is passed twice; Invoke writes the out decimal back into
            // args[1]. Only the second call's return value is checked.
            parse.Invoke(scale, args);
            int got = (int)parse.Invoke(scale, args);
            // 1 means a weight was read, 0 none. Some frames are read backwards: "=052.100"
            // reversed is "001.250", and a trailing "-" makes it negative.
            Assert.Equal(kg != null ? 1 : 0, got);
            Assert.Equal(kg != null ? decimal.Parse(kg) : 0m, (decimal)args[1]);
        }

        [Theory]
        [InlineData("托利多DIVA", "04-02-31-30-03")]
        [InlineData("太航ACS-L-POS", "02-31-30-03-0D-0A")]
        [InlineData("顶尖PBX", "52")]
        public void WeightRequestCommandDependsOnTheScale(string name, string bytes)
        {
            var scale = new ElecGetWeightUnit(new ElectronicParam { ElecName = name });
            scale.InitElecDev();
            // The command is compared as hyphenated hex bytes of its ASCII form, so control
            // characters show up in the expected text.
            Assert.Equal(bytes, BitConverter.ToString(Encoding.ASCII.GetBytes(scale.GetBalCMD("R"))));
        }
    }
}
