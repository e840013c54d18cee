/*
 * Opens the cash drawer in the way the current settings call for. PushCashBoxHandle stops at once
 * when the drawer port is "NONE". When the print port type is the scale-printing type, it hands
 * the job to the scale unit and returns. Otherwise it sends the command over a serial port for
 * port names that contain "COM", and through the print module for names that contain "LPT" or the
 * driver keyword. Every exception along any of these paths is logged and swallowed, so the caller
 * never learns whether the drawer opened.
 */
using System;
using System.Linq;
using System.IO.Ports;
using Models.DBModels;
using SeviceLayer;
using System.Windows;
using System.Diagnostics;
using ElecGetWeight.BaseGetWeight;
using System.Windows.Forms;

namespace ComBusinessLayer.BaseBusiness.DevBusiness
{
    /// <summary>
    /// 钱箱
    /// </summary>
    public class CashBoxBusiness : IBaseBusiness.ICashBoxBusiness
    {
        /// <summary>
        /// Shared by all instances and created only on the first serial opening. It keeps the port
        /// name it was built with, so a later change to the configured port does not reach this
        /// object.
        /// </summary>
        static SerialPort serialPort;
        public void PushCashBoxHandle()
        {
            try
            {
                if ("NONE".Equals(CommBusiness.sysCashBoxScreenParam.OpenCashierBoxPort))
                {
                    return;
                }
                // The scale-printing setup wins over whatever the drawer port name says.
                if (CommBusiness.sysPrnParam.PrnPortType == "电子秤打印")
                {
                    OpenCashBoxByDev();
                    return;
                }
                 
                // This check and the next one are independent. A name that matched both would run
                // both paths.
                if (CommBusiness.sysCashBoxScreenParam.OpenCashierBoxPort.Contains("COM"))
                {
                    OpenCashBoxByCom();
                }

                if (CommBusiness.sysCashBoxScreenParam.OpenCashierBoxPort.Contains("LPT")|| CommBusiness.sysCashBoxScreenParam.OpenCashierBoxPort.Contains("驱动"))
                { 
                    OpenCashBoxByLPT();                   
                }
                 
            }
            catch (Exception ex)
            {
                SeviceLayer.Log4NetService.NotesToFile("开钱箱异常:" + ex.Message);
            }
        }


        private void OpenCashBoxByCom()
        {
            if (serialPort == null)
            {

                // Built with a fixed 9600 baud and the serial defaults for every other setting.
                SeviceLayer.Log4NetService.NotesToFile2("尝试打开端口:" + CommBusiness.sysCashBoxScreenParam.OpenCashierBoxPort);
                serialPort = new SerialPort(CommBusiness.sysCashBoxScreenParam.OpenCashierBoxPort, 9600);
            }

            if (!serialPort.IsOpen)
            {
                serialPort.Open();
            }
            if (serialPort.IsOpen)
            {
                // A comma-separated command is a list of decimal character codes. For example
                // "65,66" becomes the two-character string "AB" and is written raw.
                string[] strArray = CommBusiness.sysCashBoxScreenParam.OpenCashierBoxCmd.Split(',');
                if (strArray.Length > 1)
                {
                    string result = string.Empty;
                    foreach (string charCode in strArray)
                    {
                        // A code that is not a number makes int.Parse throw, and the outer handler
                        // logs it.
                        result += (char)int.Parse(charCode);
                    }
                    serialPort.Write(result);
                    SeviceLayer.Log4NetService.NotesToFile2("写开钱箱指令:" + result);
                }
                else if (strArray.Length == 1)
                {
                    try
                    {
                        // A command with no comma is started as a program or file path. An empty
                        // command gives one empty entry, which fails here and is logged.
                        System.Diagnostics.Process.Start(strArray[0]);
                    }
                    catch (Exception ex)
                    {
                        SeviceLayer.Log4NetService.NotesToFile("钱箱指令异常：" + ex.Message);
                    }

                }
                // The port is closed after each command and reopened on the next call.
                if (serialPort != null)
                {
                    serialPort.Close();
                }
            }
        }

        private void OpenCashBoxByUSB()
        {
            
        }

        private void OpenCashBoxByDev()
        {
            ElecGetWeightUnit.ACSOpenDrawer();
        }
        private void OpenCashBoxByLPT()
        {

            PrnModelBusiness.OpenDrawerCmd(CommBusiness.sysCashBoxScreenParam.OpenCashierBoxPort, CommBusiness.sysPrnParam.PrnName, CommBusiness.sysCashBoxScreenParam.OpenCashierBoxCmd);

        }
         
        private void OpenCashBoxByNET()
        { 
        }
    }
}
