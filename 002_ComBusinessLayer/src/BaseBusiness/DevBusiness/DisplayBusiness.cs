/*
 * Drives a customer display over a serial port. DisplayHandle does nothing unless a display port
 * is set and is not "NONE". It creates one static port on first use and opens it with the
 * configured name and baud. It then writes a line or escape sequences chosen by DisplayModel and
 * closes the port before returning. One model gets a labelled text line built from
 * ReturnDisplayInfo. The other models get an optional voice sequence, a mode-select command and
 * the amount, which FillStringtoDecimal pads with decimals where the model needs them.
 */
using System;
using System.IO.Ports;

namespace ComBusinessLayer.BaseBusiness.DevBusiness
{
    /// <summary>
    /// 客显 操作
    /// </summary>
    public class DisplayBusiness : IBaseBusiness.IDisplayBusiness
    {
        /// <summary>
        /// Shared by all instances. It is opened and closed within each DisplayHandle call rather
        /// than held open.
        /// </summary>
        static SerialPort serialPort;
        public DisplayBusiness()
        {

        }

        /// <summary>
        /// 客显显示
        /// </summary>
        /// <param name="sDisplayContent">显示内容</param>
        /// <param name="iDisplayType">显示类别</param>
        public void DisplayHandle(string sDisplayContent,DisplayInfoType iDisplayType)
        {
              // ESC, the prefix of every control command written below.
              char RT_ESC_Chars = (char)27;
              if (!string.IsNullOrEmpty(CommBusiness.sysCashBoxScreenParam.DisplayPort) && !"NONE".Equals(CommBusiness.sysCashBoxScreenParam.DisplayPort))
              {
                  if (serialPort == null)
                  {
                      // A baud setting that is not a number throws here, outside any try, so the
                      // exception reaches the caller.
                      serialPort = new SerialPort(CommBusiness.sysCashBoxScreenParam.DisplayPort, int.Parse(CommBusiness.sysCashBoxScreenParam.DisplayBaud));
                  }
                  if (serialPort.IsOpen == false)
                  {
                      try
                      {
                           // Name and baud are set again before every open, so changed settings
                           // take effect without building a new port. This is allowed here because
                           // the port is closed in this branch.
                           serialPort.PortName = CommBusiness.sysCashBoxScreenParam.DisplayPort;
                           serialPort.BaudRate = int.Parse(CommBusiness.sysCashBoxScreenParam.DisplayBaud);
                          serialPort.Open();
                      }
                      catch (Exception ex)
                      {
                          // A failed open is only logged. The IsOpen check that follows then skips
                          // all writing.
                          SeviceLayer.Log4NetService.NotesToFile("打开串口异常：" + ex.Message);
                      }
                      
                  }
                  if (serialPort.IsOpen == true)
                  {
                      //PD9000 LED型 compowell
                      if (CommBusiness.sysCashBoxScreenParam.DisplayModel == "PD9000")
                      {
                          // Writes the label, a colon and the content, then a newline. For
                          // example, type 2 with content "12.50" sends the total label followed by
                          // ":12.50".
                          serialPort.WriteLine(ReturnDisplayInfo(Convert.ToInt32(iDisplayType)) + ":" + sDisplayContent);
                      }
                      else
                      {
                          string sVoice = "";
                          // Each voice setting selects a fixed control sequence. Any other value
                          // leaves sVoice empty, so the write sends nothing.
                          switch (CommBusiness.sysCashBoxScreenParam.DisplayVoice)
                          {
                              case "0":
                                  sVoice = ((char)31).ToString() + ((char)35).ToString() + ((char)48).ToString() + ((char)48).ToString() + ((char)48).ToString() + ((char)48).ToString() + ((char)48).ToString() + ((char)48).ToString();//语音 ZH  历史问题 显示模式和声音模式互换；											
                                  break;
                              case "1":
                                  sVoice = ((char)31).ToString() + ((char)35).ToString() + ((char)49).ToString() + ((char)48).ToString() + ((char)48).ToString() + ((char)50).ToString() + ((char)51).ToString() + ((char)49).ToString();//语音 EN0									
                                  break;
                              case "2":
                                  sVoice = ((char)31).ToString() + ((char)35).ToString() + ((char)49).ToString() + ((char)48).ToString() + ((char)49).ToString() + ((char)50).ToString() + ((char)51).ToString() + ((char)49).ToString();//语音 EN1
                                  break;
                              default:
                                  break;
                          }
                          serialPort.Write(sVoice);

                          if (CommBusiness.sysCashBoxScreenParam.DisplayModel == "DIY8N")
                          {
                              if (!string.IsNullOrEmpty(sDisplayContent))
                              {
                                  FillStringtoDecimal(sDisplayContent);

                                  serialPort.Write(((char)27).ToString() + 'Q' + 'A' + sDisplayContent + '\r'); //显示内容不能带小数点							
                                  serialPort.Write(((char)27).ToString() + 's' + Convert.ToInt32(iDisplayType).ToString()); //要使金额显示正常, 单价 总额 找零 都要在使得finmode 不等于2才可以显示 
                              }
                              
                          }
                          else if (CommBusiness.sysCashBoxScreenParam.DisplayModel == "LED8N")
                          { 
                              serialPort.Write(RT_ESC_Chars + "@"); //-----先发初始化cpu指令 再发送模式切换 仅适用于 DSP客显模块
                              // The mode digit is the integer value of the display type. A type
                              // with value 2 produces ESC "s2".
                              string sDisplayModel = RT_ESC_Chars + "s" + Convert.ToInt32(iDisplayType).ToString();
                              serialPort.Write(sDisplayModel);
                              if (!string.IsNullOrEmpty(sDisplayContent))
                              {
                                  // The content is padded first, so "15" is sent as "15.00".
                                  // WriteLine adds a newline after the carriage return.
                                  serialPort.WriteLine(((char)27).ToString() + 'Q' + 'A' + FillStringtoDecimal(sDisplayContent) + '\r'); //显示内容必须带小数点	

                              }
                          }
                          else
                          {
                              // The fallback for unrecognised models sends the same sequence as
                              // the branch above.
                              serialPort.Write(RT_ESC_Chars + "@"); //-----先发初始化cpu指令 再发送模式切换 仅适用于 DSP客显模块
                              string sDisplayModel = RT_ESC_Chars + "s" + Convert.ToInt32(iDisplayType).ToString();
                              serialPort.Write(sDisplayModel);
                              if (!string.IsNullOrEmpty(sDisplayContent))
                              {
                                  serialPort.WriteLine(((char)27).ToString() + 'Q' + 'A' + FillStringtoDecimal(sDisplayContent) + '\r'); //显示内容必须带小数点	

                              }
                          }
                      }
                      // The port is closed after every call, whichever model branch ran.
                      serialPort.Close();
                  }
               }
        }

        /// <summary>
        /// A string shorter than 7 characters with no dot gets ".00", so "15" becomes "15.00". A
        /// 3-character string with a dot after its first character gets "0", so "1.5" becomes
        /// "1.50". Everything else is unchanged, for example "12.5" or "1234567".
        /// </summary>
        private string FillStringtoDecimal(string text)
        {
            if (text.Length < 7 && text.IndexOf(".") < 0)
            {
                text += ".00";
            }
            else
            {
                if (text.Length == 3 && text.IndexOf(".") > 0)
                {
                    text += "0";
                }
            }
            return text;
        }


        /// <summary>
        /// 转换显示类型
        /// </summary>
        /// <param name="iType"></param>
        /// <returns></returns>
        private string ReturnDisplayInfo(int iType)
        {
            // Display types outside 1 to 4 get an empty label.
            string result="";
            switch (iType)
            {
                case 1:
                    result = "单价";
                    break;
                case 2:
                    result = "总计";
                    break;
                case 3:
                    result = "收款";
                    break;
                case 4:
                    result = "找零";
                    break;
            }
            return result;
        }
    }
}
