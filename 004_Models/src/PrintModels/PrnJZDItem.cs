/*
 * Holds every text value a receipt can print, one string property per label, from ticket title and
 * store name through bill and machine numbers, product fields, member details, totals, payment and
 * closing notes. Each setter writes its backing field and raises a change notification through the
 * NotificationObject base, using the property name as a literal and without checking whether the
 * value changed. All values, including counts and amounts, are strings, so formatting and rounding
 * happen before assignment and nothing here parses or validates. Most fields default to empty, but
 * five of the six note fields default to "0".
 */
using System;

namespace Models.PrintModels
{
    /// <summary>
    /// 打印小票报表所用到的所有标签
    /// </summary>
    [Serializable]
    public class PrnJZDItem : NotificationObject
    {
        /// <summary>
        /// The title and store name start empty, while TicketHeadNote1 below starts as "0", so an
        /// emptiness check on a fresh instance finds text already present in that note.
        /// </summary>
        private string m_TicketTitle = "";
        public virtual string TicketTitle {
            get {
                return this.m_TicketTitle;
            }
            set {
                this.m_TicketTitle = value;
                // Like every setter here, this raises the notification even when the value is
                // unchanged. The literal must be edited by hand if the property is renamed.
                base.RaisePropertyChanged("TicketTitle");
            }
        }

        private string m_StoreName = "";
        public virtual string StoreName {
            get {
                return this.m_StoreName;
            }
            set {
                this.m_StoreName = value;
                base.RaisePropertyChanged("StoreName");
            }
        }

        private string m_TicketHeadNote1 = "0";
        public virtual string TicketHeadNote1 {
            get {
                return this.m_TicketHeadNote1;
            }
            set {
                this.m_TicketHeadNote1 = value;
                base.RaisePropertyChanged("TicketHeadNote1");
            }
        }

        /// <summary>
        /// TicketHeadNote2 is the only note field that starts empty; HeadNote1 and HeadNote3 on
        /// either side of it both start as "0".
        /// </summary>
        private string m_TicketHeadNote2="";
        public virtual string TicketHeadNote2 {
            get {
                return this.m_TicketHeadNote2;
            }
            set {
                this.m_TicketHeadNote2=value;
                base.RaisePropertyChanged("TicketHeadNote2");
            }
        }

        private string m_TicketHeadNote3="0";
        public virtual string TicketHeadNote3 {
            get {
                return this.m_TicketHeadNote3;
            }
            set {
                this.m_TicketHeadNote3=value;
                base.RaisePropertyChanged("TicketHeadNote3");
            }
        }

        /// <summary>
        /// BillNo and MachineNo share their names with entries in PrnItemDetailSet. The two classes
        /// share no code, so any pairing between them rests on the names alone.
        /// </summary>
        private string m_BillNo="";
        public virtual string BillNo {
            get {
                return this.m_BillNo;
            }
            set {
                this.m_BillNo=value;
                base.RaisePropertyChanged("BillNo");
            }
        }

        /// <summary>
        /// Its name does not match CashierNo in PrnItemDetailSet, unlike its neighbours BillNo and
        /// MachineNo.
        /// </summary>
        private string m_ShouYinYuanNo="";
        public virtual string ShouYinYuanNo {
            get {
                return this.m_ShouYinYuanNo;
            }
            set {
                this.m_ShouYinYuanNo=value;
                base.RaisePropertyChanged("ShouYinYuanNo");
            }
        }

        private string m_MachineNo="";
        public virtual string MachineNo {
            get {
                return this.m_MachineNo;
            }
            set {
                this.m_MachineNo=value;
                base.RaisePropertyChanged("MachineNo");
            }
        }

        /// <summary>
        /// TabHeadTitle and XuHao have no matching entry in PrnItemDetailSet.
        /// </summary>
        private string m_TabHeadTitle="";
        public virtual string TabHeadTitle {
            get {
                return this.m_TabHeadTitle;
            }
            set {
                this.m_TabHeadTitle=value;
                base.RaisePropertyChanged("TabHeadTitle");
            }
        }

        private string m_XuHao="";
        public virtual string XuHao {
            get {
                return this.m_XuHao;
            }
            set {
                this.m_XuHao=value;
                base.RaisePropertyChanged("XuHao");
            }
        }

        /// <summary>
        /// Each product field holds a single value, so one instance carries the text for one
        /// product at a time. Several products need several instances or successive reassignment.
        /// </summary>
        private string m_ProductName="";
        public virtual string ProductName {
            get {
                return this.m_ProductName;
            }
            set {
                this.m_ProductName=value;
                base.RaisePropertyChanged("ProductName");
            }
        }

