/*
 * Builds the list of PrnItemSet layout entries for one area of a member-operation receipt. The
 * rows are chosen by the operation type in VipOperInfo.VipOperType and by the area number
 * iTmpAreaSort. Area 1 is the heading block: shop title, receipt title, divider rows built from
 * "-", labelled rows filled from VipOperInfo and VipMasterInfo, and, for the count-card and goods
 * types, a column-header text row. Area 2 lists the detail columns, and area 3 adds one closing
 * divider. Every width comes from PrnReceipt.PrnWordWidth, parsed once into iPrinterBytes, and
 * area 1's header text uses the same column boundaries as area 2's items. The method returns null
 * when either info object is missing or when a type has no area 2 or 3 content, and an empty list
 * for area numbers or types it does not handle.
 */
using System.Collections.Generic;

using ComBusinessLayer.IBaseBusiness;
using Models.PrintModels;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 打印模板设置业务操作类
    /// </summary>
    public partial class PrnModelBusiness : IPrnModelBusiness
    {
        // 一次充(退)次卡,会员册子类似(会员清单打印可以根据这个实现络打印)
        private static List<Models.PrintModels.PrnItemSet> GetVipParamItemSetList(PrinterParam PrnReceipt, Models.DBModels.PrnVipOperInfo VipOperInfo, Models.DBModels.MemberInfoModel VipMasterInfo, int iTmpAreaSort)
        {
            // Returns null at once when either info object is missing, before the privacy step can
            // touch VipMasterInfo. PrnReceipt is not part of this test. It must be non-null,
            // because its PrnWordWidth is read a few lines below and a null reference there throws
            // NullReferenceException.
            if (VipOperInfo == null || VipMasterInfo == null)
            {
                return null;
            }

            // The fields are rewritten only when the system parameter VipPrivateProtect is exactly
            // the string "1". Any other value, including null, leaves them unchanged. This step
            // has to come before the switches, because every row below reads vipno, vipname and
            // mobile directly from VipMasterInfo. Moving it after the switches would put the
            // unprocessed values into rows already added.
            if (CommBusiness.systemParam.VipPrivateProtect == "1")
            {
                // Each of the three fields is replaced by GetFormatString's result and written
                // back into VipMasterInfo. The other member fields that rows below print, namely
                // nowmoney, nowpoint, usedate and typename, are left as they are.
                VipMasterInfo.vipname = CommBusiness.GetFormatString(VipMasterInfo.vipname);
                VipMasterInfo.vipno = CommBusiness.GetFormatString(VipMasterInfo.vipno);
                VipMasterInfo.mobile = CommBusiness.GetFormatString(VipMasterInfo.mobile);
            }
            
            // The list is created before the area checks so that every row of the chosen area is
            // appended to it in order. It comes back empty, not null, when iTmpAreaSort is not 1,
            // 2 or 3, or when the operation type matches no case in area 1. Area 2 and area 3
            // replace it with null for some types.
            List<Models.PrintModels.PrnItemSet> lstPrnItemSet = new List<Models.PrintModels.PrnItemSet>();
            
            //默认以58mm纸张计算
            int iPrinterBytes = 32;
            // Every width below derives from this parsed value, so the 32 set on the previous line
            // is not the one that reaches any row. int.Parse throws ArgumentNullException for a
            // null string, FormatException for non-numeric text and OverflowException for values
            // outside int. The template width must therefore be a plain integer such as "32" or
            // "48". With "48", for example, the name column of a three-column header becomes 48 -
            // 17 = 31.
            iPrinterBytes = int.Parse(PrnReceipt.PrnWordWidth);


            // The operation type selects the case in each area switch. In area 1 (and in the
            // area-3 divider) it is also appended to the item name, so with a type value of 5 the
            // card-number item is named "卡号5". Area 2 item names carry no type suffix.
            int iVipOperType = VipOperInfo.VipOperType;

            // One variable is reused for every row, but each row begins with its own new
            // PrnItemSet before any field is set. That keeps the objects already in the list from
            // being changed by later rows. Dropping one of those new calls would make the next row
            // overwrite the previous row's fields and add the same object twice.
            Models.PrintModels.PrnItemSet PrnItemSet = null;

            // Area 1 is the heading block. The three area checks are separate ifs, but each
            // compares iTmpAreaSort with a different constant, so at most one of them runs per
            // call.
            if (iTmpAreaSort == 1)
                switch (iVipOperType)
                {
                    // 储值充值 builds the shop title, its receipt title, a divider, eight labelled
                    // rows with sort numbers 5 to 12, and a closing divider at 13. Areas 2 and 3
                    // return null for this type, so this block is its whole layout.
                    case (int)VipOperateType.储值充值:

                        #region PrnItemSet

                        // Row 1 is the shop title. It is unlabelled (iItemNamePrnYN 0), uses font
                        // 12, and has iPrnAlign 2, the alignment value every title row in this
                        // method uses.
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 1;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "店名" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        // OEMService.TicketTitle is read by every area-1 case, so every heading
                        // block opens with the same shop title text whatever the operation type.
                        PrnItemSet.sItemValue = OEMService.TicketTitle;
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 12;
                        // Only this shop-name row sets iHeigtTimes to 2. The shop-name rows of the
                        // other cases leave it at whatever value PrnItemSet holds by default.
                        PrnItemSet.iHeigtTimes = 2;
                        // Title and labelled rows take their width from GetItemLen, given the
                        // parsed paper width and the row's font number. The third argument is
                        // false at every GetItemLen call in this method. Divider and column-header
                        // rows skip GetItemLen and use iPrinterBytes directly.
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        // iOverWidth is 2 on every item this method creates, in all three areas
                        // and for every operation type.
                        PrnItemSet.iOverWidth = 2;
                        // Every area-1 row sets iAutoWordrap to 1. Only area 2 uses 0, on each
                        // column except the one that completes the row's total width.
                        PrnItemSet.iAutoWordrap = 1;
                        PrnItemSet.iPrnAlign = 2;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region PrnItemSet

                        // Row 2 is the fixed receipt title for this operation. Like row 1 it is
                        // unlabelled, uses font 12 and has iPrnAlign 2.
                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 2;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "抬头" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        // Among rows 1 to 3, this title text is the only value that changes from
                        // one operation type to the next. The shop title and the divider are the
                        // same for all types.
                        PrnItemSet.sItemValue = "储值卡充值凭证";
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 12;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iPrnAlign = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 分割线一PrnItemSet

                        // Row 3 is a divider placed between the titles and the labelled rows. It
                        // uses font 9 like the data rows, not the title font 12.
                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 1;
                        // Sort numbers jump from 3 to 5 here and in every other area-1 case; no
                        // row in this method uses 4 in area 1.
                        PrnItemSet.iPrnSortNo = 3;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "分割线一" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        // The divider text comes from SubStringByCharRight, given an empty source
                        // string, the full width iPrinterBytes and "-" as the fill. Each divider
                        // in all three areas is built with exactly these arguments.
                        PrnItemSet.sItemValue = StringExtensions.SubStringByCharRight(string.Empty, iPrinterBytes, "-");

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        // The divider's width is the parsed paper width itself rather than a
                        // GetItemLen result, e.g. 32 for a PrnWordWidth of "32".
                        PrnItemSet.iItemWidth = iPrinterBytes;
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 卡号(5)
                        // From row 5 on, rows are labelled (iItemNamePrnYN 1). sUserDefStr holds
                        // the caption and sItemValue the data.
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 5;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "卡号" + iVipOperType;
                        // The caption "卡 号" is used only by the 储值充值 and 储值冲减 cases. Every other
                        // card-number row, including 积分兑换储值's, uses "会员卡号".
                        PrnItemSet.sUserDefStr = "卡 号";
                        // The card number is read after the privacy step. With VipPrivateProtect
                        // "1" it is the GetFormatString result, otherwise the stored value.
                        PrnItemSet.sItemValue = VipMasterInfo.vipno;
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 持卡人(6)
                        // Row 6 is the card holder. Its caption differs by case: "持卡人" here and in
                        // 储值冲减, "持 卡 人" in 积分兑换储值, and "会员姓名" elsewhere.
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 6;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "持卡人" + iVipOperType;
                        PrnItemSet.sUserDefStr = "持卡人";
                        PrnItemSet.sItemValue = VipMasterInfo.vipname;
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 充值金额(7)
                        // Row 7 is the amount added by this operation, taken from the operation
                        // record VipOperInfo rather than from the member record.
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 7;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "充值金额" + iVipOperType;
                        PrnItemSet.sUserDefStr = "充值金额";
                        // VipOperAddMoney is turned into text with its default ToString and no
                        // format string, so the digits and decimals shown follow that type's
                        // default formatting under the current culture.
                        PrnItemSet.sItemValue = VipOperInfo.VipOperAddMoney.ToString();
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 赠送金额(8)
                        // Row 8 is the bonus amount of the same operation, again from VipOperInfo
                        // and formatted with a plain ToString.
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 8;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "赠送金额" + iVipOperType;
                        PrnItemSet.sUserDefStr = "赠送金额";
                        PrnItemSet.sItemValue = VipOperInfo.VipOperSendMoney.ToString();
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 储值余额(9)
                        // The balance row reads VipMasterInfo.nowmoney, not a value computed from
                        // the amounts above. It shows whatever balance the member record holds
                        // when this method runs.
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 9;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "储值余额" + iVipOperType;
                        PrnItemSet.sUserDefStr = "储值余额";
                        PrnItemSet.sItemValue = VipMasterInfo.nowmoney.ToString();

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 付款方式(10)
                        // Row 10 is the payment method. Of the stored-value types only 储值充值 prints
                        // it; 储值冲减 and 积分兑换储值 have no payment row.
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 10;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "付款方式" + iVipOperType;
                        PrnItemSet.sUserDefStr = "付款方式";
                        // VipOperPayType is assigned without a ToString call. A null there leaves
                        // sItemValue null instead of throwing, unlike the ToString-based rows.
                        PrnItemSet.sItemValue = VipOperInfo.VipOperPayType;

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 操作日期(11)
                        // Row 11 is the operation time. Like most date rows it assigns VipOperTime
                        // directly; the 货品预发, 货品提取 and 积分兑换商品 cases call ToString on it instead.
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 11;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "操作日期" + iVipOperType;
                        PrnItemSet.sUserDefStr = "操作日期";
                        PrnItemSet.sItemValue = VipOperInfo.VipOperTime;

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 操作员(12)
                        // Row 12 is the operator. Every area-1 case has an operator row fed from
                        // VipOperInfo.VipOperUser, though its sort number varies: 12 here, 10 in
                        // 储值冲减, 11 elsewhere.
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 12;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "操作员" + iVipOperType;
                        PrnItemSet.sUserDefStr = "操作员";
                        PrnItemSet.sItemValue = VipOperInfo.VipOperUser;

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion


                        #region 分割线一PrnItemSet

                        // The closing divider takes sort number 13, one past the operator. Its
                        // sItemName is the same as the row-3 divider's, so iPrnSortNo is the only
                        // field that tells the two apart.
                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 13;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "分割线一" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        PrnItemSet.sItemValue = StringExtensions.SubStringByCharRight(string.Empty, iPrinterBytes, "-");

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = iPrinterBytes;
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        // This break ends the 储值充值 rows. The area-2 and area-3 checks that follow
                        // do nothing in this call, because iTmpAreaSort is 1.
                        break;
                    // 储值冲减 keeps the stored-value frame but prints points. The deducted points
                    // come from VipOperInfo.VipOperDecFen and the current points from
                    // VipMasterInfo.nowpoint, followed by date and operator. It ends with a
                    // divider at sort number 11. Areas 2 and 3 return null for it.
                    case (int)VipOperateType.储值冲减:

                        #region PrnItemSet

                        // Rows 1 to 3 repeat the heading of the 储值充值 case, except that this
                        // shop-name row sets no iHeigtTimes.
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 1;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "店名" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        PrnItemSet.sItemValue = OEMService.TicketTitle;
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 12;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value, false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        PrnItemSet.iPrnAlign = 2;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 2;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "抬头" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        // This fixed title distinguishes the 储值冲减 receipt; it is the only row-2
                        // text that mentions points deduction.
                        PrnItemSet.sItemValue = "会员冲减积分凭证";
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 12;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value, false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iPrnAlign = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 分割线一PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 3;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "分割线一" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        PrnItemSet.sItemValue = StringExtensions.SubStringByCharRight(string.Empty, iPrinterBytes, "-");

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = iPrinterBytes;
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 卡号(5)
                        // The card-number row here has the same sort number, caption and value as
                        // in 储值充值. Only the type suffix in sItemName differs.
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 5;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "卡号" + iVipOperType;
                        PrnItemSet.sUserDefStr = "卡 号";
                        PrnItemSet.sItemValue = VipMasterInfo.vipno;
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 持卡人(6)
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 6;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "持卡人" + iVipOperType;
                        PrnItemSet.sUserDefStr = "持卡人";
                        PrnItemSet.sItemValue = VipMasterInfo.vipname;
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 冲减积分(7)
                        // Row 7 prints the points deducted by this operation. VipOperDecFen is
                        // also the source of the "使用积分" row in 积分兑换储值.
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 7;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "冲减积分" + iVipOperType;
                        PrnItemSet.sUserDefStr = "冲减积分";
                        // ToString without a format, so the text follows the default formatting of
                        // VipOperDecFen's type.
                        PrnItemSet.sItemValue = VipOperInfo.VipOperDecFen.ToString();
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 当前积分(8)
                        // Current points are read from the member record, so the value reflects
                        // VipMasterInfo as loaded before this call, not a subtraction done here.
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 8;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "当前积分" + iVipOperType;
                        PrnItemSet.sUserDefStr = "当前积分";
                        PrnItemSet.sItemValue = VipMasterInfo.nowpoint.ToString();
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 操作日期(9)
                        // The date sits at sort number 9 here because this case has no amount,
                        // bonus or payment rows. The numbers run 5 to 10 with no gaps.
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 9;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "操作日期" + iVipOperType;
                        PrnItemSet.sUserDefStr = "操作日期";
                        PrnItemSet.sItemValue = VipOperInfo.VipOperTime;

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 操作员(10)
                        // The operator row is sort number 10 here, one earlier than in most cases,
                        // since this layout has fewer rows.
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 10;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "操作员" + iVipOperType;
                        PrnItemSet.sUserDefStr = "操作员";
                        PrnItemSet.sItemValue = VipOperInfo.VipOperUser;
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion


                        #region 分割线一PrnItemSet

                        // The closing divider is number 11, directly after the operator, and uses
                        // the same full-width "-" construction as row 3.
                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 11;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "分割线一" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        PrnItemSet.sItemValue = StringExtensions.SubStringByCharRight(string.Empty, iPrinterBytes, "-");

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = iPrinterBytes;
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion
                        break;
                    // 次卡发行 ends area 1 with a column-header text row instead of a divider. Its
                    // detail columns come from area 2 of this method, which shares one case with
                    // 次卡退卡. The three widths in the header text must stay equal to the area-2
                    // widths for these types.
                    case (int)VipOperateType.次卡发行:

                        #region PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 1;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "店名" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        PrnItemSet.sItemValue = OEMService.TicketTitle;
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 12;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iPrnAlign = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 2;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "抬头" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        // Fixed title for issuing a count card; the rest of rows 1 to 3 is the
                        // shared heading.
                        PrnItemSet.sItemValue = "会员次卡发行凭证";
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 12;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value, false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iPrnAlign = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 分割线一PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 3;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "分割线一" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        // Same divider construction as every other area: an empty source,
                        // iPrinterBytes and "-".
                        PrnItemSet.sItemValue = StringExtensions.SubStringByCharRight(string.Empty, iPrinterBytes, "-");

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = iPrinterBytes;
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 卡号(5)
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 5;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "卡号" + iVipOperType;
                        // Caption "会员卡号" replaces the "卡 号" of the stored-value cases; the value
                        // is still vipno after the privacy step.
                        PrnItemSet.sUserDefStr = "会员卡号";
                        PrnItemSet.sItemValue = VipMasterInfo.vipno;
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 会员姓名(6)
                        // Row 6 prints vipname under the caption "会员姓名", which all count-card,
                        // membership and goods cases use.
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 6;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "会员姓名" + iVipOperType;
                        PrnItemSet.sUserDefStr = "会员姓名";
                        PrnItemSet.sItemValue = VipMasterInfo.vipname;
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 联系电话(7)
                        // Phone rows appear only in the count-card and membership cases, not in
                        // the goods or points cases. mobile is read after the privacy step, and
                        // the ToString call throws NullReferenceException if mobile is null.
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 7;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "联系电话" + iVipOperType;
                        PrnItemSet.sUserDefStr = "联系电话";
                        PrnItemSet.sItemValue = VipMasterInfo.mobile.ToString();
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 发卡时间(8)
                        // Row 8 is the issue time, taken from the operation record's VipOperTime
                        // rather than from the member's usedate, which the 次卡退卡 case uses at this
                        // position.
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 8;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "发卡时间" + iVipOperType;
                        PrnItemSet.sUserDefStr = "发卡时间";
                        PrnItemSet.sItemValue = VipOperInfo.VipOperTime;

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion



                        #region 付款方式(9)
                        // Row 9 is the payment method, again copied without ToString.
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 9;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "付款方式" + iVipOperType;
                        PrnItemSet.sUserDefStr = "付款方式";
                        PrnItemSet.sItemValue = VipOperInfo.VipOperPayType;

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 收款金额(10)
                        // Row 10 is the amount received, from VipOperPayMoney. The stored-value
                        // cases print VipOperAddMoney instead and have no received-amount row.
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 10;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "收款金额" + iVipOperType;
                        PrnItemSet.sUserDefStr = "收款金额";
                        PrnItemSet.sItemValue = VipOperInfo.VipOperPayMoney.ToString();
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 操作员(11)
                        // Operator at sort number 11; number 12 goes to the column header below.
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 11;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "操作员" + iVipOperType;
                        PrnItemSet.sUserDefStr = "操作员";
                        PrnItemSet.sItemValue = VipOperInfo.VipOperUser;

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region PrnItemSet
                        // Row 12 is the column header written as one string: the first caption
                        // padded to iPrinterBytes - 17, then two captions in widths 8 and 9. With
                        // a width of 32 that is 15 + 8 + 9 = 32. Area 2 gives the columns for this
                        // type the same widths: 32 - 17, 8 and 9.
                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.iPrnSortNo = 12;
                        PrnItemSet.sItemName = "列表头" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        // The first caption goes through SubStringByCharRight and the two count
                        // captions through SubStringByCharLeft, each with a space as fill. Every
                        // three-column header here follows this split. A paper width under 17
                        // makes the first width negative.
                        PrnItemSet.sItemValue = StringExtensions.SubStringByCharRight("项目名称", iPrinterBytes - 17, " ") +
                                                     StringExtensions.SubStringByCharLeft("消费次数", 8, " ") +
                                                     StringExtensions.SubStringByCharLeft("剩余次数", 9, " ");
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        // The header's own width is the full iPrinterBytes, which equals the sum
                        // of its three parts.
                        PrnItemSet.iItemWidth = iPrinterBytes;
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        // No divider is added after the header. The next divider this type gets is
                        // the one built in area 3.
                        break;
                    // 次卡退卡 matches 次卡发行 row for row, except for the row-2 title and row 8, which
                    // prints the member's usedate instead of the operation time. Both types share
                    // one area-2 case and the same header text.
                    case (int)VipOperateType.次卡退卡:

                        #region PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 1;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "店名" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        PrnItemSet.sItemValue = OEMService.TicketTitle;
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 12;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iPrnAlign = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 2;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "抬头" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        // Fixed title for returning a count card.
                        PrnItemSet.sItemValue = "会员次卡退卡凭证";
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 12;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iPrnAlign = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 分割线一PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 3;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "分割线一" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        PrnItemSet.sItemValue = StringExtensions.SubStringByCharRight(string.Empty, iPrinterBytes, "-");

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = iPrinterBytes;
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 卡号(5)
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 5;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "卡号" + iVipOperType;
                        PrnItemSet.sUserDefStr = "会员卡号";
                        PrnItemSet.sItemValue = VipMasterInfo.vipno;
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 会员姓名(6)
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 6;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "会员姓名" + iVipOperType;
                        PrnItemSet.sUserDefStr = "会员姓名";
                        PrnItemSet.sItemValue = VipMasterInfo.vipname;
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 联系电话(7)
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 7;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "联系电话" + iVipOperType;
                        PrnItemSet.sUserDefStr = "联系电话";
                        PrnItemSet.sItemValue = VipMasterInfo.mobile.ToString();
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 发行日期(8)
                        // Row 8 is captioned as an issue date and reads VipMasterInfo.usedate, so
                        // it shows the member record's date rather than this operation's time.
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 8;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "发行日期" + iVipOperType;
                        PrnItemSet.sUserDefStr = "发行日期";
                        // usedate is formatted with its default ToString, so the printed pattern
                        // follows the current culture and may include a time part.
                        PrnItemSet.sItemValue = VipMasterInfo.usedate.ToString();

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 付款方式(9)
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 9;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "付款方式" + iVipOperType;
                        PrnItemSet.sUserDefStr = "付款方式";
                        PrnItemSet.sItemValue = VipOperInfo.VipOperPayType;

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 收款金额(10)
                        // The received amount comes from VipOperPayMoney for this return
                        // operation, in the same position as in the issue case.
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 10;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "收款金额" + iVipOperType;
                        PrnItemSet.sUserDefStr = "收款金额";
                        PrnItemSet.sItemValue = VipOperInfo.VipOperPayMoney.ToString();
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 操作员(11)
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 11;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "操作员" + iVipOperType;
                        PrnItemSet.sUserDefStr = "操作员";
                        PrnItemSet.sItemValue = VipOperInfo.VipOperUser;

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region PrnItemSet
                        // Same header as 次卡发行, because both types use the same area-2 columns of
                        // widths iPrinterBytes - 17, 8 and 9.
                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 1;

                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.iPrnSortNo = 12;
                        PrnItemSet.sItemName = "列表头" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        PrnItemSet.sItemValue = StringExtensions.SubStringByCharRight("项目名称", iPrinterBytes - 17, " ") +
                                                     StringExtensions.SubStringByCharLeft("消费次数", 8, " ") +
                                                     StringExtensions.SubStringByCharLeft("剩余次数", 9, " ");
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = iPrinterBytes;
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        break;
                    // 会员发行 has no area-2 or area-3 rows (both return null for it), so its area-1
                    // layout closes with its own divider at sort number 12 after card, name,
                    // phone, date, payment, amount and operator.
                    case (int)VipOperateType.会员发行:

                        #region PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 1;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "店名" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        PrnItemSet.sItemValue = OEMService.TicketTitle;
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 12;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iPrnAlign = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 2;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "抬头" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        // Fixed title for issuing a membership card.
                        PrnItemSet.sItemValue = "会员发行凭证";
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 12;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iPrnAlign = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 分割线一PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 3;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "分割线一" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        PrnItemSet.sItemValue = StringExtensions.SubStringByCharRight(string.Empty, iPrinterBytes, "-");

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = iPrinterBytes;
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 卡号(5)
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 5;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "卡号" + iVipOperType;
                        PrnItemSet.sUserDefStr = "会员卡号";
                        // Same card-number row as the count-card cases, with caption "会员卡号".
                        PrnItemSet.sItemValue = VipMasterInfo.vipno;
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 会员姓名(6)
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 6;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "会员姓名" + iVipOperType;
                        PrnItemSet.sUserDefStr = "会员姓名";
                        PrnItemSet.sItemValue = VipMasterInfo.vipname;
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 联系电话(7)
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 7;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "联系电话" + iVipOperType;
                        PrnItemSet.sUserDefStr = "联系电话";
                        // The phone row converts mobile with ToString, so a null mobile throws
                        // here as in the other phone rows.
                        PrnItemSet.sItemValue = VipMasterInfo.mobile.ToString();
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 发行日期(8)
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 8;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "发行日期" + iVipOperType;
                        PrnItemSet.sUserDefStr = "发行日期";
                        PrnItemSet.sItemValue = VipMasterInfo.usedate.ToString();
                        PrnItemSet.sItemValue = VipOperInfo.VipOperTime;

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 付款方式(9)
                        // Payment method at sort number 9, copied without ToString.
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 9;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "付款方式" + iVipOperType;
                        PrnItemSet.sUserDefStr = "付款方式";
                        PrnItemSet.sItemValue = VipOperInfo.VipOperPayType;

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 收款金额(10)
                        // Amount received from VipOperPayMoney at sort number 10.
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 10;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "收款金额" + iVipOperType;
                        PrnItemSet.sUserDefStr = "收款金额";
                        PrnItemSet.sItemValue = VipOperInfo.VipOperPayMoney.ToString();
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 操作员(11)
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 11;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "操作员" + iVipOperType;
                        PrnItemSet.sUserDefStr = "操作员";
                        PrnItemSet.sItemValue = VipOperInfo.VipOperUser;

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 分割线二PrnItemSet

                        // The closing divider at 12 follows the operator at 11, ending area 1.
                        // This type gets no area-3 divider.
                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 12;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "分割线一" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        PrnItemSet.sItemValue = StringExtensions.SubStringByCharRight(string.Empty, iPrinterBytes, "-");

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = iPrinterBytes;
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        break;
                    // 会员退卡 repeats the 会员发行 layout with its own title and with row 8 taken from
                    // VipMasterInfo.usedate. Areas 2 and 3 return null for it, so it also closes
                    // with its own divider at 12.
                    case (int)VipOperateType.会员退卡:

                        #region PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 1;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "店名" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        PrnItemSet.sItemValue = OEMService.TicketTitle;
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 12;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iPrnAlign = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 2;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "抬头" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        // Fixed title for returning a membership card.
                        PrnItemSet.sItemValue = "会员退卡凭证";
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 12;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iPrnAlign = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 分割线一PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 3;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "分割线一" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        PrnItemSet.sItemValue = StringExtensions.SubStringByCharRight(string.Empty, iPrinterBytes, "-");

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = iPrinterBytes;
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 卡号(5)
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 5;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "卡号" + iVipOperType;
                        PrnItemSet.sUserDefStr = "会员卡号";
                        PrnItemSet.sItemValue = VipMasterInfo.vipno;
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 会员姓名(6)
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 6;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "会员姓名" + iVipOperType;
                        PrnItemSet.sUserDefStr = "会员姓名";
                        PrnItemSet.sItemValue = VipMasterInfo.vipname;
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 联系电话(7)
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 7;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "联系电话" + iVipOperType;
                        PrnItemSet.sUserDefStr = "联系电话";
                        PrnItemSet.sItemValue = VipMasterInfo.mobile.ToString();
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 发行日期(8)
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 8;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "发行日期" + iVipOperType;
                        PrnItemSet.sUserDefStr = "发行日期";
                        // Row 8 reads the member record's usedate with default ToString, like the
                        // count-card return case.
                        PrnItemSet.sItemValue = VipMasterInfo.usedate.ToString();

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 付款方式(9)
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 9;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "付款方式" + iVipOperType;
                        PrnItemSet.sUserDefStr = "付款方式";
                        PrnItemSet.sItemValue = VipOperInfo.VipOperPayType;

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 收款金额(10)
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 10;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "收款金额" + iVipOperType;
                        PrnItemSet.sUserDefStr = "收款金额";
                        // The amount row for this return still reads VipOperPayMoney; this method
                        // does no sign change or calculation.
                        PrnItemSet.sItemValue = VipOperInfo.VipOperPayMoney.ToString();
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 操作员(11)
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 11;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "操作员" + iVipOperType;
                        PrnItemSet.sUserDefStr = "操作员";
                        PrnItemSet.sItemValue = VipOperInfo.VipOperUser;

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 分割线二PrnItemSet

                        // The closing divider at sort number 12 is the last row this type gets in
                        // any area.
                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 12;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "分割线一" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        PrnItemSet.sItemValue = StringExtensions.SubStringByCharRight(string.Empty, iPrinterBytes, "-");

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = iPrinterBytes;
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        break;
                    // 次卡消费 adds a membership-class row from VipMasterInfo.typename and prints the
                    // operation time at row 8. It has no payment rows. It ends with a divider at
                    // 12 and a column header at 13.
                    case (int)VipOperateType.次卡消费:

                        #region PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 1;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "店名" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        PrnItemSet.sItemValue = OEMService.TicketTitle;
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 12;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iPrnAlign = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 2;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "抬头" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        // Fixed title for count-card consumption.
                        PrnItemSet.sItemValue = "会员次卡消费凭证";
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 12;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iPrnAlign = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 分割线一PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 3;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "分割线一" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        PrnItemSet.sItemValue = StringExtensions.SubStringByCharRight(string.Empty, iPrinterBytes, "-");

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = iPrinterBytes;
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 卡号(5)
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 5;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "卡号" + iVipOperType;
                        PrnItemSet.sUserDefStr = "会员卡号";
                        PrnItemSet.sItemValue = VipMasterInfo.vipno;
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 会员姓名(6)
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 6;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "会员姓名" + iVipOperType;
                        PrnItemSet.sUserDefStr = "会员姓名";
                        PrnItemSet.sItemValue = VipMasterInfo.vipname;
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 会员分类(6)
                        // This row prints the member's class from typename under the caption
                        // "会员分类". No other case in this method prints typename.
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 6;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "会员分类" + iVipOperType;
                        PrnItemSet.sUserDefStr = "会员分类";
                        // typename is not touched by the privacy step; only vipno, vipname and
                        // mobile are.
                        PrnItemSet.sItemValue = VipMasterInfo.typename;
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 联系电话(7)
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 7;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "联系电话" + iVipOperType;
                        PrnItemSet.sUserDefStr = "联系电话";
                        PrnItemSet.sItemValue = VipMasterInfo.mobile.ToString();
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 消费时间(8)
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 8;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "消费时间" + iVipOperType;
                        PrnItemSet.sUserDefStr = "消费时间";
                        // Row 8 is the consumption time from VipOperInfo.VipOperTime, assigned as
                        // is.
                        PrnItemSet.sItemValue = VipOperInfo.VipOperTime;

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 操作员(11)
                        // The operator keeps sort number 11 even though 9 and 10 are unused in
                        // this case. The numbers need not be contiguous.
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 11;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "操作员" + iVipOperType;
                        PrnItemSet.sUserDefStr = "操作员";
                        PrnItemSet.sItemValue = VipOperInfo.VipOperUser;

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 分割线二PrnItemSet

                        // Here the divider comes before the column header, unlike 次卡发行 and 次卡退卡,
                        // whose header ends area 1 with no divider.
                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 12;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "分割线一" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        PrnItemSet.sItemValue = StringExtensions.SubStringByCharRight(string.Empty, iPrinterBytes, "-");

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = iPrinterBytes;
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region PrnItemSet
                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 13;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "列表头" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        // Header captions for consumption. The widths are iPrinterBytes - 17, 8
                        // and 9, the same as the three area-2 columns for 次卡消费. With 32 that gives
                        // 15 + 8 + 9.
                        PrnItemSet.sItemValue = StringExtensions.SubStringByCharRight("项目名称", iPrinterBytes - 17, " ") +
                                                     StringExtensions.SubStringByCharLeft("本次消费", 8, " ") +
                                                     StringExtensions.SubStringByCharLeft("剩余次数", 9, " ");
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = iPrinterBytes;
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        break;
                    // 次卡退货 prints card, name, phone, the member's usedate and the operator, then a
                    // divider at 12 and a column header at 13. Its area-2 columns mirror 次卡消费's
                    // first three.
                    case (int)VipOperateType.次卡退货:

                        #region PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 1;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "店名" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        PrnItemSet.sItemValue = OEMService.TicketTitle;
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 12;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iPrnAlign = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 2;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "抬头" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        // Fixed title for a count-card return of goods.
                        PrnItemSet.sItemValue = "会员次卡退货凭证";
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 12;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iPrnAlign = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 分割线一PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 3;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "分割线一" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        PrnItemSet.sItemValue = StringExtensions.SubStringByCharRight(string.Empty, iPrinterBytes, "-");

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = iPrinterBytes;
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 卡号(5)
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 5;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "卡号" + iVipOperType;
                        PrnItemSet.sUserDefStr = "会员卡号";
                        PrnItemSet.sItemValue = VipMasterInfo.vipno;
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 会员姓名(6)
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 6;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "会员姓名" + iVipOperType;
                        PrnItemSet.sUserDefStr = "会员姓名";
                        PrnItemSet.sItemValue = VipMasterInfo.vipname;
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 联系电话(7)
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 7;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "联系电话" + iVipOperType;
                        PrnItemSet.sUserDefStr = "联系电话";
                        PrnItemSet.sItemValue = VipMasterInfo.mobile.ToString();
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 发行日期(8)
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 8;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "发行日期" + iVipOperType;
                        PrnItemSet.sUserDefStr = "发行日期";
                        // Row 8 uses the member record's usedate with default ToString, not the
                        // operation time.
                        PrnItemSet.sItemValue = VipMasterInfo.usedate.ToString();

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 操作员(11)
                        // There are no payment rows between date and operator, so sort numbers 9
                        // and 10 are unused.
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 11;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "操作员" + iVipOperType;
                        PrnItemSet.sUserDefStr = "操作员";
                        PrnItemSet.sItemValue = VipOperInfo.VipOperUser;

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 分割线二PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 12;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "分割线一" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        PrnItemSet.sItemValue = StringExtensions.SubStringByCharRight(string.Empty, iPrinterBytes, "-");

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = iPrinterBytes;
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region PrnItemSet
                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 13;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "列表头" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        // The middle caption differs from the consumption header, but the widths
                        // are the same iPrinterBytes - 17, 8 and 9 as this type's area-2 columns.
                        PrnItemSet.sItemValue = StringExtensions.SubStringByCharRight("项目名称", iPrinterBytes - 17, " ") +
                                                     StringExtensions.SubStringByCharLeft("本次退货", 8, " ") +
                                                     StringExtensions.SubStringByCharLeft("剩余次数", 9, " ");
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = iPrinterBytes;
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        break;
                    // 货品预发 prints card, name, date and operator at sort numbers 5, 6, 8 and 11,
                    // then a divider and a column header. It has no phone or payment rows.
                    case (int)VipOperateType.货品预发:

                        #region PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 1;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "店名" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        PrnItemSet.sItemValue = OEMService.TicketTitle;
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 12;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iPrnAlign = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 2;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "抬头" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        // Fixed title for depositing goods.
                        PrnItemSet.sItemValue = "会员存货凭证";
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 12;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iPrnAlign = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 分割线一PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 3;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "分割线一" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        PrnItemSet.sItemValue = StringExtensions.SubStringByCharRight(string.Empty, iPrinterBytes, "-");

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = iPrinterBytes;
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 卡号(5)
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 5;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "卡号" + iVipOperType;
                        PrnItemSet.sUserDefStr = "会员卡号";
                        PrnItemSet.sItemValue = VipMasterInfo.vipno;
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 会员姓名(6)
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 6;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "会员姓名" + iVipOperType;
                        PrnItemSet.sUserDefStr = "会员姓名";
                        PrnItemSet.sItemValue = VipMasterInfo.vipname;
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 操作日期(8)
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 8;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "操作日期" + iVipOperType;
                        PrnItemSet.sUserDefStr = "操作日期";
                        // Here VipOperTime goes through ToString, which the count-card and
                        // stored-value cases skip. For a string value the text is the same either
                        // way, but a null value throws at this call.
                        PrnItemSet.sItemValue = VipOperInfo.VipOperTime.ToString();

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion


                        #region 操作员(11)
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 11;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "操作员" + iVipOperType;
                        PrnItemSet.sUserDefStr = "操作员";
                        PrnItemSet.sItemValue = VipOperInfo.VipOperUser;

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 分割线二PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 12;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "分割线一" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        PrnItemSet.sItemValue = StringExtensions.SubStringByCharRight(string.Empty, iPrinterBytes, "-");

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = iPrinterBytes;
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region PrnItemSet
                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.iPrnSortNo = 13;
                        PrnItemSet.sItemName = "列表头" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        // "品名/条码" heads the iPrinterBytes - 17 column. In area 2 the 品名 item has
                        // the full width iPrinterBytes, and the 条码 item takes this iPrinterBytes -
                        // 17 column beside the two count columns of 8 and 9.
                        PrnItemSet.sItemValue = StringExtensions.SubStringByCharRight("品名/条码", iPrinterBytes - 17, " ") +
                                                     StringExtensions.SubStringByCharLeft("本次存货", 8, " ") +
                                                     StringExtensions.SubStringByCharLeft("剩余数量", 9, " ");
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = iPrinterBytes;
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        break;
                    // 货品提取 mirrors 货品预发: same rows and sort numbers, its own title, and a header
                    // whose middle caption names the quantity taken.
                    case (int)VipOperateType.货品提取:

                        #region PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 1;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "店名" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        PrnItemSet.sItemValue = OEMService.TicketTitle;
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 12;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iPrnAlign = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 2;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "抬头" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        // Fixed title for taking out goods.
                        PrnItemSet.sItemValue = "会员取货凭证";
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 12;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iPrnAlign = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 分割线一PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 3;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "分割线一" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        PrnItemSet.sItemValue = StringExtensions.SubStringByCharRight(string.Empty, iPrinterBytes, "-");

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = iPrinterBytes;
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 卡号(5)
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 5;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "卡号" + iVipOperType;
                        PrnItemSet.sUserDefStr = "会员卡号";
                        PrnItemSet.sItemValue = VipMasterInfo.vipno;
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 会员姓名(6)
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 6;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "会员姓名" + iVipOperType;
                        PrnItemSet.sUserDefStr = "会员姓名";
                        PrnItemSet.sItemValue = VipMasterInfo.vipname;
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 操作日期(8)
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 8;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "操作日期" + iVipOperType;
                        PrnItemSet.sUserDefStr = "操作日期";
                        // Operation time converted with ToString, as in 货品预发.
                        PrnItemSet.sItemValue = VipOperInfo.VipOperTime.ToString();

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion


                        #region 操作员(11)
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 11;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "操作员" + iVipOperType;
                        PrnItemSet.sUserDefStr = "操作员";
                        PrnItemSet.sItemValue = VipOperInfo.VipOperUser;

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 分割线二PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 12;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "分割线一" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        PrnItemSet.sItemValue = StringExtensions.SubStringByCharRight(string.Empty, iPrinterBytes, "-");

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = iPrinterBytes;
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region PrnItemSet
                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.iPrnSortNo = 13;
                        PrnItemSet.sItemName = "列表头" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        // Same widths as the deposit header (iPrinterBytes - 17, 8, 9), matching
                        // this type's area-2 columns 条码, 本次取货 and 剩余数量.
                        PrnItemSet.sItemValue = StringExtensions.SubStringByCharRight("品名/条码", iPrinterBytes - 17, " ") +
                                                     StringExtensions.SubStringByCharLeft("本次取货", 8, " ") +
                                                     StringExtensions.SubStringByCharLeft("剩余数量", 9, " ");
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = iPrinterBytes;
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        break;
                    // 积分兑换储值 prints the points used (VipOperDecFen), the stored value gained
                    // (VipOperChangeYe) and the resulting balance (nowmoney), then the date and
                    // operator. It closes with a divider at 13. Areas 2 and 3 return null for it.
                    case (int)VipOperateType.积分兑换储值:

                        #region PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 1;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "店名" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        PrnItemSet.sItemValue = OEMService.TicketTitle;
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 12;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iPrnAlign = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 2;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "抬头" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        // Fixed title for converting points into stored value.
                        PrnItemSet.sItemValue = "会员积分兑换储值凭证";
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 12;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iPrnAlign = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 分割线一PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 3;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "分割线一" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        PrnItemSet.sItemValue = StringExtensions.SubStringByCharRight(string.Empty, iPrinterBytes, "-");

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = iPrinterBytes;
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 卡号(5)
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 5;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "卡号" + iVipOperType;
                        PrnItemSet.sUserDefStr = "会员卡号";
                        PrnItemSet.sItemValue = VipMasterInfo.vipno;
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 持卡人(6)
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 6;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "持卡人" + iVipOperType;
                        // Caption "持 卡 人" with spaces; the value is still vipname after the
                        // privacy step.
                        PrnItemSet.sUserDefStr = "持 卡 人";
                        PrnItemSet.sItemValue = VipMasterInfo.vipname;
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 使用积分(7)
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 7;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = " 使用积分" + iVipOperType;
                        PrnItemSet.sUserDefStr = "使用积分";
                        // Points used are read from VipOperDecFen, the same operation field that
                        // 储值冲减 prints as deducted points.
                        PrnItemSet.sItemValue = VipOperInfo.VipOperDecFen.ToString();
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 兑换储值(8)
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 8;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "兑换储值" + iVipOperType;
                        PrnItemSet.sUserDefStr = "兑换储值";
                        // The stored value gained comes from VipOperChangeYe. No other case prints
                        // that field.
                        PrnItemSet.sItemValue = VipOperInfo.VipOperChangeYe.ToString();
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 储值余额(9)
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 9;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "储值余额" + iVipOperType;
                        PrnItemSet.sUserDefStr = "储值余额";
                        // The balance is read from the member record's nowmoney, as in 储值充值, not
                        // derived from the converted amount.
                        PrnItemSet.sItemValue = VipMasterInfo.nowmoney.ToString();

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 充值日期(10)
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 10;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "充值日期" + iVipOperType;
                        PrnItemSet.sUserDefStr = "充值日期";
                        // Row 10 prints the operation time under a top-up date caption, assigned
                        // without ToString.
                        PrnItemSet.sItemValue = VipOperInfo.VipOperTime;

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 操作员(11)
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 11;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "操作员" + iVipOperType;
                        PrnItemSet.sUserDefStr = "操作员";
                        PrnItemSet.sItemValue = VipOperInfo.VipOperUser;

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion


                        #region 分割线二PrnItemSet

                        // The closing divider is number 13, so sort number 12 is unused in this
                        // case.
                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 13;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "分割线一" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        PrnItemSet.sItemValue = StringExtensions.SubStringByCharRight(string.Empty, iPrinterBytes, "-");

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = iPrinterBytes;
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        break;
                    // 积分兑换商品 shows card, name, remaining points from nowpoint, date and operator.
                    // It then adds a divider and the only two-column header in this method.
                    case (int)VipOperateType.积分兑换商品:

                        #region PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 1;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "店名" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        PrnItemSet.sItemValue = OEMService.TicketTitle;
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 12;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iPrnAlign = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 2;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "抬头" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        // Fixed title for exchanging points for goods.
                        PrnItemSet.sItemValue = "会员积分兑换商品凭证";
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 12;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iPrnAlign = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 分割线一PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 3;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "分割线一" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        PrnItemSet.sItemValue = StringExtensions.SubStringByCharRight(string.Empty, iPrinterBytes, "-");

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = iPrinterBytes;
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 卡号(5)
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 5;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "卡号" + iVipOperType;
                        PrnItemSet.sUserDefStr = "会员卡号";
                        PrnItemSet.sItemValue = VipMasterInfo.vipno;
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 会员姓名(6)
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 6;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "会员姓名" + iVipOperType;
                        PrnItemSet.sUserDefStr = "会员姓名";
                        PrnItemSet.sItemValue = VipMasterInfo.vipname;
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 剩余积分(7)
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 7;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "剩余积分" + iVipOperType;
                        PrnItemSet.sUserDefStr = "剩余积分";
                        // Remaining points come from VipMasterInfo.nowpoint, the same member field
                        // 储值冲减 prints as current points.
                        PrnItemSet.sItemValue = VipMasterInfo.nowpoint.ToString();
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 操作日期(8)
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 8;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "操作日期" + iVipOperType;
                        PrnItemSet.sUserDefStr = "操作日期";
                        // Operation time converted with ToString, as in the two goods cases.
                        PrnItemSet.sItemValue = VipOperInfo.VipOperTime.ToString();

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 操作员(11)
                        PrnItemSet = new Models.PrintModels.PrnItemSet();
                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 11;
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "操作员" + iVipOperType;
                        PrnItemSet.sUserDefStr = "操作员";
                        PrnItemSet.sItemValue = VipOperInfo.VipOperUser;

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = GetItemLen(iPrinterBytes, PrnItemSet.iPrnFontNo.Value,false);
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region 分割线二PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 12;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "分割线一" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        PrnItemSet.sItemValue = StringExtensions.SubStringByCharRight(string.Empty, iPrinterBytes, "-");

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = iPrinterBytes;
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        #region PrnItemSet
                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 1;
                        PrnItemSet.iPrnSortNo = 13;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "列表头" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        // The header has two columns: the caption column is iPrinterBytes - 8 wide
                        // and the points column 8, e.g. 24 + 8 = 32. In area 2 the first column
                        // splits into 品名 (iPrinterBytes - 21) and 条码 (13), which again total
                        // iPrinterBytes - 8: 11 + 13 = 24 at width 32.
                        PrnItemSet.sItemValue = StringExtensions.SubStringByCharRight("兑换商品", iPrinterBytes - 8, " ") +
                                                     StringExtensions.SubStringByCharLeft("消耗积分", 8, " ");

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = iPrinterBytes;
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        break;
                }

            // Area 2 lists the detail columns. Each item gets iAreaSort 2, sort numbers from 1, an
            // item name without the type suffix, and an empty sItemValue; this method gives no
            // detail values. Each type returns either a column set or null.
            if (iTmpAreaSort == 2)
                switch (iVipOperType)
                {
                    case (int)VipOperateType.储值充值:
                        // Null here, not an empty list: 储值充值 has no detail area, and the caller
                        // gets the same null as for a missing info object.
                        lstPrnItemSet = null;
                        break;
                    case (int)VipOperateType.储值冲减:
                        // 储值冲减 likewise has no detail columns and returns null for area 2.
                        lstPrnItemSet = null;
                        break;
                    // 次卡发行 and 次卡退卡 share one column set: a name column of iPrinterBytes - 17 and
                    // two count columns of 8 and 9. These match the header text in row 12 of their
                    // area-1 layouts.
                    case (int)VipOperateType.次卡发行:
                    case (int)VipOperateType.次卡退卡:

                        #region 明细项目名列表头PrnItemSet

                        // The name column sets no alignment and keeps iItemValueType 0, unlike the
                        // two count columns that follow.
                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 2;
                        PrnItemSet.iPrnSortNo = 1;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "项目名称";
                        PrnItemSet.sUserDefStr = "项目名称";
                        PrnItemSet.sItemValue = "";
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        // With a width of 32 this column is 15; any change to the constant 17 must
                        // also change the matching header text in area 1 and the 8 and 9 widths
                        // below.
                        PrnItemSet.iItemWidth = iPrinterBytes - 17;
                        PrnItemSet.iOverWidth = 2;
                        // iAutoWordrap is 0 on the first two columns and 1 on the last. The 1
                        // falls on the item that completes the width sum, here the 9-wide column.
                        PrnItemSet.iAutoWordrap = 0;
                        lstPrnItemSet.Add(PrnItemSet);

                        #endregion

                        #region  明细次卡消费/退卡列表头消费次数PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 2;
                        PrnItemSet.iPrnSortNo = 2;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "消费次数";
                        PrnItemSet.sUserDefStr = "消费次数";
                        PrnItemSet.sItemValue = "";
                        // Both count columns set iItemValueType 1 and iPrnAlign 1, the pair used
                        // by every numeric-looking area-2 column in this method.
                        PrnItemSet.iItemValueType = 1;
                        PrnItemSet.iPrnFontNo = 9;
                        // Width 8 equals the width given to this caption by SubStringByCharLeft in
                        // the area-1 header.
                        PrnItemSet.iItemWidth = 8;
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 0;
                        PrnItemSet.iPrnAlign = 1;
                        lstPrnItemSet.Add(PrnItemSet);

                        #endregion

                        #region 明细次卡消费/退卡列表头剩余次数PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 2;
                        PrnItemSet.iPrnSortNo = 3;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "剩余次数";
                        PrnItemSet.sUserDefStr = "剩余次数";
                        PrnItemSet.sItemValue = "";
                        PrnItemSet.iItemValueType = 1;
                        PrnItemSet.iPrnFontNo = 9;
                        // Width 9 is the last part of the 15 + 8 + 9 split at width 32, and this
                        // column carries iAutoWordrap 1.
                        PrnItemSet.iItemWidth = 9;
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        PrnItemSet.iPrnAlign = 1;
                        lstPrnItemSet.Add(PrnItemSet);

                        #endregion
                        break;
                    // 会员发行 has no detail area; its area-1 layout already ends with its own
                    // divider.
                    case (int)VipOperateType.会员发行:
                        lstPrnItemSet = null;
                        break;
                    // 会员退卡 also returns null for area 2, as in area 3.
                    case (int)VipOperateType.会员退卡:
                        lstPrnItemSet = null;
                        break;
                    // 积分兑换储值 returns null here; its area-1 layout closes with a divider at sort
                    // number 13.
                    case (int)VipOperateType.积分兑换储值:
                        lstPrnItemSet = null;
                        break;
                    // 次卡消费 uses the same three widths plus a fourth, full-width 有效期 item.
                    case (int)VipOperateType.次卡消费:

                        #region 明细项目名列表头PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 2;
                        PrnItemSet.iPrnSortNo = 1;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "项目名称";
                        PrnItemSet.sUserDefStr = "项目名称";
                        PrnItemSet.sItemValue = "";
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        // The name column again is iPrinterBytes - 17, matching the first part of
                        // the 次卡消费 header built at area-1 sort number 13.
                        PrnItemSet.iItemWidth = iPrinterBytes - 17;
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 0;
                        lstPrnItemSet.Add(PrnItemSet);

                        #endregion

                        #region 明细次卡消费列表头本次消费PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 2;
                        PrnItemSet.iPrnSortNo = 2;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "本次消费";
                        PrnItemSet.sUserDefStr = "本次消费";
                        PrnItemSet.sItemValue = "";
                        PrnItemSet.iItemValueType = 1;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = 8;
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iPrnAlign = 1;
                        // This middle column keeps iAutoWordrap 0, because the 9-wide column after
                        // it completes the width.
                        PrnItemSet.iAutoWordrap = 0;
                        lstPrnItemSet.Add(PrnItemSet);

                        #endregion

                        #region 明细次卡消费列表头剩余次数PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 2;
                        PrnItemSet.iPrnSortNo = 3;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "剩余次数";
                        PrnItemSet.sUserDefStr = "剩余次数";
                        PrnItemSet.sItemValue = "";
                        PrnItemSet.iItemValueType = 1;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = 9;
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iPrnAlign = 1;
                        // Closes the three-column width (iPrinterBytes - 17 + 8 + 9) and carries
                        // iAutoWordrap 1.
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);

                        #endregion

                        #region 明细次卡消费有效期PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 2;
                        PrnItemSet.iPrnSortNo = 4;
                        // This is the only area-2 item with iItemNamePrnYN 1, so its caption "有效期"
                        // is flagged for printing. Its width alone equals iPrinterBytes, so it
                        // does not share the width sum of the three columns above.
                        PrnItemSet.iItemNamePrnYN = 1;
                        PrnItemSet.sItemName = "有效期";
                        PrnItemSet.sUserDefStr = "有效期";
                        PrnItemSet.sItemValue = "";
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        // Full width, e.g. 32, and iAutoWordrap 1, as for every item whose width
                        // equals iPrinterBytes.
                        PrnItemSet.iItemWidth = iPrinterBytes;
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iPrnAlign = 1;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);

                        #endregion
                        break;
                    // 次卡退货 has the same three columns as 次卡消费 without the 有效期 item. The middle
                    // caption matches the area-1 header text for this type.
                    case (int)VipOperateType.次卡退货:

                        #region 明细项目名列表头PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 2;
                        PrnItemSet.iPrnSortNo = 1;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "项目名称";
                        PrnItemSet.sUserDefStr = "项目名称";
                        PrnItemSet.sItemValue = "";
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        // Width iPrinterBytes - 17 again, so at 32 the name column is 15.
                        PrnItemSet.iItemWidth = iPrinterBytes - 17;
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 0;
                        lstPrnItemSet.Add(PrnItemSet);

                        #endregion

                        #region 明细次卡退货列表头本次退货PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 2;
                        PrnItemSet.iPrnSortNo = 2;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "本次退货";
                        PrnItemSet.sUserDefStr = "本次退货";
                        PrnItemSet.sItemValue = "";
                        PrnItemSet.iItemValueType = 1;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = 8;
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iPrnAlign = 1;
                        PrnItemSet.iAutoWordrap = 0;
                        lstPrnItemSet.Add(PrnItemSet);

                        #endregion

                        #region 明细次卡退货列表头剩余次数PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 2;
                        PrnItemSet.iPrnSortNo = 3;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "剩余次数";
                        PrnItemSet.sUserDefStr = "剩余次数";
                        PrnItemSet.sItemValue = "";
                        PrnItemSet.iItemValueType = 1;
                        PrnItemSet.iPrnFontNo = 9;
                        // The 9-wide column completes the row width and is the only one of the
                        // three with iAutoWordrap 1.
                        PrnItemSet.iItemWidth = 9;
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iPrnAlign = 1;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);

                        #endregion
                        break;
                    // 货品预发 lists four items. 品名 takes the full width alone; then 条码, 本次存货 and 剩余数量
                    // share the width as iPrinterBytes - 17, 8 and 9. At width 32 that gives 32,
                    // then 15 + 8 + 9.
                    case (int)VipOperateType.货品预发:

                        #region 明细品名PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 2;
                        PrnItemSet.iPrnSortNo = 1;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "品名";
                        PrnItemSet.sUserDefStr = "品名";
                        PrnItemSet.sItemValue = "";
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        // Full-width item with iAutoWordrap 1. Unlike the count-card cases, the
                        // product name does not share its width with any column.
                        PrnItemSet.iItemWidth = iPrinterBytes;
                        PrnItemSet.iAutoWordrap = 1;
                        PrnItemSet.iOverWidth = 2;
                        lstPrnItemSet.Add(PrnItemSet);

                        #endregion

                        #region 明细条码PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 2;
                        PrnItemSet.iPrnSortNo = 2;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "条码";
                        PrnItemSet.sUserDefStr = "条码";
                        PrnItemSet.sItemValue = "";
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        // The barcode column takes the iPrinterBytes - 17 slot that the area-1
                        // header captions as "品名/条码".
                        PrnItemSet.iItemWidth = iPrinterBytes - 17;
                        PrnItemSet.iAutoWordrap = 0;
                        PrnItemSet.iOverWidth = 2;
                        lstPrnItemSet.Add(PrnItemSet);

                        #endregion

                        #region 明细本次存货PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 2;
                        PrnItemSet.iPrnSortNo = 3;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "本次存货";
                        PrnItemSet.sUserDefStr = "本次存货";
                        PrnItemSet.sItemValue = "";
                        PrnItemSet.iItemValueType = 1;
                        PrnItemSet.iPrnFontNo = 9;
                        // Deposited quantity: 8 wide, iItemValueType 1, iPrnAlign 1, like the
                        // count columns of the count-card cases.
                        PrnItemSet.iItemWidth = 8;
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iPrnAlign = 1;
                        PrnItemSet.iAutoWordrap = 0;
                        lstPrnItemSet.Add(PrnItemSet);

                        #endregion

                        #region 明细剩余数量PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 2;
                        PrnItemSet.iPrnSortNo = 4;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "剩余数量";
                        PrnItemSet.sUserDefStr = "剩余数量";
                        PrnItemSet.sItemValue = "";
                        PrnItemSet.iItemValueType = 1;
                        PrnItemSet.iPrnFontNo = 9;
                        // The 9-wide quantity column completes the width sum and carries
                        // iAutoWordrap 1.
                        PrnItemSet.iItemWidth = 9;
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iPrnAlign = 1;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);

                        #endregion
                        break;
                    // 货品提取 uses the same four items as 货品预发. Only the third item's name and
                    // caption differ.
                    case (int)VipOperateType.货品提取:

                        #region 明细品名PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 2;
                        PrnItemSet.iPrnSortNo = 1;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "品名";
                        PrnItemSet.sUserDefStr = "品名";
                        PrnItemSet.sItemValue = "";
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        // Full-width product-name item, as in 货品预发.
                        PrnItemSet.iItemWidth = iPrinterBytes;
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);

                        #endregion

                        #region 明细条码PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 2;
                        PrnItemSet.iPrnSortNo = 2;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "条码";
                        PrnItemSet.sUserDefStr = "条码";
                        PrnItemSet.sItemValue = "";
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        // Barcode column at iPrinterBytes - 17, matching the "品名/条码" header text
                        // in area 1.
                        PrnItemSet.iItemWidth = iPrinterBytes - 17;
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 0;
                        lstPrnItemSet.Add(PrnItemSet);

                        #endregion

                        #region 明细本次取货PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 2;
                        PrnItemSet.iPrnSortNo = 3;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "本次取货";
                        PrnItemSet.sUserDefStr = "本次取货";
                        PrnItemSet.sItemValue = "";
                        PrnItemSet.iItemValueType = 1;
                        PrnItemSet.iPrnFontNo = 9;
                        // Quantity taken: 8 wide, the middle caption width in this type's area-1
                        // header.
                        PrnItemSet.iItemWidth = 8;
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iPrnAlign = 1;
                        PrnItemSet.iAutoWordrap = 0;
                        lstPrnItemSet.Add(PrnItemSet);

                        #endregion

                        #region 明细剩余数量PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 2;
                        PrnItemSet.iPrnSortNo = 4;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "剩余数量";
                        PrnItemSet.sUserDefStr = "剩余数量";
                        PrnItemSet.sItemValue = "";
                        PrnItemSet.iItemValueType = 1;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = 9;
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iPrnAlign = 1;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);

                        #endregion
                        break;
                    // 积分兑换商品 has three columns: 品名 at iPrinterBytes - 21, 条码 at a fixed 13 and
                    // points at 8. At width 32 that is 11 + 13 + 8 = 32, and the first two
                    // together equal the header's iPrinterBytes - 8 caption column.
                    case (int)VipOperateType.积分兑换商品:

                        #region 明细品名PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 2;
                        PrnItemSet.iPrnSortNo = 1;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "品名";
                        PrnItemSet.sUserDefStr = "品名";
                        PrnItemSet.sItemValue = "";
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        // The subtraction of 21 is the fixed 13 plus 8 taken from the paper width.
                        // Widths under 21 give a negative value here.
                        PrnItemSet.iItemWidth = iPrinterBytes - 21;
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 0;
                        lstPrnItemSet.Add(PrnItemSet);

                        #endregion

                        #region 明细条码PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 2;
                        PrnItemSet.iPrnSortNo = 2;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "条码";
                        PrnItemSet.sUserDefStr = "条码";
                        PrnItemSet.sItemValue = "";
                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        // Fixed at 13 whatever the paper width, so only the 品名 column grows or
                        // shrinks with PrnWordWidth.
                        PrnItemSet.iItemWidth = 13;
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 0;
                        lstPrnItemSet.Add(PrnItemSet);

                        #endregion

                        #region 明细消耗积分PrnItemSet

                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 2;
                        PrnItemSet.iPrnSortNo = 3;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "消耗积分";
                        PrnItemSet.sUserDefStr = "消耗积分";
                        PrnItemSet.sItemValue = "";
                        // The points column is the last of the row, so it alone carries
                        // iAutoWordrap 1. Its width 8 equals the header's second part.
                        PrnItemSet.iItemValueType = 1;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = 8;
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iPrnAlign = 1;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);

                        #endregion
                        break;
                }



            // Area 3 is a single closing divider for every type that has detail columns, and null
            // for the five types that have none. The types returning null here are the same five
            // as in area 2, so a new operation type needs matching entries in all three switches.
            if (iTmpAreaSort == 3)
                switch (iVipOperType)
                {
                    case (int)VipOperateType.储值充值:
                        lstPrnItemSet = null;
                        break;
                    case (int)VipOperateType.储值冲减:
                        lstPrnItemSet = null;
                        break;
                    case (int)VipOperateType.会员发行:
                        lstPrnItemSet = null;
                        break;
                    case (int)VipOperateType.会员退卡:
                        lstPrnItemSet = null;
                        break;
                    case (int)VipOperateType.积分兑换储值:
                        lstPrnItemSet = null;
                        break;
                    // Stacked case labels: all seven count-card, goods and points-goods types
                    // share the same one-item result.
                    case (int)VipOperateType.次卡发行:
                    case (int)VipOperateType.次卡退卡:
                    case (int)VipOperateType.次卡消费:
                    case (int)VipOperateType.次卡退货:
                    case (int)VipOperateType.货品预发:
                    case (int)VipOperateType.货品提取:
                    case (int)VipOperateType.积分兑换商品:

                        #region 分割线四PrnItemSet

                        // The closing divider is the only area-3 item. It has iAreaSort 3 and sort
                        // number 1, and its name still carries the type suffix like the area-1
                        // dividers.
                        PrnItemSet = new Models.PrintModels.PrnItemSet();

                        PrnItemSet.iAreaSort = 3;
                        PrnItemSet.iPrnSortNo = 1;
                        PrnItemSet.iItemNamePrnYN = 0;
                        PrnItemSet.sItemName = "分割线一" + iVipOperType;
                        PrnItemSet.sUserDefStr = "";
                        // Built exactly like the area-1 dividers: an empty source, iPrinterBytes
                        // and "-", at full width.
                        PrnItemSet.sItemValue = StringExtensions.SubStringByCharRight(string.Empty, iPrinterBytes, "-");

                        PrnItemSet.iItemValueType = 0;
                        PrnItemSet.iPrnFontNo = 9;
                        PrnItemSet.iItemWidth = iPrinterBytes;
                        PrnItemSet.iOverWidth = 2;
                        PrnItemSet.iAutoWordrap = 1;
                        lstPrnItemSet.Add(PrnItemSet);
                        #endregion

                        break;
                }

            // The result is the filled list for the chosen area. It is an empty list when the area
            // number or the type matched nothing in area 1, or when nothing matched in areas 2 and
            // 3 without a null case. It is null when an info object was missing or the type's case
            // in area 2 or 3 set it to null.
            return lstPrnItemSet;
        }
    }
}
