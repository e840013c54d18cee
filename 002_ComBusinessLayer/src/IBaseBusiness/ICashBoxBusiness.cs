/*
 * Contract for opening the cash drawer, with no arguments or result.
 */
namespace ComBusinessLayer.IBaseBusiness
{
    public interface ICashBoxBusiness
    {
        /// <summary>
        /// 打开钱箱操作
        /// </summary>
        void PushCashBoxHandle();
    }
}
