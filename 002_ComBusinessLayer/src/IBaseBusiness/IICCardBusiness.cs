/*
 * Contract with one method that reads a card and returns a string.
 */
using System;

namespace ComBusinessLayer.IBaseBusiness
{
   public interface IICCardBusiness
    {
        /// <summary>
        /// 读取会员卡种
        /// </summary>
        /// <returns></returns>
        String ReadCard();
    }
}
