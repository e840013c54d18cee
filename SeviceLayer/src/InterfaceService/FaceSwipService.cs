using System;
using System.Runtime.InteropServices;

namespace SeviceLayer.InterfaceService
{
    /// <summary>The WeChat face-payment SDK (a vendor DLL).</summary>
    public static class FaceSwipService
    {
        [DllImport("WxpayFaceDll.dll", EntryPoint = "wxfacepay_initialize", CallingConvention = CallingConvention.Cdecl)]
        private static extern int wxfacepay_initialize();

        /// <summary>Starts the SDK; throws when it reports an error.</summary>
        public static void InitFaceSwip()
        {
            int ret = wxfacepay_initialize();
            if (ret != 0)
            {
                throw new InvalidOperationException("人脸支付初始化失败:" + ret);
            }
        }
    }
}
