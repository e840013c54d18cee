using System;

namespace Models.DBModels
{
    /// <summary>
    /// 版本信息
    /// </summary>
    [Serializable]
    public class versioninfo
    {
        /// <summary>
        /// 版本号
        /// </summary>
        public int vcode;
        /// <summary>
        /// 版本名称
        /// </summary>
        public string vname;
        /// <summary>
        /// 备注
        /// </summary>
        public string remark;
        /// <summary>
        /// 下载地址
        /// </summary>
        public string downaddress;
        /// <summary>
        /// 更新地址
        /// </summary>
        public string updateaddress;
        /// <summary>
        /// 强制更新
        /// </summary>
        public int forceupdate;
        /// <summary>
        /// 更新信息
        /// </summary>
        public string updateinfo;
    }
}
