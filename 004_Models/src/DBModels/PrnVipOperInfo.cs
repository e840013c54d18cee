/*
 * Carries the figures of one member card operation, such as amounts paid, added and given, points
 * deducted and items collected, in a class marked [Serializable]. Every setter stores its value
 * and then calls RaisePropertyChanged with that property's own name, so a notice goes out under
 * the one name that changed. No property here is computed from another.
 */
using System;
using System.Collections.Generic;
using Models.DBModels;
namespace Models.DBModels
{
    /// <summary>
    /// 会员办卡，充值，消费相关
    /// </summary>
    [Serializable]
    public class PrnVipOperInfo : NotificationObject
    {
        /// <summary>
        /// 操作类型，充值，消费，退货，取消消费
        /// </summary>
        private string m_VipOperPayType = "";
        /// <summary>
        /// Starts as an empty string rather than null. It is free text kept beside the numeric
        /// VipOperType further down, and nothing in this class ties the two together.
        /// </summary>
        public virtual string VipOperPayType { get {return m_VipOperPayType; } set { m_VipOperPayType = value; RaisePropertyChanged("VipOperPayType"); } }


        private decimal m_VipOperPayMoney;
        /// <summary>
        /// 支付金额
        /// </summary>
        public virtual decimal VipOperPayMoney { get { return m_VipOperPayMoney; } set { m_VipOperPayMoney = value; RaisePropertyChanged("VipOperPayMoney"); } }

        private decimal m_VipOperAddMoney;

        /// <summary>
        /// 充入金额
        /// </summary>
        public virtual decimal VipOperAddMoney { get { return m_VipOperAddMoney; } set { m_VipOperAddMoney = value; RaisePropertyChanged("VipOperAddMoney"); } }

        private decimal m_VipOperSendMoney;
        /// <summary>
        /// 赠送金额
        /// </summary>
        public virtual decimal VipOperSendMoney { get { return m_VipOperSendMoney; } set { m_VipOperSendMoney = value; RaisePropertyChanged("VipOperSendMoney"); } }

        /// <summary>
        /// The time is kept as text rather than a DateTime, so its format is whatever the caller
        /// writes. It starts as an empty string.
        /// </summary>
        private string m_VipOperTime = "";

        /// <summary>
        /// 操作时间
        /// </summary>
        public virtual string VipOperTime { get { return m_VipOperTime; } set { m_VipOperTime = value; RaisePropertyChanged("VipOperTime"); } }

        /// <summary>
        /// Defaults to 1, so an instance that never sets this is read as the first kind named in
        /// the property's comment.
        /// </summary>
        private int m_VipOperType = 1;

        /// <summary>
        /// 操作类型  1充值 2其他
        /// </summary>
        public virtual int VipOperType { get { return m_VipOperType; } set { m_VipOperType = value; RaisePropertyChanged("VipOperType"); } }

        private string m_VipOperUser = "";
        /// <summary>
        /// 操作人
        /// </summary>
        public virtual string VipOperUser { get { return m_VipOperUser; } set { m_VipOperUser = value; RaisePropertyChanged("VipOperUser"); } }

        /// <summary>
        /// 扣除积分
        /// </summary>
        private decimal m_VipOperDecFen;
        public virtual decimal VipOperDecFen { get { return m_VipOperDecFen; }  set { m_VipOperDecFen = value;RaisePropertyChanged("VipOperDecFen"); } }

        /// <summary>
        /// 积分可换余额
        /// </summary>
        private decimal m_VipOperChangeYe;
        public virtual decimal VipOperChangeYe { get { return m_VipOperChangeYe; }  set { m_VipOperChangeYe = value;RaisePropertyChanged("VipOperChangeYe"); } }

        /// <summary>
        /// 领取物品信息
        /// </summary>
        private List<t_vip_leave_item_Model> m_GetLeaveItemList;

        /// <summary>
        /// Starts as null, not an empty list, so code reading it must check for null. Assigning a
        /// new list raises the notice, but adding to or removing from the existing list raises none
        /// from this class.
        /// </summary>
        public virtual List<t_vip_leave_item_Model> GetLeaveItemList
        {
            get { return m_GetLeaveItemList; }
            set { m_GetLeaveItemList = value; RaisePropertyChanged("GetLeaveItemList"); }
        }

    }
}
