using Models.DBModels;
using SeviceLayer;
using SeviceLayer.DbService;
using System;

namespace ComBusinessLayer.BaseBusiness
{
    public static class OEMService
    {
        /// <summary>
        /// OEM ID
        /// </summary>
        public static int OEMID = 0;
        /// <summary>
        /// 版权
        /// </summary>
        public static string CopyRight = null;
        /// <summary>
        /// 磅单抬头
        /// </summary>
        public static string TicketTitle = "";
        /// <summary>
        /// Logo
        /// </summary>
        public static string LogoPic = "";

        /// <summary>
        /// 加载页图片路径
        /// </summary>
        public static string LoadingPic = "";

        /// <summary>
        /// OEMModel
        /// </summary>
        public static t_oem_Model OemModel = null;

        /// <summary>
        /// 加载配置文件
        /// </summary>
        public static void LoadConfig()
        {
            try
            {
                var xml = new System.Xml.XmlDocument();
                var xmlpath = GetOEMXMLPath();
                // A missing file leaves OEMID at its previous value, which is 0 on first load, so
                // the method returns before setting image paths.
                if (System.IO.File.Exists(xmlpath))
                {
                    xml.Load(xmlpath);  //加载xml文件 路径是相对exe的路径                
                    // Only direct children of a root named Config are read; any other root yields
                    // null here and the resulting exception is logged below.
                    var allnodes = xml.SelectSingleNode("Config").ChildNodes;
                    foreach (System.Xml.XmlNode node in allnodes)
                    {
                        switch (node.Name)
                        {
                            case "OEMID":
                                // A non-numeric value throws here, so any child nodes after it are
                                // not processed, though fields already set keep their new values.
                                OEMID = int.Parse(node.InnerText.Trim());
                                break;
                            case "CopyRight":
                                CopyRight = node.InnerText.Trim();
                                break;
                            case "TicketTitle":
                                TicketTitle = node.InnerText.Trim();
                                break;
                            default:
                                break;
                        }
                    }
                }

                // With OEMID 0, LogoPic and LoadingPic keep their empty defaults.
                if (OEMID == 0)
                {
                    return;
                }

                LogoPic = AppDomain.CurrentDomain.BaseDirectory + "Resource\\Img\\ZMmainImg\\logo.png";
                LoadingPic = AppDomain.CurrentDomain.BaseDirectory + "Resource\\Img\\ZMmainImg\\loadinglogo.png";
            }
            catch (Exception e)
            {
                // Every failure is swallowed after logging, so callers cannot tell whether loading
                // succeeded.
                Log4NetService.NotesToFile("LoadConfig异常：" + e.Message);
            }
        }
        /// <summary>
        /// 获得OEMXML对象
        /// </summary>
        /// <returns></returns>
        public static string GetOEMXMLPath()
        {
            // BaseDirectory normally ends with a separator, which is why the file name is appended
            // directly.
            return AppDomain.CurrentDomain.BaseDirectory + "OEMConfig.xml";
        }
        /// <summary>
        /// 更新OEM
        /// </summary>
        /// <param name="model">The model.</param>
        public static void UpdateOEM(t_oem_Model model)
        {
            if (model == null)
            {
                return;
            }
            // SQLite's replace into removes any row whose unique key conflicts and inserts this
            // one, so the same call both creates and overwrites.
            var strSql = @"replace into t_oem (
id,oem_name,prefix,content,create_date,edit_date,del
) values (
@id,@oem_name,@prefix,@content,@create_date,@edit_date,@del
)";
            var pars = new[]
            {
                new System.Data.SQLite.SQLiteParameter("@id", model.id),
                new System.Data.SQLite.SQLiteParameter("@oem_name", model.oem_name),
                new System.Data.SQLite.SQLiteParameter("@prefix", model.prefix),

                new System.Data.SQLite.SQLiteParameter("@content", model.content),
                new System.Data.SQLite.SQLiteParameter("@create_date", model.create_date),
                
                new System.Data.SQLite.SQLiteParameter("@edit_date", model.edit_date),
                new System.Data.SQLite.SQLiteParameter("@del", model.del),


            };
            DbHelper.ExecuteSql(strSql, pars);
        }

        /// <summary>
        /// 加载OEM
        /// </summary>
        public static void LoadOEM()
        {
            // Zero or negative IDs skip the query, leaving OemModel unchanged, which is null
            // unless an earlier call set it.
            if (OEMID <= 0)
            {
                return;
            }
            var strSql = $"select * From t_oem where id={OEMID.ToString()} ";
            OemModel = DbHelper.ExecuteObject<t_oem_Model>(strSql);
        }
    }
}
