using System;
using System.Collections.Generic;
using System.Linq;
using Models.DBModels;
using Models.PrintModels;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// Sale receipt layout: the item lists built from the printer parameters (head = area 1,
    /// detail columns = area 2, closing lines = area 3) and the printed lines made from them.
    /// </summary>
    public partial class PrnModelBusiness
    {
        /// <summary>
        /// Characters that fit on one line in font iFontNo, for a line of iPrinterBytes characters:
        /// the large title font (15 and up) prints double-width, so half as many; bFullWidth keeps
        /// the whole width whatever the font.
        /// </summary>
        private static int GetItemLen(int iPrinterBytes, int iFontNo, bool bFullWidth)
        {
            if (bFullWidth || iFontNo < 15)
            {
                return iPrinterBytes;
            }
            return iPrinterBytes / 2;
        }

        private static PrnItemSet NewItem(int area, int sort, string name, string label, string value, int font, int width, int align, int row = 0)
        {
            PrnItemSet item = new PrnItemSet();
            item.iAreaSort = area;
            item.iPrnSortNo = sort;
            item.sItemName = name;
            item.sUserDefStr = label;
            item.iItemNamePrnYN = string.IsNullOrEmpty(label) ? 0 : 1;
            item.sItemValue = value;
            item.iPrnFontNo = font;
            item.iItemWidth = width;
            item.iPrnAlign = align;
            item.iPrnItemRow = row;
            item.iOverWidth = 2;
            item.iAutoWordrap = 1;
            return item;
        }

        private static int ToInt(string s, int def)
        {
            int v;
            return int.TryParse(s, out v) ? v : def;
        }

        /// <summary>
        /// Sale receipt items of one area from the printer parameters: a "1" switches an item on;
        /// titles and notes print their own text; widths and sort numbers come from the *Width /
        /// *SortNo parameters, and a *Line of "1" puts the column on a line of its own.
        /// </summary>
        private static List<PrnItemSet> GetParamItemSetList(PrinterParam PrnReceipt, int iAreaSort, bool bFullWidth)
        {
            int w = ToInt(PrnReceipt.PrnWordWidth, 32);
            List<PrnItemSet> list = new List<PrnItemSet>();
            Func<string, bool> on = s => s == "1";
            Action<string, string, string, int, int> text = (name, label, value, font, align) =>
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    list.Add(NewItem(iAreaSort, list.Count + 1, name, label, value, font, GetItemLen(w, font, bFullWidth), align));
                }
            };
            Action<string, string> field = (name, label) =>
            {
                list.Add(NewItem(iAreaSort, list.Count + 1, name, label, "", 9, GetItemLen(w, 9, bFullWidth), 0));
            };
            Action<string> rule = s =>
            {
                if (!string.IsNullOrEmpty(s))
                {
                    list.Add(NewItem(iAreaSort, list.Count + 1, "分割线", "", StringExtensions.SubStringByCharRight(string.Empty, w, s.Substring(0, 1)), 9, w, 0));
                }
            };
            if (iAreaSort == 1)
            {
                text("票据标题", "", PrnReceipt.PMHTicketTitle, ToInt(PrnReceipt.TicketTitleFontNo, 15), 2);
                text("门店名称", "", on(PrnReceipt.PMHStoreName) ? CommBusiness.systemParam.StoreInfo?.name : PrnReceipt.PMHStoreName, ToInt(PrnReceipt.StoreNameFontNo, 15), 2);
                text("票据抬头1", "", PrnReceipt.PMHTicketHeadNote1, ToInt(PrnReceipt.TicketHeadNote1FontNo, 15), 2);
                text("票据抬头2", "", PrnReceipt.PMHTicketHeadNote2, ToInt(PrnReceipt.TicketHeadNote2FontNo, 15), 2);
                text("票据抬头3", "", PrnReceipt.PMHTicketHeadNote3, ToInt(PrnReceipt.TicketHeadNote3FontNo, 15), 2);
                if (on(PrnReceipt.PMHBillNo)) field("小票号", "单号：");
                if (on(PrnReceipt.PMHCashierNo)) field("收银员", "收银员：");
                if (on(PrnReceipt.PMHMachineNo)) field("机号", "机号：");
                field("销售时间", "日期：");
                rule(PrnReceipt.PMHHeadLine);
                text("表头", "", PrnReceipt.PMHTabHeadTitle, ToInt(PrnReceipt.TabHeadTitleFontNo, 9), 0);
                rule(PrnReceipt.PMHHeadLine);
            }
            else if (iAreaSort == 2)
            {
                Action<string, string, string, string, string, int> col = (flag, name, width, sort, line, align) =>
                {
                    if (on(flag))
                    {
                        list.Add(NewItem(2, ToInt(sort, list.Count + 1), name, "", "", 9, ToInt(width, 4), align, on(line) ? 1 : 0));
                    }
                };
                col(PrnReceipt.PMMXuHao, "序号", "3", PrnReceipt.XuHaoSortNo, "0", 0);
                col(PrnReceipt.PMMProductName, "品名", PrnReceipt.ProductNameWidth, PrnReceipt.ProductNameSortNo, PrnReceipt.ProductNameLine, 0);
                col(PrnReceipt.PMMProductNums, "数量", PrnReceipt.ProductNumsWidth, PrnReceipt.ProductNumsSortNo, PrnReceipt.ProductNumsLine, 1);
                col(PrnReceipt.PMMProductUnit, "单位", PrnReceipt.ProductUnitWidth, PrnReceipt.ProductUnitSortNo, PrnReceipt.ProductUnitLine, 1);
                col(PrnReceipt.PMMProductPrice, "单价", PrnReceipt.ProductPriceWidth, PrnReceipt.ProductPriceSortNo, PrnReceipt.ProductPriceLine, 1);
                col(PrnReceipt.PMMProductOrgPrice, "原价", PrnReceipt.ProductOrgPriceWidth, PrnReceipt.ProductOrgPriceSortNo, PrnReceipt.ProductOrgPriceLine, 1);
                col(PrnReceipt.PMMProductAmount, "小计", PrnReceipt.ProductAmountWidth, PrnReceipt.ProductAmountSortNo, PrnReceipt.ProductAmountLine, 1);
                col(PrnReceipt.PMMProductBarCode, "条码", PrnReceipt.ProductBarCodeWidth, PrnReceipt.ProductBarCodeSortNo, PrnReceipt.ProductBarCodeLine, 0);
                col(PrnReceipt.PMMProductSpecFlag, "特价标记", "2", PrnReceipt.ProductSpecFlagSortNo, "0", 0);
                col(PrnReceipt.PMMProductNumsAndPrice, "数量X单价", "12", PrnReceipt.ProductNumsAndPriceSortNo, "1", 0);
                foreach (PrnItemSet item in list)
                {
                    item.iAutoWordrap = ToInt(PrnReceipt.PrnWordWrap, 1);
                }
                list = list.OrderBy(c => c.iPrnSortNo).ToList();
            }
            else if (iAreaSort == 3)
            {
                rule(PrnReceipt.PMEEndLine);
                if (on(PrnReceipt.PMETotalNums)) field("合计数量", "数量合计：");
                if (on(PrnReceipt.PMEProductOrgAmount)) field("原价金额", "原价金额：");
                if (on(PrnReceipt.PMETotalAmount)) field("合计金额", "金额合计：");
                if (on(PrnReceipt.PMETotalYh)) field("优惠金额", "优惠：");
                if (on(PrnReceipt.PMEMustPay)) field("应收金额", "应收：");
                if (on(PrnReceipt.PMEPayTypeInfo)) field("支付方式", "");
                if (on(PrnReceipt.PMERealPay)) field("实收金额", "实收：");
                if (on(PrnReceipt.PMERetPay)) field("找零金额", "找零：");
                if (on(PrnReceipt.PMEVipPayInfo)) field("会员支付", "会员卡：");
                if (on(PrnReceipt.PMEVipCardNo)) field("会员卡号", "会员卡号：");
                if (on(PrnReceipt.PMEVipName)) field("会员姓名", "会员姓名：");
                if (on(PrnReceipt.PMEVipTel)) field("会员电话", "会员电话：");
                if (on(PrnReceipt.PMEVipCardYe)) field("卡内余额", "卡内余额：");
                if (on(PrnReceipt.PMEVipLJJiFen)) field("累计积分", "累计积分：");
                if (on(PrnReceipt.PMETradeAssistant)) field("营业员", "营业员：");
                if (on(PrnReceipt.PMEWxTrade)) field("交易单号", "交易单号：");
                if (on(PrnReceipt.PMEBillMemo)) field("备注", "备注：");
                field("配送费", "配送费：");
                field("配送信息", "");
                if (on(PrnReceipt.PMESettleTime)) field("结算时间", "结算时间：");
                rule(PrnReceipt.PMEEndLine);
                text("票据备注1", "", PrnReceipt.PMETicketEndNote1, ToInt(PrnReceipt.TicketEndNote1FontNo, 15), 2);
                text("票据备注2", "", PrnReceipt.PMETicketEndNote2, ToInt(PrnReceipt.TicketEndNote2FontNo, 15), 2);
                text("票据备注3", "", PrnReceipt.PMETicketEndNote3, ToInt(PrnReceipt.TicketEndNote3FontNo, 15), 2);
            }
            return list;
        }

        /// <summary>
        /// Member cards that paid on the bill (payment lines carrying a member card number), once each.
        /// </summary>
        private static List<PrnVipInfo> GetPrintVipInfo(List<t_sale_payway_Model> PrnPayList)
        {
            if (PrnPayList == null)
            {
                return null;
            }
            return PrnPayList.Where(c => !string.IsNullOrWhiteSpace(c.vipno)).Select(c => c.vipno).Distinct()
                .Select(no => new PrnVipInfo { VipCardNo = no }).ToList();
        }

        /// <summary>The value a head or closing item prints: its own text, else the bill's data for its name.</summary>
        private static string ItemValue(PrnItemSet item, t_sale_master_Model m, List<t_sale_detail_Model> details, List<t_sale_payway_Model> pays, t_vip_info_Model vip, List<PrnVipInfo> cards)
        {
            if (!string.IsNullOrWhiteSpace(item.sItemValue))
            {
                return item.sItemValue;
            }
            Func<decimal, string> money = d => d.ToString("0.00");
            decimal change = pays.Sum(c => c.changeamt);
            decimal retail = m.retailamt != 0 ? m.retailamt : details.Sum(c => c.sellprice * c.qty);
            switch ((item.sItemName ?? "").TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9'))
            {
                case "小票号": return m.billno;
                case "收银员": return m.cashname;
                case "机号": return m.machno;
                case "销售时间": return (m.billdate == DateTime.MinValue ? m.createtime : m.billdate).ToString("yyyy-MM-dd HH:mm:ss");
                case "合计数量": return details.Sum(c => c.qty).ToString("0.###");
                case "原价金额": return money(retail);
                case "合计金额": return money(m.amt);
                case "优惠金额": return money(retail - m.amt + m.roundamt);
                case "应收金额": return money(m.amt - m.roundamt);
                case "实收金额": return money(pays.Sum(c => c.payamt));
                case "找零金额": return money(change);
                case "会员支付": return string.Join(" ", (cards ?? new List<PrnVipInfo>()).Select(c => c.VipCardNo));
                case "会员卡号": return vip == null ? null : vip.vipno;
                case "会员姓名": return vip == null ? null : vip.vipname;
                case "会员电话": return vip == null ? null : vip.mobile;
                case "卡内余额": return vip == null ? null : money(vip.nowmoney);
                case "累计积分": return vip == null ? null : vip.nowpoint.ToString("0.##");
                case "营业员": return details.Select(c => c.salesname).FirstOrDefault(c => !string.IsNullOrWhiteSpace(c));
                case "交易单号": return string.Join(" ", pays.Where(c => !string.IsNullOrWhiteSpace(c.wxtrade)).Select(c => c.wxtrade));
                case "备注": return m.memo;
                case "配送费": return m.deliveryfee == 0 ? null : money(m.deliveryfee);
                case "配送信息": return m.deliveryinfo;
                case "结算时间": return m.updatetime == DateTime.MinValue ? null : m.updatetime.ToString("yyyy-MM-dd HH:mm:ss");
            }
            return null;
        }

        /// <summary>The value one detail column prints for a sale line (index = line number from 1).</summary>
        private static string ColumnValue(string name, t_sale_detail_Model d, int index)
        {
            switch (name)
            {
                case "序号": return index.ToString();
                case "品名": return d.productname;
                case "数量": return d.qty.ToString("0.###");
                case "单位": return d.unit;
                case "单价": return d.rrprice.ToString("0.00");
                case "原价": return d.sellprice.ToString("0.00");
                case "小计": return d.rramt.ToString("0.00");
                case "条码": return d.productcode;
                case "特价标记": return d.specpriceflag > 0 ? "*" : (d.presentflag == 1 ? "赠" : "");
                case "数量X单价": return d.qty.ToString("0.###") + "X" + d.rrprice.ToString("0.00");
            }
            return "";
        }

        private static PrnTicketInfo TicketLine(string text, PrnItemSet item)
        {
            PrnTicketInfo line = new PrnTicketInfo();
            line.sPrnLineStr = text;
            line.iUnderLine = 0;
            line.iSolid = item.iSolid ?? 0;
            line.iPrnFontNo = item.iPrnFontNo ?? 9;
            line.iHeigtTimes = item.iHeigtTimes ?? 0;
            return line;
        }

        /// <summary>
        /// The printed lines of a sale receipt: head items, one block per sale line (columns side by
        /// side, each padded to its width; a column marked as its own line prints on a line of its
        /// own), the payment lines, the closing items. Items whose value is empty are left out.
        /// </summary>
        private static List<PrnTicketInfo> MakeTickInfo(List<PrnItemSet> HeadSetList, List<PrnItemSet> BodySetList, List<PrnItemSet> EndSetList, t_sale_master_Model PrnMaster, List<t_sale_detail_Model> PrnDetailList, List<t_sale_payway_Model> PrnPayList, t_vip_info_Model VipMasterInfo, List<PrnVipInfo> PrnVipInfoList, PrnSendModel PrnSendParam, int iPrnType)
        {
            List<PrnTicketInfo> lines = new List<PrnTicketInfo>();
            List<t_sale_detail_Model> details = PrnDetailList ?? new List<t_sale_detail_Model>();
            List<t_sale_payway_Model> pays = PrnPayList ?? new List<t_sale_payway_Model>();
            Action<List<PrnItemSet>> items = set =>
            {
                foreach (PrnItemSet item in (set ?? new List<PrnItemSet>()).OrderBy(c => c.iPrnSortNo))
                {
                    if (item.sItemName == "支付方式")
                    {
                        string payText = string.Join("|", pays.Select(c => c.payname + ": " + c.payamt.ToString("0.00")))
                            + "|找零: " + pays.Sum(c => c.changeamt).ToString("0.00");
                        foreach (string s in SplitStrBySpecItem(payText, "|").Where(s => !s.StartsWith("实收")))
                        {
                            lines.Add(TicketLine(s, item));
                        }
                        continue;
                    }
                    string value = ItemValue(item, PrnMaster, details, pays, VipMasterInfo, PrnVipInfoList);
                    if (string.IsNullOrWhiteSpace(value))
                    {
                        continue;
                    }
                    string text = (item.iItemNamePrnYN == 1 ? item.sUserDefStr : "") + value;
                    int width = item.iItemWidth ?? 32;
                    foreach (string t in text.Split(new[] { "\r\n" }, StringSplitOptions.None))
                    foreach (string s in item.iAutoWordrap == 1 ? SplitStrByLen(t, width, item.iPrnAlign ?? 0) : new List<string> { t })
                    {
                        lines.Add(TicketLine(s.TrimEnd(), item));
                    }
                }
            };
            if (PrnSendParam != null && PrnSendParam.TicketRePrint)
            {
                lines.Add(new PrnTicketInfo { sPrnLineStr = "（重打小票）", iPrnFontNo = 9, iSolid = 0, iUnderLine = 0, iHeigtTimes = 0 });
            }
            items(HeadSetList);
            List<PrnItemSet> columns = (BodySetList ?? new List<PrnItemSet>()).OrderBy(c => c.iPrnSortNo).ToList();
            for (int i = 0; i < details.Count; i++)
            {
                string row = "";
                PrnItemSet rowItem = null;
                List<PrnTicketInfo> ownLines = new List<PrnTicketInfo>();
                foreach (PrnItemSet col in columns)
                {
                    string value = ColumnValue(col.sItemName, details[i], i + 1) ?? "";
                    int width = col.iItemWidth ?? 8;
                    if (col.iPrnItemRow == 1)
                    {
                        foreach (string s in col.iAutoWordrap == 1 ? SplitStrByLen(value, width, col.iPrnAlign ?? 0) : new List<string> { value })
                        {
                            ownLines.Add(TicketLine(s.TrimEnd(), col));
                        }
                        continue;
                    }
                    row += SplitStrByLen(value, width, col.iPrnAlign ?? 0)[0];
                    rowItem = rowItem ?? col;
                }
                if (rowItem != null)
                {
                    lines.Add(TicketLine(row.TrimEnd(), rowItem));
                }
                lines.AddRange(ownLines);
            }
            items(EndSetList);
            return lines;
        }
    }
}
