/*
 * Holds the header of a store transfer bill as a change-notifying object: the outgoing and
 * incoming stores, who signed each side and when, the status codes, and an optional list of detail
 * lines. Each setter stores its field and raises a change notice. statusdesc is the only derived
 * value; it is computed from status on each read, and the status setter raises a statusdesc notice
 * so bound labels follow. The detail lines are held in a plain List, so only replacing the whole
 * list raises a notice.
 */
using System;
using System.Collections.Generic;
 
namespace Models.DBModels
{
    [Serializable]

public class t_shop_allot_master_Model:NotificationObject    {
    #region Model
    /// <summary>
    /// id is a long, while the store IDs spid, sid, outsid and insid are ints.
    /// </summary>
    private long m_id;
    private int m_spid;
    private int m_sid;
    private string m_billid  ;
    private string m_billno  ;
    private int m_outsid ;
    private string m_outname  ;
    private int m_insid ;
    /// <summary>
    /// createtime and outsigntime are nullable and start null, while insigntime is a plain DateTime
    /// that starts at DateTime.MinValue, so code looking for an unset incoming signing time must
    /// test for MinValue rather than null.
    /// </summary>
    private DateTime? m_createtime = default(DateTime?) ;
    private string m_createid  ;
    private string m_createname  ;
    private string m_outsignid  ;
    private string m_outsignname  ;
    private DateTime? m_outsigntime = default(DateTime?) ;
    private string m_insignid  ;
    private string m_insignname  ;
    private DateTime m_insigntime = default(DateTime) ;
    private int m_status ;
    private string m_statusdesc  ;
    private string m_handlerid  ;
    private string m_handlername  ;
    private string m_refbillid  ;
    private string m_refbillno  ;
    private int m_outstatus ;
    private int m_instatus ;
    private decimal m_billamt ;
    private string m_remark  ;
    /// <summary>
    /// 主键与UID
    /// </summary>
    public long id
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
    /// 调出门店ID
    /// </summary>
    public int sid
    {
        set { m_sid = value;
        RaisePropertyChanged("sid");
        }
        get { return m_sid; }
    }
    /// <summary>
    /// 单据ID
    /// </summary>
    public string billid
    {
        set { m_billid = value;
        RaisePropertyChanged("billid");
        }
        get { return m_billid; }
    }
    /// <summary>
    /// 单据号
    /// </summary>
    public string billno
    {
        set { m_billno = value;
        RaisePropertyChanged("billno");
        }
        get { return m_billno; }
    }
    /// <summary>
    /// 调出门店编号
    /// </summary>
    public int outsid
    {
        set { m_outsid = value;
        RaisePropertyChanged("outsid");
        }
        get { return m_outsid; }
    }
    /// <summary>
    /// 调出门店名称
    /// </summary>
    public string outname
    {
        set { m_outname = value;
        RaisePropertyChanged("outname");
        }
        get { return m_outname; }
    }
    /// <summary>
    /// 调入门店编号
    /// </summary>
    public int insid
    {
        set { m_insid = value;
        RaisePropertyChanged("insid");
        }
        get { return m_insid; }
    }
    /// <summary>
    /// 录单日期
    /// </summary>
    public DateTime? createtime
    {
        set { m_createtime = value;
        RaisePropertyChanged("createtime");
        }
        get { return m_createtime; }
    }
    /// <summary>
    /// 录单人ID
    /// </summary>
    public string createid
    {
        set { m_createid = value;
        RaisePropertyChanged("createid");
        }
        get { return m_createid; }
    }
    /// <summary>
    /// 录单人姓名
    /// </summary>
    public string createname
    {
        set { m_createname = value;
        RaisePropertyChanged("createname");
        }
        get { return m_createname; }
    }
    /// <summary>
    /// 调出签署人ID
    /// </summary>
    public string outsignid
    {
        set { m_outsignid = value;
        RaisePropertyChanged("outsignid");
        }
        get { return m_outsignid; }
    }
    /// <summary>
    /// 调出签署人名称
    /// </summary>
    public string outsignname
    {
        set { m_outsignname = value;
        RaisePropertyChanged("outsignname");
        }
        get { return m_outsignname; }
    }
    /// <summary>
    /// 调出签署时间
    /// </summary>
    public DateTime? outsigntime
    {
        set { m_outsigntime = value;
        RaisePropertyChanged("outsigntime");
        }
        get { return m_outsigntime; }
    }
    /// <summary>
    /// 调入签署人ID
    /// </summary>
    public string insignid
    {
        set { m_insignid = value;
        RaisePropertyChanged("insignid");
        }
        get { return m_insignid; }
    }
    /// <summary>
    /// 调入签署人名称
    /// </summary>
    public string insignname
    {
        set { m_insignname = value;
        RaisePropertyChanged("insignname");
        }
        get { return m_insignname; }
    }
    /// <summary>
    /// 调入签署时间
    /// </summary>
    public DateTime insigntime
    {
        set { m_insigntime = value;
        RaisePropertyChanged("insigntime");
        }
        get { return m_insigntime; }
    }
    /// <summary>
    /// 单据状态 (0未审核 1已调出 2已审核)
    /// </summary>
    public int status
    {
        // statusdesc is computed from status, so changing status raises a statusdesc notice as
        // well.
        set { m_status = value;
           
            RaisePropertyChanged("status");
            RaisePropertyChanged("statusdesc");

        }
        get { return m_status; }
    }

