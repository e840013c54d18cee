/*
 * Reads weights from electronic scales and closes their connections, either through library calls
 * picked by the configured scale name or through a serial port. Library-based scales are polled by
 * ElecGetWeightDll, which parses each library's reply into the shared DllWeightData. Serial scales
 * deliver bytes either through the DataReceived handler or through a background polling loop; both
 * pass the decoded text to GetBalWeight and update ComWeightData and the global weight fields.
 * ComWeightInit and DllWeightInit reset those shared results between readings, and
 * ElecGetWeightCom returns whatever the serial path last stored. AutocloseElecDev uses ib_OpenPort
 * and ib_ClosePort to track whether a library connection is open.
 */
using ElecGetWeight.IBaseGetWeight;
using Models;
using Models.DeviceModels;
using SeviceLayer;
using System;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
namespace ElecGetWeight.BaseGetWeight
{
    public partial class ElecGetWeightUnit : IElecGetWeightUnit
    {
        /// <summary>
        /// Closes the scale according to configuration. With PortType "0" and ElecInitDLL "1", it
        /// calls the close routine matching ElecName, but only when ib_OpenPort shows the
        /// connection was opened. With PortType "0" and any other ElecInitDLL, it flushes and
        /// closes the serial port. Any other PortType just clears both flags. The result is
        /// ib_ClosePort, so the serial branch returns whatever that flag already held, and an
        /// unlisted scale name leaves both flags unchanged. Any exception is logged and yields
        /// false.
        /// </summary>
        public bool AutocloseElecDev()
        {
            try
            {
                if (SYSElecParam.PortType == "0")
                {
                    if (SYSElecParam.ElecInitDLL == "1")
                    {
                        switch (SYSElecParam.ElecName)
                        {
                            case "顶尖PS1XD":
                                if (ib_OpenPort)
                                {
                                    // The port is closed before the communication object is
                                    // destroyed. Neither call's result is checked, so ib_ClosePort
                                    // is set to true regardless of outcome.
                                    closePS1Port();
                                    destoryPS1Comm();
                                    ib_OpenPort = false;
                                    ib_ClosePort = true;
                                }
                                break;
                            case "寺岗RM5800":
                                if (ib_OpenPort)
                                {
                                    // Here the close routine's own result becomes ib_ClosePort, so
                                    // a failed close makes the method return false, while
                                    // ib_OpenPort is still cleared.
                                    ib_ClosePort = CloseADCom();
                                    ib_OpenPort = false;
                                }
                                break;
                            case "台衡ACS-S313/363":
                                if (ib_OpenPort)
                                {
                                    // This model shares CloseADCom with the previous case and
                                    // follows the same rule: the close result decides the return
                                    // value.
                                    ib_ClosePort = CloseADCom();
                                    ib_OpenPort = false;
                                }
                                break;
                            case "安仕达3代":
                                if (ib_OpenPort)
                                {
                                    // CloseDevice's result is returned through ib_ClosePort, as in
                                    // the two cases above.
                                    ib_ClosePort = CloseDevice();
                                    ib_OpenPort = false;
                                }
                                break;
                            case "中科英泰S系列":
                                if (ib_OpenPort)
                                {
                                    // The close result is not read in this case, so success is
                                    // assumed and ib_ClosePort is forced to true.
                                    CloseACSSCom();
                                    ib_OpenPort = false;
                                    ib_ClosePort = true;
                                }
                                break;
                            case "中科英泰ACS-S373":
                                if (ib_OpenPort)
                                {
                                    // Same pattern as the previous case: close, then mark the
                                    // connection closed without checking a result.
                                    CloseACS373Com();
                                    ib_OpenPort = false;
                                    ib_ClosePort = true;
                                }
                                break;
                            case "壹佳一C-P1":
                                if (ib_OpenPort)
                                {
                                    // OPO_Close is called without a result check, and the flags
                                    // are set as if it succeeded.
                                    OPO_Close();
                                    ib_OpenPort = false;
                                    ib_ClosePort = true;
                                }
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // In serial mode both buffers are discarded before Close, so no leftover
                        // bytes are read after a later reopen. ib_ClosePort is not touched in this
                        // branch.
                        if (serialPort != null && serialPort.IsOpen)
                        {
                            if (serialPort != null && serialPort.IsOpen)
                            {
                                serialPort.DiscardInBuffer();
                                serialPort.DiscardOutBuffer();
                                serialPort.Close();
                            }
                        }
                    }
                }
                else
                {
                    // Any PortType other than "0" has no connection to close here, so both flags
                    // are cleared and the method returns false.
                    ib_OpenPort = false;
                    ib_ClosePort = false;
                }
            }
            catch (Exception err)
            {
                // The message is written to the log file, and false tells the caller the close did
                // not complete.
                Log4NetService.NotesToFile("初始化电子秤异常，信息：" + err.Message);
                return false;
            }
            Log4NetService.NotesToFile("AutocloseElecDev关闭串口");
            return ib_ClosePort;
        }
        /// <summary>
        /// 串口获取重量
        /// </summary>
        /// <returns></returns>
        public WeightData ElecGetWeightCom()
        {
            // Only when ElecName contains this model marker does the method actively request a
            // reading. It sets ElecGetCmd to "80", writes "P" to the open port and waits 200 ms,
            // giving the DataReceived handler time to fill ComWeightData. Every other scale gets
            // no request, and the last stored serial result is returned as it stands.
            if (SYSElecParam.ElecName.Contains("耐克斯"))
            {
                if (serialPort.IsOpen)
                {
                    SYSElecParam.ElecGetCmd = "80";
                    string cmd = "P";
                    if (!string.IsNullOrWhiteSpace(cmd))
                    {
                        serialPort.Write(cmd);
                    }
                    // The port is marked open after the request has been written.
                    ib_OpenPort = true;
                    Thread.Sleep(200);
                }
            }
            return ComWeightData;
        }
        /// <summary>
        /// 初始化串口电子秤
        /// </summary>
        public void ComWeightInit()
        {
            // Clears boolCtrlComData and the serial result, so a weight stored before this call is
            // not reported as current. This should run before a new serial weighing starts.
            boolCtrlComData = false;
            ComWeightData.ProductsWeight = 0;
            ComWeightData.ProductsTotal = 0;
            ComWeightData.WeightSuccess = false;
        }
        /// <summary>
        /// 初始化DLL的电子秤
        /// </summary>
        public void DllWeightInit()
        {
            // Resets the library result. Several ElecGetWeightDll branches leave DllWeightData
            // untouched when a reply is unusable, so without this reset an older successful weight
            // would be returned again.
            DllWeightData.ProductsWeight = 0;
            DllWeightData.ProductsTotal = 0;
            DllWeightData.WeightSuccess = false;
        }
        /// <summary>
        /// DLL获取重量
        /// </summary>
        /// <returns></returns>
        public WeightData ElecGetWeightDll()
        {
            // Polls the library that matches ElecName and stores the parsed weight in
            // DllWeightData, rounded to three decimals. Each branch sets WeightSuccess to true
            // only for a reply that passes its checks. Every branch resets the result to 0 and
            // false when an exception is thrown. An unlisted name changes nothing and returns the
            // previous result.
            string strWeight = "";
            string strTpeWeight = "";
            string last_dllweight = "";
            decimal newProWeight = 0;
            double ff = 0;
            int ret = -1;
            int can_read = 0;
            long alight = 0;
            Byte[] buf;
            switch (SYSElecParam.ElecName)
            {
                case "顶尖PS1XD":
                    try
                    {
                        // The reply is split on ';' and its second field holds the weight. For
                        // example, "x;1.250 KG" gives "1.250 KG", and stripping "KG" and spaces
                        // leaves "1.250". With fewer than two fields the text stays empty and
                        // nothing is stored.
                        strWeight = GetAllValue();
                        strTpeWeight = "";
                        last_dllweight = "";
                        newProWeight = 0;
                        if (!string.IsNullOrWhiteSpace(strWeight))
                        {
                            string[] strWList = strWeight.Split(new char[] { ';' });
                            if (strWList.Length >= 2)
                            {
                                strTpeWeight = strWList[1];
                            }
                            Log4NetService.NotesToFile2("拆分结果:" + strTpeWeight);
                            if (strTpeWeight.IndexOf("KG") >= 0)
                            {
                                strTpeWeight = strTpeWeight.Replace("KG", "");
                            }
                            if (strTpeWeight.IndexOf(" ") >= 0)
                            {
                                strTpeWeight = strTpeWeight.Replace(" ", "");
                            }
                            if (!string.IsNullOrWhiteSpace(strTpeWeight) && strTpeWeight != last_dllweight)
                            {
                                last_dllweight = strTpeWeight;
                                decimal.TryParse(last_dllweight, out newProWeight);
                                newProWeight = Math.Round(newProWeight, 3);
                                // With WeightUnit "G" the parsed value is divided by 1000 and
                                // rounded again. For example, 1250 becomes 1.250.
                                if (SYSElecParam.WeightUnit == "G")
                                {
                                    newProWeight = Math.Round(newProWeight / 1000, 3);
                                }
                                DllWeightData.ProductsWeight = newProWeight;
                                DllWeightData.WeightSuccess = true;
                            }
                        }
                    }
                    catch (Exception err)
                    {
                        DllWeightData.ProductsWeight = 0;
                        DllWeightData.WeightSuccess = false;
                        Log4NetService.NotesToFile2("称重返回异常：" + err.Message);
                    }
                    break;
                case "寺岗RM5800":
                    strWeight = "";
                    newProWeight = 0;
                    try
                    {
                        // read_standard fills strWeight by reference. This branch ignores the
                        // return code, so only whether the string parses decides success. An
                        // unparsable string leaves DllWeightData as it was.
                        ret = read_standard(ref strWeight);
                        Log4NetService.NotesToFile2("返回结果：" + strWeight);
                        if (decimal.TryParse(strWeight, out newProWeight))
                        {
                            DllWeightData.ProductsWeight = Math.Round(newProWeight, 3);
                            DllWeightData.WeightSuccess = true;
                        }
                    }
                    catch (Exception err)
                    {
                        DllWeightData.ProductsWeight = 0;
                        DllWeightData.WeightSuccess = false;
                        Log4NetService.NotesToFile2("称重返回异常：" + err.Message);
                    }
                    break;
                case "台衡ACS-S313/363":
                    try
                    {
                        strWeight = "";
                        newProWeight = 0;
                        ret = read_standard(ref strWeight);
                        Log4NetService.NotesToFile2("返回结果：" + strWeight);
                        can_read = 0;
                        if (strWeight.Length > 0)
                        {
                            // The first character is parsed as a digit; a non-digit throws, and
                            // the catch turns that into 0 and false. A reading counts only when
                            // the call returns 240, that digit is odd, and a 'P' appears after the
                            // first position. Characters 1 to 7 are then taken as the weight. For
                            // example, "10001.25P" has odd first digit 1 and 'P' at index 8, so
                            // Substring(1,7) is "0001.25", which parses to 1.25.
                            can_read = int.Parse(strWeight.Substring(0, 1));
                            if (ret == 240 && can_read % 2 == 1 && strWeight.IndexOf("P") > 0)
                            {
                                strWeight = strWeight.Substring(1, 7);
                                if (decimal.TryParse(strWeight, out newProWeight))
                                {
                                    DllWeightData.ProductsWeight = Math.Round(newProWeight, 3);
                                    DllWeightData.WeightSuccess = true;
                                }
                            }
                        }
                    }
                    catch (Exception err)
                    {
                        DllWeightData.ProductsWeight = 0;
                        DllWeightData.WeightSuccess = false;
                        Log4NetService.NotesToFile2("称重返回异常：" + err.Message);
                    }
                    break;
                case "安仕达3代":
                    try
                    {
                        ff = 0;
                        alight = 0;
                        // ReadWeight fills the weight and alight by reference. A reading counts
                        // only when it returns 0 and alight is above zero. The double is then
                        // converted to decimal and rounded to three places.
                        ret = (int)ReadWeight(ref ff, ref alight);
                        Log4NetService.NotesToFile2("ReadWeight返回值：" + ret.ToString() + ",decWeight=" + ff.ToString() + ",alight=" + alight.ToString());
                        if (ret == 0 && alight > 0)
                        {
                            newProWeight = (decimal)ff;
                            DllWeightData.ProductsWeight = Math.Round(newProWeight, 3);
                            DllWeightData.WeightSuccess = true;
                        }
                    }
                    catch (Exception err)
                    {
                        DllWeightData.ProductsWeight = 0;
                        DllWeightData.WeightSuccess = false;
                        Log4NetService.NotesToFile2("称重返回异常：" + err.Message);
                    }
                    break;
                case "中科英泰S系列":
                    try
                    {
                        newProWeight = 0;
                        // The string of '0' characters only sizes the byte buffer the library
                        // writes into. The buffer is decoded back to text with the default
                        // encoding and checked by the same 240 / odd-digit / 'P' rule as the
                        // earlier branch.
                        strWeight = "000000000000000000";
                        buf = Encoding.Default.GetBytes(strWeight);
                        ret = ReadACSSWeight(buf);
                        strWeight = Encoding.Default.GetString(buf);
                        can_read = 0;
                        if (!string.IsNullOrWhiteSpace(strWeight))
                        {
                            can_read = int.Parse(strWeight.Substring(0, 1));
                            // Unlike the earlier branch with the same rule, a failed check here
                            // resets the result to 0 and false. A passing check whose seven
                            // characters don't parse leaves the previous result in place.
                            if (ret == 240 && can_read % 2 == 1 && strWeight.IndexOf("P") > 0)
                            {
                                if (decimal.TryParse(strWeight.Substring(1, 7), out newProWeight))
                                {
                                    DllWeightData.ProductsWeight = Math.Round(newProWeight, 3);
                                    DllWeightData.WeightSuccess = true;
                                }
                            }
                            else
                            {
                                DllWeightData.ProductsWeight = 0;
                                DllWeightData.WeightSuccess = false;
                            }
                        }
                    }
                    catch (Exception err)
                    {
                        DllWeightData.ProductsWeight = 0;
                        DllWeightData.WeightSuccess = false;
                        Log4NetService.NotesToFile2("称重返回异常：" + err.Message);
                    }
                    break;
                case "中科英泰ACS-S373":
                    try
                    {
                        newProWeight = 0;
                        strWeight = "000000000000000000";
                        buf = Encoding.Default.GetBytes(strWeight);
                        // Same buffer handling and checks as the previous case, except that
                        // Sync_DataType_PLU is also passed to the read call.
                        ret = ReadACS373Weight(buf, Sync_DataType_PLU);
                        strWeight = Encoding.Default.GetString(buf);
                        Log4NetService.NotesToFile2("ReadWeight返回值：" + strWeight);
                        can_read = 0;
                        if (!string.IsNullOrWhiteSpace(strWeight))
                        {
                            can_read = int.Parse(strWeight.Substring(0, 1));
                            if (ret == 240 && can_read % 2 == 1 && strWeight.IndexOf("P") > 0)
                            {
                                if (decimal.TryParse(strWeight.Substring(1, 7), out newProWeight))
                                {
                                    DllWeightData.ProductsWeight = Math.Round(newProWeight, 3);
                                    DllWeightData.WeightSuccess = true;
                                }
                            }
                            else
                            {
                                DllWeightData.ProductsWeight = 0;
                                DllWeightData.WeightSuccess = false;
                            }
                        }
                    }
                    catch (Exception err)
                    {
                        DllWeightData.ProductsWeight = 0;
                        DllWeightData.WeightSuccess = false;
                        Log4NetService.NotesToFile2("称重返回异常：" + err.Message);
                    }
                    break;
                case "壹佳一C-P1":
                    strWeight = "";
                    newProWeight = 0;
                    try
                    {
                        StringBuilder outString = new StringBuilder(1024);
                        // OPO_GetResult writes a comma-separated reply into the builder, whose
                        // initial capacity is 1024, and a nonzero return means there is something
                        // to parse. More than five fields are required, and the fifth field (index
                        // 4) is the weight. For example, "a,b,c,d,0.875,f" gives 0.875. A zero
                        // return leaves DllWeightData unchanged.
                        ret = OPO_GetResult(outString);
                        if (ret != 0)
                        {
                            strWeight = outString.ToString();
                            string[] arr = strWeight.Split(',');
                            if (arr.Count() > 5)
                            {
                                Log4NetService.NotesToFile2("返回结果：" + arr[4]);
                                if (decimal.TryParse(arr[4], out newProWeight))
                                {
                                    DllWeightData.ProductsWeight = Math.Round(newProWeight, 3);
                                    DllWeightData.WeightSuccess = true;
                                }
                            }
                            else
                            {
                                DllWeightData.ProductsWeight = 0;
                                DllWeightData.WeightSuccess = false;
                            }
                        }
                    }
                    catch (Exception err)
                    {
                        DllWeightData.ProductsWeight = 0;
                        DllWeightData.WeightSuccess = false;
                        Log4NetService.NotesToFile2("称重返回异常：" + err.Message);
                    }
                    break;
                case "龙飞PC秤":
                    strWeight = "";
                    newProWeight = 0;
                    try
                    {
                        strWeight = "000000000000000000";
                        newProWeight = 0;
                        buf = Encoding.Default.GetBytes(strWeight);
                        // LFread_standard writes into the zero-filled buffer. In the decoded text,
                        // character 0 is the stability flag and characters 2 to 6 are the weight.
                        // For example, "1 0.500…" has flag "1" and weight "0.500". Text shorter
                        // than seven characters throws in Substring and is handled by the catch.
                        ret = LFread_standard(buf);
                        strWeight = Encoding.Default.GetString(buf);
                        string tempWeight = strWeight.Substring(2, 5);
                        string flagStable = strWeight.Substring(0, 1);
                        Log4NetService.NotesToFile3("返回结果：" + strWeight, SYSElecParam.ElecComLog);
                        // Flag "1" stores the weight as a successful reading. Any other flag, with
                        // a reply that differs from the untouched zero buffer, stores the weight
                        // with WeightSuccess false, so callers can show a moving load without
                        // accepting it. A buffer left all zeros changes nothing.
                        if (flagStable == "1")
                        {
                            if (decimal.TryParse(tempWeight, out newProWeight))
                            {
                                DllWeightData.ProductsWeight = Math.Round(newProWeight, 3);
                                DllWeightData.WeightSuccess = true;
                            }
                        }
                        else if(strWeight!= "000000000000000000")
                        {
                            if (decimal.TryParse(tempWeight, out newProWeight))
                            {
                                DllWeightData.ProductsWeight = Math.Round(newProWeight, 3);
                                DllWeightData.WeightSuccess = false;
                            }
                            else
                            {
                                DllWeightData.ProductsWeight = 0;
                                DllWeightData.WeightSuccess = false;
                            }
                        }
                    }
                    catch (Exception err)
                    {
                        DllWeightData.ProductsWeight = 0;
                        DllWeightData.WeightSuccess = false;
                        // This branch logs through NotesToFile3 with ElecComLog rather than
                        // NotesToFile2.
                        Log4NetService.NotesToFile3("称重返回异常：" + err.Message, SYSElecParam.ElecComLog);
                    }
                    break;
                default:
                    strWeight = "";
                    break;
            }
            // Only successful readings are logged; the result is returned in either case.
            if (DllWeightData.WeightSuccess)
            {
                Log4NetService.NotesToFile2("ElecGetWeightDll返回重量值：" + DllWeightData.ProductsWeight.ToString());
            }
            return DllWeightData;
        }
        /// <summary>
        /// 获取端口数据
        /// </summary>
        private void serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                // Reads all bytes available when the event fires, decodes them with the system
                // default encoding and passes the text to GetBalWeight. A positive return means a
                // weight was extracted into newProWeight.
                byte[] readBuffer = new byte[serialPort.BytesToRead];
                string resu = "";
                string HexString = "";
                serialPort.Read(readBuffer, 0, readBuffer.Length);
                resu = Encoding.Default.GetString(readBuffer);
                // The event can fire with nothing left to read, and returning here skips logging
                // and parsing.
                if (readBuffer.Count() < 1)
                {
                    return;
                }
                foreach (var readChar in readBuffer)
                {
                    HexString += readChar.ToString("X2");
                }
                // The text and its two-digit hex dump are logged only when ElecComLog is "1".
                if (SYSElecParam.ElecComLog == "1")
                {
                    Log4NetService.NotesToFile("电子秤端口返回数据:" + resu + "十六进制字符串：" + HexString);
                }
                //做一个简单的返回数据校验
                decimal newProWeight = 0;
                int check_pass = GetBalWeight(resu, out newProWeight);
                if (check_pass > 0)
                {
                    // When WeightAuto contains this marker, every parsed weight is accepted at
                    // once and copied to the global fields. Otherwise the weight is stored but
                    // marked successful only for the polled model family, or when two consecutive
                    // readings match. For example, 1.25 then 1.25 succeeds, while 1.25 then 1.30
                    // fails and remembers 1.30 for the next comparison. The non-automatic path
                    // never updates the globals.
                    if (SYSElecParam.WeightAuto.Contains("自动"))
                    {
                        ComWeightData.ProductsWeight = newProWeight;
                        ComWeightData.WeightSuccess = true;
                        GlobalCurrWeight = newProWeight;
                        GlobalWeightSuccess = true;
                    }
                    else
                    {
                        ComWeightData.ProductsWeight = newProWeight;
                        if (SYSElecParam.ElecName.Contains("耐克斯"))
                        {
                            ComWeightData.WeightSuccess = true;
                        }
                        else if (newProWeight == last_weight)
                        {
                            ComWeightData.WeightSuccess = true;
                            Log4NetService.NotesToFile2("获取到稳定的重量：" + newProWeight.ToString());
                        }
                        else
                        {
                            last_weight = newProWeight;
                            ComWeightData.WeightSuccess = false;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // On error the port buffers are flushed, so the next event starts from new bytes.
                // The exception is logged and not rethrown.
                if (serialPort != null && serialPort.IsOpen)
                {
                    serialPort.DiscardInBuffer();
                    serialPort.DiscardOutBuffer();
                }
                Log4NetService.NotesToFile2("分解端口数据异常:" + err.Message);
            }
        }
        private void ReceiveData()
        {
            // Thread.Start is called without an argument, so serialPortobj is null and the loop
            // works on the serialPort field. A thread created this way is a foreground thread, so
            // it keeps the process running while the loop runs.
            Thread thSend = new Thread(new ParameterizedThreadStart(SynReceiveData));
            thSend.Start();
        }
        private void SynReceiveData(object serialPortobj)
        {
            // If the port is not open yet, the method waits 500 ms, flushes the port if it has
            // opened in the meantime, and exits without polling.
            if (!serialPort.IsOpen)
            {
                Thread.Sleep(500);
                if (serialPort != null && serialPort.IsOpen)
                {
                    serialPort.DiscardInBuffer();
                    serialPort.DiscardOutBuffer();
                }
                return;
            }
            // Polls about every 100 ms until the port closes. A reading is accepted only when it
            // equals the previous one and is above zero. Otherwise the stable result is cleared to
            // 0 and not successful, while GlobalCurrWeight still takes the raw value. For example,
            // 0.80 followed by 0.80 is accepted, but 0 followed by 0 never is.
            while (serialPort.IsOpen)
            {
                try
                {
                    byte[] readBuffer = new byte[serialPort.BytesToRead];
                    string resu = "";
                    string HexString = "";
                    serialPort.Read(readBuffer, 0, readBuffer.Length);
                    resu = Encoding.Default.GetString(readBuffer);
                    if (readBuffer.Count() < 1)
                    {
                        continue;
                    }
                    foreach (var readChar in readBuffer)
                    {
                        HexString += readChar.ToString("X2");
                    }
                    if (SYSElecParam.ElecComLog == "1")
                    {
                        Log4NetService.NotesToFile("电子秤端口返回数据:" + resu + "十六进制字符串：" + HexString);
                    }
                    //做一个简单的返回数据校验
                    decimal newProWeight = 0;
                    int check_pass = GetBalWeight(resu, out newProWeight);
                    if (check_pass > 0)
                    {
                        if (newProWeight == last_weight && newProWeight > 0)
                        {
                            ComWeightData.ProductsWeight = newProWeight;
                            ComWeightData.WeightSuccess = true;
                            GlobalCurrWeight = newProWeight;
                            GlobalWeightSuccess = true;
                        }
                        else
                        {
                            last_weight = newProWeight;
                            ComWeightData.WeightSuccess = false;
                            ComWeightData.ProductsWeight = 0;
                            GlobalCurrWeight = newProWeight;
                            GlobalWeightSuccess = false;
                        }
                    }
                }
                catch (Exception err)
                {
                    if (serialPort != null && serialPort.IsOpen)
                    {
                        serialPort.DiscardInBuffer();
                        serialPort.DiscardOutBuffer();
                    }
                    Log4NetService.NotesToFile2("分解端口数据异常:" + err.Message);
                    // After an error the loop goes straight to the next pass without the 100 ms
                    // sleep.
                    continue;
                }
                Thread.Sleep(100);
            }
        }
        /// <summary>
        /// Returns cmd unchanged unless DIGSCAL_NAME matches one of the listed models. In that case
        /// a fixed control-character sequence for that model replaces it, and the first two names
        /// share one sequence.
        /// </summary>
        public string GetBalCMD(string cmd)
        {
            string ret = cmd;
            //根据不同电子秤生成不同的交易信息
            switch (DIGSCAL_NAME)
            {
                case "托利多DIVA":
                case "托利多VIVA":
                    ret = new string(new char[] { (char)4, (char)2, (char)49, (char)48, (char)3 });
                    break;
                case "太航ACS-L-POS":
                    ret = new string(new char[] { (char)2, (char)49, (char)48, (char)3, (char)13, (char)10 });
                    break;
                default:
                    break;
            }
            return ret;
        }
    }
}
