/*
 * Formats numbers and lays out receipt and label text by display width, reads print item settings
 * from the database, and sends a sale report to a native printing library. PrnItemWordCutAndLine
 * decides for each item whether its text fits, is trimmed from the front via cutRightSubstring, or
 * is wrapped into a line count. SplitStrByLen breaks long text into aligned chunks, and
 * SplitStrBySpecItem folds payment pieces into a cash summary. DllPrintSaleRep prints to the
 * printer that DefaultPrinter reads from the shared fPrintDocument settings. Win32 file, write and
 * default-printer functions are also bound here for use by the rest of the class.
 */
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using Models.PrintModels;
using SeviceLayer.DbService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ThoughtWorks.QRCode.Codec;

namespace ComBusinessLayer.BaseBusiness
{
    public partial class PrnModelBusiness : IPrnModelBusiness
    {
        private static int iHandle;

        /// <summary>
        /// Win32 CreateFile, WriteFile and CloseHandle are bound with handles typed as 32-bit int,
        /// so a handle from CreateFile is passed to WriteFile and CloseHandle as that int.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "CreateFile")]
        private static extern int CreateFile(string lpFileName, uint dwDesiredAccess, int dwShareMode, int lpSecurityAttributes, int dwCreationDisposition, int dwFlagsAndAttributes, int hTemplateFile);

        [DllImport("kernel32.dll", EntryPoint = "WriteFile")]
        private static extern bool WriteFile( int hFile,  byte[] lpBuffer,  int nNumberOfBytesToWrite,  ref int lpNumberOfBytesWritten, ref PrnModelBusiness.OVERLAPPED lpOverlapped);

        [DllImport("kernel32.dll", EntryPoint = "CloseHandle")]
        private static extern bool CloseHandle(int hObject);

        /// <summary>
        /// Changes the Windows default printer by name and reports success as a bool.
        /// </summary>
        [DllImport("winspool.drv", EntryPoint = "SetDefaultPrinter")]
        private static extern bool SetDefaultPrinter(string Name);

        /// <summary>
        /// Native sale-report entry point; DllPrintSaleRep passes the database path, printer name,
        /// report template path, bill number, member balance, member points and store name, in that
        /// order.
        /// </summary>
        [DllImport("ZMPrnSaleDLL.dll", EntryPoint = "LoadDataAndPrint")]
        private static extern int LoadDataAndPrint(string sDBPathAndName, string sPrnName, string sRepPathAndName, string sBillNo, double mVipYe, int iFenYe, string sStoreName);

        /// <summary>
        /// Formats a numeric string with 0 to 3 fixed decimals chosen by iDigits, and any other
        /// digit count falls back to 0 decimals: "3.456" gives "3.46" for iDigits 2 and "3" for
        /// iDigits 5. The value goes through float.Parse with the current culture, so a non-numeric
        /// string throws FormatException.
        /// </summary>
        private static string NumsFormatStr(int iDigits, string sNumStr)
        {
            string result = "";
            string noDecimals = "{0:F0}";
            string oneDecimal = "{0:F1}";
            string twoDecimals = "{0:F2}";
            string threeDecimals = "{0:F3}";
            // Blank input is treated as zero, giving "0", "0.0" and so on.
            if (string.IsNullOrWhiteSpace(sNumStr))
            {
                sNumStr = "0";
            }
            switch (iDigits)
            {
                case 0:
                    {
                        result = string.Format(noDecimals, float.Parse(sNumStr));
                        break;
                    }
                case 1:
                    {
                        result = string.Format(oneDecimal, float.Parse(sNumStr));
                        break;
                    }
                case 2:
                    {
                        result = string.Format(twoDecimals, float.Parse(sNumStr));
                        break;
                    }
                case 3:
                    {
                        result = string.Format(threeDecimals, float.Parse(sNumStr));
                        break;
                    }
                default:
                    {
                        result = string.Format(noDecimals, float.Parse(sNumStr));
                        break;
                    }
            }
            return result;
        }