    public string statusdesc
    {
        // Assigning statusdesc only stores the field and raises a notice; the text read back
        // always comes from m_status.
        set { m_statusdesc = value;
        RaisePropertyChanged("statusdesc");
        }
        get {
            // Only 1 and 2 have their own labels; 0 and every other value, including negatives,
            // fall to the default label, so an unexpected code reads the same as the first state
            // in status's summary.
            switch (m_status)
            {
                case 1:
                    return "已调出";
                case 2:
                    return "已审核";
                default:
                    return "未审核";
               
            
            }
        }
    }
    /// <summary>
    /// 经手人ID
    /// </summary>
    public string handlerid
    {
        set { m_handlerid = value;
        RaisePropertyChanged("handlerid");
        }
        get { return m_handlerid; }
    }
    /// <summary>
    /// 经手人名称
    /// </summary>
    public string handlername
    {
        set { m_handlername = value;
        RaisePropertyChanged("handlername");
        }
        get { return m_handlername; }
    }
    /// <summary>
    /// 调出的调入单ID记录
    /// </summary>
    public string refbillid
    {
        // refbillid and refbillno are plain strings, and nothing here checks that they name an
        // existing bill.
        set { m_refbillid = value;
        RaisePropertyChanged("refbillid");
        }
        get { return m_refbillid; }
    }
    /// <summary>
    /// 调出的调入单号记录
    /// </summary>
    public string refbillno
    {
        set { m_refbillno = value;
        RaisePropertyChanged("refbillno");
        }
        get { return m_refbillno; }
    }
    /// <summary>
    /// 调出状态
    /// </summary>
    public int outstatus
    {
        // outstatus and instatus are stored separately from status, and nothing here keeps the
        // three codes in step.
        set { m_outstatus = value;
        RaisePropertyChanged("outstatus");
        }
        get { return m_outstatus; }
    }
    /// <summary>
    /// 调入状态
    /// </summary>
    public int instatus
    {
        set { m_instatus = value;
        RaisePropertyChanged("instatus");
        }
        get { return m_instatus; }
    }
    /// <summary>
    /// 单据金额
    /// </summary>
    public decimal billamt
    {
        // billamt is stored as assigned and is not summed from DetailList, so code that changes
        // the lines must update it if the two should match.
        set { m_billamt = value;
        RaisePropertyChanged("billamt");
        }
        get { return m_billamt; }
    }
    /// <summary>
    /// 备注
    /// </summary>
    public string remark
    {
        set { m_remark = value;
        RaisePropertyChanged("remark");
        }
        get { return m_remark; }
    }


    /// <summary>
    /// m_DetailList starts null, so code reading DetailList must check for null before iterating.
    /// </summary>
    private List<t_shop_allot_detail_Model > m_DetailList;

    /// <summary>
    /// 调拨单明细集合
    /// </summary>
    public List<t_shop_allot_detail_Model> DetailList
    {
        get { return m_DetailList; }
        // Only assigning a new list raises this notice; adding or removing items on the existing
        // List raises nothing, because List<T> has no change events.
        set { m_DetailList = value;
            RaisePropertyChanged("DetailList");
        }
    }
    #endregion Model


}

}
