using System;
using Models.DBModels;
using SeviceLayer;
using Newtonsoft.Json.Linq;

namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// Login runs online from a server JObject or offline from local data; both return a
    /// BusunessResult.
    /// </summary>
    public interface ILoginBusiness
    {
        /// <summary>
        /// 在线情况下的登录
        /// </summary>
        /// <returns></returns>
        BusunessResult OnLineLoginData(JObject obj);

        /// <summary>
        /// 离线情况下的登录
        /// </summary>
        /// <returns></returns>
        BusunessResult OffLineLoginData(String account,String code, String pwd);

        /// <summary>
        /// 交班后，再登录，检查是否是交班后的第一次登录
        /// </summary>
        /// <returns></returns>
        int CheckAfterHandOverFirstLoginTime(sys_store_Model loginStore, sys_user_Model loginUser);

        /// <summary>
        /// 检查是否已经登录了
        /// </summary>
        /// <returns></returns>
        BusunessResult CheckloggedIn(sys_store_Model loginStore, sys_user_Model loginUser);

        /// <summary>
        /// 岗亭系统检查当前操作用户是否为设置岗亭的用户
        /// </summary>
        /// <param name="sid"></param>
        /// <param name="userid"></param>
        /// <returns>找到返回.succ，否则返回error</returns>
        BusunessResult CheckDutyUser(Int32 sid, String userid);

        /// <summary>
        /// 交班时更新岗亭容钱
        /// </summary>
        /// <param name="dutyamt"></param>
        void UpdateDutyAmount(decimal dutyamt);
    }
}
