/*
 * Holds one sale detail row: product, pricing, batch, salesperson, promotion and return fields.
 * Each setter stores its value and then calls the inherited RaisePropertyChanged with its own
 * name. Some setters also raise the names of read-only display properties such as discountDesc,
 * showcolorsize, batchnoText, formatrramt and formatrrprice, so bound text built from other fields
 * refreshes too. Quantity and retail price produce the retail amount through calcRRAmt and the
 * class's Round helper. Assigning the retail amount can work the quantity back out through
 * calcRRQty when pricetype is 7. sellamt and returnableqty are recomputed from the current
 * quantity every time they are read.
 */
using System;

namespace Models.DBModels
{
    [Serializable]
    public class t_sale_detail_Model : NotificationObject
    {
        /// <summary>
        /// A new row starts with style "1" rather than null.
        /// </summary>
        private string m_SystemStyle = "1";
        /// <summary>
        /// 系统的版本风格
        /// </summary>
        public string SystemStyle
        {
            get { return m_SystemStyle; }
            set { m_SystemStyle = value; RaisePropertyChanged("SystemStyle"); }
        }

        private int m_id;
        /// <summary>
        /// ID
        /// 
        /// </summary>
        public int id
        {
            get { return m_id; }
            set { m_id = value; RaisePropertyChanged("id"); }
        }
        private int m_spid;
        /// <summary>
        /// 门店ID
        /// 
        /// </summary>
        public int spid
        {
            get { return m_spid; }
            set { m_spid = value; RaisePropertyChanged("spid"); }
        }
        private int m_sid;
        /// <summary>
        /// 导购开单主表ID
        /// 
        /// </summary>
        public int sid
        {
            get { return m_sid; }
            set { m_sid = value; RaisePropertyChanged("sid"); }
        }
        private bool m_IsSelected;
        public virtual bool IsSelected
        {
            get { return this.m_IsSelected; }
            set { this.m_IsSelected = value; RaisePropertyChanged("IsSelected"); }
        }
        private int m_index;
        /// <summary>
        /// 序号
        /// 
        /// <summary>
        public int index
        {
            get { return m_index; }
            set { m_index = value; RaisePropertyChanged("index"); }
        }
        private string m_saleid;
        /// <summary>
        /// 导购开单表代码
        /// 
        /// </summary>
        public string saleid
        {
            get { return m_saleid; }
            set { m_saleid = value; RaisePropertyChanged("saleid"); }
        }
        private string m_productid;
        /// <summary>
        /// 商品代码
        /// 
        /// </summary>
        public string productid
        {
            get { return m_productid; }
            set { m_productid = value; RaisePropertyChanged("productid"); }
        }
        private string m_productcode;
        /// <summary>
        /// 商品条码
        /// 
        /// </summary>
        public string productcode
        {
            get { return m_productcode; }
            set { m_productcode = value; RaisePropertyChanged("productcode"); }
        }
        private string m_productno;
        /// <summary>
        /// 商品货号
        /// 
        /// </summary>
        public string productno
        {
            get { return m_productno; }
            set { m_productno = value; RaisePropertyChanged("productno"); }
        }
        private string m_productname;
        /// <summary>
        /// 商品名称
        /// 
        /// </summary>
        public string productname
        {
            get { return m_productname; }
            set { m_productname = value; RaisePropertyChanged("productname"); }
        }
        private string m_typeid;
        /// <summary>
        /// 商品类别代码
        /// 
        /// </summary>
        public string typeid
        {
            get { return m_typeid; }
            set { m_typeid = value; RaisePropertyChanged("typeid"); }
        }
        private string m_name;
        /// <summary>
        /// 类别名称
        /// 
        /// </summary>
        public string name
        {
            get { return m_name; }
            set { m_name = value; RaisePropertyChanged("name"); }
        }
        private string m_brand;
        /// <summary>
        /// 品牌
        /// 
        /// </summary>
        public string brand
        {
            get { return m_brand; }
            set { m_brand = value; RaisePropertyChanged("brand"); }
        }
        private string m_unit;
        /// <summary>
        /// 计量单位
        /// 
        /// </summary>
        public string unit
        {
            get { return m_unit; }
            set { m_unit = value; RaisePropertyChanged("unit"); }
        }
        private string m_supid;
        /// <summary>
        /// 供应商代码
        /// 
        /// </summary>
        public string supid
        {
            get { return m_supid; }
            set { m_supid = value; RaisePropertyChanged("supid"); }
        }
        private string m_supname;
        /// <summary>
        /// 供应商
        /// 
        /// </summary>
        public string supname
        {
            get { return m_supname; }
            set { m_supname = value; RaisePropertyChanged("supname"); }
        }
        private string m_spec;
        /// <summary>
        /// 规格
        /// 
        /// </summary>
        public string spec
        {
            get { return m_spec; }
            set { m_spec = value; RaisePropertyChanged("spec"); }
        }
        private string m_colorid;
        /// <summary>
        /// 颜色代码
        /// 
        /// </summary>
        public string colorid
        {
            get { return m_colorid; }
            set { m_colorid = value; RaisePropertyChanged("colorid"); }
        }
        /// <summary>
        /// Starts as "" rather than null, like m_sizename, so showcolorsize's blank test sees an
        /// empty string on a fresh row.
        /// </summary>
        private string m_colorname = "";

