/*
 * Works out the rounding adjustment for a money amount under the mode stored in
 * CommBusiness.systemParam.AmountHandle. It returns how much rounding takes away, not the rounded
 * amount. The sign is split off, the magnitude is rounded, and the difference is given the sign
 * back. Round supplies half-away-from-zero rounding with a shift for negatives.
 */
using System;
using Models.DBModels;

namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 金额处理
    /// </summary>
    public static class AmountHandleBusiness
    {  
        /// <summary>
        /// 计算金额处理后的金额
        /// </summary>
        /// <param name="amount"></param>
        /// <returns></returns>
        public static decimal AmountHandle(decimal amount)
        {
            int type;
            //获取符号
            if (amount >= 0)
            {
                type = 1;
            }
            else
            {
                type = -1;
            }

            // Each mode works on the magnitude, and the sign kept in type is put back in the
            // return, so -12.36 yields the negation of the result for 12.36.
            amount = Math.Abs(amount);
     
            string amountHandle = CommBusiness.systemParam.AmountHandle;
            EnumAmountHandle enumAmountHandle = EnumAmountHandle.NoHandle;
            if (!string.IsNullOrWhiteSpace(amountHandle))
            {
                // int.Parse throws on a non-numeric setting, while an empty or blank setting
                // leaves NoHandle.
                int value = int.Parse(amountHandle);
                enumAmountHandle = (EnumAmountHandle)value;
            }


            if (enumAmountHandle == EnumAmountHandle.NoHandle)
            {
                // With no rounding there is no adjustment, so zero is returned rather than the
                // amount.
                return 0;
            }

            decimal oldAmount = amount;

            int fen = 0;

            switch (enumAmountHandle)
            {

                case EnumAmountHandle.RoundToJiao:
                   // For example, 12.36 becomes 12.4, so the method returns (12.36 - 12.4) * 1 =
                   // -0.04.
                   amount= Round(amount,1);
                    break;
                case EnumAmountHandle.RoundToYun:
                     if(amount>= 0)
                    {
                        // Adding 0.5 and then casting cuts to a whole unit: 12.5 becomes 13 and
                        // returns -0.5, and 12.4 becomes 12 and returns 0.4.
                        amount = (int)(amount + (5.0M / 10));
                    }
                    else
                    {
                        amount = (int)(amount - (5.0M / 10));
                    }
                    break;
                case EnumAmountHandle.MoJiao:
                    // This drops all decimals: 12.36 becomes 12, which returns 0.36.
                    amount =Math.Truncate(amount);
                    break;
                case EnumAmountHandle.MoFen:
                    // Keeps one decimal by cutting: 12.39 gives fen 123 and 12.3; the division
                    // stays in decimal so no binary error is added.
                    fen = (int)(amount*10);
                    amount = fen / 10.0M;
                    break;      
            }
            return (oldAmount - amount) * type;
        }

        #region  四舍五入处理

        /// <summary>
        /// 四舍五入处理金额
        /// </summary>
        /// <param name="value"></param>
        /// <param name="decimals"></param>
        /// <returns></returns>
        public static decimal Round(decimal value, int decimals)
        {
            if (value < 0)
            {
                // For negatives, half a unit of the next decimal is added before rounding away
                // from zero. So -12.35 at one decimal becomes -12.30 and gives -12.3, while 12.35
                // in the other branch gives 12.4.
                return Math.Round(value + (5.0M / (decimal)Math.Pow(10, decimals + 1)), decimals, MidpointRounding.AwayFromZero);
            }
            else
            {
                return Math.Round(value, decimals, MidpointRounding.AwayFromZero);
            }
        }  
        #endregion
    }
}
