/*
 * Holds the open sale: a draft master, its lines and the member, with commands for member login,
 * payment, the operator menu and cancelling. Product lines are kept first and bag lines after
 * them. Each added line is priced and recalculated; quantity edits only recalculate. Every change
 * then goes through SaveDetail, which writes all lines to the draft and refreshes the master
 * totals and quantity. Panel events let the view mirror lines: add is raised only for product
 * lines, remove before a line leaves the list, and clear after payment or cancel.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using NordeTro.Commands;
using NordeTro.CommControls.CMessageBox;
using NordeTro.UI;
using Models.DBModels;
using Models.PrintModels;
using ComBusinessLayer.BaseBusiness;
using ComBusinessLayer.IBaseBusiness;
using SeviceLayer;

namespace NordeTro.ViewModels
{
    /// <summary>
    /// 销售主界面：扫码加商品、改数量、删商品、会员登录、结算、操作员菜单
    /// </summary>
    public class PosMainViewModel : BaseViewModel
    {
        /// <summary>
        /// Signature shared by the add and remove panel events.
        /// </summary>
        public delegate void PanelAddDetailHandler(t_sale_detail_Model detail);
        public delegate void VoidHandler();

        /// <summary>
        /// Raised after a product line is inserted and saved; bag lines never raise it.
        /// </summary>
        public event PanelAddDetailHandler PanelAddDetal;
        public event VoidHandler PanelClear;
        /// <summary>
        /// Raised while the line is still in detailList, so handlers can still find it at its
        /// position.
        /// </summary>
        public event PanelAddDetailHandler PanelRemoveDetail;

        private IDetailBusiness detailBusiness = new DetailBusiness();
        private IMasterDBBusiness masterDBBusiness = new MasterDBBusiness();
        private IProductDBBusiness productDBBusiness = new ProductDBBusiness();

        private t_sale_master_Model m_Master;
        public t_sale_master_Model Master
        {
            get { return m_Master; }
            set { m_Master = value; RaisePropertyChanged(nameof(Master)); }
        }

        /// <summary>
        /// Product lines (blank bagtype) come first and bag lines last; index is the 1-based
        /// position, kept in step by ReIndex.
        /// </summary>
        private ObservableCollection<t_sale_detail_Model> m_detailList = new ObservableCollection<t_sale_detail_Model>();
        public ObservableCollection<t_sale_detail_Model> detailList
        {
            get { return m_detailList; }
            set { m_detailList = value; RaisePropertyChanged(nameof(detailList)); }
        }

        private MemberInfoModel m_Member;
        public MemberInfoModel Member
        {
            get { return m_Member; }
            set { m_Member = value; RaisePropertyChanged(nameof(Member)); }
        }

        private string m_InputCode = "";
        public string InputCode
        {
            get { return m_InputCode; }
            set { m_InputCode = value; RaisePropertyChanged(nameof(InputCode)); }
        }

        private t_sale_detail_Model m_CurrentDetail;
        public t_sale_detail_Model CurrentDetail
        {
            get { return m_CurrentDetail; }
            set { m_CurrentDetail = value; RaisePropertyChanged(nameof(CurrentDetail)); }
        }

        /// <summary>
        /// Sum of qty over all lines, bags included.
        /// </summary>
        private decimal m_TotalQty;
        public decimal TotalQty
        {
            get { return m_TotalQty; }
            set { m_TotalQty = value; RaisePropertyChanged(nameof(TotalQty)); }
        }

        public DelegateCommand MemberCommand { get; set; }
        public DelegateCommand PayCommand { get; set; }
        public DelegateCommand OperCommand { get; set; }
        public DelegateCommand CloseCommand { get; set; }

        public PosMainViewModel(Action closeAction, Action OkcloseAction, MemberInfoModel member)
        {
            _closeAction = closeAction;
            _OkcloseAction = OkcloseAction;

            MemberCommand = new DelegateCommand(memberCommand);
            PayCommand = new DelegateCommand(payCommand);
            OperCommand = new DelegateCommand(operCommand);
            CloseCommand = new DelegateCommand(closeCommand);

            // 未结算的当日草稿单继续使用，否则新开一单
            Master = masterDBBusiness.CheckMaster() ?? masterDBBusiness.RefreshMaster();
            // Restores the lines already saved for this draft.
            List<t_sale_detail_Model> lines = detailBusiness.GetdetaillistBysaleid<t_sale_detail_Model>(Master.saleid);
            if (lines != null)
            {
                // 袋子放在商品之后，界面上的商品块与列表位置一致
                foreach (t_sale_detail_Model line in lines.OrderBy(c => string.IsNullOrWhiteSpace(c.bagtype) ? 0 : 1).ThenBy(c => c.saleno))
                {
                    line.index = detailList.Count + 1;
                    detailList.Add(line);
                }
            }
            // Setting the member also re-prices the restored lines and saves them.
            if (member != null)
            {
                SetMember(member);
            }
            // Covers the no-member path too, so the totals match the restored lines.
            RefreshAmount();
        }

        /// <summary>
        /// 扫码或输入条码后加入商品
        /// </summary>
        public void CalulateBarcode(string code)
        {
            if (string.IsNullOrWhiteSpace(code)) return;
            code = code.Trim();

            t_sale_detail_Model detail = null;
            t_bi_product_Model product = null;
            // Only the two code types handled below can produce a line; any other type leaves
            // detail null and ends in the failure message.
            switch (barCodeBusiness.GetCodeType(code))
            {
                case EnumBarcode.BarCode:
                    // 秤条码：重量/金额从条码取
                    detail = barCodeBusiness.JudgeElecProduct(null, code);
                    break;
                case EnumBarcode.ProductCode:
                    // The second query runs only when the first finds nothing; its single result,
                    // if there is one, becomes a one-item list.
                    List<t_bi_product_Model> list = productDBBusiness.QueryProductByBarcode2(code);
                    if (list == null || list.Count == 0)
                    {
                        t_bi_product_Model barcodeProduct = productDBBusiness.QueryProductBarCodeByCode(code);
                        list = barcodeProduct == null ? new List<t_bi_product_Model>() : new List<t_bi_product_Model> { barcodeProduct };
                    }
                    if (list.Count == 1)
                    {
                        product = list[0];
                    }
                    else if (list.Count > 1)
                    {
                        ProductSelect productSelect = new ProductSelect(list);
                        // Cancelling the choice returns silently, without the failure message.
                        if (productSelect.ShowDialog() != true) return;
                        product = ((ProductSelectViewModel)productSelect.DataContext).CurrentProduct;
                    }
                    if (product != null)
                    {
                        // product stays set so AddDetailModel can price with it; for BarCode types
                        // product is null and the line's own ProductInfo is used.
                        detail = detailBusiness.ProductModelChangeDetail(product);
                    }
                    break;
            }

            if (detail == null)
            {
                CMessageBox.Show(Constants.JudgeBarcodeFail, CMessageBoxButton.OK);
                return;
            }
            AddDetailModel(detail, product);
        }

        /// <summary>
        /// 加入一行销售明细（商品或袋子）
        /// </summary>
        public void AddDetailModel(t_sale_detail_Model detail, t_bi_product_Model product = null)
        {
            if (detail == null) return;

            detail.saleid = Master.saleid;
            // saleno is one more than the highest existing number, not the count, so numbers stay
            // unique after deletions: lines numbered 1, 2 and 5 give 6.
            detail.saleno = detailList.Count == 0 ? 1 : detailList.Max(c => c.saleno) + 1;
            // A null user id is stored as an empty string.
            detail.operid = CommBusiness.systemParam.SysUserModel.userid == null ? "" : CommBusiness.systemParam.SysUserModel.userid.ToString();
            detail.opername = CommBusiness.systemParam.SysUserModel.name;
            // Pricing runs before insertion, so promotion rules see the other lines but not this
            // one.
            PriceDetail(detail, product ?? detail.ProductInfo);

            if (string.IsNullOrWhiteSpace(detail.bagtype))
            {
                // 商品插在袋子之前
                int pos = detailList.Count(c => string.IsNullOrWhiteSpace(c.bagtype));
                detailList.Insert(pos, detail);
            }
            else
            {
                detailList.Add(detail);
            }
            // Positions of later lines shift on insert, so indexes are rewritten before saving.
            ReIndex();
            SaveDetail();

            if (string.IsNullOrWhiteSpace(detail.bagtype))
            {
                PanelAddDetal?.Invoke(detail);
            }
        }

        /// <summary>
        /// 修改当前选中商品的数量
        /// </summary>
        public void DetailQtyEdit()
        {
            if (CurrentDetail == null) return;

            InputValue input = new InputValue("请输入数量", false);
            // A cancelled prompt leaves the quantity unchanged.
            if (input.ShowDialog() != true) return;
            decimal qty;
            // Non-numeric, zero and negative values are rejected; fractions such as 0.5 are
            // accepted.
            if (!decimal.TryParse(input.Value, out qty) || qty <= 0)
            {
                CMessageBox.Show("数量输入错误", CMessageBoxButton.OK);
                return;
            }
            CurrentDetail.qty = qty;
            // Only recalculates; the member and promotion prices set when the line was added are
            // kept.
            DetailChanged(CurrentDetail);
        }

        public void DetailDelete(t_sale_detail_Model detail)
        {
            if (detail == null) return;
            // 删除商品需授权时先验证操作员码
            if (CommBusiness.GetSelfDelProductAuthorFlag() == "1")
            {
                if (!CheckOperCode()) return;
            }

            // 先通知界面删除商品块，再从列表移除
            PanelRemoveDetail?.Invoke(detail);
            detailList.Remove(detail);
            // Clears the selection so later edits cannot act on the removed line.
            if (CurrentDetail == detail) CurrentDetail = null;
            ReIndex();
            SaveDetail();
        }

        public void DetailQtySub(t_sale_detail_Model detail)
        {
            // Decrement is refused at 1 or below, but a fractional quantity such as 1.5 still
            // steps down to 0.5.
            if (detail == null || detail.qty <= 1) return;
            detail.qty = detail.qty - 1;
            DetailChanged(detail);
        }

        public void DetailQtyAdd(t_sale_detail_Model detail)
        {
            if (detail == null) return;
            // No upper bound is applied.
            detail.qty = detail.qty + 1;
            DetailChanged(detail);
        }

        /// <summary>
        /// 会员价、特价促销、抹零
        /// </summary>
        private void PriceDetail(t_sale_detail_Model detail, t_bi_product_Model product)
        {
            // Member pricing needs both a member and a product; a null result keeps the current
            // price and discount.
            if (Member != null && product != null)
            {
                object[] memberPrice = memberBusiness.GetMemberPrice(Member, product, detail);
                if (memberPrice != null)
                {
                    detail.rrprice = (decimal)memberPrice[0];
                    detail.discount = (decimal)memberPrice[1];
                }
            }

            // The special-price promotion is checked against a snapshot of the current lines and,
            // when it applies, overrides any member price set above.
            PromSpecPrice prom = new PromSpecPrice(Member, detailList.ToList());
            object[] promResult = prom.GetResult(detail, 0);
            // The result must have at least three elements and a positive flag; otherwise the line
            // keeps the price it already had.
            if (promResult != null && promResult.Length > 2 && (int)promResult[0] > 0)
            {
                detail.specpriceflag = (int)promResult[0];
                detail.rrprice = (decimal)promResult[1];
                detail.discount = (decimal)promResult[2];
            }

            // Recalculation runs even when no price rule matched.
            detailBusiness.DetailCalc(detailBusiness.Calculate(detail));
        }

        private void DetailChanged(t_sale_detail_Model detail)
        {
            detailBusiness.DetailCalc(detailBusiness.Calculate(detail));
            // Each quantity change is saved at once, with the whole list.
            SaveDetail();
        }

        private void ReIndex()
        {
            for (int i = 0; i < detailList.Count; i++)
            {
                // index is the 1-based display position, rewritten after every insert and delete.
                detailList[i].index = i + 1;
            }
        }

        /// <summary>
        /// 明细预保存到草稿单，并刷新合计
        /// </summary>
        private void SaveDetail()
        {
            // The whole list is passed each time, not only the changed line.
            detailBusiness.InsertDetail(detailList, Master);
            RefreshAmount();
        }

        private void RefreshAmount()
        {
            // Master is replaced by the returned object, which raises the Master change
            // notification for bindings.
            Master = masterDBBusiness.RefreshMasterAmount(Master, detailList.ToList());
            TotalQty = detailList.Sum(c => c.qty);
        }

        private void SetMember(MemberInfoModel member)
        {
            Member = member;
            // Member fields are copied onto the master so the saved draft carries them.
            Master.vipid = member.vipid;
            Master.vipno = member.vipno;
            Master.vipname = member.vipname;
            // 已有商品按会员重新计价
            foreach (t_sale_detail_Model detail in detailList)
            {
                // A line without ProductInfo falls back to a query by productid.
                t_bi_product_Model product = detail.ProductInfo ?? productDBBusiness.QueryProduct(detail.productid);
                // With a new member, a line first gets the member price, and a matching special
                // price can still override it.
                PriceDetail(detail, product);
            }
            // A single save after the loop covers every re-priced line.
            SaveDetail();
        }

        private void memberCommand(object obj)
        {
            MemberLogin login = new MemberLogin();
            if (login.ShowDialog() != true) return;
            // The member comes from the login view model; a null member changes nothing.
            MemberInfoModel member = ((MemberLoginViewModel)login.DataContext).Member;
            if (member != null)
            {
                SetMember(member);
            }
        }

        /// <summary>
        /// 结算：选支付方式 → 支付 → 支付成功 → 打印小票
        /// </summary>
        private void payCommand(object obj)
        {
            // Bags alone do not make a sale: at least one product line is required.
            if (detailList.Count(c => string.IsNullOrWhiteSpace(c.bagtype)) <= 0)
            {
                CMessageBox.Show(Constants.SelectSaleProductFirst, CMessageBoxButton.OK);
                return;
            }

            SelectPayway selectPayway = new SelectPayway(Member, Master.amt, TotalQty);
            // Cancelling the payway choice, or getting a null choice, returns to the sale with
            // nothing changed.
            if (selectPayway.ShowDialog() != true) return;
            PaywayinfoModel pay = ((SelectPaywayViewModel)selectPayway.DataContext).CurrentPayway;
            if (pay == null) return;

            Pay payWnd = new Pay(Master, detailList, Member, pay);
            // If the payment window does not close with true, nothing is printed or cleared and
            // the draft stays open.
            if (payWnd.ShowDialog() != true) return;

            PayViewModel payVM = (PayViewModel)payWnd.DataContext;
            // Prints from the pay view model's master, lines, payways and member, not from this
            // view model's, and does so before the success window; print errors are only logged
            // inside PrintTicket.
            PrintTicket(payVM.Master, payVM.detailList.ToList(), payVM.SalePaywaylist.ToList(), payVM.Member, false);

            PayOK payOK = new PayOK(payVM.Master.amt);
            payOK.ShowDialog();

            PanelClear?.Invoke();
            // Closes with true after the panel has been cleared.
            BaseOkClose();
        }

        /// <summary>
        /// 操作员码验证后打开操作员菜单，并执行所选功能
        /// </summary>
        private void operCommand(object obj)
        {
            if (!CheckOperCode()) return;

            OperMenu menu = new OperMenu();
            if (menu.ShowDialog() != true) return;
            // Types 1 to 4 open printer setup, reprint, shut the computer down, or exit the
            // application; any other value does nothing.
            switch (menu.type)
            {
                case 1:
                    new PrinterSet().ShowDialog();
                    break;
                case 2:
                    RePrint();
                    break;
                case 3:
                    // Shuts the computer down immediately (-s with a zero-second timeout).
                    CommBusiness.ExcuteDosCommand("shutdown -s -t 0");
                    break;
                case 4:
                    Application.Current.Shutdown();
                    break;
            }
        }

        /// <summary>
        /// 输入操作员码或刷授权卡（RFID 用户）
        /// </summary>
        private bool CheckOperCode()
        {
            InputValue input = new InputValue("请输入操作员码或刷授权卡", true);
            if (input.ShowDialog() != true) return false;
            string code = (input.Value ?? "").Trim();
            // An empty or cancelled entry returns false without a message.
            if (string.IsNullOrWhiteSpace(code)) return false;
            // Accepts either the configured self operator code or a code that matches some user's
            // RFID.
            if (code == CommBusiness.GetSelfOperCode() || new SysUserBusiness().GetSysUserModelByRFID(code) != null)
            {
                return true;
            }
            CMessageBox.Show("操作员码错误", CMessageBoxButton.OK);
            return false;
        }

        /// <summary>
        /// 取消本次购物：清空草稿单明细并关闭
        /// </summary>
        private void closeCommand(object obj)
        {
            // Confirmation is asked only when lines exist; an empty sale closes at once.
            if (detailList.Count > 0 && CMessageBox.Show("取消本次购物？", CMessageBoxButton.YesNO) != CMessageBoxResult.Yes)
            {
                return;
            }
            // Deletes the draft's saved lines before clearing the list; the master itself is not
            // touched here.
            detailBusiness.deltdetails(Master.saleid);
            detailList.Clear();
            PanelClear?.Invoke();
            BaseClose();
        }

        /// <summary>
        /// 重打最近一张成功交易的小票
        /// </summary>
        private void RePrint()
        {
            t_sale_master_Model last = masterDBBusiness.GetLastedSaleBill();
            // When no bill comes back, a message is shown and nothing is printed.
            if (last == null)
            {
                CMessageBox.Show("没有可重打的小票", CMessageBoxButton.OK);
                return;
            }
            List<t_sale_detail_Model> details = detailBusiness.GetdetaillistBysaleid<t_sale_detail_Model>(last.saleid);
            List<t_sale_payway_Model> pays = payBusiness.GetsalePaywaylistBysaleid<t_sale_payway_Model>(last.saleid);
            // The member is looked up only when the bill has a vipid.
            MemberInfoModel vip = string.IsNullOrWhiteSpace(last.vipid) ? null : memberBusiness.QueryVIP<MemberInfoModel>(last.vipid);
            PrintTicket(last, details, pays, vip, true);
        }

        private void PrintTicket(t_sale_master_Model master, List<t_sale_detail_Model> details, List<t_sale_payway_Model> pays, MemberInfoModel member, bool rePrint)
        {
            try
            {
                // Falls back to freshly initialized printer parameters when none are cached.
                PrinterParam prnParam = CommBusiness.sysPrnParam ?? new ParamBusiness().InitPrnParameter();
                PrnModelBusiness.PrnTickInfo(master, details, pays, member, prnParam, new PrnSendModel { PrnTicketNums = 1, TicketRePrint = rePrint });
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("打印小票异常:" + ex.Message);
            }
        }
    }
}
