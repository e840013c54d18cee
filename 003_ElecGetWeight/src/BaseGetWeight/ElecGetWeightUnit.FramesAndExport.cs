/*
 * Decodes the byte streams that different scale models send over a port into a weight, closes the
 * scale driver, and exports product lists as files that scales can import. GetBalWeight is called
 * once per received chunk. It keeps partial frames in the shared oldvalues field between calls, so
 * chunks must be passed in the order they arrive and the buffer belongs to whichever scale model
 * is selected. closeElecDev reads and updates the ib_OpenPort and ib_ClosePort flags.
 * ElecExportFile fixes the target path in SYSElecParam, then writes a spreadsheet, an XML document
 * or GB2312 text built by BuildExportString. BuildEList and GetIPFourStr are small helpers for
 * product rows and IP strings.
 */
using Models.DBModels;
using Models.DeviceModels;
using SeviceLayer;
using SeviceLayer.InterfaceService;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Windows;
using System.Xml;

namespace ElecGetWeight.BaseGetWeight
{
    public partial class ElecGetWeightUnit : IBaseGetWeight.IElecGetWeightUnit
    {
        /// <summary>
        /// 获取称重电子称的重量
        /// </summary>
        /// <param name="balanceinput">发给电子称的报文</param>
        /// <param name="weight">返回电子称的重量</param>
        /// <returns></returns>
        private int GetBalWeight(string balanceinput, out decimal weight)
        {
            // Returns 1 and sets weight when a complete, parseable reading is found, and returns 0
            // with weight 0 otherwise. Many cases read the frame from oldvalues, which was filled
            // by earlier calls. In those cases the current chunk is appended only on the branches
            // that do not parse, so a frame is usually decoded one call after its last piece
            // arrived. Other cases parse balanceinput directly and ignore the buffer.
            string balanceweight = "";
            decimal rresult;//用来测试是否为数字
            // Set per case. When it is false the reading is treated as unstable: no weight is
            // reported, but the buffered frame is still discarded.
            bool GetWeightStabilizeModherControl = false;
            int Retnum = 0;
            // ASCII control characters used as frame delimiters: SOH (0x01), STX (0x02), ETX
            // (0x03), EOT (0x04), LF (0x0A) and CR (0x0D).
            char STX2 = (char)0x01;
            char STX = (char)0x02;//起始符
            char ETX = (char)0x03;
            char EOT = (char)0x04;//结束符
            char LinuxET = (char)0x0A;
            char WindowChar = (char)0x0D;
            weight = 0;
            // The case label is compared against DIGSCAL_NAME, not SYSElecParam.ElecName. Any name
            // not listed falls to default and reports nothing.
            switch (DIGSCAL_NAME)
            {
                case "顶尖":
                case "顶尖PBX":
                case "顶尖OS2X":
                    #region
                    // The buffer is capped at 50 characters. Once it reaches that size it is
                    // emptied and collection starts over, so a stream that never yields a frame
                    // cannot grow the buffer without limit.
                    if (oldvalues.Length < 50)
                    {
                        // A frame is recognised only when the buffer holds both the SOH+STX pair
                        // and the ETX+EOT pair. Each is located by its first occurrence.
                        int ASTRAT = oldvalues.IndexOf(STX2 + "" + STX);
                        int END = oldvalues.IndexOf(ETX + "" + EOT);
                        if (ASTRAT >= 0 && END >= 0)
                        {
                            // The weight field is the 7 characters starting 3 past the SOH. With
                            // the SOH at index 0, the buffer needs at least 10 characters, or more
                            // data is appended and the check runs again on the next call.
                            if (oldvalues.Length - ASTRAT - 3 < 7)
                            { oldvalues += balanceinput; }
                            else
                            {
                                balanceweight = oldvalues.Substring(ASTRAT + 3, 7);
                                // In mode "1" every frame counts as stable. In any other mode, an
                                // "S" must appear somewhere in the buffer, not necessarily inside
                                // this frame.
                                if (SYSElecParam.GetWeightStabilizeMode == "1")
                                {
                                    GetWeightStabilizeModherControl = true;
                                }
                                else
                                {
                                    if (oldvalues.IndexOf("S") >= 0)
                                    {
                                        GetWeightStabilizeModherControl = true;
                                    }
                                    else
                                        GetWeightStabilizeModherControl = false;
                                }
                                SeviceLayer.Log4NetService.NotesToFile2("分解数据为:" + balanceweight);
                                bool isget = decimal.TryParse(balanceweight, out rresult);
                                if (isget == true)
                                {
                                    if (GetWeightStabilizeModherControl)
                                    {
                                        // When the unit setting matches this label, the raw value
                                        // is divided by 1000 and rounded to three places. For
                                        // example, a raw value of 1250 becomes 1.250.
                                        if (SYSElecParam.WeightUnit == "克")
                                        {
                                            rresult = Math.Round((rresult / 1000), 3);
                                        }
                                        weight = rresult;
                                        Retnum = 1;
                                        oldvalues = "";
                                    }
                                    else
                                    {
                                        // An unstable reading is dropped together with the buffer,
                                        // so the next frame must arrive complete in later chunks.
                                        oldvalues = "";
                                    }
                                }
                                else
                                    oldvalues = "";
                            }
                        }
                        else
                        { oldvalues += balanceinput; }
                    }
                    else
                        oldvalues = "";
                    break;
                #endregion
                case "安衡":
                    #region
                    // This case waits until the buffer has an LF followed by CR and is at least 16
                    // characters long. The flag ends up true for both mode settings, so every
                    // complete frame is parsed.
                    if (oldvalues.IndexOf(LinuxET + "" + WindowChar) >= 0 && oldvalues.Length >= 16)
                    {
                        if (SYSElecParam.GetWeightStabilizeMode == "1")//选择稳定模式包括状态
                        {
                            GetWeightStabilizeModherControl = true;
                        }
                        else
                        {
                            GetWeightStabilizeModherControl = true;
                        }
                        if (GetWeightStabilizeModherControl)
                        {
                            // Only the first 16 buffered characters form the frame. Anything after
                            // them is thrown away when the buffer is cleared below.
                            balanceweight = oldvalues.Substring(0, 16);
                            if (!string.IsNullOrWhiteSpace(balanceweight))
                            {
                                // The weight is the 8 characters at offsets 6 to 13 of the frame.
                                balanceweight = balanceweight.Substring(6, 8);
                                if (balanceweight.Length == 8)
                                {
                                    bool isget = decimal.TryParse(balanceweight, out rresult);
                                    if (isget == true)
                                    {
                                        weight = rresult;
                                        Retnum = 1;
                                        SeviceLayer.Log4NetService.NotesToFile3("安衡PC秤获取重量：" + weight, SYSElecParam.ElecComLog);
                                    }
                                }
                            }
                        }//SS35483328  52S
                        // The buffer is emptied after every complete frame, whether it parsed or
                        // not.
                        oldvalues = "";
                    }
                    else
                    { oldvalues += balanceinput; }
                    break;
                #endregion
                case "衡顶PC秤":
                    #region
                    // These three cases share one scheme. The buffer is capped at 50 characters,
                    // and the weight is the 5 characters that follow the first CR. They differ
                    // only in the divisor they apply.
                    if (oldvalues.Length < 50)
                    {
                        int END = oldvalues.IndexOf(WindowChar + "");
                        if (END >= 0)
                        {
                            SeviceLayer.Log4NetService.NotesToFile3("衡顶PC秤获取到的oldvalues:" + oldvalues, SYSElecParam.ElecComLog);
                            // At least 5 characters must follow the CR. Otherwise the current
                            // chunk is appended and the frame is retried on the next call.
                            if (oldvalues.Length - END - 1 >= 5)
                            {
                                balanceweight = oldvalues.Substring(END + 1, 5);
                                SeviceLayer.Log4NetService.NotesToFile2("衡顶PC秤返回数据分解后:" + balanceweight);
                                bool isget = decimal.TryParse(balanceweight, out rresult);
                                if (isget == true)
                                {
                                    // The raw integer is scaled by 1/1000. For example, "01250"
                                    // gives 1.25.
                                    weight = rresult / 1000;
                                    Retnum = 1;
                                    oldvalues = "";
                                }
                                else
                                {
                                    oldvalues = "";
                                }
                            }
                            else
                            { oldvalues += balanceinput; }
                        }
                        else
                        {
                            // Before a CR has been seen, a chunk with no space after its first
                            // character gets one space appended. IndexOf returns -1 or 0 in that
                            // case. This changes the characters stored in the buffer and therefore
                            // what lands in the 5-character field.
                            if (balanceinput.IndexOf(" ") <= 0)
                            {
                                balanceinput = balanceinput + " ";
                                oldvalues += balanceinput;
                            }
                            else
                                oldvalues += balanceinput;
                        }
                    }
                    else
                        oldvalues = "";
                    break;
                #endregion
                case "大华ACS":
                    #region
                    // The chunk is used directly and the buffer is not touched. A point is
                    // inserted before the last three characters, so "12345" becomes "12.345". The
                    // chunk must be at least three characters long for the substring calls.
                    balanceweight = balanceinput.Substring(0, balanceinput.Length - 3) + "." + balanceinput.Substring(balanceinput.Length - 3);
                    SeviceLayer.Log4NetService.NotesToFile2("分解后:" + balanceweight);
                    bool dhget = decimal.TryParse(balanceweight, out rresult);
                    if (dhget == true)
                    {
                        weight = rresult;
                        Retnum = 1;
                    }
                    break;
                #endregion
                case "大华ACS-30AB2019":
                    #region
                    // This case has the same framing as the case above it, with different logging
                    // and scaling.
                    if (oldvalues.Length < 50)
                    {
                        int END = oldvalues.IndexOf("\r");
                        if (END >= 0)
                        {
                            SeviceLayer.Log4NetService.NotesToFile3("大华ACS-30AB2019获取到的oldvalues:" + oldvalues, SYSElecParam.ElecComLog);
                            if (oldvalues.Length - END - 1 >= 5)
                            {
                                balanceweight = oldvalues.Substring(END + 1, 5);
                                SeviceLayer.Log4NetService.NotesToFile2("大华ACS-30AB2019分解后:" + balanceweight);
                                bool isget = decimal.TryParse(balanceweight, out rresult);
                                if (isget == true)
                                {
                                    // This case divides by 100, so "01250" gives 12.50.
                                    weight = rresult / 100;
                                    Retnum = 1;
                                    oldvalues = "";
                                }
                                else
                                {
                                    oldvalues = "";
                                }
                            }
                            else
                            { oldvalues += balanceinput; }
                        }
                        else
                        {
                            if (balanceinput.IndexOf(" ") <= 0)
                            {
                                balanceinput = balanceinput + " ";
                                oldvalues += balanceinput;
                            }
                            else
                                oldvalues += balanceinput;
                        }
                    }
                    else
                        oldvalues = "";
                    break;
                #endregion
                case "大华ACS-30AB":
                    #region
                    // This case has the same framing again. The raw value is divided by 1000 and
                    // the field is logged to the port log file.
                    if (oldvalues.Length < 50)
                    {
                        int END = oldvalues.IndexOf("\r");
                        if (END >= 0)
                        {
                            if (oldvalues.Length - END - 1 >= 5)
                            {
                                balanceweight = oldvalues.Substring(END + 1, 5);
                                SeviceLayer.Log4NetService.NotesToFile3("大华ACS-30AB分解后:" + balanceweight, SYSElecParam.ElecComLog);
                                bool isget = decimal.TryParse(balanceweight, out rresult);
                                if (isget == true)
                                {
                                    // For example, "01250" gives 1.25.
                                    weight = rresult / 1000;
                                    Retnum = 1;
                                    oldvalues = "";
                                }
                                else
                                {
                                    oldvalues = "";
                                }
                            }
                            else
                            { oldvalues += balanceinput; }
                        }
                        else
                        {
                            if (balanceinput.IndexOf(" ") <= 0)
                            {
                                balanceinput = balanceinput + " ";
                                oldvalues += balanceinput;
                            }
                            else
                                oldvalues += balanceinput;
                        }

                    }
                    else
                        oldvalues = "";
                    break;
                #endregion
                case "迪宝G系列":
                    #region
                    // The chunk is parsed directly. The first "." marks the decimal point, and
                    // exactly three characters after it are kept, so the chunk needs at least
                    // three characters past the point.
                    int iDotIndex = balanceinput.IndexOf(".");
                    if (iDotIndex >= 0)
                    {
                        // Any characters after the third decimal digit are discarded. For example,
                        // "00012.3456" becomes "00012.345".
                        balanceinput = balanceinput.Substring(0, iDotIndex) + "." + balanceinput.Substring(iDotIndex + 1, 3);
                        SeviceLayer.Log4NetService.NotesToFile2("组装后:" + balanceinput);
                        // Leading zeros are stripped one at a time, but one zero is kept when it
                        // sits directly before the point. "00012.345" becomes "12.345", while
                        // "000.500" stops at "0.500".
                        while (balanceinput.Substring(0, 1) == "0")
                        {
                            if (balanceinput.Substring(1, 1) == ".")
                                break;
                            balanceinput = balanceinput.Substring(1);
                        }
                        balanceweight = balanceinput;
                        SeviceLayer.Log4NetService.NotesToFile2("分解后:" + balanceweight);
                        bool cccc = decimal.TryParse(balanceweight, out rresult);
                        if (cccc)
                        {
                            weight = rresult;
                            Retnum = 1;
                        }
                    }
                    break;
                #endregion
                case "友声ACS15A":
                    #region

                    // A chunk containing "=" is taken as a frame. The offsets below count from the
                    // start of the chunk, not from the position of "=".
                    int index = balanceinput.IndexOf("=");

                    if (index >= 0)
                    {
                        // Characters 1 to 7 are trimmed and reversed, then the character at index
                        // 7 is put in front. For example, "=002.100" gives "001.200", and with the
                        // leading "0" added, "0001.200" parses as 1.200.
                        char[] balancearr = balanceinput.Substring(1, 7).Trim().ToCharArray();
                        Array.Reverse(balancearr);
                        balanceweight = new string(balancearr);
                        string balancee = balanceinput.Substring(7, 1);
                        balanceweight = balancee + balanceweight;
                        SeviceLayer.Log4NetService.NotesToFile2("分解后:" + balanceweight);
                        bool cccc = decimal.TryParse(balanceweight, out rresult);
                        if (cccc)
                        {
                            weight = rresult;
                            Retnum = 1;
                        }

                    }
                    break;
                #endregion
                case "建宇XK3190":
                    #region
                    // The 8 characters after "=" are reversed. The first reversed character
                    // carries the sign and the remaining seven hold the value.
                    int index3 = balanceinput.IndexOf("=");

                    if (index3 >= 0)
                    {
                        balanceweight = balanceinput.Substring(index3 + 1, 8);
                        char[] balancearr3 = balanceweight.ToCharArray();
                        Array.Reverse(balancearr3);
                        balanceweight = new string(balancearr3);
                        SeviceLayer.Log4NetService.NotesToFile2("分解后:" + balanceweight);
                        decimal tareh = 1;
                        // For example, "=000.050-" reverses to "-050.000". The sign is -1 and
                        // "050.000" parses, so the weight is -50.000. Any other first character
                        // keeps the value positive.
                        if (balanceweight.Substring(0, 1) == "-")
                        {
                            tareh = -1;
                        }
                        balanceweight = balanceweight.Substring(1);
                        bool cccc = decimal.TryParse(balanceweight, out rresult);
                        if (cccc)
                        {
                            weight = rresult * tareh;
                            Retnum = 1;
                        }
                    }
                    // The buffer is overwritten with the latest chunk every time, rather than
                    // accumulated.
                    oldvalues = balanceinput;
                    break;
                #endregion
                case "凯士CAS":
                    #region
                    // The frame ends when a chunk contains LF followed by CR. That chunk is added
                    // to the buffer before the frame is located in it.
                    if (balanceinput.IndexOf(LinuxET + "" + WindowChar) >= 0)
                    {
                        oldvalues += balanceinput;
                        int END = oldvalues.IndexOf(LinuxET + "" + WindowChar);
                        // The weight is the 6 characters right after the first LF+CR in the
                        // buffer, so at least 6 characters must follow that pair.
                        balanceweight = oldvalues.Substring(END + 2, 6);

                        SeviceLayer.Log4NetService.NotesToFile2("分解后:" + balanceweight);
                        bool cccc = decimal.TryParse(balanceweight, out rresult);
                        if (cccc)
                        {
                            // When the unit setting is "KG", the raw gram count is converted. For
                            // example, "001250" becomes 1.250.
                            if (SYSElecParam.WeightUnit == "KG")
                            {
                                rresult = Math.Round((rresult / 1000), 3);
                            }

                            weight = rresult;
                            Retnum = 1;
                            oldvalues = "";
                        }
                        else
                            oldvalues = "";
                    }
                    else
                    { oldvalues += balanceinput; }
                    break;
                #endregion
                case "凯士PR":
                    #region
                    // A frame completes when the current chunk contains LF followed by CR. Earlier
                    // chunks are kept in the buffer until then.
                    int Index = balanceinput.IndexOf(LinuxET + "" + WindowChar);
                    if (Index >= 0)
                    {
                        oldvalues += balanceinput;
                        // The weight is the first 4 buffered characters. For example, "0125" gives
                        // 125, or 0.125 when the unit is "KG".
                        balanceweight = oldvalues.Substring(0, 4);
                        SeviceLayer.Log4NetService.NotesToFile2("分解后:" + balanceweight);
                        bool returnnum = decimal.TryParse(balanceweight, out rresult);
                        if (returnnum)
                        {
                            if (SYSElecParam.WeightUnit == "KG")
                            {
                                rresult = Math.Round((rresult / 1000), 3);
                            }
                            weight = rresult;
                            Retnum = 1;
                            // The buffer is cleared after every complete frame, whether or not it
                            // parses.
                            oldvalues = "";
                        }
                        else
                            oldvalues = "";
                    }
                    else
                    { oldvalues += balanceinput; }
                    break;
                #endregion
                case "湘平ES-H":
                    #region
                    // The chunk is parsed directly and needs a "." after its first character.
                    int dotposition = balanceinput.IndexOf(".");
                    if (dotposition > 0)
                    {
                        // The characters between index 1 and the point are joined with three
                        // digits after it, and the point itself is dropped. For example, "+1.250"
                        // becomes "1250" and parses as 1250.
                        balanceweight = balanceinput.Substring(1, dotposition - 1);
                        balanceweight = balanceweight + balanceinput.Substring(dotposition + 1, 3);
                        SeviceLayer.Log4NetService.NotesToFile2("分解后:" + balanceweight);
                        bool returnnums = decimal.TryParse(balanceweight, out rresult);
                        if (returnnums)
                        {
                            weight = rresult;
                            Retnum = 1;
                        }
                    }
                    break;
                #endregion
                case "AMPT安普特":
                    #region
                    // A reading marked "ST" is always accepted. A reading marked "US" is accepted
                    // only when the WeightAuto setting contains "手动".
                    int AMPTIndex = balanceinput.IndexOf("ST");
                    if (AMPTIndex < 0)
                    {
                        if (SYSElecParam.WeightAuto.Contains("手动"))
                        {
                            AMPTIndex = balanceinput.IndexOf("US");
                        }
                    }
                    if (AMPTIndex >= 0)
                    {
                        balanceweight = balanceinput.Substring(AMPTIndex);
                        if (!string.IsNullOrWhiteSpace(balanceweight))
                        {
                            // The weight is the 8 characters that start 6 past the marker.
                            balanceweight = balanceweight.Substring(6, 8);
                            SeviceLayer.Log4NetService.NotesToFile2("2分解后:" + balanceweight);
                            if (balanceweight.Length == 8)
                            {
                                bool cccc = decimal.TryParse(balanceweight, out rresult);
                                if (cccc == true)
                                {
                                    weight = rresult;
                                    Retnum = 1;
                                }
                            }
                        }
                    }
                    break;
                #endregion
                case "麟罗ACS-PC":
                    #region
                    // The buffer must contain CR followed by LF and be at least Sync_DataType_PLU
                    // characters long before a frame is examined.
                    if (oldvalues.IndexOf(WindowChar + "" + LinuxET) >= 0 && oldvalues.Length >= Sync_DataType_PLU)
                    {
                        // Mode "1" accepts either "ST" or "US" anywhere in the buffer. Any other
                        // mode requires "ST". This reuses the index variable declared in the
                        // previous case.
                        if (SYSElecParam.GetWeightStabilizeMode == "1")//选择稳定模式
                        {
                            AMPTIndex = oldvalues.IndexOf("ST");
                            if (AMPTIndex < 0)
                            {
                                AMPTIndex = oldvalues.IndexOf("US");
                            }
                            if (AMPTIndex >= 0)
                            {
                                GetWeightStabilizeModherControl = true;
                            }
                            else
                            {
                                GetWeightStabilizeModherControl = false;
                            }
                        }
                        else
                        {
                            AMPTIndex = oldvalues.IndexOf("ST");//选择重量稳定
                            if (AMPTIndex >= 0)
                            {
                                GetWeightStabilizeModherControl = true;
                            }
                            else
                            {
                                GetWeightStabilizeModherControl = false;
                            }
                        }
                        if (GetWeightStabilizeModherControl)
                        {
                            // As in the LF+CR case earlier, the frame is the first 16 characters
                            // and the weight is the 8 characters at offset 6.
                            balanceweight = oldvalues.Substring(0, 16);
                            if (!string.IsNullOrWhiteSpace(balanceweight))
                            {
                                balanceweight = balanceweight.Substring(6, 8);
                                if (balanceweight.Length == 8)
                                {
                                    bool cccc = decimal.TryParse(balanceweight, out rresult);
                                    if (cccc)
                                    {
                                        weight = rresult;
                                        Retnum = 1;
                                    }
                                }
                            }
                        }
                        // The buffer is emptied after each complete frame, even an unstable one.
                        oldvalues = "";
                    }
                    else
                    { oldvalues += balanceinput; }
                    break;
                #endregion
                case "太航ACS-L-POS":
                    #region
                    // The chunk must hold both STX and ETX. The text after the first STX is split
                    // on commas, and the first field is the weight. Leading spaces, as in "
                    // 1.250", are accepted by the parse.
                    int thIndex = balanceinput.IndexOf(STX + "");
                    if (thIndex >= 0 && balanceinput.IndexOf(ETX + "") >= 0)
                    {
                        balanceweight = balanceinput.Substring(thIndex + 1);
                        // Split always returns at least one element, so the first field exists
                        // even when the text has no comma.
                        string[] weightarr = balanceweight.Split(',');
                        if (weightarr.Length > 0)
                        {
                            balanceweight = weightarr[0];
                            SeviceLayer.Log4NetService.NotesToFile2("分解后:" + balanceweight);
                            bool isget = decimal.TryParse(balanceweight, out rresult);
                            if (isget)
                            {
                                weight = rresult;
                                Retnum = 1;
                                oldvalues = "";
                            }
                        }
                    }
                    break;
                #endregion
                case "耐克斯ADS-P":
                    #region
                    // The 7 characters after STX are trimmed and parsed.
                    int nkssIndex = balanceinput.IndexOf(STX + "");
                    if (nkssIndex >= 0)
                    {
                        try
                        {
                            balanceweight = balanceinput.Substring(nkssIndex + 1, 7).Trim();
                        }
                        catch
                        {
                            // If fewer than 7 characters follow STX, the substring throws. This
                            // fallback then makes the call report a weight of 0.00 with a return
                            // value of 1.
                            balanceweight = "0.00";
                        }
                        bool iscancc = decimal.TryParse(balanceweight, out rresult);
                        if (iscancc)
                        {
                            weight = rresult;
                            Retnum = 1;
                            oldvalues = "";
                        }
                    }
                    break;
                #endregion
                case "托利多DIVA":
                    #region
                    // A frame completes when the chunk contains ETX. The whole chunk is added to
                    // the buffer first.
                    nkssIndex = balanceinput.IndexOf(ETX + "");
                    if (nkssIndex >= 0)
                    {
                        oldvalues += balanceinput;
                        // The weight is the 5 characters at offsets 6 to 10 of the buffer, divided
                        // by 1000, so "01250" gives 1.25.
                        balanceweight = oldvalues.Substring(6, 5);
                        SeviceLayer.Log4NetService.NotesToFile2("分解后:" + balanceweight);
                        if (decimal.TryParse(balanceweight, out rresult))
                        {
                            weight = rresult / 1000;
                            Retnum = 1;
                        }
                        // Whatever followed ETX in this chunk is kept as the start of the next
                        // frame.
                        oldvalues = balanceinput.Substring(nkssIndex + 1);
                    }
                    else
                    { oldvalues += balanceinput; }
                    break;
                #endregion
                case "托利多VIVA":
                    #region
                    nkssIndex = balanceinput.IndexOf(ETX + "");
                    if (nkssIndex >= 0)
                    {
                        oldvalues += balanceinput;
                        // Same framing as the previous case, but this one parses only when the
                        // character at index 4 of the current chunk, not of the buffer, is "0".
                        // The value is not scaled.
                        if (balanceinput.Substring(4, 1) == "0")
                        {
                            balanceweight = oldvalues.Substring(6, 5);
                            SeviceLayer.Log4NetService.NotesToFile2("分解后:" + balanceweight);
                            if (decimal.TryParse(balanceweight, out rresult))
                            {
                                weight = rresult;
                                Retnum = 1;
                            }
                        }
                        oldvalues = balanceinput.Substring(nkssIndex + 1);
                    }
                    else
                    { oldvalues += balanceinput; }
                    break;
                #endregion
                case "耀华XK3190":
                    #region
                    // Each chunk replaces the buffer, so a frame must arrive whole in one chunk.
                    oldvalues = balanceinput;
                    nkssIndex = oldvalues.IndexOf("wn");
                    // The chunk must contain "wn" and be at least Sync_DataType_FooterInfo
                    // characters long.
                    if (nkssIndex >= 0 && oldvalues.Length >= Sync_DataType_FooterInfo)
                    {
                        // The weight is the 7 characters starting at offset 2, counted from the
                        // start of the chunk.
                        balanceweight = oldvalues.Substring(2, 7);
                        if (!string.IsNullOrWhiteSpace(balanceweight) && balanceweight.Length == 7)
                        {
                            bool iscancc = decimal.TryParse(balanceweight, out rresult);
                            if (iscancc)
                            {
                                weight = rresult;
                                Retnum = 1;
                                SeviceLayer.Log4NetService.NotesToFile2("耀华XK3190，获取重量：" + weight);
                            }
                        }
                    }
                    oldvalues = "";
                    break;
                #endregion
                // Unlisted names never touch the buffer and always return 0.
                default:
                    Retnum = 0;
                    break;
            }
            return Retnum;
        }

