/*
 * Turns several kinds of receipts into lists of PrnTicketInfo lines, each with its own font
 * settings, and sends them to the printer route chosen in a PrinterParam. The routes are a Windows
 * print driver, raw bytes to a named driver printer, a serial port, a parallel port, or a weighing
 * scale. The text-only entry points (sales summary, shift money, handover) build the lines from
 * ready-made strings and print on the caller's thread. Sale tickets and mall orders are laid out
 * by MakeTickInfo and printed on background STA threads. The byte-stream writers build their
 * output with PrinterCmdUtils, and the serial and parallel writers keep their port in the static
 * fields serialPort and iHandle, which every call shares. Results come back as EnumPrinterStatus
 * values, and the public methods turn exceptions into statuses instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using ComBusinessLayer.IBaseBusiness;
using System.Windows.Controls;
using System.Windows.Media;
using Models.PrintModels;
using SeviceLayer.InterfaceService;
using System.IO;
using System.IO.Ports;
using ElecGetWeight.BaseGetWeight;
using Models.DBModels;

namespace ComBusinessLayer.BaseBusiness
{
       public partial class PrnModelBusiness : IPrnModelBusiness
    {
        #region 小票打印接口
        /// <summary>
        /// Prints a sales-summary ticket from ready-made text lines. Any line that contains "销售汇总"
        /// (sales summary) anywhere is a heading and gets font 15 with iSolid set to 1; every other
        /// line gets font 8 with iSolid 0. An empty list returns Normal without touching the
        /// printer. Any exception raised while building or sending the lines is turned into
        /// PrnSetError, including a null PrnPort and a serial port that fails to open.
        /// </summary>
        public static EnumPrinterStatus PrnSaleSumRep(List<string> sSaleSumListStr, PrinterParam PrnReceipt, PrnSendModel PrnSendParam)
        {
            EnumPrinterStatus PrnStatus;
            // Count is read outside the try, so a null list throws to the caller instead of
            // becoming a status.
            if (sSaleSumListStr.Count > 0)
            {
                try
                {
                    List<PrnTicketInfo> PrnLineList = new List<PrnTicketInfo>();
                    foreach (string sPrnStr in sSaleSumListStr)
                    {
                        PrnTicketInfo TmpByLine = new PrnTicketInfo();
                        TmpByLine.sPrnLineStr = sPrnStr;
                        TmpByLine.iUnderLine = 0;
                        if (sPrnStr.Contains("销售汇总"))
                        {
                            TmpByLine.iPrnFontNo = 15;
                            TmpByLine.iSolid = 1;
                        }
                        else
                        {
                            TmpByLine.iPrnFontNo = 8;
                            TmpByLine.iSolid = 0;
                        }
                        // iHeigtTimes is the value each byte-stream writer passes to
                        // PrinterCmdUtils.fontSetTimes, or to the dot-matrix variants, before the
                        // line's text.
                        TmpByLine.iHeigtTimes = 0;
                        PrnLineList.Add(TmpByLine);
                    }
                    if (PrnLineList == null || PrnLineList.Count <= 0)
                    {
                        PrnStatus = EnumPrinterStatus.PrnRepError;
                    }
                    else
                    {
                        if (PrnReceipt != null)
                        {
                            // Route choice shared by the entry points in this file. "驱动打印" (driver
                            // printing) goes through the Windows driver: PrintDocument drawing
                            // when PrnDrvByUSB is "0", raw command bytes otherwise. "端口打印" (port
                            // printing) writes to the serial or parallel port named by PrnPort.
                            if (PrnReceipt.PrnPortType == "驱动打印")
                            {
                                if (PrnReceipt.PrnDrvByUSB == "0")
                                {
                                    PrnSendDrvInfo TmpPrnDrvInfo = new PrnSendDrvInfo();
                                    foreach (PrnTicketInfo TmpPrnString in PrnLineList)
                                    {
                                        // Each line is deep-cloned into the driver job, so the
                                        // page handler works on its own copies and not on the list
                                        // built here.
                                        TmpPrnDrvInfo.PrnTicketInfoList.Add(TmpPrnString.DeepClone());
                                    }
                                    PrnStatus = PrintByDriver(TmpPrnDrvInfo, PrnReceipt);
                                }
                                else
                                {
                                    PrnStatus = PrintByUSB(PrnLineList, PrnReceipt);
                                }
                            }
                            else if (PrnReceipt.PrnPortType == "端口打印")
                            {
                                // "none" is compared after ToLower, so "NONE" and "None" also give
                                // SetInfoError. A null PrnPort throws here and the catch below
                                // reports PrnSetError.
                                if ("none".Equals(PrnReceipt.PrnPort.ToLower()))
                                {
                                    PrnStatus = EnumPrinterStatus.SetInfoError;
                                }
                                else
                                {
                                    // The COM and LPT tests are case-sensitive substring checks.
                                    // "COM3" goes to the serial writer and "LPT1" to the parallel
                                    // writer, while "com3" or "USB001" fall through to PrnError.
                                    if (PrnReceipt.PrnPort.Contains("COM"))
                                    {
                                        PrnStatus = PrintByCOM(PrnLineList, PrnReceipt);
                                    }
                                    else if (PrnReceipt.PrnPort.Contains("LPT"))
                                    {
                                        PrnStatus = PrintByLPT(PrnLineList, PrnReceipt);
                                    }
                                    else
                                    {
                                        PrnStatus = EnumPrinterStatus.PrnError;
                                    }
                                }

                            }
                            else
                            {
                                // Any other port type, including scale printing, reports Normal
                                // even though nothing was sent.
                                PrnStatus = EnumPrinterStatus.Normal;
                            }
                        }
                        else
                        {
                            // A null PrnReceipt is only detected after the lines are built, and it
                            // yields PrnError rather than an exception.
                            PrnStatus = EnumPrinterStatus.PrnError;
                        }
                    }
                }
                catch
                {
                    PrnStatus = EnumPrinterStatus.PrnSetError;
                }
            }
            else
            {
                PrnStatus = EnumPrinterStatus.Normal;
            }
            return PrnStatus;
        }

        /// <summary>
        /// 交班金额信息(一人一打)
        /// </summary>
        /// <param name="sWorkListStr">打印行</param>
        /// <param name="PrnReceipt">打印参数</param>
        /// <param name="PrnSendParam">其他参数</param>
        /// <returns></returns>
        public static EnumPrinterStatus PrnWorkInTurnMoneyInfo(List<string> sWorkListStr, PrinterParam PrnReceipt, PrnSendModel PrnSendParam)
        {
            EnumPrinterStatus PrnStatus;
            // Works like PrnSaleSumRep, but there is no heading detection: every line gets the
            // same plain style, font 10 with iSolid 0. A null list throws before the try.
            if (sWorkListStr.Count > 0)
            {
                try
                {
                    List<PrnTicketInfo> PrnLineList = new List<PrnTicketInfo>();
                    foreach (string sPrnStr in sWorkListStr)
                    {
                        PrnTicketInfo TmpByLine = new PrnTicketInfo();
                        TmpByLine.sPrnLineStr = sPrnStr;
                        TmpByLine.iUnderLine = 0;
                        TmpByLine.iPrnFontNo = 10;
                        TmpByLine.iSolid = 0;
                        TmpByLine.iHeigtTimes = 0;
                        PrnLineList.Add(TmpByLine);
                    }
                    if (PrnLineList == null || PrnLineList.Count <= 0)
                    {
                        PrnStatus = EnumPrinterStatus.PrnRepError;
                    }
                    else
                    {
                        if (PrnReceipt != null)
                        {
                            // Routing matches PrnSaleSumRep. There is no scale branch here, so a
                            // port type of "电子秤打印" reaches the final else and returns Normal.
                            if (PrnReceipt.PrnPortType == "驱动打印")
                            {
                                if (PrnReceipt.PrnDrvByUSB == "0")
                                {
                                    PrnSendDrvInfo TmpPrnDrvInfo = new PrnSendDrvInfo();
                                    foreach (PrnTicketInfo TmpPrnString in PrnLineList)
                                    {
                                        TmpPrnDrvInfo.PrnTicketInfoList.Add(TmpPrnString.DeepClone());
                                    }
                                    PrnStatus = PrintByDriver(TmpPrnDrvInfo, PrnReceipt);
                                }
                                else
                                {
                                    PrnStatus = PrintByUSB(PrnLineList, PrnReceipt);
                                }
                            }
                            else if (PrnReceipt.PrnPortType == "端口打印")
                            {
                                // As in the other entry points, a null PrnPort throws inside the
                                // try and becomes PrnSetError.
                                if ("none".Equals(PrnReceipt.PrnPort.ToLower()))
                                {
                                    PrnStatus = EnumPrinterStatus.SetInfoError;
                                }
                                else
                                {
                                    if (PrnReceipt.PrnPort.Contains("COM"))
                                    {
                                        PrnStatus = PrintByCOM(PrnLineList, PrnReceipt);
                                    }
                                    else if (PrnReceipt.PrnPort.Contains("LPT"))
                                    {
                                        PrnStatus = PrintByLPT(PrnLineList, PrnReceipt);
                                    }
                                    else
                                    {
                                        PrnStatus = EnumPrinterStatus.PrnError;
                                    }
                                }

                            }
                            else
                            {
                                PrnStatus = EnumPrinterStatus.Normal;
                            }
                        }
                        else
                        {
                            PrnStatus = EnumPrinterStatus.PrnError;
                        }
                    }
                }
                catch
                {
                    PrnStatus = EnumPrinterStatus.PrnSetError;
                }
            }
            else
            {
                PrnStatus = EnumPrinterStatus.Normal;
            }
            return PrnStatus;
        }

        /// <summary>
        /// 商城订单信息
        /// </summary>
        /// <param name="TmpMallOrder"></param>
        /// <param name="VipInfo"></param>
        /// <returns></returns>
        public static EnumPrinterStatus PrnMallOrderInfo(t_mall_order_master_Model TmpMallOrder, Models.DBModels.t_vip_info_Model VipInfo)
        {
            // Converts a mall order into the sale-ticket models so that it prints through the
            // normal sale-ticket layout. It prints one copy with the global
            // CommBusiness.sysPrnParam settings, not with a caller-supplied PrinterParam.
            PrnSendModel PrnSendParam = new PrnSendModel();
            // One copy, not flagged as a reprint. PrnTickInfoThread passes this object on to
            // MakeTickInfo.
            PrnSendParam.PrnTicketNums = 1;
            PrnSendParam.TicketRePrint = false;

            t_sale_master_Model TmpSaleMaster = new t_sale_master_Model();
            List<t_sale_detail_Model> PrnDetailList = new List<t_sale_detail_Model>();
            List<t_sale_payway_Model> PrnPayList = new List<t_sale_payway_Model>();

            // Field mapping: goodsamt becomes the sale amount, goodsamtori the retail amount and
            // coupons the discount. The ticket's totals therefore come from those order fields.
            TmpSaleMaster.billno = TmpMallOrder.billno;
            TmpSaleMaster.amt = TmpMallOrder.goodsamt;
            TmpSaleMaster.deliveryfee = TmpMallOrder.deliveryfee;
            TmpSaleMaster.createtime = TmpMallOrder.createtime;
            TmpSaleMaster.retailamt = TmpMallOrder.goodsamtori;
            TmpSaleMaster.discountamt = TmpMallOrder.coupons;
            TmpSaleMaster.memo = TmpMallOrder.remark;

            // The master is stamped with saletype 2, the current machine number and the logged-in
            // cashier. A null userid becomes an empty cashid.
            TmpSaleMaster.saletype = 2;
            TmpSaleMaster.machno = CommBusiness.GetMachNo();
            TmpSaleMaster.cashid = CommBusiness.systemParam.SysUserModel.userid == null ? "" : CommBusiness.systemParam.SysUserModel.userid.ToString();
            TmpSaleMaster.cashname = CommBusiness.systemParam.SysUserModel.name;
            TmpSaleMaster.cashcode = CommBusiness.systemParam.SysUserModel.code;
            string sSendDate = "";
            string sAddress = "";
            string sConsigneename = "";
            string sConsigneemobile = "";
            // Each delivery field falls back to an empty string when it is null. The address test
            // checks consigneeaddress but takes its text from addressNew. If addressNew is null,
            // string concatenation treats it as empty.
            if (TmpMallOrder.sendTimeText !=null)
            {
                 sSendDate = TmpMallOrder.sendTimeText.ToString();
            }
            if (TmpMallOrder.consigneeaddress != null)
            {
                sAddress = TmpMallOrder.addressNew;
            }
            if (TmpMallOrder.consigneename != null)
            {
                sConsigneename = TmpMallOrder.consigneename;
            }
            if (TmpMallOrder.consigneemobile != null)
            {
                sConsigneemobile = TmpMallOrder.consigneemobile;
            }

            // deliveryinfo is three lines joined by CRLF. Each label is passed through
            // SubStringByCharLeft(10, " "). The third line uses a blank label of the same form,
            // then the consignee name (also passed through SubStringByCharLeft) and the mobile
            // number.
            TmpSaleMaster.deliveryinfo = "送达时间：".SubStringByCharLeft(10, " ") + sSendDate + "\r\n" + "配送地址：".SubStringByCharLeft(10, " ") + sAddress +"\r\n"+ " ".SubStringByCharLeft(10, " ") + sConsigneename.SubStringByCharLeft(10, " ") + sConsigneemobile;
           
            // Only name, quantity, price and amount are carried over for each item. A null
            // detailList prints with no item rows.
            if (TmpMallOrder.detailList != null)
            {
                foreach (t_mall_order_detail_Model TmpMallOrderDetail in TmpMallOrder.detailList)
                {
                    t_sale_detail_Model TmpSaleModel = new t_sale_detail_Model();
                    TmpSaleModel.productname = TmpMallOrderDetail.productname;
                    TmpSaleModel.qty = TmpMallOrderDetail.qty;
                    TmpSaleModel.rrprice = TmpMallOrderDetail.price;
                    TmpSaleModel.rramt = TmpMallOrderDetail.amt;
                    PrnDetailList.Add(TmpSaleModel);
                }
            }

            // Each payment keeps its amount, member name and pay method name. GetPrintVipInfo in
            // PrnTickInfoThread reads this list to build the member lines.
            if (TmpMallOrder.payList != null)
            {
                foreach (wx_pay_recode_Model TmpPayModel in TmpMallOrder.payList)
                {
                    t_sale_payway_Model TmpSaleModel = new t_sale_payway_Model();
                    TmpSaleModel.payamt = TmpPayModel.payamt;
                    TmpSaleModel.vipname = TmpPayModel.vipname;
                    TmpSaleModel.payname = TmpPayModel.payname;
                    PrnPayList.Add(TmpSaleModel);
                }
            }
            // The thread body captures the locals built above. UpdateIsPrint marks the order
            // printed only when PrnTickInfoThread returns Normal, so a failed print leaves the
            // order unmarked.
            Thread TmpThreadPrn = new Thread(delegate()
                {
                    EnumPrinterStatus TmpPrinterStatus = PrnTickInfoThread(TmpSaleMaster, PrnDetailList, PrnPayList, VipInfo, CommBusiness.sysPrnParam, PrnSendParam);
                    if(TmpPrinterStatus == EnumPrinterStatus.Normal)
                    {
                        CommBusiness.mallOrderBusuness.UpdateIsPrint(TmpMallOrder);
                    }
                });
            // SetApartmentState must be called before Start, and is. IsBackground lets the process
            // exit without waiting for the print.
            TmpThreadPrn.SetApartmentState(ApartmentState.STA);
            TmpThreadPrn.IsBackground = true;
            TmpThreadPrn.Start();
            // Normal here only means the print thread was started; the real result is used solely
            // for the UpdateIsPrint decision.
            return EnumPrinterStatus.Normal;
        }
        /// <summary>
        /// 交接班小票打印
        /// </summary>
        /// <param name="sWorkListStr"></param>
        /// <returns></returns>
        public static EnumPrinterStatus PrnHandOverInfo(List<string> sWorkListStr, PrinterParam PrnReceipt, PrnSendModel PrnSendParam)
        {
            EnumPrinterStatus PrnStatus;
            // Follows the same flow and routing as PrnSaleSumRep, with every line at font 8. A
            // null list throws before the try.
            if (sWorkListStr.Count > 0)
            {
                try
                {
                    List<PrnTicketInfo> PrnLineList = new List<PrnTicketInfo>();
                    foreach (string sPrnStr in sWorkListStr)
                    {
                        PrnTicketInfo TmpByLine = new PrnTicketInfo();
                        // The regex removes every \r and \n, so "Cash:100\r\n" becomes "Cash:100".
                        // Embedded breaks then add no extra lines, because each writer appends its
                        // own '\n' after each line.
                        TmpByLine.sPrnLineStr = System.Text.RegularExpressions.Regex.Replace(sPrnStr, @"[\r\n]", string.Empty, System.Text.RegularExpressions.RegexOptions.Compiled);
                        TmpByLine.iUnderLine = 0;
                        TmpByLine.iPrnFontNo = 8;
                        TmpByLine.iSolid = 0;
                        TmpByLine.iHeigtTimes = 0;
                        PrnLineList.Add(TmpByLine);
                    }
                    if (PrnLineList == null || PrnLineList.Count <= 0)
                    {
                        PrnStatus = EnumPrinterStatus.PrnRepError;
                    }
                    else
                    {
                        if (PrnReceipt != null)
                        {
                            if (PrnReceipt.PrnPortType == "驱动打印")
                            {
                                if (PrnReceipt.PrnDrvByUSB == "0")
                                {
                                    PrnSendDrvInfo TmpPrnDrvInfo = new PrnSendDrvInfo();
                                    foreach (PrnTicketInfo TmpPrnString in PrnLineList)
                                    {
                                        TmpPrnDrvInfo.PrnTicketInfoList.Add(TmpPrnString.DeepClone());
                                    }
                                    PrnStatus = PrintByDriver(TmpPrnDrvInfo, PrnReceipt);
                                }
                                else
                                {
                                    PrnStatus = PrintByUSB(PrnLineList, PrnReceipt);
                                }
                            }
                            else if (PrnReceipt.PrnPortType == "端口打印")
                            {
                                if ("none".Equals(PrnReceipt.PrnPort.ToLower()))
                                {
                                    PrnStatus = EnumPrinterStatus.SetInfoError;
                                }
                                else
                                {
                                    if (PrnReceipt.PrnPort.Contains("COM"))
                                    {
                                        PrnStatus = PrintByCOM(PrnLineList, PrnReceipt);
                                    }
                                    else if (PrnReceipt.PrnPort.Contains("LPT"))
                                    {
                                        PrnStatus = PrintByLPT(PrnLineList, PrnReceipt);
                                    }
                                    else
                                    {
                                        PrnStatus = EnumPrinterStatus.PrnError;
                                    }
                                }

                            }
                            else
                            {
                                PrnStatus = EnumPrinterStatus.Normal;
                            }
                        }
                        else
                        {
                            PrnStatus = EnumPrinterStatus.PrnError;
                        }
                    }
                }
                catch
                {
                    PrnStatus = EnumPrinterStatus.PrnSetError;
                }
            }
            else
            {
                PrnStatus = EnumPrinterStatus.Normal;
            }
            return PrnStatus;
        }
        #endregion

        #region 多线程打印销售小票
        /// <summary>
        /// 销售小票
        /// </summary>
        /// <param name="PrnMaster">主表信息</param>
        /// <param name="PrnDetailList">明细</param>
        /// <param name="PrnPayList">支付信息</param>
        /// <param name="VipMasterInfo">会员信息</param>
        /// <param name="PrnReceipt">打印机信息</param>
        /// <param name="PrnSendParam">打印小票参数</param>
        public static void PrnTickInfo(t_sale_master_Model PrnMaster, List<t_sale_detail_Model> PrnDetailList, List<t_sale_payway_Model> PrnPayList, t_vip_info_Model VipMasterInfo, PrinterParam PrnReceipt, PrnSendModel PrnSendParam)
        {
            // Starts sale-ticket printing without waiting for it. Each copy runs PrnTickInfoThread
            // on its own STA background thread, and the status that method returns is discarded.
            Thread TmpThreadPrn;
            // When JustPrintSaleReport is "1", only DllPrintSaleRep runs, with the master and
            // member info. Details, payments, copy count and the reprint flag are not used on this
            // path.
            if (PrnReceipt.JustPrintSaleReport == "1")
            {
                TmpThreadPrn = new Thread(delegate()
                {
                    DllPrintSaleRep(PrnMaster, VipMasterInfo);
                });
                TmpThreadPrn.SetApartmentState(ApartmentState.STA);
                TmpThreadPrn.IsBackground = true;
                TmpThreadPrn.Start();
                // After each start the calling thread sleeps 100 ms. With PrnNums "3", three
                // threads start and the caller is held for about 300 ms.
                Thread.Sleep(100);
                return;
            }
            // PrnNums is parsed before the reprint test and outside any try. A non-numeric value
            // throws FormatException to the caller, and a null value throws ArgumentNullException.
            // A value of 0 or less prints nothing on the normal path.
            int iPrnNum = int.Parse(PrnReceipt.PrnNums);
            // A reprint prints exactly one copy, whatever PrnNums says.
            if (PrnSendParam.TicketRePrint || PrnSendParam.TicketRePrint)
            {
                TmpThreadPrn = new Thread(delegate()
                {
                    PrnTickInfoThread(PrnMaster, PrnDetailList, PrnPayList, VipMasterInfo, PrnReceipt, PrnSendParam);
                });
                TmpThreadPrn.SetApartmentState(ApartmentState.STA);
                TmpThreadPrn.IsBackground = true;
                TmpThreadPrn.Start();
                Thread.Sleep(100);
            }
            else
            {
                // Copies start 100 ms apart, but nothing waits for one copy to finish before the
                // next starts, so they can overlap. All copies receive the same master, list and
                // member objects.
                for (int i = 1; i <= iPrnNum; i++)
                {
                    TmpThreadPrn = new Thread(delegate()
                    {
                        PrnTickInfoThread(PrnMaster, PrnDetailList, PrnPayList, VipMasterInfo, PrnReceipt, PrnSendParam);
                    });
                    TmpThreadPrn.SetApartmentState(ApartmentState.STA);
                    TmpThreadPrn.IsBackground = true;
                    TmpThreadPrn.Start();
                    Thread.Sleep(100);
                }
            }
        }
        /// <summary>
        /// 销售小票线程
        /// </summary>
        /// <param name="PrnMaster"></param>
        /// <param name="PrnDetailList"></param>
        /// <param name="PrnPayList"></param>
        /// <returns></returns>
        public static EnumPrinterStatus PrnTickInfoThread(t_sale_master_Model PrnMaster, List<t_sale_detail_Model> PrnDetailList, List<t_sale_payway_Model> PrnPayList, t_vip_info_Model VipMasterInfo, PrinterParam PrnReceipt, PrnSendModel PrnSendParam)
        {
            // Builds one sale ticket and prints it on the current thread, returning the status.
            // This is the body run by the threads in PrnTickInfo and PrnMallOrderInfo. Any
            // exception not handled by an inner branch becomes PrnSetError.
            EnumPrinterStatus PrnStatus;
            try
            {
                // The initial empty lists are replaced by GetParamItemSetList results for sections
                // 1, 2 and 3 of PrnReceipt. Those results go to MakeTickInfo as the head, body and
                // end lists, in that order.
                List<PrnTicketInfo> PrnLineList = new List<PrnTicketInfo>();
                List<PrnItemSet> ReceiptHeadSetList = new List<PrnItemSet>();
                List<PrnItemSet> ReceiptBodySetList = new List<PrnItemSet>();
                List<PrnItemSet> ReceiptEndSetList = new List<PrnItemSet>();

                //取小票电子参数
                ReceiptHeadSetList = GetParamItemSetList(PrnReceipt, 1, false);
                ReceiptBodySetList = GetParamItemSetList(PrnReceipt, 2, false);
                ReceiptEndSetList = GetParamItemSetList(PrnReceipt, 3, false);
                // The member lines for the payments are built from PrnPayList before the masking
                // step, so their card numbers can be formatted too.
                List<PrnVipInfo> TmpPrnVipInfo = GetPrintVipInfo(PrnPayList);

                //加密处理
                if (CommBusiness.systemParam.VipPrivateProtect == "1")
                {
                    if(VipMasterInfo != null)
                    {
                        VipMasterInfo.vipname = CommBusiness.GetFormatString(VipMasterInfo.vipname);
                        VipMasterInfo.vipno = CommBusiness.GetFormatString(VipMasterInfo.vipno);
                        VipMasterInfo.mobile = CommBusiness.GetFormatString(VipMasterInfo.mobile);
                    }
                    if (TmpPrnVipInfo != null)
                    {
                        foreach (PrnVipInfo TmpModel in TmpPrnVipInfo)
                        {
                            TmpModel.VipCardNo = CommBusiness.GetFormatString(TmpModel.VipCardNo);
                        }
                    }
                }
                //生成小票模块信息
                PrnLineList = MakeTickInfo(ReceiptHeadSetList, ReceiptBodySetList, ReceiptEndSetList, PrnMaster, PrnDetailList, PrnPayList, VipMasterInfo, TmpPrnVipInfo, PrnSendParam, 0);

                // MakeTickInfo (last argument 0) assembles the lines. A null or empty result is
                // reported as PrnRepError before any printer is touched.
                if (PrnLineList == null || PrnLineList.Count <= 0)
                {
                    PrnStatus = EnumPrinterStatus.PrnRepError;
                }
                else
                {
                    if (PrnReceipt != null)
                    {
                        if (PrnReceipt.PrnPortType == "驱动打印")
                        {
                            if (PrnReceipt.PrnDrvByUSB == "0")
                            {
                                PrnSendDrvInfo TmpPrnDrvInfo = new PrnSendDrvInfo();
                                // Unlike the text-only entry points, the driver job here also
                                // carries the head and end logo paths, the paper width from
                                // PrnWordWidth, and ReceiptType 1.
                                TmpPrnDrvInfo.HeadLogoUrl = PrnReceipt.HeadLogoUrl ;
                                TmpPrnDrvInfo.EndLogoUrl = PrnReceipt.EndLogoUrl;
                                TmpPrnDrvInfo.ReceiptLength = PrnReceipt.PrnWordWidth;
                                TmpPrnDrvInfo.ReceiptType = 1;
                                // With PrnBillNoBarCode set to "1", the bill number is handed to
                                // the job for a barcode. Any other value clears the flag and
                                // leaves sPrnBillNo unset.
                                if (PrnReceipt.PrnBillNoBarCode == "1")
                                {
                                    TmpPrnDrvInfo.bPrnBillNoBarCode = true;
                                    TmpPrnDrvInfo.sPrnBillNo = PrnMaster.billno;
                                }
                                else
                                {
                                    TmpPrnDrvInfo.bPrnBillNoBarCode = false;
                                }
                                foreach (PrnTicketInfo TmpPrnString in PrnLineList)
                                {
                                    TmpPrnDrvInfo.PrnTicketInfoList.Add(TmpPrnString.DeepClone());
                                }
                                PrnStatus = PrintByDriver(TmpPrnDrvInfo, PrnReceipt);
                            }
                            else
                            {
                                PrnStatus = PrintByUSB(PrnLineList, PrnReceipt);
                            }
                        }
                        else if (PrnReceipt.PrnPortType == "电子秤打印")
                        {
                            // Scale printing ("电子秤打印") works only for the one scale name tested
                            // against sysElecParam.ElecName. Any other configured name gives
                            // PrnError.
                            if (CommBusiness.sysElecParam.ElecName == "中科英泰S系列")
                            {
                                try
                                {
                                    string TmpStr = "";
                                    // Each line is sent with ElecGetWeightUnit.SendACSText plus
                                    // CRLF, and PrintACSText(1) is called once after the last
                                    // line. Font numbers under 10 are sent as 10 and all others as
                                    // 15, so font 8 → 10 and font 15 → 15.
                                    foreach (PrnTicketInfo TmpPrnInfo in PrnLineList)
                                    {
                                        TmpStr = TmpPrnInfo.sPrnLineStr;
                                        // iPrnFontNo is nullable. A null value throws here, and
                                        // the inner catch logs it and returns PrnError.
                                        if (TmpPrnInfo.iPrnFontNo.Value < 10)
                                        {
                                            ElecGetWeightUnit.SendACSText(TmpStr + "\r\n", 10);
                                        }
                                        else
                                        {
                                            ElecGetWeightUnit.SendACSText(TmpStr + "\r\n", 15);
                                        }

                                    }
                                    ElecGetWeightUnit.PrintACSText(1);
                                    PrnStatus = EnumPrinterStatus.Normal;
                                }
                                catch (Exception TmpEx)
                                {
                                    SeviceLayer.Log4NetService.NotesToFile("电子秤打印小票出错：" + TmpEx.Message);
                                    PrnStatus = EnumPrinterStatus.PrnError;
                                }
                            }
                            else
                            {
                                PrnStatus = EnumPrinterStatus.PrnError;
                            }
                        }
                        else if (PrnReceipt.PrnPortType == "端口打印")
                        {

                            // Port routing is the same as in the text entry points: "none" gives
                            // SetInfoError, a port containing "COM" or "LPT" selects a writer, and
                            // anything else gives PrnError.
                            if ("none".Equals(PrnReceipt.PrnPort.ToLower()))
                            {
                                PrnStatus = EnumPrinterStatus.SetInfoError;
                            }
                            else
                            {
                                if (PrnReceipt.PrnPort.Contains("COM"))
                                {
                                    PrnStatus = PrintByCOM(PrnLineList, PrnReceipt);
                                }
                                else if (PrnReceipt.PrnPort.Contains("LPT"))
                                {
                                    PrnStatus = PrintByLPT(PrnLineList, PrnReceipt);
                                }
                                else
                                {
                                    PrnStatus = EnumPrinterStatus.PrnError;
                                }
                            }

                        }
                        else
                        {
                            // Any other port type reports Normal without printing.
                            PrnStatus = EnumPrinterStatus.Normal;
                        }
                    }
                    else
                    {
                        PrnStatus = EnumPrinterStatus.PrnError;
                    }
                }

            }
            catch
            {
                PrnStatus = EnumPrinterStatus.PrnSetError;
            }
            return PrnStatus;
        }

        #endregion

        #region 打印接口：调用系统驱动打印（热敏针式）
        /// <summary>
        /// 调用系统驱动打印（热敏针式）
        /// </summary>
        /// <param name="PrnDrvInfo">打印信息</param>
        /// <param name="PrnReceipt">打印机参数</param>
        /// <returns></returns>
        private static EnumPrinterStatus PrintByDriver(PrnSendDrvInfo PrnDrvInfo, Models.PrintModels.PrinterParam PrnReceipt)
        {
            // A blank PrnName, or exactly "NONE" (case-sensitive), means no driver printer is set.
            // The method then returns SetInfoError before creating a print job.
            if (string.IsNullOrWhiteSpace(PrnReceipt.PrnName) || PrnReceipt.PrnName == "NONE")
            {
                return EnumPrinterStatus.SetInfoError;
            }
            System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();
            // The paper width comes from PrnWordWidth. For "32": 32×100×80/1066.8 ≈ 239.97,
            // truncated to 239 in PaperSize's hundredths of an inch. The height is fixed at 12897.
            // A non-numeric PrnWordWidth throws FormatException, which the callers turn into
            // PrnSetError.
            pd.DefaultPageSettings.PaperSize = new System.Drawing.Printing.PaperSize("Custom", (int)(double.Parse(PrnReceipt.PrnWordWidth) * 100 * 80 / 1066.8), 12897);
            pd.PrinterSettings.PrinterName = PrnReceipt.PrnName;
            // StandardPrintController prints without the status dialog that PrintDocument shows by
            // default.
            pd.PrintController = new System.Drawing.Printing.StandardPrintController();
            pd.BeginPrint += new System.Drawing.Printing.PrintEventHandler(printDocument_BeginPrint);
            // The page content is drawn by PrnDrvInfo.DriverPrintHandle, so the job's lines, logos
            // and barcode settings all live on that object.
            pd.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(PrnDrvInfo.DriverPrintHandle);
            pd.EndPrint += new System.Drawing.Printing.PrintEventHandler(printDocument_EndPrint);
            // Print runs the print events on this thread before it returns. Normal means that call
            // did not throw; it does not mean paper came out.
            pd.Print();
            return EnumPrinterStatus.Normal;
        }

        private static void printDocument_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
        }

        private static void printDocument_EndPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
        }
        #endregion

        #region 调用COM打印
        /// <summary>
        /// 调用COM打印
        /// </summary>
        /// <param name="PrnLineList">打印信息</param>
        /// <param name="PrnReceipt">打印机参数（端口、波特率）</param>
        /// <returns></returns>
        private static EnumPrinterStatus PrintByCOM(List<PrnTicketInfo> PrnLineList, PrinterParam PrnReceipt)
        {
            // serialPort is a static field shared by every call. It is created once with the port
            // name and baud of the first call, no parity and 8 data bits, and later calls reuse it
            // even if PrnReceipt names another port. A non-numeric PrnBaud throws FormatException
            // here.
            if (serialPort == null)
            {
                SeviceLayer.Log4NetService.NotesToFile2("尝试打开" + PrnReceipt.PrnPort + " 端口:" + PrnReceipt.PrnPort + "，波特率:" + PrnReceipt.PrnBaud);
                serialPort = new SerialPort(PrnReceipt.PrnPort, int.Parse(PrnReceipt.PrnBaud), Parity.None, 8);
            }
            // Open sits outside the try, so a busy or missing port throws to the caller, which
            // reports PrnSetError, instead of being logged here.
            if (!serialPort.IsOpen)
                serialPort.Open();
            if (serialPort.IsOpen)
            {
                List<byte[]> fontBytes = new List<byte[]>();
                byte[] fontByteFormat = null;
                try
                {
                    // File.Exists is false for a null or empty path, so an unset logo skips the
                    // image. A found logo is converted by PrinterCmdUtils.bmpToByte and followed
                    // by a space and a line feed.
                    if (File.Exists(PrnReceipt.HeadLogoUrl) && !string.IsNullOrWhiteSpace(PrnReceipt.HeadLogoUrl))
                    {
                        System.Drawing.Image image = System.Drawing.Image.FromFile(PrnReceipt.HeadLogoUrl);
                        System.Drawing.Bitmap myBitmap = new System.Drawing.Bitmap(image);//赋值 
                        /****打印图片******/
                        byte[] gsV0 = null;
                        byte[] nextData = null;
                        gsV0 = PrinterCmdUtils.bmpToByte(myBitmap);
                        nextData = Encoding.Default.GetBytes(" " + '\n');
                        serialPort.Write(gsV0, 0, gsV0.Length);
                        serialPort.Write(nextData, 0, nextData.Length);
                    }

                    string TmpStr = "";
                    // Each line contributes a size command from fontSetTimes(iHeigtTimes) and then
                    // its text plus '\n', encoded with the system default code page. A null
                    // iHeigtTimes throws and is logged as PrnError.
                    foreach (PrnTicketInfo TmpPrnInfo in PrnLineList)
                    {
                        TmpStr = TmpPrnInfo.sPrnLineStr;
                        fontBytes.Add(PrinterCmdUtils.fontSetTimes(TmpPrnInfo.iHeigtTimes.Value));
                        fontBytes.Add(Encoding.Default.GetBytes(TmpStr + '\n'));
                    }
                    fontByteFormat = PrinterCmdUtils.byteMerger(fontBytes);
                    string myData = System.Text.Encoding.Default.GetString(fontByteFormat);
                    // The merged command bytes are decoded, split on '\n' and written piece by
                    // piece, with 0x0A put back after every piece but the last. Since one 0x0A is
                    // put back for each '\n' removed by the split, the written stream has the same
                    // line feeds as the merged one.
                    string[] dataArr = myData.Split('\n');
                    int index = 0;
                    foreach (string myStr in dataArr)
                    {
                        index++;
                        byte[] data = Encoding.Default.GetBytes(myStr);
                        serialPort.Write(data, 0, data.Length);
                        if (index != dataArr.Length)
                        {
                            byte[] wrap = new byte[1];
                            wrap[0] = 0x0A;
                            serialPort.Write(wrap, 0, 1);
                        }
                    }

                    // The end logo is written after the text and before the cut command, so it
                    // prints on this ticket.
                    if (File.Exists(PrnReceipt.EndLogoUrl) && !string.IsNullOrWhiteSpace(PrnReceipt.EndLogoUrl))
                    {
                        System.Drawing.Image image = System.Drawing.Image.FromFile(PrnReceipt.EndLogoUrl);
                        System.Drawing.Bitmap myBitmap = new System.Drawing.Bitmap(image);//赋值 
                        /****打印图片******/
                        byte[] gsV0 = null;
                        byte[] nextData = null;
                        gsV0 = PrinterCmdUtils.bmpToByte(myBitmap);
                        nextData = Encoding.Default.GetBytes(" " + '\n');
                        serialPort.Write(gsV0, 0, gsV0.Length);
                        serialPort.Write(nextData, 0, nextData.Length);
                    }

                    // nextLine(3) and feedPaperCutPartial are merged and sent last, in a single
                    // write.
                    byte[] cutData = PrinterCmdUtils.byteMerger(new List<byte[]> { PrinterCmdUtils.nextLine(3), PrinterCmdUtils.feedPaperCutPartial() });
                    serialPort.Write(cutData, 0, cutData.Length);

                }
                catch (Exception ex)
                {
                    SeviceLayer.Log4NetService.NotesToFile("串口打印出错：" + ex.Message);
                    return EnumPrinterStatus.PrnError;
                }
                finally
                {
                    // The port is closed after every job, on success or failure, so the next call
                    // reopens the same serialPort object. The return in the catch still runs this
                    // finally first.
                    if (serialPort != null)
                        serialPort.Close();
                }
                return EnumPrinterStatus.Normal;
            }
            else
            {
                // Reached only if Open returned without throwing but IsOpen is still false.
                return EnumPrinterStatus.PrnError;
            }
        }
        #endregion

        #region 调用网口打印
        /// <summary>
        /// 调用网口打印
        /// </summary>
        /// <param name="PrnLineList">打印信息</param>
        /// <param name="PrnReceipt">打印机参数（IP地址）</param>
        /// <returns></returns>
        private static EnumPrinterStatus PrintByNET(List<PrnTicketInfo> PrnLineList, PrinterParam PrnReceipt)
        {
            // PrnIPAddress is parsed before the try, so an invalid or null address throws to the
            // caller instead of being logged. The job goes over a TCP stream socket.
            System.Net.IPAddress ip = System.Net.IPAddress.Parse(PrnReceipt.PrnIPAddress);
            /***使用流式套接字*********/
            System.Net.Sockets.Socket mysocket = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
            try
            {
                List<byte[]> fontBytes = new List<byte[]>();
                byte[] fontByteFormat = null;
                string sPrnString = "";
                foreach (PrnTicketInfo TmpPrnInfo in PrnLineList)
                {
                    sPrnString = TmpPrnInfo.sPrnLineStr;
                    fontBytes.Add(PrinterCmdUtils.fontSetTimes(TmpPrnInfo.iHeigtTimes.Value));
                    fontBytes.Add(Encoding.Default.GetBytes(sPrnString + '\n'));
                }
                // Unlike the serial writer, the feed and cut commands are part of the merged
                // stream here, so they leave with the last split piece.
                fontBytes.Add(PrinterCmdUtils.nextLine(3));
                fontBytes.Add(PrinterCmdUtils.feedPaperCutPartial());
                fontByteFormat = PrinterCmdUtils.byteMerger(fontBytes);
                string myData = System.Text.Encoding.Default.GetString(fontByteFormat);
                // Split and rewrite work as in PrintByCOM: each '\n' removed by Split is sent back
                // as one 0x0A byte. The line feeds reaching the printer therefore match the merged
                // bytes.
                string[] dataArr = myData.Split('\n');

                // The connection to port 9100 is made only after all bytes are built, so a null
                // iHeigtTimes fails before any socket is connected.
                mysocket.Connect(new System.Net.IPEndPoint(ip, 9100));
                int index = 0;
                foreach (string myStr in dataArr)
                {
                    index++;
                    byte[] data = Encoding.Default.GetBytes(myStr);
                    mysocket.Send(data, data.Length, System.Net.Sockets.SocketFlags.None);
                    if (index != dataArr.Length)
                    {
                        byte[] wrap = new byte[1];
                        wrap[0] = 0x0A;
                        mysocket.Send(wrap, 1, System.Net.Sockets.SocketFlags.None);
                    }
                }
            }
            catch (Exception ex)
            {
                SeviceLayer.Log4NetService.NotesToFile("网口打印出错:" + ex.Message);
                return EnumPrinterStatus.PrnError;
            }
            finally
            {
                // Close runs after both a completed send and a logged failure.
                if (mysocket != null)
                    mysocket.Close();
            }
            return EnumPrinterStatus.Normal;
        }
        #endregion

        #region 调用USB打印（芯烨热敏）
        /// <summary>
        /// 调用USB打印（芯烨热敏）
        /// </summary>
        /// <param name="PrnLineList">打印信息</param>
        /// <param name="PrnReceipt">打印机参数（打印机名称、纸张类型）</param>
        /// <returns></returns>
        private static EnumPrinterStatus PrintByUSB(List<PrnTicketInfo> PrnLineList, PrinterParam PrnReceipt)
        {
            // Builds the whole job in memory and hands it in one call to
            // RawPrinterHelper.SendBytesToPrinter under PrnReceipt.PrnName, with the 3-line feed
            // and partial cut appended at the end.
            try
            {
                List<byte[]> fontBytes = new List<byte[]>();
                byte[] fontByteFormat = null;
                string sPrnString = "";
                foreach (PrnTicketInfo TmpPrnInfo in PrnLineList)
                {
                    sPrnString = TmpPrnInfo.sPrnLineStr;
                    // A page type containing "针" (dot-matrix) gets two size commands per line,
                    // ZhenDaCHNfontSetTimes and then ZhenDaENfontSetTimes. Every other page type
                    // gets fontSetTimes. A null PrnPageType throws and is logged below as
                    // PrnError.
                    if(PrnReceipt.PrnPageType.Contains("针"))
                    {
                        fontBytes.Add(PrinterCmdUtils.ZhenDaCHNfontSetTimes(TmpPrnInfo.iHeigtTimes.Value));
                        fontBytes.Add(PrinterCmdUtils.ZhenDaENfontSetTimes(TmpPrnInfo.iHeigtTimes.Value));
                    }
                    else
                    fontBytes.Add(PrinterCmdUtils.fontSetTimes(TmpPrnInfo.iHeigtTimes.Value));
                    fontBytes.Add(Encoding.Default.GetBytes(sPrnString + '\n'));
                }
                fontBytes.Add(PrinterCmdUtils.nextLine(3));
                fontBytes.Add(PrinterCmdUtils.feedPaperCutPartial());
                fontByteFormat = PrinterCmdUtils.byteMerger(fontBytes);

                // Normal is returned whenever SendBytesToPrinter returns without throwing.
                RawPrinterHelper.SendBytesToPrinter(PrnReceipt.PrnName, fontByteFormat);
            }
            catch (Exception ex)
            {
                SeviceLayer.Log4NetService.NotesToFile("驱动按USB模式打印出错:" + ex.Message);
                return EnumPrinterStatus.PrnError;
            }
            return EnumPrinterStatus.Normal;
        }
        #endregion

        #region 打印接口：强制端口打印（热敏针式）
        /// <summary>
        /// The LPT helpers share the static iHandle. OpenLPT stores the handle that CreateFile
        /// returns for a port name such as "LPT1", WriteLPT writes only while iHandle is not -1
        /// (CreateFile's failure value), and CloseLPT releases it. They must be called in that
        /// order.
        /// </summary>
        private static bool OpenLPT(string LptStr)
        {
            iHandle = CreateFile(LptStr, 0x40000000, 0, 0, 3, 0, 0);
            if (iHandle != -1)
            {
                return true;//判断打印机是否已经打开             
            }
            return false;
        }
        private static bool WriteLPT(byte[] mybyte)
        {
            if (iHandle != -1)
            {
                // @ 结构体变量
                OVERLAPPED ol;
                // The OVERLAPPED value is zeroed, with no event handle and offset 0, and
                // outputLength receives the byte count. The method returns WriteFile's success
                // flag.
                ol = new OVERLAPPED();
                // @ 初始化结构体
                ol.Internal = 0;
                ol.InternalHigh = 0;
                ol.OffsetLow = 0;
                ol.OffsetHigh = 0;
                ol.hEvent = 0;
                int outputLength = 0;
                // @ 打印机文件写入句柄                
                return WriteFile(iHandle, mybyte, mybyte.Length, ref outputLength, ref ol);
            }
            else
                return false;
        }
        /// <summary>
        /// Returns CloseHandle's result for whatever handle iHandle currently holds.
        /// </summary>
        private static bool CloseLPT()
        {
            return CloseHandle(iHandle);
        }
        #endregion
    }
}
