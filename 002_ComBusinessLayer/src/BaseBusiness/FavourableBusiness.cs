/*
 * Coupon calls to the server. Query looks up a coupon by number, and Verify redeems one against a
 * bill and an amount. Both post form fields through ClientSynBusiness.ZMHttpRequest to a path
 * under Constants.SERVER_URL. Both parse the JSON reply and let ClientSynBusiness.isSuccess decide
 * the outcome. Both wrap the outcome in a BusunessResult. Errors are logged and come back as
 * unsuccessful results instead of being thrown.
 */
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SeviceLayer;
using System;
using System.Collections.Generic;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 优惠券业务处理类
    /// </summary>
    public class FavourableBusiness : IFavourableBusiness
    {
        public Models.DBModels.BusunessResult Query(string number)
        {
            bool success = false;
            string retMsg = "";
            Models.DBModels.favourableInfo favourableInfo = null;
            // When offline, Query returns null rather than a failed result, so callers must test
            // for null. Verify has no such check.
            if (!CommBusiness.systemParam.IsOnline)
            {
                return null;
            }
            try
            {
                Dictionary<string, string> dicPostData = new Dictionary<string, string>();
                dicPostData.Add("fno", number);
                string servUrl = Constants.SERVER_URL + "/favourable/query.do";
                string rssult = ClientSynBusiness.ZMHttpRequest(servUrl, dicPostData);
                // An empty or blank reply leaves success false and retMsg empty.
                if (!string.IsNullOrWhiteSpace(rssult))
                {
                    // Casting to JObject throws if the reply is not a JSON object. The catch below
                    // handles that.
                    JObject jo = (JObject)JsonConvert.DeserializeObject(rssult);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        success = true;
                        // The coupon details are read from the "data" field of a successful reply.
                        favourableInfo = JsonConvert.DeserializeObject<Models.DBModels.favourableInfo>(jo["data"].ToString());
                    }
                    else
                    {
                        // On failure, the server's reason is taken from "retmsg".
                        retMsg = jo["retmsg"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("Favoucrable Query异常:" + ex.Message);
                // Query passes the exception text back as retMsg.
                retMsg = ex.Message;
            }
            return new Models.DBModels.BusunessResult(success, retMsg, favourableInfo);

        }


        public Models.DBModels.BusunessResult Verify(string fno, decimal amt, string billno)
        {
            bool success = false;
            string retMsg = "";
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("fno", fno);
                dic.Add("amt", amt.ToString());
                dic.Add("billno", billno);

                // The server expects a JSON array even for one coupon, sent in the "data" form
                // field. For example: [{"fno":"A1","amt":"10.5","billno":"B1"}].
                List<Dictionary<string, string>> vList = new List<Dictionary<string, string>>();
                vList.Add(dic);
                string dicData = JsonConvert.SerializeObject(vList);
                Dictionary<string, string> dicPostData = new Dictionary<string, string>();
                dicPostData.Add("data", dicData);
                string servUrl = Constants.SERVER_URL + "/favourable/verify.do";
                Log4NetService.NotesToFile("核销优惠券【" + fno + ",amt=" + amt.ToString()+",billno="+billno+"】开始...");
                string result = ClientSynBusiness.ZMHttpRequest(servUrl, dicPostData);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(result);
                    if (ClientSynBusiness.isSuccess(jo))
                    {
                        success = true;
                        Log4NetService.NotesToFile("核销优惠券【" + fno + "】 成功！");
                    }
                    else
                    {
                        retMsg = jo["retmsg"].ToString();
                        Log4NetService.NotesToFile("核销优惠券【" + fno + "】 失败,原因：" + retMsg);
                    } 
                }
            }
            catch (Exception ex)
            {
                // Only logged here. retMsg stays empty, so the caller gets a failure with no
                // reason.
                Log4NetService.NotesToFile("核销优惠券【" + fno + "】 异常:" + ex.Message);
            }
            // This result carries no data object, only the flag and the message.
            return new Models.DBModels.BusunessResult(success, retMsg);

        }
    }
}
