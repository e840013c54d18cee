/*
 * Shared view-model base that holds the window's two close actions and its own instances of the
 * payment, pay, barcode and member business objects. BaseClose and BaseOkClose call the matching
 * action and do nothing when none was supplied.
 */
using System;
using ComBusinessLayer.BaseBusiness;
using ComBusinessLayer.IBaseBusiness;
using Models;

namespace NordeTro.ViewModels
{
    /// <summary>
    /// 视图模型基类：通知、关闭动作和常用业务对象
    /// </summary>
    public class BaseViewModel : NotificationObject
    {
        /// <summary>
        /// 关闭窗口 / 确定并关闭窗口
        /// </summary>
        public Action _closeAction;
        /// <summary>
        /// Derived constructors set this to the window's OkClose, so invoking it makes ShowDialog
        /// return true.
        /// </summary>
        public Action _OkcloseAction;

        public IPaymentBusiness paymentBusiness = new PaymentBusiness();
        public IPayBusiness payBusiness = new PayBusiness();
        public IBarCodeBusiness barCodeBusiness = new BarCodeBusiness();
        public IMemberBusiness memberBusiness = new MemberBusiness();

        /// <summary>
        /// 找零金额显示
        /// </summary>
        public virtual string OddPayMoneyText { get; set; }

        public void BaseClose()
        {
            if (_closeAction != null)
            {
                _closeAction();
            }
        }

        public void BaseOkClose()
        {
            if (_OkcloseAction != null)
            {
                _OkcloseAction();
            }
        }
    }
}
