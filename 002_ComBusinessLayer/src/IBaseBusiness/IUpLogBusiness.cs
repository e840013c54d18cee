using Models.DBModels;

namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// 上传日志
    /// </summary>
    public interface IUpLogBusiness
    {
        /// <summary>
        /// 上传日志
        /// </summary>
        /// <returns></returns>
        int UpLoadDBLogALL();
        /// <summary>
        /// 上传数据库
        /// </summary>
        /// <returns></returns>
        int UpLoadDataBase();
        /// <summary>
        /// 上传log文件夹
        /// </summary>
        /// <returns></returns>
        int  UpLoadLogFile();
        /// <summary>
        /// 自动删除3天之前的log文件夹下的文件
        /// </summary>
        void AutoDeleteLogFile();



    }
}