        /// <summary>
        /// 关闭电子秤驱动
        /// </summary>
        /// <returns></returns>
        public bool closeElecDev()//关闭电子秤驱动
        {
            // When either the port or the scale name is "none", in any letter case, nothing is
            // closed and false is returned.
            if ("none".Equals(SYSElecParam.ElecPort.ToLower()) || "none".Equals(SYSElecParam.ElecName.ToLower()))
            {
                return false;
            }

            try
            {
                // Per-model driver calls run only for a serial port, PortType "0", with
                // ElecInitDLL set to "1". Other serial setups skip the switch, so the method
                // returns whatever ib_ClosePort already held.
                if (SYSElecParam.PortType == "0")//串口
                {
                    if (SYSElecParam.ElecInitDLL == "1")
                    {
                        switch (SYSElecParam.ElecName)
                        {
                            case "顶尖PS1XD":
                                #region
                                // After a close, ib_OpenPort is false. ib_ClosePort holds either a
                                // fixed true or the close call's own result, which becomes this
                                // method's return value.
                                if (ib_OpenPort)
                                {
                                    closePS1Port();//释放电子秤通讯句柄
                                    destoryPS1Comm();//销毁连接
                                    ib_OpenPort = false;//没打开
                                    ib_ClosePort = true;
                                }
                                break;
                            #endregion
                            case "寺岗RM5800":
                                #region
                                if (ib_OpenPort)
                                {
                                    ib_ClosePort = CloseADCom();//关闭连接
                                    ib_OpenPort = false;//没打开
                                }
                                break;
                            #endregion
                            case "台衡ACS-S313/363":
                                #region
                                if (ib_OpenPort)
                                {
                                    ib_ClosePort = CloseADCom();//关闭连接
                                    ib_OpenPort = false;//没打开
                                }
                                break;
                            #endregion
                            case "安仕达3代":
                                #region
                                if (!ib_OpenPort)
                                {
                                    ib_ClosePort = CloseDevice();//关闭连接
                                    ib_OpenPort = false;//没打开
                                }
                                break;
                            #endregion
                            case "中科英泰S系列":
                                #region
                                if (!ib_OpenPort)
                                {
                                    CloseACSSCom();//销毁连接
                                    ib_OpenPort = false;//没打开
                                    ib_ClosePort = true;
                                }
                                break;
                            #endregion
                            case "中科英泰ACS-S373":
                                #region
                                if (!ib_OpenPort)
                                {
                                    CloseACS373Com();//销毁连接
                                    ib_OpenPort = false;//没打开
                                    ib_ClosePort = true;
                                }
                                break;
                            #endregion
                            default:
                                break;
                        }
                    }
                }
                else if (SYSElecParam.PortType == "1")//lpt并口
                {
                    // For the parallel port and any other port type, both flags are cleared and
                    // the method returns false.
                    ib_OpenPort = false;
                    ib_ClosePort = false;
                }
                else
                {
                    ib_OpenPort = false;
                    ib_ClosePort = false;
                }
            }
            catch (Exception ex)
            {
                SeviceLayer.Log4NetService.NotesToFile("初始化电子秤异常，信息：" + ex.Message);
                return false;
            }
            // This line is reached only if nothing threw. It returns the flag the branches above
            // set.
            SeviceLayer.Log4NetService.NotesToFile("closeElecDev关闭串口");
            return ib_ClosePort;
        }

