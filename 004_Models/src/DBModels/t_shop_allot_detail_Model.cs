/*
 * Holds one product line of a store transfer as a change-notifying object, tied to its bill by
 * mbillid. Quantities and price are stored, while the outgoing amount amt and the incoming amount
 * inamt are computed on each read from qty or inqty times price, rounded to two places. The qty,
 * inqty and price setters raise notices for the amounts that depend on them, so listeners re-read
 * the computed totals.
 */
using System;
 
namespace Models.DBModels
{
    [Serializable]

public class t_shop_allot_detail_Model:NotificationObject    {
     #region Model
    /// <summary>
    /// id is a long here, while the store IDs spid and sid are ints.
    /// </summary>
    private long m_id;
    private int m_spid;
    private int m_sid;
    private string m_mbillid  ;
    private string m_productid  ;
    private string m_productcode  ;
    private string m_productname  ;
    private string m_productunit  ;
    private string m_productsize  ;
    private decimal m_qty ;
    private decimal m_price ;
    private decimal m_amt ;
    private decimal m_costprice ;
    private decimal m_inqty ;
    private decimal m_inamt ;
    private decimal m_incostprice ;
    private int m_isort ;
    private string m_batchno  ;
    /// <summary>
    /// birthdate and validdate are not nullable, so an unassigned date reads as DateTime.MinValue
    /// rather than null.
    /// </summary>
    private DateTime m_birthdate = default(DateTime) ;
    private DateTime m_validdate = default(DateTime) ;
    private string m_colorid  ;
    private string m_colorname  ;
    private string m_sizeid  ;
    private string m_sizename  ;
    private string m_remark  ;
    private decimal m_stockqty ;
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
    /// 调拨ID
    /// </summary>
    public string mbillid
    {
        set { m_mbillid = value;
        RaisePropertyChanged("mbillid");
        }
        get { return m_mbillid; }
    }
    /// <summary>
    /// 商品ID
    /// </summary>
    public string productid
    {
        set { m_productid = value;
        RaisePropertyChanged("productid");
        }
        get { return m_productid; }
    }
    /// <summary>
    /// 商品编码
    /// </summary>
    public string productcode
    {
        set { m_productcode = value;
        RaisePropertyChanged("productcode");
        }
        get { return m_productcode; }
    }
    /// <summary>
    /// 商品名称
    /// </summary>
    public string productname
    {
        set { m_productname = value;
        RaisePropertyChanged("productname");
        }
        get { return m_productname; }
    }
    /// <summary>
    /// 商品计量单位
    /// </summary>
    public string productunit
    {
        set { m_productunit = value;
        RaisePropertyChanged("productunit");
        }
        get { return m_productunit; }
    }
    /// <summary>
    /// 商品规格
    /// </summary>
    public string productsize
    {
        set { m_productsize = value;
        RaisePropertyChanged("productsize");
        }
        get { return m_productsize; }
    }
    /// <summary>
    /// 出库数量
    /// </summary>
    public decimal qty
    {
        // qty feeds only amt, so only that extra notice is raised; inamt uses inqty instead.
        set { m_qty = value;
        RaisePropertyChanged("qty");
        RaisePropertyChanged("amt");
        }
        get { return m_qty; }
    }
    /// <summary>
    /// 单价
    /// </summary>
    public decimal price
    {
        // price also feeds amt and inamt, so this setter notifies both of them as well.
        set { m_price = value;
        RaisePropertyChanged("price");
        RaisePropertyChanged("amt");
        RaisePropertyChanged("inamt");
        }
        get { return m_price; }
    }
    /// <summary>
    /// 出库金额
    /// </summary>
    public decimal amt
    {
        set { m_amt = value;
        RaisePropertyChanged("amt");
        }
        // amt multiplies qty by price and rounds to two places with to-even rounding, e.g. 3 ×
        // 1.255 = 3.765 reads as 3.76; the value given to the setter is kept in m_amt, which this
        // getter does not read.
        get { return Math.Round(m_qty * m_price,2); }
    }
    /// <summary>
    /// 成本价
    /// </summary>
    public decimal costprice
    {
        // costprice and incostprice are stored only; neither enters amt or inamt.
        set { m_costprice = value;
        RaisePropertyChanged("costprice");
        }
        get { return m_costprice; }
    }
    /// <summary>
    /// 入库数量
    /// </summary>
    public decimal inqty
    {
        // inqty feeds inamt only, so this setter raises that notice along with its own.
        set { m_inqty = value;
        RaisePropertyChanged("inqty");
        RaisePropertyChanged("inamt");
        }
        get { return m_inqty; }
    }
    /// <summary>
    /// 入库金额
    /// </summary>
    public decimal inamt
    {
        set { m_inamt = value;
        RaisePropertyChanged("inamt");
        }
        // inamt multiplies the incoming quantity by the same price as amt, not by incostprice,
        // e.g. inqty 2.5 at price 4.01 gives 10.025, which rounds to even as 10.02; amt and inamt
        // therefore differ only when qty and inqty differ.
        get { return Math.Round(m_inqty * m_price, 2); }
    }
    /// <summary>
    /// 入库成本价
    /// </summary>
    public decimal incostprice
    {
        set { m_incostprice = value;
        RaisePropertyChanged("incostprice");
        }
        get { return m_incostprice; }
    }
    /// <summary>
    /// 序号
    /// </summary>
    public int isort
    {
        // isort is stored as given; nothing here keeps it unique or in sequence.
        set { m_isort = value;
        RaisePropertyChanged("isort");
        }
        get { return m_isort; }
    }
    /// <summary>
    /// 批次
    /// </summary>
    public string batchno
    {
        set { m_batchno = value;
        RaisePropertyChanged("batchno");
        }
        get { return m_batchno; }
    }
    /// <summary>
    /// 生产日期
    /// </summary>
    public DateTime birthdate
    {
        set { m_birthdate = value;
        RaisePropertyChanged("birthdate");
        }
        get { return m_birthdate; }
    }
    /// <summary>
    /// 有效期
    /// </summary>
    public DateTime validdate
    {
        set { m_validdate = value;
        RaisePropertyChanged("validdate");
        }
        get { return m_validdate; }
    }
    /// <summary>
    /// 颜色ID
    /// </summary>
    public string colorid
    {
        set { m_colorid = value;
        RaisePropertyChanged("colorid");
        }
        get { return m_colorid; }
    }
    /// <summary>
    /// 颜色名称
    /// </summary>
    public string colorname
    {
        set { m_colorname = value;
        RaisePropertyChanged("colorname");
        }
        get { return m_colorname; }
    }
    /// <summary>
    /// 尺码ID
    /// </summary>
    public string sizeid
    {
        set { m_sizeid = value;
        RaisePropertyChanged("sizeid");
        }
        get { return m_sizeid; }
    }
    /// <summary>
    /// 尺码名称
    /// </summary>
    public string sizename
    {
        set { m_sizename = value;
        RaisePropertyChanged("sizename");
        }
        get { return m_sizename; }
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
    /// 调拨时库存数量
    /// </summary>
    public decimal stockqty
    {
        // stockqty is stored as assigned, and no quantity change in this class updates it.
        set { m_stockqty = value;
        RaisePropertyChanged("stockqty");
        }
        get { return m_stockqty; }
    }
    #endregion Model
}
}