        /// <summary>
        /// ProductNums, ProductPrice and ProductAmount are strings with no arithmetic or rounding
        /// done here. A value like "3.5" is kept exactly as given unless it is formatted to "3.50"
        /// before assignment.
        /// </summary>
        private string m_ProductNums="";
        public virtual string ProductNums {
            get {
                return this.m_ProductNums;
            }
            set {
                this.m_ProductNums=value;
                base.RaisePropertyChanged("ProductNums");
            }
        }

        private string m_ProductUnit="";
        public virtual string ProductUnit {
            get {
                return this.m_ProductUnit;
            }
            set {
                this.m_ProductUnit=value;
                base.RaisePropertyChanged("ProductUnit");
            }
        }

        private string m_ProductPrice="";
        public virtual string ProductPrice {
            get {
                return this.m_ProductPrice;
            }
            set {
                this.m_ProductPrice=value;
                base.RaisePropertyChanged("ProductPrice");
            }
        }

        /// <summary>
        /// ProductOrgPrice sits beside ProductPrice, and ProductOrgAmount later sits beside
        /// TotalAmount. Nothing keeps either pair consistent.
        /// </summary>
        private string m_ProductOrgPrice="";
        public virtual string ProductOrgPrice {
            get {
                return this.m_ProductOrgPrice;
            }
            set {
                this.m_ProductOrgPrice=value;
                base.RaisePropertyChanged("ProductOrgPrice");
            }
        }

        /// <summary>
        /// ProductSpecFlag is a string like the rest, so any flag is carried as text rather than as
        /// a bool.
        /// </summary>
        private string m_ProductSpecFlag="";
        public virtual string ProductSpecFlag {
            get {
                return this.m_ProductSpecFlag;
            }
            set {
                this.m_ProductSpecFlag=value;
                base.RaisePropertyChanged("ProductSpecFlag");
            }
        }

        private string m_ProductAmount="";
        public virtual string ProductAmount {
            get {
                return this.m_ProductAmount;
            }
            set {
                this.m_ProductAmount=value;
                base.RaisePropertyChanged("ProductAmount");
            }
        }

        private string m_ProductBarCode="";
        public virtual string ProductBarCode {
            get {
                return this.m_ProductBarCode;
            }
            set {
                this.m_ProductBarCode=value;
                base.RaisePropertyChanged("ProductBarCode");
            }
        }

        private string m_TradeAssistant="";
        public virtual string TradeAssistant {
            get {
                return this.m_TradeAssistant;
            }
            set {
                this.m_TradeAssistant=value;
                base.RaisePropertyChanged("TradeAssistant");
            }
        }

        /// <summary>
        /// The member fields run from VipCardNo to VipItemTimes. VipAddress is declared after
        /// VipChange here, whereas PrnItemDetailSet gives VipAddressSortNo 6, before VipCardYe, so
        /// declaration order is not print order.
        /// </summary>
        private string m_VipCardNo="";
        public virtual string VipCardNo {
            get {
                return this.m_VipCardNo;
            }
            set {
                this.m_VipCardNo=value;
                base.RaisePropertyChanged("VipCardNo");
            }
        }

        /// <summary>
        /// VipName, VipTel and VipAddress have no length limit here; the matching width entries in
        /// PrnItemDetailSet are 32 each.
        /// </summary>
        private string m_VipName="";
        public virtual string VipName {
            get {
                return this.m_VipName;
            }
            set {
                this.m_VipName=value;
                base.RaisePropertyChanged("VipName");
            }
        }

        private string m_VipTel="";
        public virtual string VipTel {
            get {
                return this.m_VipTel;
            }
            set {
                this.m_VipTel=value;
                base.RaisePropertyChanged("VipTel");
            }
        }

        private string m_VipCardYe="";
        public virtual string VipCardYe {
            get {
                return this.m_VipCardYe;
            }
            set {
                this.m_VipCardYe=value;
                base.RaisePropertyChanged("VipCardYe");
            }
        }

        private string m_VipBCJiFen="";
        public virtual string VipBCJiFen {
            get {
                return this.m_VipBCJiFen;
            }
            set {
                this.m_VipBCJiFen=value;
                base.RaisePropertyChanged("VipBCJiFen");
            }
        }

        private string m_VipLJJiFen="";
        public virtual string VipLJJiFen {
            get {
                return this.m_VipLJJiFen;
            }
            set {
                this.m_VipLJJiFen=value;
                base.RaisePropertyChanged("VipLJJiFen");
            }
        }

        private string m_VipSaleTotal="";
        public virtual string VipSaleTotal {
            get {
                return this.m_VipSaleTotal;
            }
            set {
                this.m_VipSaleTotal=value;
                base.RaisePropertyChanged("VipSaleTotal");
            }
        }

        private string m_VipChange="";
        public virtual string VipChange {
            get {
                return this.m_VipChange;
            }
            set {
                this.m_VipChange=value;
                base.RaisePropertyChanged("VipChange");
            }
        }

