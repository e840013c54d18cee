using System;
using System.Data;

namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// 报表中心-交电脑家业务类
    /// </summary>
    public interface IReportCTBusiness
    {
        /// <summary>
        /// Returns the result as a JSON string, not a DataTable; presentflag and counttype are
        /// integer switches that filter and group the query.
        /// </summary>
        String GetRPSalesQueryDT(DateTime starttime, DateTime endtime, string billno, string vipCondition, string cashid, string salesid, int presentflag, int counttype, string typeid, string prodbarcode, string prodcode, string prodname);
        /// <summary>
        /// 销售统计之：支付统计
        /// </summary>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <param name="cashid"></param>
        /// <param name="payid"></param>
        /// <returns></returns>
        DataTable GetPayStatisticsDT(DateTime starttime, DateTime endtime, string cashid, string payid);
        /// <summary>
        /// 会员账户交易情况
        /// </summary>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <param name="opertype">操作类型</param>
        /// <param name="CTvipCondition"></param>
        /// <param name="storeid"></param>
        /// <returns></returns>
        String GetCardTradedetailjson(DateTime starttime, DateTime endtime, int opertype, string CTvipCondition, int storeid);
    }
}