        /// <summary>
        /// Drops the leftmost length display columns from str and returns the rest. Each UTF-16
        /// code unit counts one column, plus one more when its high byte is nonzero, so ASCII takes
        /// one column and most CJK characters take two. For example, "abcdef" with length 2 yields
        /// "cdef". Null, empty, negative length, length 0, or a length that covers the whole string
        /// all return "".
        /// </summary>
        private static string cutRightSubstring(string str, int length)
        {
            if (str == null || str.Length == 0 || length < 0)
            {
                return "";
            }
            byte[] bytes = System.Text.Encoding.Unicode.GetBytes(str);
            int width = 0;
            int byteIndex = 0;
            string prefix = "";
            // Even indices are low bytes and always add a column; odd indices are high bytes and
            // add one only for wide characters. The loop stops once length columns are counted.
            while (byteIndex < bytes.GetLength(0) && width < length)
            {
                if (byteIndex % 2 == 0)
                {
                    width++;
                }
                else if (bytes[byteIndex] > 0)
                {
                    width++;
                }
                byteIndex++;
            }
            // Stopping on an odd index leaves the last counted character's high byte pending. A
            // nonzero high byte marks a two-column character that would be split, so it is left
            // out of the cut. A zero high byte means it fits, so the index moves past it.
            if (byteIndex % 2 == 1)
            {
                if (bytes[byteIndex] > 0)
                {
                    byteIndex--;
                }
                else
                {
                    byteIndex++;
                }
            }
            if (byteIndex <= 0)
            {
                return "";
            }
            // Decoding the prefix bytes gives its character count, which is then removed from the
            // front of str.
            prefix = System.Text.Encoding.Unicode.GetString(bytes, 0, byteIndex);
            return str.Substring(prefix.Length);
        }

        /// <summary>
        /// Fits one print item into iItemWidth columns, with width measured as the byte count in
        /// Encoding.Default. Text that fits comes back unchanged on one line. Otherwise cut type 0
        /// drops the overflow from the front, type 1 hands the text to SubStringByCharLeft with the
        /// width, and type 2 keeps the full text and reports the lines it needs. Any other type on
        /// overflowing text yields an empty string on one line.
        /// </summary>
        private static void PrnItemWordCutAndLine(string sItemStr, int iItemWidth, int iItemCutType, ref string sActStr, ref int iActLine)
        {
            int textWidth = 0;
            int lineCount = 1;
            string text = "";
            int overflow = 0;
            if (string.IsNullOrEmpty(sItemStr) || string.IsNullOrWhiteSpace(sItemStr))
            {
                textWidth = 0;
            }
            else
            {
                textWidth = System.Text.Encoding.Default.GetBytes(sItemStr).Length;
            }
            // For example, a 14-byte string in a 10-column item gives overflow 4, so type 0
            // removes 4 columns from the front.
            overflow = textWidth - iItemWidth;
            if (overflow <= 0)
            {
                text = sItemStr;
                lineCount = 1;
            }
            else if (iItemCutType == 0)
            {
                lineCount = 1;
                text = sItemStr;
                text = PrnModelBusiness.cutRightSubstring(text, overflow);
            }
            else if (iItemCutType == 1)
            {
                lineCount = 1;
                text = sItemStr;
                text = StringExtensions.SubStringByCharLeft(text, iItemWidth, " ");
            }
            else if (iItemCutType == 2)
            {
                text = sItemStr;
                // The line count is the ceiling of width over item width: 25 bytes in 10 columns
                // gives 3 lines, and 20 bytes gives exactly 2.
                if (textWidth % iItemWidth != 0)
                {
                    lineCount = textWidth / iItemWidth + 1;
                }
                else
                {
                    lineCount = textWidth / iItemWidth;
                }
            }
            sActStr = text;
            iActLine = lineCount;
        }

