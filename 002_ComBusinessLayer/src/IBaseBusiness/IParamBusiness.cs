/*
 * Contract for store parameters. Each Init method returns one kind of parameter object (system,
 * printer, electronic scale, or cash drawer and screen). The matching Load method fills such an
 * object for a store id, and the Update and Get methods write and read individual parameter rows.
 */
using System;
using System.Collections.Generic;
using Models.DBModels;
using Models.DeviceModels;
using Models.PrintModels;


namespace ComBusinessLayer.IBaseBusiness
{
    public interface IParamBusiness
    {
        //更新指定系统参数
        void UpdateSpecParameter(System.Collections.Generic.List<t_bi_parameter_Model> list, string ParamType);

        /// <summary>
        /// UpdateParameter is overloaded for a whole list or a single model.
        /// </summary>
        void UpdateParameter(List<t_bi_parameter_Model> list);

        void LoadPrnParameter(Int32 sid, PrinterParam Param);

        /// <summary>
        /// 从服务端下载电子秤参数成功之后，刷新UI界面参数
        /// </summary>
        void LoadsysElecParameter(Int32 sid, ElectronicParam Param);

        /// <summary>
        /// 从服务器下载钱箱屏幕显示参数成功之后，刷新UI界面参数
        /// </summary>
        void LoadsysCashBoxScreenParameter(Int32 sid, CashBoxParam Param);

        void LoadSystemParameter(Int32 sid, SystemParam Param);

        SystemParam InitParameter(sys_store_Model store, sys_user_Model user);

        PrinterParam InitPrnParameter();

        /// <summary>
        /// 电子秤参数初始化
        /// </summary>
        /// <returns></returns>
        ElectronicParam InitsysElecParameter();

        /// <summary>
        /// 钱箱屏幕显示参数初始化
        /// </summary>
        /// <returns></returns>
        CashBoxParam InitsysCashBoxScreenParameter();

        void UpdateParameter(t_bi_parameter_Model model);

        /// <summary>
        /// Looks a parameter up by store id and code; defaultvalue is optional and defaults to an
        /// empty string.
        /// </summary>
        t_bi_parameter_Model GetParameter(Int32 sid, String code, String defaultvalue = "");
    }
}
