/*
 * Holds one payment line of a sale as a change-notifying object: each property stores its field
 * and raises a change notice under its own name through RaisePropertyChanged. Nothing is derived
 * here, so amounts, rate and change are kept exactly as assigned. A line carries its own payment
 * method, amount, rate, change, member details and WeChat trade and refund references.
 */
using System;
 

namespace Models.DBModels
{
    [Serializable]

public class t_sale_payway_Model:NotificationObject    {
        #region Model
        private int m_id;
    private int m_spid;
    private int m_sid;
    private string m_saleid;
    private string m_payid;
    private string m_payname;
    private decimal m_payamt;
    private decimal m_Showpayamt;
    private int m_opendrawer;
    /// <summary>
    /// rate starts at 0 here, unlike the sale header whose rate starts at 1, so a line with no
    /// assigned rate carries a zero rate.
    /// </summary>
    private decimal m_rate;
    private decimal m_rramt;
    private decimal m_changeamt;
    private string m_vipid;
    /// <summary>
    /// vipno starts as an empty string, while the other string fields start null.
    /// </summary>
    private string m_vipno="";
    private string m_vipname;
    private string m_voucher;
    private decimal m_faceamt;
    private string m_wxtrade;
    private string m_wxrefund;
    private string m_wxclientid;
    private decimal m_vipnowmoney;
    private string m_paycode;
    private string m_viptypeid;
    private int m_pointflag;
    /// <summary>
    /// 主键ID
    /// </summary>
    public int id
    {
        set { m_id = value;
        RaisePropertyChanged("id");
        }
        get { return m_id; }
    }
    /// <summary>
    /// 商户ID
    /// </summary>
    public int spid
    {
        set { m_spid = value;
        RaisePropertyChanged("spid");
        }
        get { return m_spid; }
    }
    /// <summary>
    /// 门店ID
    /// </summary>
    public int sid
    {
        set { m_sid = value;
        RaisePropertyChanged("sid");
        }
        get { return m_sid; }
    }
    /// <summary>
    /// 销售ID
    /// </summary>
    public string saleid
    {
        // saleid holds the sale's ID as a string, the same type as the header's saleid; nothing
        // here checks that such a header exists.
        set { m_saleid = value;
        RaisePropertyChanged("saleid");
        }
        get { return m_saleid; }
    }
    /// <summary>
    /// 支付方式ID
    /// </summary>
    public string payid
    {
        set { m_payid = value;
        RaisePropertyChanged("payid");
        }
        get { return m_payid; }
    }
    /// <summary>
    /// 支付方式名称
    /// </summary>
    public string payname
    {
        set { m_payname = value;
        RaisePropertyChanged("payname");
        }
        get { return m_payname; }
    }

    /// <summary>
    /// 显示支付金额  本币
    /// </summary>
    public decimal Showpayamt
    {
        set { m_Showpayamt = value;
        RaisePropertyChanged("Showpayamt");
        }
        get { return m_Showpayamt; }
    }
    /// <summary>
    /// 兑换支付金额
    /// </summary>
    public decimal payamt
    {
        // The setter also raises a Showpayamt notice, but Showpayamt is a plain stored value that
        // nothing in this class derives from payamt and rate, so code that sets payamt must also
        // set Showpayamt if the two should agree.
        set { m_payamt = value;
        RaisePropertyChanged("payamt");
        RaisePropertyChanged("Showpayamt");
        }
        get { return m_payamt; }
    }
    /// <summary>
    /// 弹开钱箱标志
    /// </summary>
    public int opendrawer
    {
        set { m_opendrawer = value;

        // opendrawer is an int flag stored without any check on its value.
        RaisePropertyChanged("opendrawer");
        }
        get { return m_opendrawer; }
    }



    /// <summary>
    /// 汇率
    /// </summary>
    public decimal rate
    {
        set { m_rate = value;
        RaisePropertyChanged("rate");
        }
        get { return m_rate; }
    }

    public decimal rramt
    {
        set { m_rramt = value;
        RaisePropertyChanged("rramt");
        }
        get { return m_rramt; }
    }
    /// <summary>
    /// 找零金额
    /// </summary>
    public decimal changeamt
    {
        // changeamt is kept per payment line, separate from the header's change field; nothing
        // here sums or reconciles them.
        set { m_changeamt = value;
        RaisePropertyChanged("changeamt");
        }
        get { return m_changeamt; }
    }
    /// <summary>
    /// 会员ID
    /// </summary>
    public string vipid
    {
        set { m_vipid = value;
        RaisePropertyChanged("vipid");
        }
        get { return m_vipid; }
    }
    /// <summary>
    /// 会员卡号
    /// </summary>
    public string vipno
    {
        set { m_vipno = value;
        RaisePropertyChanged("vipno");
        }
        get { return m_vipno; }
    }
    /// <summary>
    /// 会员名称
    /// </summary>
    public string vipname
    {
        set { m_vipname = value;
        RaisePropertyChanged("vipname");
        }
        get { return m_vipname; }
    }
    /// <summary>
    /// 凭证号
    /// </summary>
    public string voucher
    {
        set { m_voucher = value;
        RaisePropertyChanged("voucher");
        }
        get { return m_voucher; }
    }
    /// <summary>
    /// 卡面额
    /// </summary>
    public decimal faceamt
    {
        set { m_faceamt = value;
        RaisePropertyChanged("faceamt");
        }
        get { return m_faceamt; }
    }
    /// <summary>
    /// 微信交易号
    /// </summary>
    public string wxtrade
    {
        set { m_wxtrade = value;
        RaisePropertyChanged("wxtrade");
        }
        get { return m_wxtrade; }
    }
    /// <summary>
    /// 微信退款号
    /// </summary>
    public string wxrefund
    {
        set { m_wxrefund = value;
        RaisePropertyChanged("wxrefund");
        }
        get { return m_wxrefund; }
    }
    /// <summary>
    /// 微信支付验证码
    /// </summary>
    public string wxclientid
    {
        set { m_wxclientid = value;
        RaisePropertyChanged("wxclientid");

        }
        get { return m_wxclientid; }
    }
    public decimal vipnowmoney
    {
        set { m_vipnowmoney = value;
        RaisePropertyChanged("vipnowmoney");
        }
        get { return m_vipnowmoney; }
    }
    /// <summary>
    /// 支付代码
    /// </summary>
    public string paycode
    {
        set { m_paycode = value;
        RaisePropertyChanged("paycode");
        }
        get { return m_paycode; }
    }
    /// <summary>
    /// 会员类型ID
    /// </summary>
    public string viptypeid
    {
        set { m_viptypeid = value;
        RaisePropertyChanged("viptypeid");
        }
        get { return m_viptypeid; }
    }
    /// <summary>
    /// 积分标志
    /// </summary>
    public int pointflag
    {
        // pointflag is stored as an int like opendrawer, so any integer is accepted.
        set { m_pointflag = value;
        RaisePropertyChanged("pointflag");
        }
        get { return m_pointflag; }
    }
    #endregion Model

}
}
