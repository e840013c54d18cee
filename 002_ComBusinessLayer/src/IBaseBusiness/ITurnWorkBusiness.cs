using System.Collections.Generic;
using Models.DBModels;

namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// 交班业务 业务逻辑接口
    /// </summary>
    public interface ITurnWorkBusiness
    {
        /// <summary>
        /// 提现本机收款
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        int InsertGetMoneyRec(t_halfdraw_flow_Model model);

        /// <summary>
        /// 需要上传的本机收款列表
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        List<T> GetUploadHalfDraw<T>();

        /// <summary>
        /// 上传了之後将本机收款改为传过
        /// </summary>
        /// <param name="list"></param>
        void UpdateHalfDrawUpflag(string list);
    }
}