        /// <summary>
        /// 颜色名称
        /// </summary>
        public string colorname
        {
            get { return m_colorname; }
            // Also raises showcolorsize because that display text is built from colorname and
            // sizename and has no setter of its own.
            set { m_colorname = value; RaisePropertyChanged("colorname"); RaisePropertyChanged("showcolorsize"); }
        }

        private string m_sizeid;
        /// <summary>
        /// 尺码代码
        /// 
        /// </summary>
        public string sizeid
        {
            get { return m_sizeid; }
            set { m_sizeid = value; RaisePropertyChanged("sizeid"); }
        }
        private string m_size;
        /// <summary>
        /// 尺码
        /// 
        /// </summary>
        public string size
        {
            get { return m_size; }
            set { m_size = value; RaisePropertyChanged("size"); }
        }
        private string m_sizename = "";

        /// <summary>
        /// 商品尺码名称
        /// </summary>
        public string sizename
        {
            get { return m_sizename; }
            set { m_sizename = value; RaisePropertyChanged("sizename"); RaisePropertyChanged("showcolorsize"); }
        }
        /// <summary>
        /// Decimal, so it can hold fractional amounts, and it may go below zero; returnableqty and
        /// Round both handle negative values. calcRRQty can also write this field directly, without
        /// going through the setter.
        /// </summary>
        private decimal m_qty;
        /// <summary>
        /// 数量
        /// 
        /// </summary>
        public decimal qty
        {
            get { return m_qty; }
            set
            {
                m_qty = value;
                // The retail amount is recomputed before any notification is raised, so handlers
                // that read rramt or formatrramt see the new total. For example, qty 1.5 at
                // rrprice 3.33 gives 4.995, which Round turns into 5.00.
                calcRRAmt();
                RaisePropertyChanged("qty");
                // sellamt keeps no dependent state to update here; its getter recomputes qty ×
                // sellprice, so raising the name is enough for bindings to read it again.
                RaisePropertyChanged("sellamt");
                RaisePropertyChanged("rramt");
                // returnableqty depends on both qty and rtnqty, so both setters raise it.
                RaisePropertyChanged("returnableqty");
                RaisePropertyChanged("formatrramt");
            }
        }
        private decimal m_costprice;
        /// <summary>
        /// 成本价
        /// 
        /// </summary>
        public decimal costprice
        {
            get { return m_costprice; }
            set { m_costprice = value; RaisePropertyChanged("costprice"); }
        }
        /// <summary>
        /// 销售单价
        /// </summary>
        private decimal m_sellprice = 1;
        /// <summary>
        /// The backing field starts at 1, so until a price is assigned, sellamt equals Round(qty,
        /// 2).
        /// </summary>
        public decimal sellprice
        {
            get { return m_sellprice; }
            set
            {
                m_sellprice = value;
                RaisePropertyChanged("sellprice");
                // Raises sellamt because the sale amount getter multiplies by this price;
                // sellprice does not touch rramt, which uses rrprice instead.
                RaisePropertyChanged("sellamt");
            }
        }
        /// <summary>
        /// Starts at 100; discountDesc treats both 100 and 0 as no discount.
        /// </summary>
        private decimal m_discount = 100;
        public decimal discount
        {
            get { return m_discount; }
            set { m_discount = value; RaisePropertyChanged("discount"); RaisePropertyChanged("discountDesc"); }
        }
        public string discountDesc
        {
            get
            {
                // Both 0 and 100 show no discount, so the text is empty rather than a percentage
                // label.
                if (m_discount == 0 || m_discount == 100) return "";
                // "#00" forces at least two digits, so 85 gives "85折" and 5 gives "05折".
                return m_discount.ToString("#00") + "折";
            }
        }

