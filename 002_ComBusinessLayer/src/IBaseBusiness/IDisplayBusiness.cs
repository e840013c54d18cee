using System;

namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// Shows text on the customer display; the display type decides how the text is laid out.
    /// </summary>
    public interface IDisplayBusiness
    {
        /// <summary>
        /// 显示信息
        /// </summary>
        /// <param name="sDisplayContent"></param>
        /// <param name="iDisplayType"></param>
        void DisplayHandle(String sDisplayContent, BaseBusiness.DisplayInfoType iDisplayType);
    }
}