        /// <summary>
        /// Loads the print item settings for one report name, report type and area for the current
        /// spid. Rows are ordered by iPrnSortNo, so callers get the items in print order. Single
        /// quotes in the name are doubled so it stays inside its SQL literal, and a null name
        /// matches an empty one.
        /// </summary>
        private static List<PrnItemSet> GetRepDBItemSetList(string sRepName, int iTmpRepType, int iTmpAreaSort)
        {
            string str = string.Concat(new object[] { "select * from t_print_item_set where sRepName = '", (sRepName ?? "").Replace("'", "''"), "' and iRepType = ", iTmpRepType.ToString(), " and iAreaSort = ", iTmpAreaSort.ToString(), " and  spid = ", CommBusiness.systemParam.spid, " order by iPrnSortNo " });
            return DbHelper.ExecuteList<PrnItemSet>(str);
        }

        /// <summary>
        /// Reports the printer currently set on the shared fPrintDocument's PrinterSettings;
        /// changing that printer changes where DllPrintSaleRep sends its output.
        /// </summary>
        public static string DefaultPrinter()
        {
            return PrnModelBusiness.fPrintDocument.PrinterSettings.PrinterName;
        }

        /// <summary>
        /// Both paths are built from Environment.CurrentDirectory, so they follow the process
        /// working directory, not the executable's folder.
        /// </summary>
        public static void DllPrintSaleRep(t_sale_master_Model SellInfo, t_vip_info_Model VipMasterInfo)
        {
            string printerName = PrnModelBusiness.DefaultPrinter();
            string dbPath = Environment.CurrentDirectory + "\\Data\\bycloudzm.db";
            string reportPath = Environment.CurrentDirectory + "\\LabelPrint\\LabelSign\\系统标签销售单.rmf";
            double nowmoney = 0;
            int points = 0;
            // Without member info, balance and points are sent as 0. Convert.ToInt16 limits points
            // to -32768..32767, and a value outside that range throws OverflowException.
            if (VipMasterInfo != null)
            {
                nowmoney = (double)VipMasterInfo.nowmoney;
                points = Convert.ToInt16(VipMasterInfo.nowpoint);
            }
            LoadDataAndPrint(dbPath, printerName, reportPath, SellInfo.billno, nowmoney, points, CommBusiness.systemParam.StoreInfo.name);
        }

        /// <summary>
        /// Splits str into lines of iLen columns, with width measured as Encoding.Default bytes,
        /// and passes each line through the helper chosen by iAlign. Code 1 uses
        /// SubStringByCharLeft, code 2 uses SubStringByCharCenter, and code 0 or any other code
        /// uses SubStringByCharRight. An iLen below 1 is raised to 1.
        /// </summary>
        private static List<string> SplitStrByLen(string str, int iLen, int iAlign)
        {
            string rest = str;
            string chunk = "";
            string line = "";
            int width = System.Text.Encoding.Default.GetBytes(rest).Length;
            if (iLen < 1)
            {
                iLen = 1;
            }
            // The line count is the ceiling of width over iLen; for example, 25 bytes at iLen 10
            // gives 3 lines.
            int lineCount = (width % iLen != 0 ? width / iLen + 1 : width / iLen);
            List<string> strs = new List<string>();
            if (width <= iLen)
            {
                switch (iAlign)
                {
                    // For code 0, a single space is appended when the helper's result is still
                    // narrower than iLen; the multi-line branch does not do this.
                    case 0:
                        {
                            line = StringExtensions.SubStringByCharRight(rest, iLen, " ");
                            if (System.Text.Encoding.Default.GetBytes(line).Length < iLen)
                            {
                                line = string.Concat(line, " ");
                            }
                            strs.Add(line);
                            break;
                        }
                    case 1:
                        {
                            strs.Add(StringExtensions.SubStringByCharLeft(rest, iLen, " "));
                            break;
                        }
                    case 2:
                        {
                            strs.Add(StringExtensions.SubStringByCharCenter(rest, iLen, " ", 1));
                            break;
                        }
                    default:
                        {
                            strs.Add(StringExtensions.SubStringByCharRight(rest, iLen, " "));
                            break;
                        }
                }
            }
            else
            {
                // Each pass takes the next chunk of the remaining text, trims its trailing
                // whitespace (TrimEnd with an empty array trims white-space) and aligns it. It
                // then removes the chunk's first ordinal occurrence from rest, so the next pass
                // works on what is left. An empty chunk removes nothing, and the loop runs
                // lineCount times regardless.
                for (int i = 0; i < lineCount; i++)
                {
                    chunk = StringExtensions.SubStringByCharRight(rest, iLen, " ");
                    chunk = chunk.TrimEnd(new char[0]);
                    switch (iAlign)
                    {
                        case 0:
                            {
                                strs.Add(StringExtensions.SubStringByCharRight(chunk, iLen, " "));
                                break;
                            }
                        case 1:
                            {
                                strs.Add(StringExtensions.SubStringByCharLeft(chunk, iLen, " "));
                                break;
                            }
                        case 2:
                            {
                                strs.Add(StringExtensions.SubStringByCharCenter(chunk, iLen, " ", 1));
                                break;
                            }
                        default:
                            {
                                strs.Add(StringExtensions.SubStringByCharRight(chunk, iLen, " "));
                                break;
                            }
                    }
                    if (chunk.Length > 0)
                    {
                        int idx = rest.IndexOf(chunk, StringComparison.Ordinal);
                        if (idx >= 0)
                        {
                            rest = rest.Remove(idx, chunk.Length);
                        }
                    }
                }
            }
            return strs;
        }