        private void GetElecProductsList()
        {

        }

        /// <summary>
        /// Returns a result object with a message and a success flag. Every exit, including
        /// exceptions, reports its outcome through this object rather than by throwing.
        /// </summary>
        public ElecDownloadRet ElecExportFile(ObservableCollection<t_bi_product_Model> DownProductList, string sExportFilePath)
        {
            ElecDownloadRet eret = new ElecDownloadRet();
            // A blank path stops the export before any settings are changed.
            if (string.IsNullOrWhiteSpace(sExportFilePath))
            {
                eret.DownloadRetStr = "导出路径为空";
                eret.DownloadSuccess = false;
                return eret;
            }
            //导出电子秤信息
            string fn = @sExportFilePath;
            // The chosen path is stored in the settings, then its extension is forced to suit the
            // format. For example, "a.csv" becomes "a.txt" for the default format. Only the final
            // extension is changed, and a path without one gets it appended.
            SYSElecParam.DigitalScaleDefaultExport = @sExportFilePath;
            // The extension checked here is taken from the path as passed in, compared in lower
            // case.
            string text = Path.GetExtension(fn).ToLower();
            if ((SYSElecParam.DigitalScaleName == "大华" && SYSElecParam.DigitalScaleBarCodeExportFormat == "格式1") || SYSElecParam.DigitalScaleName == "大华条码称格式1")
            {
                if (!(text == ".xlsx" || text == ".xls"))
                    SYSElecParam.DigitalScaleDefaultExport = Path.ChangeExtension(SYSElecParam.DigitalScaleDefaultExport, ".xls");
            }
            else if (SYSElecParam.DigitalScaleName == "顶尖格式2" || SYSElecParam.DigitalScaleName == "顶尖LS6格式2")
            {
                if (!(text == ".txp"))
                    SYSElecParam.DigitalScaleDefaultExport = Path.ChangeExtension(SYSElecParam.DigitalScaleDefaultExport, ".txp");
            }
            else if (SYSElecParam.DigitalScaleName == "友声")
            {
                if (!(text == ".tms"))
                    SYSElecParam.DigitalScaleDefaultExport = Path.ChangeExtension(SYSElecParam.DigitalScaleDefaultExport, ".tms");
            }
            else
            {
                if (!(text == ".txt"))
                    SYSElecParam.DigitalScaleDefaultExport = Path.ChangeExtension(SYSElecParam.DigitalScaleDefaultExport, ".txt");
            }
            //特殊功能
            if (SYSElecParam.DigitalScaleName == "壹佳一C-L1")
                SYSElecParam.DigitalScaleDefaultExport = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "plu.txt";

            // The scale names checked in this line and the line above discard the chosen path.
            // They write to a fixed file under the application base directory instead.
            if (SYSElecParam.DigitalScaleName == "佰伦斯")
                SYSElecParam.DigitalScaleDefaultExport = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase + @"BLSPLUFile\PLUData.txt";
            ElecExportStrRet bulidRet = new ElecExportStrRet();
            // A shelf-life value must be set before anything is built. This runs after the export
            // path has already been saved to the settings.
            if (string.IsNullOrWhiteSpace(SYSElecParam.DigitalScaleBarCodeRetention))
            {
                eret.DownloadRetStr = "请填写保质期！";
                eret.DownloadSuccess = false;
                return eret;
            }
            // An empty product list yields the "nothing to export" result without creating a file.
            if (DownProductList.Count > 0)
            {
                //生成EXCEL格式信息
                try
                {
                    switch (SYSElecParam.DigitalScaleName)
                    {
                        case "大华条码称格式1":
                            #region
                            // This format writes the rows of ExportTable as a spreadsheet. An
                            // empty table returns the "nothing to export" result.
                            bulidRet = BuildExportString(DownProductList);
                            if (bulidRet.ExportTable.Rows.Count > 0)
                            {
                                DataTable dtwateLossListOrder = new DataTable();
                                dtwateLossListOrder = bulidRet.ExportTable;
                                ExcelService.ExportExcel(dtwateLossListOrder, @SYSElecParam.DigitalScaleDefaultExport);
                                break;
                            }
                            else
                            { eret.DownloadRetStr = "没有要导出的商品列表！"; eret.DownloadSuccess = false; return eret; }
                        #endregion
                        case "耐克斯ADS-P":
                            #region
                            // This model ignores the chosen path. The file is always PLU.xml in
                            // the application directory, and the settings are updated to that
                            // path.
                            string sPLUxmlPath = System.AppDomain.CurrentDomain.BaseDirectory + "PLU.xml";
                            SYSElecParam.DigitalScaleDefaultExport = sPLUxmlPath;
                            //创建XML文件
                            XmlDocument doc = new XmlDocument();//创建XmlDocument对象
                            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));//创建xml声明部分
                            XmlElement documentElement = doc.CreateElement("DocumentElement");//创建根节点DocumentElement
                            doc.AppendChild(documentElement);//把根节点加入到XmlDocument中
                            // Each product becomes one PLU element. Its ID, name, price and member
                            // price come from the product. Remark and UnitID are fixed at "1", and
                            // every other field is fixed at "0".
                            foreach (t_bi_product_Model item in DownProductList)
                            {
                                XmlElement peopleElement = doc.CreateElement("PLU");
                                peopleElement.InnerText = "";
                                documentElement.AppendChild(peopleElement);

                                XmlElement nameElement = doc.CreateElement("PLUID");
                                nameElement.InnerText = item.id.ToString();
                                peopleElement.AppendChild(nameElement);

                                XmlElement addressElement = doc.CreateElement("Name");
                                addressElement.InnerText = item.name;
                                peopleElement.AppendChild(addressElement);

                                XmlElement phoneElement = doc.CreateElement("Remark");
                                phoneElement.InnerText = "1";
                                peopleElement.AppendChild(phoneElement);

                                XmlElement uselessInfoElement = doc.CreateElement("UnitID");
                                uselessInfoElement.InnerText = "1";
                                peopleElement.AppendChild(uselessInfoElement);

                                XmlElement tareElement = doc.CreateElement("Tare");
                                tareElement.InnerText = "0";
                                peopleElement.AppendChild(tareElement);

                                XmlElement priceElement = doc.CreateElement("Price");
                                priceElement.InnerText = item.sellprice.ToString();
                                peopleElement.AppendChild(priceElement);

                                XmlElement pc_udElement = doc.CreateElement("PC_UD");
                                pc_udElement.InnerText = "0";
                                peopleElement.AppendChild(pc_udElement);

                                XmlElement PacktypeElement = doc.CreateElement("Packtype");
                                PacktypeElement.InnerText = "0";
                                peopleElement.AppendChild(PacktypeElement);

                                XmlElement PackValueElement = doc.CreateElement("PackValue");
                                PackValueElement.InnerText = "0";
                                peopleElement.AppendChild(PackValueElement);

                                XmlElement PackDeviationElement = doc.CreateElement("PackDeviation");
                                PackDeviationElement.InnerText = "0";
                                peopleElement.AppendChild(PackDeviationElement);

                                XmlElement BarF1Element = doc.CreateElement("BarF1");
                                BarF1Element.InnerText = "0";
                                peopleElement.AppendChild(BarF1Element);

                                XmlElement Text1Element = doc.CreateElement("Text1");
                                Text1Element.InnerText = "0";
                                peopleElement.AppendChild(Text1Element);

                                XmlElement PointConvertElement = doc.CreateElement("PointConvert");
                                PointConvertElement.InnerText = "0";
                                peopleElement.AppendChild(PointConvertElement);

                                XmlElement VIPpriceElement = doc.CreateElement("VIPprice");
                                VIPpriceElement.InnerText = item.mprice1.ToString();
                                peopleElement.AppendChild(VIPpriceElement);
                            }

                            // Save overwrites an existing PLU.xml.
                            doc.Save(sPLUxmlPath);//保存xml文件
                            break;
                        #endregion
                        default:
                            #region
                            // All other names use the text from BuildExportString. A blank string
                            // means the format has no file export, and the user is told to use
                            // download instead.
                            bulidRet = BuildExportString(DownProductList);
                            if (!string.IsNullOrWhiteSpace(bulidRet.ExportStr))
                            {
                                // The text is encoded as GB2312 so the file holds those bytes
                                // rather than UTF-16.
                                byte[] Data = Encoding.GetEncoding("gb2312").GetBytes(bulidRet.ExportStr);

                                // FileMode.Create replaces any existing file at the adjusted path.
                                FileStream fs = new FileStream(@SYSElecParam.DigitalScaleDefaultExport, FileMode.Create);//写文件
                                fs.Write(Data, 0, Data.Length);
                                fs.Close();
                                fs.Dispose();
                            }
                            else
                            { eret.DownloadRetStr = "此电子秤格式不支持导出成文档，请使用下载进行下传数据！"; eret.DownloadSuccess = false; return eret; }
                            break;
                        #endregion
                    }
                    // Success is judged by the boolElecDown field, not by the write itself. When
                    // that field is true the result is a failure, even though the file was
                    // written.
                    if (!boolElecDown)
                    {
                        eret.DownloadRetStr = "导出完成！";
                        eret.DownloadSuccess = true;
                    }
                    else
                    {
                        eret.DownloadRetStr = "导出文件失败！";
                        eret.DownloadSuccess = false;
                        return eret;
                    }
                }
                catch
                {
                    // Any exception while building or writing, not only a bad path, ends here with
                    // the path-error message.
                    eret.DownloadRetStr = "导出路径错误！";
                    eret.DownloadSuccess = false;
                    return eret;
                }
            }
            else
            { eret.DownloadRetStr = "没有要导出的商品列表！"; eret.DownloadSuccess = false; return eret; }
            return eret;
        }

        public void BuildEList(List<t_bi_product_Model> productslist, ObservableCollection<ProdBranchInfo> productsbranchInfoList)
        {
            // Each product is matched to existing rows by comparing its code with item_no. Only
            // unmatched products are added, so a code that repeats in the input list is added
            // once.
            foreach (t_bi_product_Model products in productslist)
            {
                if (productsbranchInfoList.FirstOrDefault(c => c.item_no == products.code) == null)//如果没有这个商品才加入新的商品
                {
                    ProdBranchInfo cinfo = new ProdBranchInfo(products);
                    // Row number and Id are both the new 1-based count. For example, with 3 rows
                    // already present, the new row gets 4 for both.
                    cinfo.rowno = productsbranchInfoList.Count + 1;
                    cinfo.Id = productsbranchInfoList.Count + 1;
                    productsbranchInfoList.Add(cinfo);
                }
            }
        }

        /// <summary>
        /// 获取IP地址最后一位字符串
        /// </summary>
        /// <param name="sGetIP"></param>
        /// <returns></returns>
        private string GetIPFourStr(string sGetIP)
        {
            // Returns the fourth dot-separated part as-is, without checking that it is numeric.
            string retIP = sGetIP;
            string retIPFour = "0";
            try
            {
                string[] IpSp = retIP.Split('.');
                if (IpSp.Length == 4)
                {
                    // Only an address with exactly four parts is accepted. "10.0.0" or "1.2.3.4.5"
                    // leave the result at "0".
                    retIPFour = IpSp[3];
                }
            }
            catch (Exception)
            {
                // A null address throws on Split and ends here, so it also yields "0".
                retIPFour = "0";
            }
            return retIPFour;
        }
    }
}
