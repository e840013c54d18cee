using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using NordeTro.Commands;
using NordeTro.UI;
using Models.DBModels;
using Models.PrintModels;
using ComBusinessLayer.BaseBusiness;
using ComBusinessLayer.IBaseBusiness;

namespace NordeTro.ViewModels
{
    /// <summary>
    /// 小票打印机设置：打印方式、打印机、端口、波特率、纸宽、份数
    /// </summary>
    public class PrinterSetViewModel : BaseViewModel
    {
        private IParamBusiness paramBusiness = new ParamBusiness();

        /// <summary>
        /// 编辑用的参数副本，确定后写入 t_bi_parameter
        /// </summary>
        public PrinterParam PrnParam { get; set; }

        public List<string> PortTypeList { get; set; }
        public List<string> PrinterList { get; set; }

        public DelegateCommand OKCommand { get; set; }
        public DelegateCommand CloseCommand { get; set; }

        public PrinterSetViewModel(Action closeAction, Action OkcloseAction, PrinterSet wnd)
        {
            _closeAction = closeAction;
            _OkcloseAction = OkcloseAction;
            OKCommand = new DelegateCommand(okCommand);
            CloseCommand = new DelegateCommand(closeCommand);

            PrnParam = paramBusiness.InitPrnParameter().DeepClone();
            PortTypeList = new List<string> { "驱动打印", "端口打印", "电子秤打印" };
            PrinterList = new List<string>();
            foreach (string name in PrinterSettings.InstalledPrinters)
            {
                PrinterList.Add(name);
            }
        }

        private void okCommand(object obj)
        {
            int sid = CommBusiness.GetSID();
            int spid = CommBusiness.GetSPID();
            List<t_bi_parameter_Model> list = new List<t_bi_parameter_Model>
            {
                new t_bi_parameter_Model(sid, spid, "PrnPortType", PrnParam.PrnPortType, Constants.SYS_PRNPARAM),
                new t_bi_parameter_Model(sid, spid, "PrnName", PrnParam.PrnName, Constants.SYS_PRNPARAM),
                new t_bi_parameter_Model(sid, spid, "PrnPort", PrnParam.PrnPort, Constants.SYS_PRNPARAM),
                new t_bi_parameter_Model(sid, spid, "PrnBaud", PrnParam.PrnBaud, Constants.SYS_PRNPARAM),
                new t_bi_parameter_Model(sid, spid, "PrnWordWidth", PrnParam.PrnWordWidth, Constants.SYS_PRNPARAM),
                new t_bi_parameter_Model(sid, spid, "PrnNums", PrnParam.PrnNums, Constants.SYS_PRNPARAM)
            };
            paramBusiness.UpdateSpecParameter(list, Constants.SYS_PRNPARAM);
            paramBusiness.InitPrnParameter();
            BaseOkClose();
        }

        private void closeCommand(object obj)
        {
            BaseClose();
        }
    }
}
