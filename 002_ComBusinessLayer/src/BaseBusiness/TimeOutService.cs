/*
 * Reports whether more wall-clock seconds than a given interval have passed since the instance was
 * created.
 */
using System;

namespace ComBusinessLayer.BaseBusiness
{
    public class TimeOutService
    {
        public long lastTicks;
        public long elapsedTicks;
        private int TimeoutInterVal = 10;
        public TimeOutService(int interval)
        {
            this.TimeoutInterVal = interval;
            this.lastTicks = DateTime.Now.Ticks;
        }

        public bool isTimeOut()
        {
            elapsedTicks = (DateTime.Now.Ticks - this.lastTicks);
            TimeSpan span = new TimeSpan(elapsedTicks);
            double indexInvertal = span.TotalSeconds;

            // The comparison is strict: with an interval of 10, exactly 10.0 elapsed seconds
            // returns false and 10.5 returns true. elapsedTicks keeps the last measured span.
            if (indexInvertal > TimeoutInterVal)
                return true;
            else
                return false;

        }

    }
}
