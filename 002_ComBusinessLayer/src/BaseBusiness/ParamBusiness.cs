/*
 * Reads and writes rows of the SQLite table t_bi_parameter and copies them onto the shared
 * settings objects held in CommBusiness: system, printer, scale and customer-display settings.
 * Each Load method selects the rows for one store id and parameter type. It then matches each
 * row's code to a property name by reflection and converts the stored text to that property's
 * type. Each Init method creates its shared object if absent, calls the matching Load and then
 * applies derived settings. InitParameter has to run before InitsysElecParameter, because the
 * scale load reads CommBusiness.systemParam without a null check. The list updates and the Load
 * methods log failures instead of throwing them.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using SeviceLayer;
using DbService = SeviceLayer.DbService;
using Models.DeviceModels;
using Models.PrintModels;
using Models.DBModels;
using ComBusinessLayer.IBaseBusiness;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 参数管理
    /// </summary>
    public class ParamBusiness : IParamBusiness
    {

        /// <summary>
        /// 更新指定类型参数
        /// </summary>
        /// <param name="list"></param>
        public void UpdateSpecParameter(List<t_bi_parameter_Model> list, string ParamType)
        {
            // The list must not be null, because Count is read outside the try and a null list
            // throws to the caller. An empty list returns without touching the database.
            if (list.Count <= 0)
            {
                return;
            }
            try
            {
                // SQLite REPLACE inserts the row, or, when it collides with a unique constraint on
                // the table, deletes the old row and inserts this one. One statement therefore
                // serves both new and existing codes, and the same SQL text runs once per
                // parameter array collected below.
                string sql = "replace into t_bi_parameter ( sid,spid,code,value,createtime,updatetime,operid,opername,type) " +
                           " values ( @sid,@spid,@code,@value,@createtime,@updatetime,@operid,@opername,@type)";

                List<SQLiteParameter[]> cmdParamList = new List<SQLiteParameter[]>();
                foreach (t_bi_parameter_Model model in list)
                {
                    // InitParameter fills StoreInfo and SysUserModel from its store and user
                    // arguments, not from this table, so these codes are never written.
                    // LoadSystemParameter skips the same codes when reading.
                    if (model.code == "StoreInfo" || model.code == "SysUserModel")
                    {
                        continue;
                    }
                    // Each remaining model becomes one parameter array. @type takes ParamType
                    // rather than model.type, so the whole batch is stored under the caller's type
                    // even when the models carry another.
                    SQLiteParameter[] cmdParams = new SQLiteParameter[]{
                    new SQLiteParameter("@sid", model.sid),
                    new SQLiteParameter("@spid",model.spid),
                    new SQLiteParameter("@code", model.code),
                    new SQLiteParameter("@value",model.value),
                    new SQLiteParameter("@createtime",model.createtime),
                    new SQLiteParameter("@updatetime", model.updatetime),
                    new SQLiteParameter("@operid", model.operid),                   
                    new SQLiteParameter("@opername", model.opername),
                    new SQLiteParameter("@type", ParamType)
                };
                    cmdParamList.Add(cmdParams);
                }

                // If every model was skipped, ExecuteSql still receives an empty list. Any
                // exception, whether from building parameters or from the database, is caught
                // below and only logged, so the caller gets no sign of failure.
                DbService
.DbHelper.ExecuteSql(sql, cmdParamList);
            } catch (Exception err)
            {
                Log4NetService.NotesToFile("ParamBusiness.UpdateSpecParameter.异常:" + err.Message);
            }
            

        }
        /// <summary>
        /// 更新通用参数
        /// </summary>
        /// <param name="list"></param>
        public void UpdateParameter(List<t_bi_parameter_Model> list)
        {
            // Same guard as UpdateSpecParameter: a null list throws here, and an empty list is a
            // no-op.
            if (list.Count <= 0)
            {
                return;
            }
            try {
                string sql = "replace into t_bi_parameter ( sid,spid,code,value,createtime,updatetime,operid,opername,type)   values ( @sid,@spid,@code,@value,@createtime,@updatetime,@operid,@opername,@type)";

                List<SQLiteParameter[]> cmdParamList = new List<SQLiteParameter[]>();
                foreach (t_bi_parameter_Model model in list)
                {
                    if (model.code == "StoreInfo" || model.code == "SysUserModel")
                    {
                        continue;
                    }
                    // Unlike UpdateSpecParameter, each row keeps its own model.type, so one call
                    // can write rows of several parameter types.
                    SQLiteParameter[] cmdParams = new SQLiteParameter[]{
                                                new SQLiteParameter("@sid", model.sid),
                                                new SQLiteParameter("@spid",model.spid),
                                                new SQLiteParameter("@code", model.code),
                                                new SQLiteParameter("@value",model.value),
                                                new SQLiteParameter("@createtime",model.createtime),
                                                new SQLiteParameter("@updatetime", model.updatetime),
                                                new SQLiteParameter("@operid", model.operid),                   
                                                new SQLiteParameter("@opername", model.opername),
                                                new SQLiteParameter("@type", model.type)
                };
                    cmdParamList.Add(cmdParams);

                }

               
                // Errors are logged and swallowed, as in UpdateSpecParameter, so callers cannot
                // tell a partial or failed write from success.
                DbService
               .DbHelper.ExecuteSql(sql, cmdParamList);
            }
            catch (Exception err)
            {
                Log4NetService.NotesToFile("ParamBusiness.UpdateParameter.异常:" + err.Message);
            }
        }

        /// <summary>
        /// 票据输出类设置
        /// </summary>
        public void LoadPrnParameter(int sid, PrinterParam Param)
        {
            // Selects every printer-type row for store sid. sid is an int, so it is formatted into
            // the text as a plain number, and the type comes from Constants.
            string sql = string.Format("Select * from t_bi_parameter where sid = {0} and type = '{1}'", sid, Constants.SYS_PRNPARAM);

            List<t_bi_parameter_Model> list = new List<t_bi_parameter_Model>();
            // ExecuteList maps each result row onto a t_bi_parameter_Model, and its result
            // replaces the empty list created above.
            list = DbService.DbHelper.ExecuteList<t_bi_parameter_Model>(sql);

            // With no rows, Param is left untouched and keeps whatever values it already had,
            // which are the defaults on a fresh object.
            if (list == null || list.Count <= 0)
            {
                return;
            }
            // errcode holds the code of the row being applied, so the log message names the
            // parameter whose value failed.
            string errcode = "";
            try
            {
                foreach (t_bi_parameter_Model model in list)
                {
                    errcode = model.code;
                    // GetProperty matches the row code to a public property name exactly, case
                    // included. Codes with no matching property are ignored without a log entry.
                    System.Reflection.PropertyInfo field = Param.GetType().GetProperty(model.code);//反射获取类中定义的属性

                    // Null, empty or whitespace values are skipped, so a blank stored value never
                    // clears a property that already has a value.
                    if (field != null && model.value != null && !string.IsNullOrWhiteSpace(model.value))
                    {
                        // Nullable.GetUnderlyingType lets a value of "3" fill an int? property as
                        // 3. Because the try wraps the whole loop, the first value that fails to
                        // convert (such as "abc" for an int) ends the loop: rows already applied
                        // remain and later rows are not applied.
                        field.SetValue(Param, Convert.ChangeType(model.value, Nullable.GetUnderlyingType(field.PropertyType) ?? field.PropertyType), null);
                    }
                }

            }
            catch (Exception err)
            {
                Log4NetService.NotesToFile("ParamBusiness.LoadPrnParameter.异常:" + errcode + "；信息：" + err.Message);
            }

        }
        /// <summary>
        /// 电子秤设置
        /// </summary>
        public void LoadsysElecParameter(int sid, ElectronicParam Param)
        {
            // Same load pattern for the scale-type rows.
            string sql = string.Format("Select * from t_bi_parameter where sid = {0} and type = '{1}'", sid, Constants.SYS_sysElecParam);

            List<t_bi_parameter_Model> list = new List<t_bi_parameter_Model>();
            list = DbService.DbHelper.ExecuteList<t_bi_parameter_Model>(sql);

            // Only a null result returns here. An empty list runs the loop zero times and still
            // reaches the system-setting overrides below.
            if (list == null)
            {
                return;
            }
            try
            {
                // A conversion failure ends the loop as in LoadPrnParameter, but this log message
                // does not say which code failed.
                foreach (t_bi_parameter_Model model in list)
                {
                    System.Reflection.PropertyInfo field = Param.GetType().GetProperty(model.code);//反射获取类中定义的属性


                    if (field != null && model.value != null && !string.IsNullOrWhiteSpace(model.value))
                    {
                        field.SetValue(Param, Convert.ChangeType(model.value, Nullable.GetUnderlyingType(field.PropertyType) ?? field.PropertyType), null);
                    }
                }

            }
            catch (Exception err)
            {
                Log4NetService.NotesToFile("ParamBusiness.LoadsysElecParameter.异常:" + err.Message);
            }
            //如果系统配置中有键盘称精度配置，优先使用系统配置的参数。
            if (!string.IsNullOrWhiteSpace(CommBusiness.systemParam.DigitalScaleAmountPrecision))
            {
                // Maps the system setting's sample format to a digit string: "10.000" becomes "2"
                // and "1000.0" becomes "0". Any other string matches no case and leaves the value
                // loaded from the table.
                switch (CommBusiness.systemParam.DigitalScaleAmountPrecision)
                {
                    case "1000.0":
                        Param.DigitalScaleAmountPrecision = "0";
                        break;
                    case "100.00":
                        Param.DigitalScaleAmountPrecision = "1";
                        break;
                    case "10.000":
                        Param.DigitalScaleAmountPrecision = "2";
                        break;
                    case "1.0000":
                        Param.DigitalScaleAmountPrecision = "3";
                        break;
                    default:
                        break;
                }
            }
            if (!string.IsNullOrWhiteSpace(CommBusiness.systemParam.DigitalScaleWeightPrecision))
            {
                // Weight precision uses the same mapping, so "1.0000" becomes "3" and an unlisted
                // string changes nothing.
                switch (CommBusiness.systemParam.DigitalScaleWeightPrecision)
                {
                    case "1000.0":
                        Param.DigitalScaleWeightPrecision = "0";
                        break;
                    case "100.00":
                        Param.DigitalScaleWeightPrecision = "1";
                        break;
                    case "10.000":
                        Param.DigitalScaleWeightPrecision = "2";
                        break;
                    case "1.0000":
                        Param.DigitalScaleWeightPrecision = "3";
                        break;
                    default:
                        break;
                }
            }
            // Non-blank system values replace the values from the scale rows outright, and blank
            // ones leave them as loaded.
            if (!string.IsNullOrWhiteSpace(CommBusiness.systemParam.DigitalScaleBarCodeId))
            {
                Param.DigitalScaleBarCodeId = CommBusiness.systemParam.DigitalScaleBarCodeId;
            }
            if (!string.IsNullOrWhiteSpace(CommBusiness.systemParam.DigitalScaleBarSelType))
            {
                Param.DigitalScaleBarSelType = CommBusiness.systemParam.DigitalScaleBarSelType;
            }
        }

        /// <summary>
        /// 副屏参数
        /// </summary>
        public void LoadsysCashBoxScreenParameter(int sid, CashBoxParam Param)
        {
            // Customer-display rows go through the same reflection pattern as LoadPrnParameter.
            // That includes the early return on no rows and the loop ending at the first failed
            // conversion.
            string sql = string.Format("Select * from t_bi_parameter where sid = {0} and type = '{1}'", sid, Constants.SYS_sysCashBoxParam);

            List<t_bi_parameter_Model> list = new List<t_bi_parameter_Model>();
            list = DbService.DbHelper.ExecuteList<t_bi_parameter_Model>(sql);

            if (list == null || list.Count <= 0)
            {
                return;
            }
            try
            {
                foreach (t_bi_parameter_Model model in list)
                {
                    System.Reflection.PropertyInfo field = Param.GetType().GetProperty(model.code);//反射获取类中定义的属性


                    if (field != null && model.value != null && !string.IsNullOrWhiteSpace(model.value))
                    {
                        field.SetValue(Param, Convert.ChangeType(model.value, Nullable.GetUnderlyingType(field.PropertyType) ?? field.PropertyType), null);
                    }
                }

            }
            catch (Exception err)
            {
                Log4NetService.NotesToFile("ParamBusiness.LoadsysCashBoxScreenParameter.异常:" + err.Message);
            }

        }
        /// <summary>
        /// 系统参数加载
        /// </summary>
        public void LoadSystemParameter(int sid, SystemParam Param)
        {
            // Rows of type '1' and '11' are read along with the SYS_PARAMETER constant, so all
            // three feed the same SystemParam. If a code appears under more than one type, the row
            // applied last wins, and the query sets no order.
            string sql = string.Format("Select * from t_bi_parameter where sid = {0} and (type = '{1}' or type = '1' or type = '11')", sid, Constants.SYS_PARAMETER);
            try
            {
                // The query runs inside the try, so a database error is logged here rather than
                // thrown to InitParameter.
                List<t_bi_parameter_Model> list = DbService.DbHelper.ExecuteList<t_bi_parameter_Model>(sql);
                if (list == null || list.Count <= 0)
                {
                    return;
                }

                foreach (t_bi_parameter_Model model in list)
                {
                    System.Reflection.PropertyInfo field = Param.GetType().GetProperty(model.code);//反射获取类中定义的属性
                    // IsOnline is skipped along with the two object codes, so its current
                    // in-memory value survives a reload.
                    if (model.code == "StoreInfo" || model.code == "SysUserModel" || model.code == "IsOnline")
                    {
                        continue;
                    }

                    if (field == null)
                    {
                        continue;
                    }
                    // This inner try isolates each row. Unlike the other Load methods, a value
                    // that fails to convert is logged and the loop moves on to the next code.
                    try
                    {
                        if (model.value != null && !string.IsNullOrWhiteSpace(model.value))
                        {
                            field.SetValue(Param, Convert.ChangeType(model.value, Nullable.GetUnderlyingType(field.PropertyType) ?? field.PropertyType), null);
                        }
                    }
                    catch (Exception err)
                    {
                        Log4NetService.NotesToFile("ParamBusiness.LoadSystemParameter.SetValue异常:" + err.Message);
                    }
                }

            }
            catch (Exception err)
            {
                Log4NetService.NotesToFile("ParamBusiness.LoadSystemParameter.异常:" + err.Message);
            }

           

        }
        
        /// <summary>
        /// 把数据库参数加载到global中
        /// </summary>
        public SystemParam InitParameter(sys_store_Model store, sys_user_Model user)
        {
            // An existing shared object is reused, so a second call lays the table values over the
            // earlier ones instead of starting from defaults.
            if (CommBusiness.systemParam == null)
            {
                CommBusiness.systemParam = new SystemParam();
            }
            // With a null store nothing is loaded and StoreInfo is set to null below, while sid
            // and spid keep their previous values.
            if (store != null)
            {
                LoadSystemParameter(store.id, CommBusiness.systemParam);
            }
           

            // These are assigned after LoadSystemParameter, so the arguments are what end up
            // stored whatever the table holds.
            CommBusiness.systemParam.StoreInfo = store;
            CommBusiness.systemParam.SysUserModel = user;

            if (store != null)
            {
                CommBusiness.systemParam.sid = store.id;
                CommBusiness.systemParam.spid = store.spid;
                
                // GetSID and GetSPID are called only after sid and spid have been set from the
                // store.
                CommBusiness.GetSID();
                CommBusiness.GetSPID();
            }


            // Returns the same instance held in CommBusiness.systemParam, so every holder of the
            // reference sees later changes.
            return CommBusiness.systemParam;
        }
        /// <summary>
        /// 加载打印类参数
        /// </summary>

        public PrinterParam InitPrnParameter()
        {
            if (CommBusiness.sysPrnParam == null)
            {
                CommBusiness.sysPrnParam = new PrinterParam();
            }
            // The width is read only after loading, so PrnWordWidth comes from a table row when
            // one supplies it, and otherwise from the object's current value.
            LoadPrnParameter(CommBusiness.GetSID(), CommBusiness.sysPrnParam);

            //加载完成之后，排版打印输出配置
            //默认打印纸宽度，
            int PaperWidth = 32;
            // int.Parse throws on a null or non-numeric PrnWordWidth, and nothing in this method
            // catches it. On success the parsed value replaces the initial 32.
            PaperWidth = int.Parse(CommBusiness.sysPrnParam.PrnWordWidth);

            if (PaperWidth >= 40)  //对应80mm的纸宽设置的默认值
            {
                //卷头
                PrnItemDetailSet.TicketTitleSortNo = 1;
                PrnItemDetailSet.TicketTitleLine = 1;
                //门店名称
                PrnItemDetailSet.StoreNameSortNo = 2;
                PrnItemDetailSet.StoreNameLine = 1;
                //店铺配置的头信息
                PrnItemDetailSet.TicketHeadNote1SortNo = 3;
                PrnItemDetailSet.TicketHeadNote1Line = 1;
                PrnItemDetailSet.TicketHeadNote2SortNo = 4;
                PrnItemDetailSet.TicketHeadNote2Line = 1;
                PrnItemDetailSet.TicketHeadNote3SortNo = 5;
                PrnItemDetailSet.TicketHeadNote3Line = 1;
                //销售单号
                PrnItemDetailSet.BillNoSortNo = 6;
                PrnItemDetailSet.BillNoLine = 0;
                PrnItemDetailSet.BillNoWidth = 18;
                //收银员
                PrnItemDetailSet.CashierNoSortNo = 7;
                PrnItemDetailSet.CashierNoLine = 0;
                PrnItemDetailSet.CashierNoWidth = 16;
                //机台号
                PrnItemDetailSet.MachineNoSortNo = 8;
                PrnItemDetailSet.MachineNoLine = 0;
                PrnItemDetailSet.MachineNoWidth = 8;
                //**************分割线
                PrnItemDetailSet.EndLineSortNo = 1;
                PrnItemDetailSet.EndLineLine = 1;

                //导购员
                PrnItemDetailSet.TradeAssistantSortNo = 2;
                PrnItemDetailSet.TradeAssistantLine = 0;
                PrnItemDetailSet.TradeAssistantWidth = 16;

                //会员卡号
                PrnItemDetailSet.VipCardNoSortNo = 3;
                PrnItemDetailSet.VipCardNoLine = 1;
                PrnItemDetailSet.VipCardNoWidth = PaperWidth;
                //会员姓名
                PrnItemDetailSet.VipNameSortNo = 4;
                PrnItemDetailSet.VipNameLine = 1;
                PrnItemDetailSet.VipNameWidth = PaperWidth;
                //会员电话
                PrnItemDetailSet.VipTelSortNo = 5;
                PrnItemDetailSet.VipTelLine = 1;
                PrnItemDetailSet.VipTelWidth = PaperWidth;
                //会员地址
                PrnItemDetailSet.VipAddressSortNo = 6;
                PrnItemDetailSet.VipAddressLine = 1;
                PrnItemDetailSet.VipAddressWidth = PaperWidth;

                //会员余额
                PrnItemDetailSet.VipCardYeSortNo = 7;
                PrnItemDetailSet.VipCardYeLine = 1;
                PrnItemDetailSet.VipCardYeWidth = PaperWidth;
                //会员此次积分
                PrnItemDetailSet.VipBCJiFenSortNo = 8;
                PrnItemDetailSet.VipBCJiFenLine = 1;
                PrnItemDetailSet.VipBCJiFenWidth = PaperWidth;
                //会员累计积分
                PrnItemDetailSet.VipLJJiFenSortNo = 9;
                PrnItemDetailSet.VipLJJiFenLine = 1;
                PrnItemDetailSet.VipLJJiFenWidth = PaperWidth;

                //会员本次消费额
                PrnItemDetailSet.VipSaleTotalSortNo = 10;
                PrnItemDetailSet.VipSaleTotalLine = 1;
                PrnItemDetailSet.VipSaleTotalWidth = PaperWidth;
                //会员找零额
                PrnItemDetailSet.VipChangeSortNo = 11;
                PrnItemDetailSet.VipChangeLine = 1;
                PrnItemDetailSet.VipChangeWidth = PaperWidth;
                //会员此次消费次数
                PrnItemDetailSet.VipItemTimesSortNo = 12;
                PrnItemDetailSet.VipItemTimesLine = 1;
                PrnItemDetailSet.VipItemTimesWidth = PaperWidth;

                //本次共计小票行数
                PrnItemDetailSet.TotalNumsSortNo = 13;
                PrnItemDetailSet.TotalNumsLine = 1;
                PrnItemDetailSet.TotalNumsWidth = PaperWidth;
                //本次共计小票件数
                PrnItemDetailSet.TotalPackageNumsSortNo = 14;
                PrnItemDetailSet.TotalPackageNumsLine = 1;
                PrnItemDetailSet.TotalPackageNumsWidth = PaperWidth;
                //本次小票实付金额
                PrnItemDetailSet.TotalAmountSortNo = 15;
                PrnItemDetailSet.TotalAmountLine = 1;
                PrnItemDetailSet.TotalAmountWidth = PaperWidth;
                //本次小票商品原总价
                PrnItemDetailSet.ProductOrgAmountSortNo = 16;
                PrnItemDetailSet.ProductOrgAmountLine = 1;
                PrnItemDetailSet.ProductOrgAmountWidth = PaperWidth;
                //本次小票商品减免
                PrnItemDetailSet.TotalYhSortNo = 17;
                PrnItemDetailSet.TotalYhLine = 1;
                PrnItemDetailSet.TotalYhWidth = PaperWidth;

                //明细支付类型及金额
                PrnItemDetailSet.PayTypeInfoSortNo = 18;
                PrnItemDetailSet.PayTypeInfoLine = 1;
                PrnItemDetailSet.PayTypeInfoWidth = PaperWidth;

                //本次结算会员卡余额支付
                PrnItemDetailSet.VipPayInfoSortNo = 19;
                PrnItemDetailSet.VipPayInfoLine = 1;
                PrnItemDetailSet.VipPayInfoWidth = PaperWidth;

                //本次结算会员优惠券支付
                PrnItemDetailSet.RetPaySortNo = 20;
                PrnItemDetailSet.RetPayLine = 1;
                PrnItemDetailSet.RetPayWidth = PaperWidth;

                //结算时间
                PrnItemDetailSet.SettleTimeSortNo = 21;
                PrnItemDetailSet.SettleTimeLine = 1;
                PrnItemDetailSet.SettleTimeWidth = PaperWidth;

                //卷尾
                PrnItemDetailSet.TicketEndNote1SortNo = 22;
                PrnItemDetailSet.TicketEndNote1Line = 1;
                PrnItemDetailSet.TicketEndNote1Width = PaperWidth;

                //卷尾
                PrnItemDetailSet.TicketEndNote2SortNo = 23;
                PrnItemDetailSet.TicketEndNote2Line = 1;
                PrnItemDetailSet.TicketEndNote2Width = PaperWidth;

                //卷尾
                PrnItemDetailSet.TicketEndNote3SortNo = 24;
                PrnItemDetailSet.TicketEndNote3Line = 1;
                PrnItemDetailSet.TicketEndNote3Width = PaperWidth;


            }

            else
            {
                //卷头
                PrnItemDetailSet.TicketTitleSortNo = 1;
                // For widths under 40, the Width entries set from PaperWidth follow the smaller
                // parsed value as well, for example 32 when PrnWordWidth is "32".
                PrnItemDetailSet.TicketTitleLine = 1;
                //门店名称
                PrnItemDetailSet.StoreNameSortNo = 2;
                PrnItemDetailSet.StoreNameLine = 1;
                //店铺配置的头信息
                PrnItemDetailSet.TicketHeadNote1SortNo = 3;
                PrnItemDetailSet.TicketHeadNote1Line = 1;
                PrnItemDetailSet.TicketHeadNote2SortNo = 4;
                PrnItemDetailSet.TicketHeadNote2Line = 1;
                PrnItemDetailSet.TicketHeadNote3SortNo = 5;
                PrnItemDetailSet.TicketHeadNote3Line = 1;
                //销售单号
                PrnItemDetailSet.BillNoSortNo = 6;
                PrnItemDetailSet.BillNoLine = 0;
                PrnItemDetailSet.BillNoWidth = 18;
                //收银员
                PrnItemDetailSet.CashierNoSortNo = 7;
                PrnItemDetailSet.CashierNoLine = 0;
                PrnItemDetailSet.CashierNoWidth = 16;
                //机台号
                PrnItemDetailSet.MachineNoSortNo = 8;
                PrnItemDetailSet.MachineNoLine = 0;
                PrnItemDetailSet.MachineNoWidth = 8;
                //**************分割线
                PrnItemDetailSet.EndLineSortNo = 1;
                PrnItemDetailSet.EndLineLine = 1;

                //导购员
                PrnItemDetailSet.TradeAssistantSortNo = 2;
                PrnItemDetailSet.TradeAssistantLine = 0;
                PrnItemDetailSet.TradeAssistantWidth = 16;

                //会员卡号
                PrnItemDetailSet.VipCardNoSortNo = 3;
                PrnItemDetailSet.VipCardNoLine = 1;
                PrnItemDetailSet.VipCardNoWidth = PaperWidth;
                //会员姓名
                PrnItemDetailSet.VipNameSortNo = 4;
                PrnItemDetailSet.VipNameLine = 1;
                PrnItemDetailSet.VipNameWidth = PaperWidth;
                //会员电话
                PrnItemDetailSet.VipTelSortNo = 5;
                PrnItemDetailSet.VipTelLine = 1;
                PrnItemDetailSet.VipTelWidth = PaperWidth;
                //会员地址
                PrnItemDetailSet.VipAddressSortNo = 6;
                PrnItemDetailSet.VipAddressLine = 1;
                PrnItemDetailSet.VipAddressWidth = PaperWidth;

                //会员余额
                PrnItemDetailSet.VipCardYeSortNo = 7;
                PrnItemDetailSet.VipCardYeLine = 1;
                PrnItemDetailSet.VipCardYeWidth = PaperWidth;
                //会员此次积分
                PrnItemDetailSet.VipBCJiFenSortNo = 8;
                PrnItemDetailSet.VipBCJiFenLine = 1;
                PrnItemDetailSet.VipBCJiFenWidth = PaperWidth;
                //会员累计积分
                PrnItemDetailSet.VipLJJiFenSortNo = 9;
                PrnItemDetailSet.VipLJJiFenLine = 1;
                PrnItemDetailSet.VipLJJiFenWidth = PaperWidth;

                //会员本次消费额
                PrnItemDetailSet.VipSaleTotalSortNo = 10;
                PrnItemDetailSet.VipSaleTotalLine = 1;
                PrnItemDetailSet.VipSaleTotalWidth = PaperWidth;
                //会员找零额
                PrnItemDetailSet.VipChangeSortNo = 11;
                PrnItemDetailSet.VipChangeLine = 1;
                PrnItemDetailSet.VipChangeWidth = PaperWidth;
                //会员此次消费次数
                PrnItemDetailSet.VipItemTimesSortNo = 12;
                PrnItemDetailSet.VipItemTimesLine = 1;
                PrnItemDetailSet.VipItemTimesWidth = PaperWidth;

                //本次共计小票行数
                PrnItemDetailSet.TotalNumsSortNo = 13;
                PrnItemDetailSet.TotalNumsLine = 1;
                PrnItemDetailSet.TotalNumsWidth = PaperWidth;
                //本次共计小票件数
                PrnItemDetailSet.TotalPackageNumsSortNo = 14;
                PrnItemDetailSet.TotalPackageNumsLine = 1;
                PrnItemDetailSet.TotalPackageNumsWidth = PaperWidth;
                //本次小票实付金额
                PrnItemDetailSet.TotalAmountSortNo = 15;
                PrnItemDetailSet.TotalAmountLine = 1;
                PrnItemDetailSet.TotalAmountWidth = PaperWidth;
                //本次小票商品原总价
                PrnItemDetailSet.ProductOrgAmountSortNo = 16;
                PrnItemDetailSet.ProductOrgAmountLine = 1;
                PrnItemDetailSet.ProductOrgAmountWidth = PaperWidth;
                //本次小票商品减免
                PrnItemDetailSet.TotalYhSortNo = 17;
                PrnItemDetailSet.TotalYhLine = 1;
                PrnItemDetailSet.TotalYhWidth = PaperWidth;

                //明细支付类型及金额
                PrnItemDetailSet.PayTypeInfoSortNo = 18;
                PrnItemDetailSet.PayTypeInfoLine = 1;
                PrnItemDetailSet.PayTypeInfoWidth = PaperWidth;

                //本次结算会员卡余额支付
                PrnItemDetailSet.VipPayInfoSortNo = 19;
                PrnItemDetailSet.VipPayInfoLine = 1;
                PrnItemDetailSet.VipPayInfoWidth = PaperWidth;

                //本次结算会员优惠券支付
                PrnItemDetailSet.RetPaySortNo = 20;
                PrnItemDetailSet.RetPayLine = 1;
                PrnItemDetailSet.RetPayWidth = PaperWidth;

                //结算时间
                PrnItemDetailSet.SettleTimeSortNo = 21;
                PrnItemDetailSet.SettleTimeLine = 1;
                PrnItemDetailSet.SettleTimeWidth = PaperWidth;

                //卷尾
                PrnItemDetailSet.TicketEndNote1SortNo = 22;
                PrnItemDetailSet.TicketEndNote1Line = 1;
                PrnItemDetailSet.TicketEndNote1Width = PaperWidth;

                //卷尾
                PrnItemDetailSet.TicketEndNote2SortNo = 23;
                PrnItemDetailSet.TicketEndNote2Line = 1;
                PrnItemDetailSet.TicketEndNote2Width = PaperWidth;

                //卷尾
                PrnItemDetailSet.TicketEndNote3SortNo = 24;
                PrnItemDetailSet.TicketEndNote3Line = 1;
                PrnItemDetailSet.TicketEndNote3Width = PaperWidth;


            }
            // Returns the shared printer object; the layout just set stays in PrnItemDetailSet.
            return CommBusiness.sysPrnParam;

        }
        /// <summary>
        /// 加载电子秤设置
        /// </summary>

        public ElectronicParam InitsysElecParameter()
        {
            if (CommBusiness.sysElecParam == null)
            {
                CommBusiness.sysElecParam = new ElectronicParam();
            }
            // systemParam must already be set at this point, because LoadsysElecParameter reads it
            // for its overrides.
            LoadsysElecParameter(CommBusiness.GetSID(), CommBusiness.sysElecParam);

            // ElecName must not be null, because Contains is called on it directly below.
            string code = CommBusiness.sysElecParam.ElecName;

            //默认采用第一种
            if (code.Contains("大华") || code == "顶尖OS2X" || code == "顶尖PBX" || code == "顶尖PBX1" || code.Contains("耐克斯") || code.Contains("麟罗ACS-PC") || code.Contains("耀华XK3190") || code.Contains("衡顶PC秤") || code.Contains("安衡"))
            {
                // ElecInitDLL becomes "0" only for names in the list above. Some entries match as
                // substrings, but the three compared with == must match exactly, so a name that
                // merely starts with one of them gets "1".
                CommBusiness.sysElecParam.ElecInitDLL = "0";
            }
            else
            {
                CommBusiness.sysElecParam.ElecInitDLL = "1";
            }
            return CommBusiness.sysElecParam;
        }
        /// <summary>
        /// 获取客屏参数
        /// </summary>
        public CashBoxParam InitsysCashBoxScreenParameter()
        {
            // Same lazy creation and load as the scale settings, with no derived values applied
            // afterwards.
            if (CommBusiness.sysCashBoxScreenParam == null)
            {
                CommBusiness.sysCashBoxScreenParam = new CashBoxParam();
            }
            LoadsysCashBoxScreenParameter(CommBusiness.GetSID(), CommBusiness.sysCashBoxScreenParam);

            return CommBusiness.sysCashBoxScreenParam;
        }
       
        /// <summary>
        /// 测试1000条参数批量更新
        /// </summary>
        public void Test()
        {
            // Builds 1000 rows whose sid, spid, code and value all equal i, leaving the other
            // fields at the model's defaults. UpdateSpecParameter then writes them under type
            // "test" into the same table the Load methods read.
            List<t_bi_parameter_Model> list = new List<t_bi_parameter_Model>();
            for (int i = 1; i <= 1000; i++)
            {
                t_bi_parameter_Model model = new t_bi_parameter_Model();
                model.sid = i;
                model.spid = i;
                model.code = i.ToString();
                model.value = i.ToString();
                list.Add(model);
            }
            UpdateSpecParameter(list,"test");
        }
       
        /// <summary>
        /// 更新一条参数
        /// </summary>
        /// <param name="model"></param>
        public void UpdateParameter(t_bi_parameter_Model model)
        {
            // A null model is ignored. No filter on StoreInfo or SysUserModel applies here, and
            // with no try, database errors reach the caller, unlike the list overloads.
            if (model == null)
            {
                return ;
            }
            
            string sql = @"replace into t_bi_parameter ( sid,spid,code,value,createtime,updatetime,operid,opername,type )
                            values ( @sid,@spid,@code,@value,@createtime,@updatetime,@operid,@opername,@type )";

                 
            SQLiteParameter[] cmdParams = new SQLiteParameter[]{
                        new SQLiteParameter("@sid", model.sid),
                        new SQLiteParameter("@spid",model.spid),
                        new SQLiteParameter("@code", model.code),
                        new SQLiteParameter("@value",model.value),
                        new SQLiteParameter("@createtime",model.createtime),
                        new SQLiteParameter("@updatetime", model.updatetime),
                        new SQLiteParameter("@operid", model.operid),
                        new SQLiteParameter("@opername", model.opername),
                        new SQLiteParameter("@type", model.type)
            };

            // Uses the single-array overload of ExecuteSql for one statement.
            DbService.DbHelper.ExecuteSql(sql, cmdParams);
               
        }
        /// <summary>
        /// 获取一条参数
        /// 默认参数值
        /// </summary>
        public t_bi_parameter_Model GetParameter(int sid,string code,string defaultvalue="")
        {
            // Single quotes in code are doubled, so a code of a'b becomes 'a''b' inside the SQL
            // literal. A null code is searched as empty text.
            string sql = string.Format("select * From t_bi_parameter where sid={0} and code='{1}'", sid, (code ?? "").Replace("'", "''"));

            t_bi_parameter_Model model = DbService.DbHelper.ExecuteObject<t_bi_parameter_Model>(sql);
            // When no row exists, a model is built in memory from GetSID, GetSPID, the code and
            // defaultvalue. It is not written back, so the next call builds it again. When a row
            // exists, defaultvalue is ignored even if the stored value is empty.
            if (model == null)
            {
                model = new t_bi_parameter_Model(CommBusiness.GetSID(), CommBusiness.GetSPID(), code, defaultvalue, "");
            }

            return model;
        }
    }
}