        /// <summary>
        /// Splits payment text on splitor and drops empty pieces. Pieces containing 现金: are summed
        /// as cash, a piece containing 找零 is taken as change, and all other pieces are kept in
        /// their order. When any cash piece exists, a net cash line and a paid line are appended
        /// after the kept pieces.
        /// </summary>
        public static List<string> SplitStrBySpecItem(string str, string splitor)
        {
            List<string> pieces = str.Split(new string[] { splitor }, StringSplitOptions.RemoveEmptyEntries).ToList<string>();
            int count = pieces.Count();
            int cashIndex = -1;
            int changeIndex = -1;
            string cashText = "0";
            string changeText = "0";
            decimal cashAmount = new decimal(0);
            decimal change = new decimal(0);
            decimal cashTotal = new decimal(0);
            List<string> result = new List<string>();
            for (int i = 0; i < count; i++)
            {
                // The cash check runs first, so a piece holding both markers counts as cash. The
                // amount is parsed from the fifth character on, and TryParse yields 0 when that
                // text is not a number, so such a piece adds nothing.
                if (pieces[i].Contains("现金:"))
                {
                    cashIndex = i;
                    cashText = pieces[i].Substring(4);
                    decimal.TryParse(cashText, out cashAmount);
                    cashTotal = cashTotal + cashAmount;
                }
                else if (!pieces[i].Contains("找零"))
                {
                    result.Add(pieces[i]);
                }
                else
                {
                    // Only the last change piece is kept, and its amount is parsed from the fifth
                    // character on, like the cash amount.
                    changeIndex = i;
                    changeText = pieces[i].Substring(4);
                    decimal.TryParse(changeText, out change);
                }
            }
            if (cashIndex >= 0)
            {
                // The "##0.00#" format shows two or three decimals. For cash 100 and change 20,
                // this line shows 80.00, followed by a paid line of 100.00 and the original change
                // piece.
                result.Add(string.Concat("现金：", string.Format("{0:##0.00#}", cashTotal - change)));
                if (changeIndex < 0)
                {
                    // With no change piece, change is 0, so this paid amount equals the cash
                    // total. It is written with decimal's default ToString rather than the fixed
                    // format, followed by a zero change text.
                    result.Add(string.Concat(string.Concat("实收：", (cashTotal - change).ToString()), "  找零：0.00"));
                }
                else
                {
                    result.Add(string.Concat(string.Concat("实收：", string.Format("{0:##0.00#}", cashTotal)), string.Concat("  ", pieces[changeIndex])));
                }
            }
            return result;
        }
    }
}