        private decimal m_rrprice;
        /// <summary>
        /// 零售价
        /// 
        /// </summary>
        public decimal rrprice
        {
            get { return m_rrprice; }
            set { m_rrprice = value; 
                // Recalculates m_rramt from the new price and the current quantity before raising
                // notifications. This setter never calls calcRRQty, so changing the price never
                // changes the quantity.
                calcRRAmt(); 
                RaisePropertyChanged("rrprice"); 
                RaisePropertyChanged("rramt");
                RaisePropertyChanged("formatrrprice");
                RaisePropertyChanged("formatrramt");
            }
        }

        /// <summary>
        /// Normally filled by calcRRAmt from qty and rrprice, but it can also be set directly
        /// through rramt, which is the path that runs calcRRQty.
        /// </summary>
        private decimal m_rramt;
        /// <summary>
        /// 零售额
        /// 
        /// </summary>
        public decimal rramt
        {
            get { return m_rramt; }
            // Stores the amount, then lets calcRRQty work the quantity back out. Only rramt and
            // formatrramt are raised here; a quantity changed this way is written to m_qty without
            // raising qty.
            set { m_rramt = value; calcRRQty(); RaisePropertyChanged("rramt"); RaisePropertyChanged("formatrramt"); }
        }
        virtual public string formatrramt
        {
            // No group separator and always two decimals: 1234.5 shows as "￥1234.50" and 0 as
            // "￥0.00".
            get { return "￥" + m_rramt.ToString("#0.00"); }
        }

        /// <summary>
        /// Called from the qty and rrprice setters. It writes the field directly, so no
        /// notification and no calcRRQty run from inside it.
        /// </summary>
        private void calcRRAmt()
        {
                // Round rounds negative halves upward, so qty -1.5 at 3.33 gives -4.995 and then
                // -4.99, while +1.5 gives 5.00.
                m_rramt = Round(m_qty * m_rrprice, 2);
        }
        /// <summary>
        /// Works the reverse of calcRRAmt, deriving the quantity from an entered retail amount; it
        /// acts only when pricetype is 7.
        /// </summary>
        private void calcRRQty()
        {
            // A null pricetype compares unequal to 7, and a zero rrprice is excluded so the
            // division cannot throw DivideByZeroException.
            if (m_pricetype == 7 && m_rrprice != 0)
            {
                // Keeps three decimals using Math.Round's default round-half-to-even, not the
                // class's Round. For example, rramt 10.00 at rrprice 3.00 gives qty 3.333, and
                // rramt stays as entered because calcRRAmt is not called here.
                m_qty = Math.Round(m_rramt / m_rrprice,3);
            }
        }

