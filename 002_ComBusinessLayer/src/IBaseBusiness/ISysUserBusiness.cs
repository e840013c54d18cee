/*
 * Declares user lookups for sales clerks, cashiers and salesmen, the payment account list, a
 * password change, and RFID handling. Lists come back as ObservableCollection values, and single
 * users as sys_user_Model found by code, by a condition string, by id, by mobile number within a
 * store, or by RFID.
 */
using System.Collections.ObjectModel;
using Models.DBModels;
using Models;

namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// 收银员业务逻辑接口
    /// </summary>
    public interface ISysUserBusiness
    {
        /// <summary>
        /// 导购员列表
        /// </summary>
        /// <returns></returns>
        ObservableCollection<sys_user_Model> GetSalesClerklist();

        /// <summary>
        /// 收银员列表
        /// </summary>
        /// <returns></returns>
        ObservableCollection<sys_user_Model> GetCashierlistlist();

        /// <summary>
        /// 支付账户
        /// </summary>
        /// <returns></returns>
        ObservableCollection<t_payway_info_Model> GetPspayidlist();


        /// <summary>
        /// 通过条件获取收银员model
        /// </summary>
        /// <param name="Condition"></param>
        /// <returns></returns>
        sys_user_Model GetSysusermodelByCondition(string Condition);

        /// <summary>
        /// 通过CODE获取收银员Model
        /// </summary>
        /// <returns></returns>
        sys_user_Model GetSysUserModelByCode(string Code);

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="oldpwd"></param>
        /// <param name="newpwd"></param>
        /// <returns></returns>
        BusunessResult ChangePassWord(string oldpwd, string newpwd);

        /// <summary>
        /// withempty defaults to false.
        /// </summary>
        ObservableCollection<sys_user_Model> GetSalesManList(bool withempty = false);
        /// <summary>
        /// Takes a string named Code, the same parameter name as GetSysUserModelByRFID below.
        /// </summary>
        sys_user_Model GetSysUserModelByCodeRFID(string Code);
        /// <summary>
        /// Looks up a cashier by code within the store given by the int sid.
        /// </summary>
        sys_user_Model GetSysCashUserByCode(string code, int sid);
        /// <summary>
        /// Looks up a cashier by mobile number within the store given by sid.
        /// </summary>
        sys_user_Model GetSysCashUserByMobile(string mobile, int sid);
        ObservableCollection<sys_user_Model> GetUserList();
        /// <summary>
        /// A separate method from GetUserList, returning the same collection type.
        /// </summary>
        ObservableCollection<sys_user_Model> GetUserListWithAll();

        sys_user_Model GetSysUserModelByID(string userid);
        sys_user_Model GetSysUserModelByRFID(string Code);
        /// <summary>
        /// Returns an int count; UpdateRFID below assigns an rfid string to a user id and reports
        /// through BusunessResult.
        /// </summary>
        int RFIDUserCount();
        BusunessResult UpdateRFID(string userid, string rfid);
    }
}
