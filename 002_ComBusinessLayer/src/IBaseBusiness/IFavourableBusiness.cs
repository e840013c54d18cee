using Models.DBModels;

namespace ComBusinessLayer.IBaseBusiness
{
    public interface IFavourableBusiness
    {
        /// <summary>
        /// 查询优惠券
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        BusunessResult Query(string number);

        /// <summary>
        /// 核销优惠券
        /// </summary>
        /// <param name="fno"></param>
        /// <param name="amt"></param>
        /// <param name="billno"></param>
        /// <returns></returns>
        BusunessResult Verify(string fno, decimal amt, string billno);
    }
}