        /// <summary>
        /// Holds the last computed sale amount; the getter overwrites it on every read.
        /// </summary>
        private decimal m_sellamt;
        /// <summary>
        /// 销售金额
        /// 
        /// </summary>
        public decimal sellamt
        {
            get
            {
                // Computed on each read from qty and sellprice with the class's Round; for
                // example, qty 3 at 19.995 gives 59.985, rounded to 59.99.
                m_sellamt = Round(m_qty * m_sellprice, 2);
                return m_sellamt;
            }
            set
            {
                m_sellamt = value;
                RaisePropertyChanged("sellamt");
            }
        }
        virtual public string formatrrprice
        {
            // Same format as formatrramt, applied to the unit retail price instead of the line
            // total.
            get { return "￥" + m_rrprice.ToString("#0.00"); }
        }
        private string m_batchno;
        /// <summary>
        /// 批次
        /// 
        /// </summary>
        public string batchno
        {
            get { return m_batchno; }
            set { m_batchno = value; RaisePropertyChanged("batchno"); RaisePropertyChanged("batchnoText"); }
        }
        virtual public string batchnoText
        {
            get
            {
                // Blank or whitespace-only batch numbers produce no label at all, rather than a
                // bare "批次：" prefix.
                if (string.IsNullOrWhiteSpace(m_batchno))
                {
                    return "";
                }
                return "批次：" + m_batchno;
            }
        }
        /// <summary>
        /// new DateTime() is DateTime.MinValue, so an unset birthdate, vialddate or createtime
        /// reads as the minimum date rather than null.
        /// </summary>
        private DateTime m_birthdate = new DateTime();
        /// <summary>
        /// 批次日期
        /// 
        /// </summary>
        public DateTime birthdate
        {
            get { return m_birthdate; }
            set { m_birthdate = value; RaisePropertyChanged("birthdate"); }
        }
        private DateTime m_vialddate = new DateTime();
        /// <summary>
        /// 保质期
        /// 
        /// </summary>
        public DateTime vialddate
        {
            get { return m_vialddate; }
            set { m_vialddate = value; RaisePropertyChanged("vialddate"); }
        }
        private int m_presentflag;
        /// <summary>
        /// 赠品标志
        /// 
        /// </summary>
        public int presentflag
        {
            get { return m_presentflag; }
            set { m_presentflag = value; RaisePropertyChanged("presentflag"); }
        }
        private string m_presentid;
        /// <summary>
        /// 赠品ID
        /// 
        /// </summary>
        public string presentid
        {
            get { return m_presentid; }
            set { m_presentid = value; RaisePropertyChanged("presentid"); }
        }
        private string m_presentname;
        /// <summary>
        /// 赠品名
        /// 
        /// </summary>
        public string presentname
        {
            get { return m_presentname; }
            set { m_presentname = value; RaisePropertyChanged("presentname"); }
        }
        private string m_salesid;
        /// <summary>
        /// 卖家代码
        /// 
        /// </summary>
        public string salesid
        {
            get { return m_salesid; }
            set { m_salesid = value; RaisePropertyChanged("salesid"); }
        }
        private string m_salercode="";
        /// <summary>
        /// 销售员代码
        /// </summary>
        public string salercode
        {
            get { return m_salercode; }
            set { m_salercode = value; RaisePropertyChanged("salercode"); }
        }
        private string m_salesname = "";
        /// <summary>
        /// 销售员昵称
        /// </summary>
        public string salesname
        {
            get { return m_salesname; }
            set { m_salesname = value; RaisePropertyChanged("salesname"); }
        }
        private decimal m_saleductamt;
        /// <summary>
        /// 导购员提成金额
        /// 
        /// </summary>
        public decimal saleductamt
        {
            get { return m_saleductamt; }
            set { m_saleductamt = value; RaisePropertyChanged("saleductamt"); }
        }
        private string m_operid;
        /// <summary>
        /// 售货员
        /// 
        /// </summary>
        public string operid
        {
            get { return m_operid; }
            set { m_operid = value; RaisePropertyChanged("operid"); }
        }
        private string m_opername;
        /// <summary>
        /// 售货员名
        /// 
        /// </summary>
        public string opername
        {
            get { return m_opername; }
            set { m_opername = value; RaisePropertyChanged("opername"); }
        }
        private decimal m_addpoint;
        /// <summary>
        /// 加分商品数
        /// 
        /// </summary>
        public decimal addpoint
        {
            get { return m_addpoint; }
            set { m_addpoint = value; RaisePropertyChanged("addpoint"); }
        }
        private string m_specid;
        /// <summary>
        /// 特价管理ID
        /// 
        /// </summary>
        public string specid
        {
            get { return m_specid; }
            set { m_specid = value; RaisePropertyChanged("specid"); }
        }
        private int m_specpriceflag;
        /// <summary>
        /// 特价标志
        /// 
        /// </summary>
        public int specpriceflag
        {
            get { return m_specpriceflag; }
            set { m_specpriceflag = value; RaisePropertyChanged("specpriceflag"); }
        }
        private int m_bxxpxxflag;
        /// <summary>
        /// 必卖品/必陪品
        /// 
        /// </summary>
        public int bxxpxxflag
        {
            get { return m_bxxpxxflag; }
            set { m_bxxpxxflag = value; RaisePropertyChanged("bxxpxxflag"); }
        }
        private int m_productfalg;
        /// <summary>
        /// 是否开单商品
        /// 
        /// </summary>
        public int productfalg
        {
            get { return m_productfalg; }
            set { m_productfalg = value; RaisePropertyChanged("productfalg"); }
        }
        private int m_saleno;
        /// <summary>
        /// 开单序号
        /// 
        /// </summary>
        public int saleno
        {
            get { return m_saleno; }
            set { m_saleno = value; RaisePropertyChanged("saleno"); }
        }
        private DateTime m_createtime = new DateTime();
        /// <summary>
        /// 开单时间
        /// 
        /// </summary>
        public DateTime createtime
        {
            get { return m_createtime; }
            set { m_createtime = value; RaisePropertyChanged("createtime"); }
        }
        /// <summary>
        /// Nullable and starts at 0. Only the value 7 changes behaviour in this class, by enabling
        /// the quantity back-calculation in calcRRQty.
        /// </summary>
        private int? m_pricetype = 0;
        /// <summary>
        /// 定价类型
        /// 
        /// </summary>
        public int? pricetype
        {
            get { return m_pricetype; }
            set { m_pricetype = value; RaisePropertyChanged("pricetype"); }
        }
        /// <summary>
        /// Starts at 1, while the other nullable flags here (pricetype, WholeDiscountflag,
        /// colorsizeflag) start at 0.
        /// </summary>
        private int? m_itemtype = 1;
        /// <summary>
        /// 商品类型
        /// 
        /// </summary>
        public int? itemtype
        {
            get { return m_itemtype; }
            set { m_itemtype = value; RaisePropertyChanged("itemtype"); }
        }
        private decimal m_LMWidth;
        /// <summary>
        /// 联名卡项目宽度
        /// </summary>
        public decimal LMWidth
        {
            get { return m_LMWidth; }
            set { m_LMWidth = value; RaisePropertyChanged("LMWidth"); }
        }

