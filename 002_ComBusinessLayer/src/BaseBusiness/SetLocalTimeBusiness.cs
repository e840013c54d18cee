using System;
using System.Globalization;
using System.Runtime.InteropServices;
using SeviceLayer;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// Sets the machine clock to the server time (yyyyMMddHHmmss, local time) through the Win32
    /// SetLocalTime call. Where that call is missing or refused (no Windows, no right to set the
    /// clock) the clock is left as it is and the failure is only logged.
    /// </summary>
    public static class SetLocalTimeBusiness
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct SYSTEMTIME
        {
            public short wYear;
            public short wMonth;
            public short wDayOfWeek;
            public short wDay;
            public short wHour;
            public short wMinute;
            public short wSecond;
            public short wMilliseconds;
        }

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool SetLocalTime(ref SYSTEMTIME time);

        public static bool SetLocalTimeByStr(string timestr)
        {
            DateTime time;
            if (!DateTime.TryParseExact(timestr, "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
            {
                return false;
            }
            SYSTEMTIME st = new SYSTEMTIME();
            st.wYear = (short)time.Year;
            st.wMonth = (short)time.Month;
            st.wDayOfWeek = (short)time.DayOfWeek;
            st.wDay = (short)time.Day;
            st.wHour = (short)time.Hour;
            st.wMinute = (short)time.Minute;
            st.wSecond = (short)time.Second;
            try
            {
                return SetLocalTime(ref st);
            }
            catch (Exception ex)
            {
                Log4NetService.NotesToFile("设置本地时间失败：" + ex.Message);
                return false;
            }
        }
    }
}
