/*
 * Declares the contract the scale unit implements: reading live weight over a serial port or
 * through a native library, opening and closing the scale, sending tare and zero commands,
 * exporting or downloading product lists, and managing stored scale devices. Weight reads return a
 * WeightData value, while getGlobalCurrWeight and getGlobalWeightSuccess expose the latest result
 * as plain values.
 */
using Models.SystemModels;
using Models.DeviceModels;
using Models.DBModels;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ElecGetWeight.IBaseGetWeight
{
    public interface IElecGetWeightUnit
    {

        /// <summary>动态库方式取得电子秤实时的重量</summary>
        WeightData ElecGetWeightDll();
        /// <summary>串口方式取得电子秤实时重量</summary>
        WeightData ElecGetWeightCom();

        /// <summary>
        /// Return the latest weight and whether that reading succeeded, without building a
        /// WeightData object.
        /// </summary>
        decimal getGlobalCurrWeight();
        bool getGlobalWeightSuccess();

        //启用串口 
        void ComWeightInit();
        //启用DLL,DLL会直接返回称重数据
        void DllWeightInit();

        #region 初始化电子秤的动作

            /// <summary>根据传入的参数初始化电子秤</summary>
            //initElecFlag: true-初始化成功;false-失败;
            bool InitElecDev();
            
            /// <summary>关闭电子秤的串口</summary>
            bool closeElecDev();

            bool AutoInitElecDev();
            bool AutocloseElecDev();

        #endregion

        #region 数据下载及设置的动作

            //清皮
            void ElecDecTare();
            //清零
            void ElecZero();


            /// <summary>
            /// 数据导出动作
            /// </summary>
            ///<param name="sTranElecName">电子秤组别</param>
            /// <param name="ProductList">导出的数据</param>
            /// <returns>导出结果</returns>
            ElecDownloadRet ElecExportProc(string sTranElecName, ObservableCollection<t_bi_product_Model> ProductList);
            
            /// <summary>
            /// 数据下载动作
            /// </summary>
            /// <param name="ProductList">导出的数据</param>
            /// <returns>下载结果</returns>
            ElecDownloadRet ElecDownLoadProc(string sTranElecName, ObservableCollection<t_bi_product_Model> ProductList, ObservableCollection<ElecDevItem> DownElecList);

            /// <summary>
            /// 数据导出到txt文件动作
            /// </summary>
            /// <param name="DownProductList">导出的数据</param>
            /// <returns>导出结果</returns>
            ElecDownloadRet ElecExportFile(ObservableCollection<t_bi_product_Model> DownProductList, string sExportFilePath);
        #endregion


        #region 设备管理
        /// <summary>
        /// Takes no argument, so the implementation, not the caller, decides which device rows it
        /// removes.
        /// </summary>
        void DeleteElecDev();

        /// <summary>
        /// Returns the new row id, or -1 when the insert fails.
        /// </summary>
        int InsertElecDev(ElecDevItem DevInfo);
        /// <summary>
        /// The caller chooses T, the row type the device table is read into.
        /// </summary>
        List<T> GetElecDevList<T>() ;
        #endregion
    }

}