        /// <summary>
        /// Setting this raises only ProductInfo. This class never copies it into the row's own
        /// product fields, such as productid, productname or brand.
        /// </summary>
        private t_bi_product_Model m_ProductInfo;
        /// <summary>
        /// 商品信息
        /// </summary>
        public t_bi_product_Model ProductInfo
        {
            get { return m_ProductInfo; }
            set { m_ProductInfo = value; RaisePropertyChanged("ProductInfo"); }
        }

        private decimal m_vipcardnum;
        /// <summary>
        /// 会员卡
        /// </summary>
        public decimal vipcardnum
        {
            get { return m_vipcardnum; }
            set { m_vipcardnum = value; RaisePropertyChanged("vipcardnum"); }
        }

        private int? m_WholeDiscountflag = 0;
        /// <summary>
        /// 是否可以整单折扣
        /// </summary>
        public int? WholeDiscountflag
        {
            get { return m_WholeDiscountflag; }
            set { m_WholeDiscountflag = value; RaisePropertyChanged("WholeDiscountflag"); }
        }

        /// <summary>
        /// Quantity already returned against this line; returnableqty subtracts it from qty.
        /// </summary>
        private decimal m_rtnqty;

        public decimal rtnqty
        {
            get { return m_rtnqty; }
            // Also raises returnableqty, since that getter subtracts this value.
            set { m_rtnqty = value; RaisePropertyChanged("rtnqty"); RaisePropertyChanged("returnableqty"); }
        }

        private decimal m_returnableqty;
        public decimal returnableqty
        {
            get
            {
                // Zero or negative quantities report 0 returnable, whatever rtnqty holds.
                if (m_qty <= 0) return 0;
                // qty 5 with rtnqty 2 gives 3. The result is not clamped at zero, so an rtnqty
                // above qty yields a negative value.
                return m_qty - m_rtnqty;
            }
            set { m_returnableqty = value; RaisePropertyChanged("returnableqty"); }
        }

        /// <summary>
        /// Quantity entered for the current return, kept separate from rtnqty. Nothing in this
        /// class checks it against returnableqty.
        /// </summary>
        private decimal m_currentrtnqty;
        /// <summary>
        /// 本次退货数量
        /// </summary>
        public decimal currentrtnqty
        {
            get { return m_currentrtnqty; }
            set { m_currentrtnqty = value; RaisePropertyChanged("currentrtnqty"); }
        }

        private int? m_colorsizeflag = 0;
        /// <summary>
        /// 颜色尺码标志
        /// </summary>
        public int? colorsizeflag
        {
            get { return m_colorsizeflag; }
            set { m_colorsizeflag = value; RaisePropertyChanged("colorsizeflag"); }
        }

        virtual public string showcolorsize
        {
            get
            {
                // Either part being non-blank is enough: colorname "Red" with an empty sizename
                // shows "Red/", and both blank shows "".
                if (!string.IsNullOrWhiteSpace(m_colorname) || !string.IsNullOrWhiteSpace(m_sizename))
                    return m_colorname + "/" + m_sizename;
                else
                    return "";
            }
        }