        private string m_VipAddress="";
        public virtual string VipAddress {
            get {
                return this.m_VipAddress;
            }
            set {
                this.m_VipAddress=value;
                base.RaisePropertyChanged("VipAddress");
            }
        }

        private string m_VipItemTimes="";
        public virtual string VipItemTimes {
            get {
                return this.m_VipItemTimes;
            }
            set {
                this.m_VipItemTimes=value;
                base.RaisePropertyChanged("VipItemTimes");
            }
        }

        /// <summary>
        /// These are the summary fields. SumYh matches TotalYhSortNo in PrnItemDetailSet by
        /// position, following ProductOrgAmount, but not by name.
        /// </summary>
        private string m_TotalNums="";
        public virtual string TotalNums {
            get {
                return this.m_TotalNums;
            }
            set {
                this.m_TotalNums=value;
                base.RaisePropertyChanged("TotalNums");
            }
        }

        private string m_TotalPackageNums="";
        /// <summary>
        /// TotalPackageNums and TotalNums are separate strings, and nothing derives either one from
        /// the product fields.
        /// </summary>
        public virtual string TotalPackageNums {
            get {
                return this.m_TotalPackageNums;
            }
            set {
                this.m_TotalPackageNums=value;
                base.RaisePropertyChanged("TotalPackageNums");
            }
        }

        private string m_TotalAmount="";
        public virtual string TotalAmount {
            get {
                return this.m_TotalAmount;
            }
            set {
                this.m_TotalAmount=value;
                base.RaisePropertyChanged("TotalAmount");
            }
        }

        private string m_ProductOrgAmount="";
        public virtual string ProductOrgAmount {
            get {
                return this.m_ProductOrgAmount;
            }
            set {
                this.m_ProductOrgAmount=value;
                base.RaisePropertyChanged("ProductOrgAmount");
            }
        }

        private string m_SumYh="";
        public virtual string SumYh {
            get {
                return this.m_SumYh;
            }
            set {
                this.m_SumYh=value;
                base.RaisePropertyChanged("SumYh");
            }
        }

        private string m_PayTypeInfo="";
        public virtual string PayTypeInfo {
            get {
                return this.m_PayTypeInfo;
            }
            set {
                this.m_PayTypeInfo=value;
                base.RaisePropertyChanged("PayTypeInfo");
            }
        }

        /// <summary>
        /// MustPay and RealPay have no counterpart in PrnItemDetailSet, while RetPay below does, as
        /// RetPaySortNo 20.
        /// </summary>
        private string m_MustPay="";
        public virtual string MustPay {
            get {
                return this.m_MustPay;
            }
            set {
                this.m_MustPay=value;
                base.RaisePropertyChanged("MustPay");
            }
        }

        private string m_RealPay="";
        public virtual string RealPay {
            get {
                return this.m_RealPay;
            }
            set {
                this.m_RealPay=value;
                base.RaisePropertyChanged("RealPay");
            }
        }

        private string m_RetPay="";
        public virtual string RetPay {
            get {
                return this.m_RetPay;
            }
            set {
                this.m_RetPay=value;
                base.RaisePropertyChanged("RetPay");
            }
        }

        /// <summary>
        /// SettleTime is a string, so its date and time format is fixed by whatever assigns it.
        /// </summary>
        private string m_SettleTime="";
        public virtual string SettleTime {
            get {
                return this.m_SettleTime;
            }
            set {
                this.m_SettleTime=value;
                base.RaisePropertyChanged("SettleTime");
            }
        }

        /// <summary>
        /// The three end notes all default to "0", so a fresh instance reports text in each rather
        /// than an empty string.
        /// </summary>
        private string m_TicketEndNote1="0";
        public virtual string TicketEndNote1 {
            get {
                return this.m_TicketEndNote1;
            }
            set {
                this.m_TicketEndNote1=value;
                base.RaisePropertyChanged("TicketEndNote1");
            }
        }

        private string m_TicketEndNote2="0";
        public virtual string TicketEndNote2 {
            get {
                return this.m_TicketEndNote2;
            }
            set {
                this.m_TicketEndNote2=value;
                base.RaisePropertyChanged("TicketEndNote2");
            }
        }

        private string m_TicketEndNote3="0";
        public virtual string TicketEndNote3 {
            get {
                return this.m_TicketEndNote3;
            }
            set {
                this.m_TicketEndNote3=value;
                base.RaisePropertyChanged("TicketEndNote3");
            }
        }
        #region Constructors

        /// <summary>
        /// Field initializers run before this empty body, so the "0" and empty defaults are in
        /// place as soon as the object exists.
        /// </summary>
        public PrnJZDItem() { } 
        #endregion
    }
}
