/*
 * Records cash draws taken during a shift in the local t_halfdraw_flow table and manages their
 * upload state. Rows are inserted with upflag from the model. GetUploadHalfDraw returns the
 * current store's rows whose upflag is 0, and UpdateHalfDrawUpflag then sets upflag to 1 for a
 * given set of ids.
 */
using System.Collections.Generic;
using System.Linq;
using Models.DBModels;
using SeviceLayer.DbService;
namespace ComBusinessLayer.BaseBusiness
{
    public class TurnWorkBusiness : ComBusinessLayer.IBaseBusiness.ITurnWorkBusiness
    {
        public int InsertGetMoneyRec(t_halfdraw_flow_Model model)
        {
            // The insert and last_insert_rowid() run in one batch, so the id read back is the one
            // just created.
            string strSql = @"insert into t_halfdraw_flow ( spid,sid,machno,operid,opername,amt,createtime,cashid,cashname,memo,upflag) values ( @spid,@sid,@machno,@operid,@opername,@amt,@createtime,@cashid,@cashname,@memo,@upflag);select last_insert_rowid() from t_halfdraw_flow;";
            // Anonymous-type members take their names from the model members, so each one lines up
            // with the @ placeholder of the same name.
            object parameters = new
            {
                model.spid,
                model.sid,
                model.machno,
                model.operid,
                model.opername,
                model.amt,
                model.createtime,
                model.cashid,
                model.cashname,
                model.memo,
                model.upflag
            };
            object id = DbHelper.ExecuteScalar(strSql, parameters);
            // The scalar is turned into an int through its text form.
            return int.Parse(id.ToString());
        }

        public List<T> GetUploadHalfDraw<T>()
        {
            List<T> returnValue = new List<T>();
            string strSql = string.Format("select * from t_halfdraw_flow where sid = {0} and upflag = 0", CommBusiness.GetSID());
            returnValue = DbHelper.ExecuteList<T>(strSql);
            return returnValue;
        }

        /// <summary>
        /// 更新上传状态
        /// </summary>
        /// <param name="list">一定要带单引号，逗号分割</param>
        public void UpdateHalfDrawUpflag(string list)
        {
            // The list text is inserted as given, without escaping. For example, "'3','7'"
            // produces id in ('3','7').
            string strSql = string.Format("update t_halfdraw_flow set upflag = 1 where id in ({0}) ", list);
            DbHelper.ExecuteSql(strSql);
        }
    }
}