        private bool m_LMShowColorSize;
        /// <summary>
        /// 联名卡：商品信息-显示颜色尺码
        /// </summary>
        public bool LMShowColorSize
        {
            get { return m_LMShowColorSize; }
            set { m_LMShowColorSize = value; RaisePropertyChanged("LMShowColorSize"); }
        }

        private bool m_LMShowBatch;
        /// <summary>
        /// 联名卡：商品信息-显示批次
        /// </summary>
        public bool LMShowBatch
        {
            get { return m_LMShowBatch; }
            set { m_LMShowBatch = value; RaisePropertyChanged("LMShowBatch"); }
        }

        private string m_typename;
        /// <summary>
        /// 联名卡：商品品类
        /// </summary>
        public string typename
        {
            get { return m_typename; }
            set { m_typename = value; RaisePropertyChanged("typename"); }
        }

        private decimal m_roundamt;
        public decimal roundamt
        {
            get { return m_roundamt; }
            set { m_roundamt = value; RaisePropertyChanged("roundamt"); }
        }
        private string m_cscode; 
        public string cscode
        {
            get { return m_cscode; }
            set { m_cscode = value; RaisePropertyChanged("cscode"); }
        }

        private string m_showbarcolvalue;
        /// <summary>
        /// 显示在扫码列表上
        /// </summary>
        public string showbarcolvalue
        {
            get { return m_showbarcolvalue; }
            set { m_showbarcolvalue = value; RaisePropertyChanged("showbarcolvalue"); }
        }

        /// <summary>
        /// Starts at 1, unlike the other int flags in this class, which start at 0.
        /// </summary>
        private int m_promotionflag = 1;
        /// <summary>
        /// 查询商品是否参加活动
        /// </summary>
        public int promotionflag
        {
            get { return m_promotionflag; }
            set { m_promotionflag = value; RaisePropertyChanged("promotionflag"); }
        }

        private decimal m_rptsellamt;
        /// <summary>
        /// 上报SellAmt 与销售金额相同，有单独的汇总
        /// </summary>
        public decimal rptsellamt
        {
            get { return m_rptsellamt; }
            set { m_rptsellamt = value; RaisePropertyChanged("rptsellamt"); }
        }

        private DateTime m_updatetime;
        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime updatetime
        {
            get { return m_updatetime; }
            set { m_updatetime = value; RaisePropertyChanged("updatetime"); }
        }

        private decimal m_rramt_db;
        /// <summary>
        /// 搭配定价商品作为搭配的零售额汇总
        /// </summary>
        public decimal rramt_db
        {
            get { return m_rramt_db; }
            set { m_rramt_db = value; RaisePropertyChanged("rramt_db"); }
        }

        /// <summary>
        /// Starts as "" rather than null.
        /// </summary>
        private string m_imageurl = "";
        /// <summary>
        /// 在FrmProductQuery窗体显示图像使用：找到Image，赋值后清除，为空则显示默认图片
        /// </summary>
        public string imageurl
        {
            get { return m_imageurl; }
            set { m_imageurl = value; RaisePropertyChanged("imageurl"); }
        }

        private string m_bagtype = "";
        /// <summary>
        /// 自提袋类型
        /// </summary>
        public string bagtype
        {
            get { return m_bagtype; }
            set { m_bagtype = value; RaisePropertyChanged("bagtype"); }
        }
        
        /// <summary>
        /// Rounds half away from zero for positives. Negatives round half toward positive.
        /// Example at 2 places: -1.005 gives -1.00, and -1.006 gives -1.01.
        /// </summary>
        public decimal Round(decimal value, int decimals)
        {
            // Negative values take a separate path, scaling and flooring, which sends exact halves
            // toward positive infinity.
            if (value < 0)
            {
                // Scales by 10^decimals (computed as a double by Math.Pow, then cast to decimal),
                // adds 0.5 and floors. For example, -2.345 at 2 places becomes -234.5 + 0.5 =
                // -234, which is -2.34.
                return Math.Floor(value * (decimal)Math.Pow(10, decimals) + 0.5m) / (decimal)Math.Pow(10, decimals);
            }
            else
            {
                // Zero and positive values use the standard midpoint-away-from-zero rule, so 2.345
                // becomes 2.35.
                return Math.Round(value, decimals, MidpointRounding.AwayFromZero);
            }
        }



    }
}
