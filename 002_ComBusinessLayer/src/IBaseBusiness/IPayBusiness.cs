using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Models.DBModels;


namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// Works out payments for a bill and holds the pay lines that are stored with it.
    /// </summary>
    public interface IPayBusiness
    {
        /// <summary>
        /// Returns a bindable collection so the pay screen updates as ways are added.
        /// </summary>
        ObservableCollection<PaywayinfoModel> GetPaywayinfolist();
        /// <summary>
        /// The same pay ways mapped onto T.
        /// </summary>
        List<T> GetPayWayList<T>();
        /// <summary>
        /// 通过code查询付款方式
        /// </summary>
        /// <param name="Code"></param>
        /// <returns></returns>
        T GetPaywayinfolistByCode<T>(string Code);
        /// <summary>
        /// Looks up by pay id where GetPaywayinfolistByCode uses the code.
        /// </summary>
        T GetPaywayinfolistByPayID<T>(string payid);
        /// <summary>
        /// 付款计算
        /// </summary>
        /// <param name="master"></param>
        /// <param name="bindpaywaylist"></param>
        /// <param name="PayMoneyText">如果输入为null，则返还消费账务的结果</param>
        /// <returns></returns>
        object[] PayCalculation(t_sale_master_Model master, ObservableCollection<PaywayinfoModel> bindpaywaylist, string PayMoneyText, Boolean IsSmallChange = false);

        /// <summary>
        /// 退货付款计算
        /// </summary>
        /// <param name="master"></param>
        /// <param name="bindpaywaylist"></param>
        /// <param name="PayMoneyText"></param>
        /// <returns></returns>
        object[] RetPayCalculation(t_sale_master_Model master, ObservableCollection<PaywayinfoModel> bindpaywaylist, string PayMoneyText);

        /// <summary>
        /// Saves master, details and pay lines together; the return value shows whether the bill
        /// was stored.
        /// </summary>
        bool SavePayInfo(t_sale_master_Model master, ObservableCollection<t_sale_detail_Model> detailList, ObservableCollection<t_sale_payway_Model> paywaylist);

        /// <summary>
        /// 加入销售付款明细
        /// </summary>
        /// <param name="salePaywaylist"></param>
        /// <param name="model"></param>
        /// <param name="saleid"></param>
        /// <param name="Payamt"></param>
        /// <param name="changeamt"></param>
        /// <returns></returns>
        ObservableCollection<t_sale_payway_Model> InsertSalePaywayList(ObservableCollection<t_sale_payway_Model> salePaywaylist, PaywayinfoModel model, string saleid, decimal changeamt, decimal Payamt = 0);
        /// <summary>
        /// All three online pay calls return an object array with the result; billno and ApDueinamt
        /// default to empty and zero when left out.
        /// </summary>
        object[] OnlinePay(string PayWayCode, string PayCode, t_sale_master_Model Master, decimal ApDueinamt = 0, string billno="");

        /// <summary>
        /// CheckType is passed straight on to the pay platform calls.
        /// </summary>
        object[] VHKOnlinePay(int CheckType, string PayWayCode, string PayCode, t_sale_master_Model Master, decimal ApDueinamt = 0, string billno="");
        /// <summary>
        /// Same contract as OnlinePay.
        /// </summary>
        object[] WXDerectOnlinePay(string PayWayCode, string PayCode, t_sale_master_Model Master, decimal ApDueinamt = 0, string billno="");

        /// <summary>
        /// 生成成并显示二维码
        /// </summary>
        /// <param name="QrCode"></param>
        void CreateQRCode(string QrCode);

        /// <summary>
        /// 根据销售单id获取付款方式
        /// </summary>
        /// <param name="saleid"></param>
        /// <returns></returns>
        List<T> GetsalePaywaylistBysaleid<T>(string saleid);

        /// <summary>
        /// 获取销售付款明细，预览打印的时候用
        /// </summary>
        /// <param name="saleid"></param>
        /// <returns></returns>
        List<T> GetPrnPreviewSalePaywaylist<T>(string saleid);

        //最后按计算钱的时候对master计算
        BusunessResult MasterCalc(t_sale_master_Model master, ObservableCollection<t_sale_payway_Model> SalePaywaylist);

        /// <summary>
        /// 上传全部销售单，传入是否静默上传
        /// </summary>
        /// <param name="auto"></param>
        void UploadSaleBill(Boolean auto);

        /// <summary>
        /// 获取退货可用的付款方式
        /// </summary>
        /// <returns></returns>
        List<PaywayinfoModel> GetReturnPayWayList();

        /// <summary>
        /// Reads the pay lines of a sale from the server instead of the local store.
        /// </summary>
        BusunessResult GetServerSalePayWayBySaleID(string saleid);

        /// <summary>
        /// 删除销售付款信息
        /// </summary>
        /// <param name="model"></param>
        ObservableCollection<t_sale_payway_Model> RemoveSalePayway(t_sale_master_Model master, ObservableCollection<t_sale_payway_Model> salePaywaylist, PaywayinfoModel model);

        /// <summary>
        /// Pay ways allowed for member top-ups.
        /// </summary>
        List<PaywayinfoModel> GetVipAddPayWayList();

        /// <summary>
        /// 电商支付信息加入
        /// </summary>
        /// <param name="saleid"></param>
        /// <param name="orderPay"></param>
        /// <param name="salePaywaylist"></param>
        /// <returns></returns>
        ObservableCollection<t_sale_payway_Model> MallPayToLocalPayList(string saleid, wx_pay_recode_Model orderPay, ObservableCollection<t_sale_payway_Model> salePaywaylist);
    }
}
