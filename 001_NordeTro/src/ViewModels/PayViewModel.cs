/*
 * Runs a payment dialog for one sale. The constructor takes the sale master, its detail lines and
 * any member, keeps the existing payment lines whose payamt is non-zero, loads the payment ways
 * and marks the chosen one. Payment comes from one of two places: the OK command, which runs
 * member stored-value payment when the entry code is "02", or barcodePay, which sends a scanned
 * code through payBusiness.OnlinePay. On the PaymentPlatFormLeShua platform, an unfinished online
 * result starts a one-second countdown timer and a BackgroundWorker that polls
 * paymentBusiness.Query. Both paths end in Overpay, which recalculates what is still due. Once
 * nothing is due, Overpay charges member balances and saves through SavePayInfo before closing
 * with BaseOkClose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Collections.ObjectModel;
using NordeTro.Commands;
using NordeTro.CommControls.CMessageBox;
using Models.DBModels;
using ComBusinessLayer.BaseBusiness;
using System.Windows.Threading;
using SeviceLayer.InterfaceService;
using SeviceLayer;
using System.Reflection;

namespace NordeTro.ViewModels
{
    public class PayViewModel : BaseViewModel
    {
        /// <summary>
        ///主单
        /// </summary>
        private t_sale_master_Model m_Master = new t_sale_master_Model();
        /// <summary>
        /// Payment calls replace this whole object (PayCalculation result[0], OnlinePay result[2]),
        /// so the setter raises the change notification for the view.
        /// </summary>
        public t_sale_master_Model Master
        {
            get
            {
                return m_Master;
            }

            set
            {
                m_Master = value;
                RaisePropertyChanged(nameof(Master));
            }
        }
        /// <summary>
        /// 明细
        /// </summary>
        private ObservableCollection<t_sale_detail_Model> m_detailList = new ObservableCollection<t_sale_detail_Model>();
        /// <summary>
        /// Overpay sums rramt over these lines to rebuild Master.amt when a rounding amount
        /// applies.
        /// </summary>
        public ObservableCollection<t_sale_detail_Model> detailList
        {
            get
            {
                return m_detailList;
            }

            set
            {
                m_detailList = value;
                RaisePropertyChanged(nameof(detailList));
            }
        }
        /// <summary>
        /// 会员
        /// </summary>
        private MemberInfoModel m_Member;
        /// <summary>
        /// Stays null unless a member is passed in or SearchMember accepts one, and MemberPay
        /// refuses to run while it is null.
        /// </summary>
        public MemberInfoModel Member
        {
            get
            {
                return m_Member;
            }

            set
            {
                m_Member = value;
                RaisePropertyChanged(nameof(Member));
            }
        }
        /// <summary>
        /// 自定义输入的条码
        /// </summary>
        private string m_InputCode = "";
        public string InputCode
        {
            get
            {
                return m_InputCode;
            }

            set
            {
                m_InputCode = value;
                RaisePropertyChanged(nameof(InputCode));
            }
        }
        /// <summary>
        /// 消费模式的支付方式管理
        /// </summary>
        private ObservableCollection<PaywayinfoModel> m_bindpaywaylist = new ObservableCollection<PaywayinfoModel>();
        public virtual ObservableCollection<PaywayinfoModel> bindpaywaylist
        {
            get
            {
                return m_bindpaywaylist;
            }

            set
            {
                m_bindpaywaylist = value;
                RaisePropertyChanged(nameof(bindpaywaylist));
            }
        }
        /// <summary>
        /// 未支付方式
        /// </summary>
        private string m_PayMoneyText = "";
        /// <summary>
        /// This text is the amount handed to PayCalculation. The constructor sets it to the full
        /// Dueinamt and MemberPay overwrites it with the clamped member amount. The setter also
        /// notifies OddPayMoneyText, so anything bound to that name refreshes too.
        /// </summary>
        public string PayMoneyText
        {
            get
            {
                return m_PayMoneyText;
            }
            set
            {
                m_PayMoneyText = value;
                RaisePropertyChanged(nameof(PayMoneyText));
                RaisePropertyChanged(nameof(OddPayMoneyText));
            }
        }
        /// <summary>
        /// 乐刷支付时，最多等待时间倒数
        /// </summary>
        private string m_LeshuaPayingSecond = "正在支付（180）";
        /// <summary>
        /// LeshuaQueryTimer_Tick rebuilds this text each second from the counter, so after the
        /// first tick it shows 179.
        /// </summary>
        public string LeshuaPayingSecond
        {
            get
            {
                return m_LeshuaPayingSecond;
            }

            set
            {
                m_LeshuaPayingSecond = value;
                RaisePropertyChanged(nameof(LeshuaPayingSecond));
            }
        }
        /// <summary>
        ///乐刷支付时最多等待时间倒数
        /// </summary>
        private Visibility m_LeshuaPayingSecondVisibility = Visibility.Collapsed;
        /// <summary>
        /// barcodePay makes this visible when polling starts, and BWLeshuaQuery_RunWorkerCompleted
        /// collapses it when the worker ends cancelled.
        /// </summary>
        public Visibility LeshuaPayingSecondVisibility
        {
            get
            {
                return m_LeshuaPayingSecondVisibility;
            }

            set
            {
                m_LeshuaPayingSecondVisibility = value;
                RaisePropertyChanged(nameof(LeshuaPayingSecondVisibility));
            }
        }
        public DelegateCommand CloseCommand { get; set; }
        public DelegateCommand OKCommand { get; set; }
        public DelegateCommand CancelCommand { get; set; }
        /// <summary>
        /// 乐刷支付交易订单号
        /// </summary>
        public string LeshuaOrderNo = "";
        /// <summary>
        /// Set from PaymentResult.PaymentNo together with LeshuaOrderNo and passed with it to
        /// paymentBusiness.Cancel. barcodePay clears both at the start of each attempt.
        /// </summary>
        public string SolbeTecOrderNo = "";

        /// <summary>
        /// 乐刷查询次数统计
        /// 乐刷支付时轮询查询次数达到该值时通知UI线程终止等待框，持续告知用户正在支付以及提前锁定交易订单号防止用户在发起交易到返回结果过程中离开界面导致丢失乐刷支付返回的支付流水号
        /// </summary>
        private int LeshuaQueryCounter = 180;
        /// <summary>
        /// 乐刷支付时，最多等待时间倒时计时器
        /// </summary>
        private DispatcherTimer LeshuaQueryTimer = new DispatcherTimer();
        /// <summary>
        /// 支付集合
        /// </summary>
        public ObservableCollection<t_sale_payway_Model> SalePaywaylist = new ObservableCollection<t_sale_payway_Model>();

        /// <summary>
        /// MemberPay calls GetMemberPwd only when the member has a non-blank password. The view
        /// must assign it before OK is pressed for such members, and a blank reply aborts the
        /// payment.
        /// </summary>
        public delegate string GetMemberPwdHandler();
        public GetMemberPwdHandler GetMemberPwd;
        /// <summary>
        /// The constructor creates this only when the entry code is "03" or "04" and the platform
        /// is PaymentPlatFormLeShua; in every other case it stays null, so barcodePay checks it
        /// before RunWorkerAsync.
        /// </summary>
        public BackgroundWorker BWLeshuaQuery;
        /// <summary>
        /// Holds the array from the latest OnlinePay (0: PaymentResult, 1: payment lines, 2:
        /// updated master) so the worker's completion handler can save it after polling succeeds.
        /// </summary>
        private object[] onlinePayResults;
        /// <summary>
        /// 判断是否是乐刷支付中
        /// </summary>
        bool LeshuaPaying = false;
        /// <summary>
        /// The payment way passed to the constructor, kept as the same reference. Its code picks
        /// what OK does, it goes into every InsertSalePaywayList call, and MemberPay writes the
        /// member fields onto this object, so the caller's instance changes as well.
        /// </summary>
        private PaywayinfoModel payModel = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="closeAction"></param>
        /// <param name="OkcloseAction"></param>
        /// <param name="master"></param>
        /// <param name="DetailList"></param>
        /// <param name="pay"></param>
        public PayViewModel(Action closeAction, Action OkcloseAction, t_sale_master_Model master, ObservableCollection<t_sale_detail_Model> DetailList, ObservableCollection<t_sale_payway_Model> salePaywaylist, MemberInfoModel member, PaywayinfoModel pay)
        {
            CloseCommand = new DelegateCommand(closeCommand);
            OKCommand = new DelegateCommand(okCommand);
            CancelCommand = new DelegateCommand(cancelCommand);

            _closeAction = closeAction;
            _OkcloseAction = OkcloseAction;

            Master = master.DeepClone();
            detailList = DetailList.DeepClone();
            if (member != null)
            {
                Member = member.DeepClone();
            }
            payModel = pay;
            // The polling machinery is wired only for online codes on PaymentPlatFormLeShua. The
            // one-second interval means 180 ticks match the initial countdown text.
            if (pay.code == "03" || pay.code == "04")
            {
                if (paymentBusiness.GetEnumPaymentPlatForm() == EnumPaymentPlatForm.PaymentPlatFormLeShua)
                {
                    BWLeshuaQuery = new BackgroundWorker();
                    BWLeshuaQuery.WorkerSupportsCancellation = true;
                    BWLeshuaQuery.DoWork += new DoWorkEventHandler(BWLeshuaQuery_DoWork);
                    BWLeshuaQuery.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BWLeshuaQuery_RunWorkerCompleted);
                    LeshuaQueryTimer.Tick += LeshuaQueryTimer_Tick;
                    LeshuaQueryTimer.Interval = new TimeSpan(0, 0, 1);
                }
            }

            // Lines with a zero payamt are dropped, so they don't count toward the
            // SalePaywaylist.Count check in Overpay.
            if (salePaywaylist.Count() > 0)
            {
                foreach (var item in salePaywaylist)
                {
                    if (item.payamt != 0)
                    {
                        SalePaywaylist.Add(item);
                    }
                }
            }

            //绑定支付方式
            bindpaywaylist = payBusiness.GetPaywayinfolist();
            // The freshly loaded list is matched by payid. If no way matches, nothing is marked
            // selected.
            var onPayWay = bindpaywaylist.FirstOrDefault(c => c.payid == pay.payid);
            if (onPayWay != null)
                onPayWay.IsSelected = true;

            PayMoneyText = Master.Dueinamt.ToString();
        }
        private void okCommand(object objpara)
        {
            // Only code "02" acts on OK. Online codes are paid through barcodePay, and any other
            // code makes OK do nothing.
            switch (payModel.code)
            {
                case "02":
                    MemberPay();
                    break;
                default:
                    break;

            }
        }
        private void closeCommand(object obj)
        {
            // Close and Cancel share one confirmation path.
            cancelPayAndClose();
        }
        private void cancelCommand(object obj)
        {
            cancelPayAndClose();
        }
        /// <summary>
        /// 取消支付并关闭窗口
        /// </summary>
        private void cancelPayAndClose()
        {
            // Answering No leaves the window open and changes nothing.
            if (CMessageBox.Show("取消支付？", CMessageBoxButton.YesNO) == CMessageBoxResult.Yes)
            {
                // If the remote cancel fails, its message is shown and the method returns before
                // BaseClose, so the window stays open with the order numbers intact.
                if (LeshuaPaying && !string.IsNullOrWhiteSpace(LeshuaOrderNo))//订单已经生成
                {
                    if (payModel.code == "03" || payModel.code == "04")
                    {
                        PaymentResult result = paymentBusiness.Cancel(LeshuaOrderNo, SolbeTecOrderNo);
                        if (!result.Success)
                        {
                            CMessageBox.Show(result.Message, CMessageBoxButton.OK);
                            return;
                        }
                    }
                }
                Log4NetService.NotesToFile("取消结算");
                BaseClose();
            }
        }
        /// <summary>
        /// 自定义条码支付，适用于无需接入的条码支付方式
        /// </summary>
        /// <param name="code"></param>
        public void barcodePay(string code)
        {
            // Clearing these first keeps a failed attempt from leaving numbers that
            // cancelPayAndClose would act on.
            LeshuaOrderNo = "";
            SolbeTecOrderNo = "";

            // The checks run in order: a platform is configured, the barcode type is OnLine, and
            // CheckPayWay maps the code to "03" or "04". Any failure shows a message and returns
            // before a payment call is made.
            if (ComBusinessLayer.BaseBusiness.CommBusiness.PaymentPlat == EnumPaymentPlatForm.PaymentPlatFormNone)
            {
                CMessageBox.Show(Constants.PayFlatError, CMessageBoxButton.OK);
                return;
            }

            EnumBarcode barcodeType = barCodeBusiness.GetCodeType(code);
            if (barcodeType != EnumBarcode.OnLine)
            {
                CMessageBox.Show("无效条码", CMessageBoxButton.OK);
                return;
            }
            string paycode = paymentBusiness.CheckPayWay(code);
            if (paycode != "03" && paycode != "04")
            {
                CMessageBox.Show(ComBusinessLayer.BaseBusiness.Constants.AliPayCodeErrorWarning, "", CMessageBoxButton.OK);
                return;
            }
            // OnlinePay gets a DeepClone of Master, not Master itself. The returned array is kept
            // in onlinePayResults for the completion handler.
            object[] results = payBusiness.OnlinePay(paycode, code, Master.DeepClone(), 0, "");
            onlinePayResults = results;
            PaymentResult msg = (PaymentResult)results[0];
            if (msg.Success)
            {
                LeshuaOrderNo = msg.OrderNo;
                SolbeTecOrderNo = msg.PaymentNo;

                // On PaymentPlatFormCunXin a successful result is saved immediately. On
                // PaymentPlatFormLeShua, status 2 is saved immediately; any other status sets
                // LeshuaPaying, shows the countdown, resets it to 180 and starts both the timer
                // and the worker with PaymentNo.
                if (paymentBusiness.GetEnumPaymentPlatForm() == EnumPaymentPlatForm.PaymentPlatFormCunXin)
                {
                    barcodeSaveBill(results);
                    return;
                }
                else if (paymentBusiness.GetEnumPaymentPlatForm() == EnumPaymentPlatForm.PaymentPlatFormLeShua)
                {
                    if (msg.LeShuaOrderStatus == 2)
                    {
                        barcodeSaveBill(results);
                        return;
                    }
                    else
                    {
                        LeshuaPaying = true;
                        LeshuaPayingSecondVisibility = Visibility.Visible;
                        LeshuaQueryCounter = 180;
                        LeshuaQueryTimer.Start();
                        if (BWLeshuaQuery != null)
                        {
                            BWLeshuaQuery.RunWorkerAsync(msg.PaymentNo);
                        }
                        return;
                    }                 
                }
            }
            else
            {
                // The order numbers stay empty here because they are set only on success.
                CMessageBox.ShowError(msg.Message, "");
            }
        }
        /// <summary>
        /// 保存在线支付信息
        /// </summary>
        /// <param name="results"></param>
        private void barcodeSaveBill(object[] results)
        {
            // Appends the online lines from results[1], replaces Master with results[2], plays the
            // completion sound, then lets Overpay decide whether the sale can be saved.
            ObservableCollection<t_sale_payway_Model> payList = (ObservableCollection<t_sale_payway_Model>)results[1];
            foreach (var item in payList)
            {
                SalePaywaylist.Add(item);
            }
            Master = (t_sale_master_Model)results[2];
            PlayVoice.PlayWavFile(PlayVoice.WeiZhiFuBillStatus.PayCompleted);
            Overpay();
        }
        /// <summary>
        /// 乐刷收钱主动查询超时计时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LeshuaQueryTimer_Tick(object sender, EventArgs e)
        {
            // The counter is decremented before display and checked at zero. After 180 ticks
            // (about 180 seconds) the timer stops and the worker is asked to cancel; it notices on
            // its next pass through the loop.
            LeshuaQueryCounter--;
            LeshuaPayingSecond = "正在支付（" + LeshuaQueryCounter.ToString() + "）";
            if (LeshuaQueryCounter == 0)//支付结果查询超时
            {
                LeshuaQueryTimer.Stop();
                BWLeshuaQuery.CancelAsync();
            }
        }
        /// <summary>
        /// 乐刷支付结果查询线程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BWLeshuaQuery_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker helperBW = sender as BackgroundWorker;
            try
            {
                // Polls every 100 ms until one of three exits. A pending cancellation marks the
                // work cancelled and shows the timeout warning. Status BankError marks it
                // cancelled, clears LeshuaPaying and shows the platform message. Status Success
                // stores the result and completes normally. An unsuccessful query or an Undefined
                // status just sleeps and retries.
                while (true)
                {
                    if (helperBW.CancellationPending)
                    {
                        e.Cancel = true;
                        // This handler runs on the worker thread, so message boxes go through
                        // Dispatcher.Invoke onto the UI thread.
                        Application.Current.Dispatcher.Invoke(new Action(() => CMessageBox.Show(Constants.AliPayTimeOutWarning, CMessageBoxButton.OK)));
                        break;
                    }
                    // The first argument is null and the second is the PaymentNo passed to
                    // RunWorkerAsync.
                    PaymentResult payResult = paymentBusiness.Query(null, e.Argument.ToString());
                    if (payResult.Success && (EnumLeShuaOrderStatus)payResult.LeShuaOrderStatus != EnumLeShuaOrderStatus.Undefined)
                    {
                        if ((EnumLeShuaOrderStatus)payResult.LeShuaOrderStatus == EnumLeShuaOrderStatus.BankError)
                        {
                            e.Cancel = true;
                            LeshuaPaying = false;
                            Application.Current.Dispatcher.Invoke(new Action(() => CMessageBox.Show(payResult.Message, CMessageBoxButton.OK)));
                            break;
                        }
                        else if ((EnumLeShuaOrderStatus)payResult.LeShuaOrderStatus == EnumLeShuaOrderStatus.Success)
                        {
                            e.Result = payResult;
                            break;
                        }
                    }
                    System.Threading.Thread.Sleep(100);
                }
            }
            catch
            {
                // Any exception ends polling as cancelled without a message, so the completion
                // handler only hides the countdown.
                e.Cancel = true;
            }
        }
        /// <summary>
        /// 乐刷支付结果查询线程结束
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BWLeshuaQuery_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Completion is uncancelled only on the Success exit. It then saves the array kept
            // from OnlinePay rather than the query result in e.Result.
            if (e.Cancelled == false)
            {
                barcodeSaveBill(onlinePayResults);
            }
            else
            {
                LeshuaPayingSecondVisibility = Visibility.Collapsed;
            }
        }
        /// <summary>
        /// 计算金额
        /// </summary>
        private void Overpay()
        {
            object[] result = null;
            Log4NetService.NotesToFile("进入Overpay");
            // A line is added for payModel with the current Dueinamt while something is still due,
            // or when Showamt is zero so a zero-total sale still gets one line.
            // InsertSalePaywayList returns the collection that replaces SalePaywaylist.
            if (Master.Dueinamt != 0 || Master.Showamt == 0)
            {
                SalePaywaylist=payBusiness.InsertSalePaywayList(SalePaywaylist, payModel, Master.saleid, 0,Master.Dueinamt);
            }

            // With no payment lines at all, the method warns, logs and stops without saving.
            if (SalePaywaylist.Count <= 0)
            {
                CMessageBox.Show(Constants.SalePaywayZeroCountWarning, CMessageBoxButton.OK);
                Log4NetService.NotesToFile(Constants.SalePaywayZeroCountWarning);
                return;
            }
            // Recalculates while something is due, or when every line has paycode "05"; for
            // example, lines with paycodes 05 and 05 only still trigger PayCalculation.
            if (Master.Dueinamt > 0 || SalePaywaylist.Where(c => c.paycode != "05").Count() <= 0)
            {
                result = payBusiness.PayCalculation(Master, bindpaywaylist, PayMoneyText);
                Master = (t_sale_master_Model)result[0];
                bindpaywaylist = (ObservableCollection<PaywayinfoModel>)result[1];
            }
            // Saving happens only once nothing is due. Member charges run first, and a failure
            // (-1) stops the save.
            if (Master.Dueinamt == 0)
            {
                if (CheckMemberOnlinePay() < 0)
                {
                    return;
                }
                Master.payment = SalePaywaylist.Where(c => c.paycode != "05" && c.paycode != "08").Sum(a => a.payamt);
                // When a rounding amount exists and AmountHandleType is not "0", amt is rebuilt
                // from the detail rramt sum and the rounding is copied to roundamtbydetail.
                if (Master.roundamt != 0 && Program.systemParam.AmountHandleType != "0")
                {
                    Master.amt = detailList.Sum(c => c.rramt);
                    Master.roundamtbydetail = Master.roundamt;
                }

                // The dialog closes with OK only if SavePayInfo returns true; otherwise it stays
                // open.
                if (payBusiness.SavePayInfo(Master, detailList, SalePaywaylist))
                    BaseOkClose();
            }
        }
        /// <summary>
        /// 检查会员储值金额
        /// </summary>
        /// <returns></returns>
        private int CheckMemberOnlinePay()
        {
            // Charges every "02" line that carries a vipid, in list order, stopping at the first
            // failure with -1. totalamt adds payamt back onto vipnowmoney; MemberPay sets
            // vipnowmoney on payModel to the balance after deduction, so for a balance of 100 and
            // a payment of 30 this gives 70 + 30 = 100.
            List<t_sale_payway_Model> vipPay = SalePaywaylist.ToList().FindAll(c => (c.paycode == "02" && !string.IsNullOrWhiteSpace(c.vipid)));
            //获得会员最近储值金额信息
            foreach (var item in vipPay)
            {
                if (string.IsNullOrWhiteSpace(item.vipid)) continue;
                if (item.paycode != "02") continue;
                decimal totalamt = item.vipnowmoney + item.payamt;
                decimal storemoney = item.payamt;
                var MemberPayResult = memberBusiness.MemberPay(item.vipid, item.vipno, item.payid, item.payname, storemoney, totalamt, Master.billno);
                if (!MemberPayResult.Success)
                {
                    CMessageBox.Show(MemberPayResult.Message, CMessageBoxButton.OK);
                    return -1;
                }
            }
            return 1;
        }
        /// <summary>
        /// 查找会员
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public void SearchMember(string code)
        {
            // A blank code is warned about. A negative GetMember result or a null member returns
            // with no further message here.
            if (string.IsNullOrWhiteSpace(code))
            {
                CMessageBox.Show(Constants.MemberCardEmptyWarning, CMessageBoxButton.OK);
                return;
            }

            MemberLoginViewModel member = new MemberLoginViewModel(null, null);
            var memberResult = member.GetMember(code);
            if (memberResult < 0) return;
            if (member.Member == null)
            {
                return;
            }
            // The member is rejected only when the balance is below the due amount: nowmoney 50
            // against a due of 80 is refused, while an equal amount passes. Member is assigned
            // only after every check passes.
            if (member.Member.nowmoney - Master.Dueinamt < 0)
            {
                CMessageBox.Show("会员余额不足", CMessageBoxButton.OK);
                return;
            }
            Member = member.Member;

        }
        /// <summary>
        /// 会员储值消费扣款操作
        /// </summary>
        private void MemberPay()
        {
            // Does nothing when nothing is due. The guards then run in order: a member is present,
            // GetMachVipMoney returns "1", the system is online (offline returns silently), and
            // the stored-value balance is positive.
            if (Master.Dueinamt == 0) return;
            if (Member == null)
            {
                CMessageBox.Show("请刷会员卡", CMessageBoxButton.OK);
                return;
            }

            string msg = ComBusinessLayer.BaseBusiness.CommBusiness.GetMachVipMoney();
            if (msg != "1")
            {
                CMessageBox.Show(Constants.MachVipMoneyCloseWarning, CMessageBoxButton.OK);
                return;
            }
            if (!Program.systemParam.IsOnline)
            {
                return;
            }
            if (Member.isvipmoney == 1 && Member.nowmoney <= 0)
            {
                CMessageBox.Show(Constants.MemberNowMoneyNotEnoughWarning, CMessageBoxButton.OK);
                return;
            }
            // The amount starts at Dueinamt and is clamped by a positive sale limit, then by the
            // balance, then by Dueinamt again; for example, due 120, limit 100 and balance 80 give
            // 80.
            decimal actualAmount = Master.Dueinamt;
            decimal SaleLimitAmount = memberBusiness.GetVIPSaleLimitAmount(Member, Master.Showamt);
            if (SaleLimitAmount > 0 && actualAmount > SaleLimitAmount)
            {
                //支付金额不能超过会员卡消费上限金额
                actualAmount = SaleLimitAmount;
            }
            if (Member.nowmoney < actualAmount)
            {
                actualAmount = Member.nowmoney;

            }
            if (actualAmount > Master.Dueinamt)
            {
                actualAmount = Master.Dueinamt;
            }
            if (CheckMemberSaleLimit(actualAmount) < 0) return;
            // The password is compared with string.Equals, which is an exact ordinal,
            // case-sensitive match.
            if (!string.IsNullOrWhiteSpace(Member.password))
            {
                string str = GetMemberPwd();
                if (string.IsNullOrWhiteSpace(str))
                {
                    CMessageBox.Show("请输入会员密码", CMessageBoxButton.OK);
                    return;
                }
                if (!str.Equals(Member.password))
                {
                    CMessageBox.Show("会员密码错误，请重新输入", CMessageBoxButton.OK);
                    return;
                }
            }
            // The deduction is applied to the in-memory Member, and its fields are stamped onto
            // payModel so the line added below carries them. PayMoneyText, PayCalculation and
            // InsertSalePaywayList all use the clamped amount before Overpay runs.
            Member.nowmoney = Member.nowmoney - actualAmount;
            payModel.vipid = Member.vipid;
            payModel.vipno = Member.vipno;
            payModel.vipname = Member.vipname;
            payModel.vipnowmoney = Member.nowmoney;
            payModel.viptypeid = Member.typeid;
            PayMoneyText = actualAmount.ToString();

            object[] result = payBusiness.PayCalculation(Master, bindpaywaylist, PayMoneyText);
            Master = (t_sale_master_Model)result[0];
            bindpaywaylist = (ObservableCollection<PaywayinfoModel>)result[1];

            SalePaywaylist = payBusiness.InsertSalePaywayList(SalePaywaylist, payModel, Master.saleid, 0, actualAmount);

            Overpay();
        }
        /// <summary>
        /// 验证会员是否超额
        /// </summary>
        /// <param name="payamt"></param>
        private int CheckMemberSaleLimit(decimal payamt)
        {
            // Passes with no member, with salelimittype 0, or when the computed limit is 0.
            // Otherwise the rramt of existing lines with this member's viptypeid plus the new
            // amount must not exceed the limit: with a limit of 200 and 150 already paid, 60 more
            // is refused (210) and 50 is allowed (200).
            if (Member == null) return 1;
            if (Member.salelimittype == 0) return 1;
            decimal limitAmt = memberBusiness.GetVIPSaleLimitAmount(Member, Master.Showamt);
            if (limitAmt == 0)
            {
                return 1;
            }

            decimal totalPayMoney = SalePaywaylist.ToList().FindAll(c => (c.viptypeid == Member.typeid)).Sum(c => c.rramt);
            if (totalPayMoney + payamt > limitAmt)
            {
                CMessageBox.Show("超出储卡最高消费金额[" + limitAmt.ToString("#0.00") + "]元", CMessageBoxButton.OK);
                return -1;
            }
            return 1;
        }
    }
}
