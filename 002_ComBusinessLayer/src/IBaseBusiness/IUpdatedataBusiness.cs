/*
 * Declares the data update contract: reading and resetting the Rabbit update flags, product and
 * table updates, deleting saved sales, and online checks. Flags come in get and reset pairs for
 * general updates, deleted data, deleted-all data and promotions, while the sale and VIP delete
 * flags have only getters here. Online state can be read as a bool from IsHttpOnline or as a
 * BusunessResult from CheckHttpOnline.
 */
using System.Collections.Generic;
using Models.DBModels;

namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// 更新数据业务逻辑接口
    /// </summary>
    public interface IUpdateDataBusiness
    {
        /// <summary>
        /// 兔子库商品数据更新标识
        /// </summary>
        /// <returns></returns>
        string GetRabbitUpdateFlag();

        /// <summary>
        /// 更新商品消息
        /// </summary>
        /// <returns></returns>
        BusunessResult UpdatePrudctData();

        /// <summary>
        /// 恢复更新标示
        /// </summary>
        bool ChangeUpdateFlag();

        /// <summary>
        /// 获取兔子库时间
        /// </summary>
        /// <returns></returns>
        string GetRabbitReceiveDate();

        /// <summary>
        /// 判断是否网络在线
        /// </summary>
        /// <returns></returns>
        bool IsHttpOnline();

        /// <summary>
        /// Takes a table name, a data string and an optional typed list that defaults to null;
        /// ReplaceDataAuto below has the same signature.
        /// </summary>
        void ReplaceData<T>(string tablename, string data,List<T> listData = null);

        /// <summary>
        /// delteAll defaults to false.
        /// </summary>
        void DeleteSaleBySaveTime(bool delteAll = false);
        /// <summary>
        /// Returns the deleted-data flag as a string; ResetRabbiDelDataUpdateFlag below resets it.
        /// </summary>
        string GetRabbitDelDataUpdateFlag();

        /// <summary>
        /// 恢复商品更新标示
        /// </summary>
        void ResetRabbiDelDataUpdateFlag();

        string GetRabbitDelALLDataUpdateFlag();

        /// <summary>
        /// 恢复更新标示
        /// </summary>
        void ResetRabbiDelALLDataUpdateFlag();

        /// <summary>
        /// Sale and VIP delete flags are read as strings.
        /// </summary>
        string GetRabbitDelSaleDataUpdateFlag();

        string GetRabbitDelVIPDataUpdateFlag();
        /// <summary>
        /// Read together with ResetRabbitPromotionFlag below.
        /// </summary>
        string GetRabbitPromotionFlag();
        /// <summary>
        /// 恢复解除下架连接flag
        /// </summary>
        void ResetRabbitPromotionFlag();

        /// <summary>
        /// incrementUpdate defaults to true.
        /// </summary>
        void UpdateData<T>(string tablename, bool incrementUpdate = true);

        //检查Http是否在线
        BusunessResult CheckHttpOnline();

        void ReplaceDataAuto<T>(string tablename, string data, List<T> listData = null);
    }
}
