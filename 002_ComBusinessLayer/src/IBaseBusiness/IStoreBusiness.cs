using System.Collections.Generic;
using Models.DBModels;


namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// 门店业务逻辑接口
    /// </summary>
    public interface IStoreBusiness
    {

        /// <summary>
        /// 查询门店列表
        /// </summary>
        /// <returns></returns>
        List<T> QueryStoreList<T>();

        /// <summary>
        /// 修改门店信息
        /// </summary>
        void UpdateSysStore(sys_store_Model model);

        /// <summary>
        /// 查找门店账号对应门店信息
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        sys_store_Model QueryStoreInfo(string account);

        /// <summary>
        /// 查找门店ID对应门店信息
        /// </summary>
        /// <param name="storeID"></param>
        /// <returns></returns>
        sys_store_Model QueryStoreInfoByID(string storeID);

    }
}
