/*
 * Holds the data models for products, colour and size variants, product sizes, promotion bills and
 * stock-check query results. Each is a class whose private fields back public properties. Every
 * setter stores its value and then calls RaisePropertyChanged with the property's name. A few
 * setters also announce computed properties whose getters read the changed field. Those getters
 * build their result on each read: a colour/size label, a grouping key, times of day parsed from
 * "hours:minutes" strings, and a promotion description chosen by bill type. ProdBranchInfo can be
 * filled from a t_bi_product_Model, and several subclasses add fields, lists and selection flags
 * to their base models.
 */
using System;
using System.Collections.Generic;

namespace Models.DBModels
{
    /// <summary>
    /// 基本档案产品价格标签新打印
    /// </summary>
    [Serializable]
    public class ProdBranchInfo : NotificationObject
    {
        /// <summary>
        /// 行数
        /// </summary>
        private int m_rowno;
        /// <summary>
        /// Every property in this file follows this setter pattern: write the field, then pass the
        /// property name to RaisePropertyChanged as a literal string. The literal is not tied to
        /// the property by the compiler, so renaming a property means updating its string as well.
        /// This property is virtual, so an override replaces both the storage and the notification.
        /// </summary>
        public virtual int rowno
        {
            get { return m_rowno; }
            set { m_rowno = value; RaisePropertyChanged("rowno"); }
        }

        /// <summary>
        /// ID
        /// </summary>
        private int m_Id;
        /// <summary>
        /// Id is not assigned by the product constructor below, so it stays 0 until set.
        /// </summary>
        public virtual int Id
        {
            get { return m_Id; }
            set { m_Id = value; RaisePropertyChanged("Id"); }
        }

        /// <summary>
        /// 网点号
        /// </summary>
        private string m_branch_no;
        /// <summary>
        /// branch_no, partno and branchid are likewise left null by the product constructor.
        /// </summary>
        public virtual string branch_no
        {
            get { return m_branch_no; }
            set { m_branch_no = value; RaisePropertyChanged("branch_no"); }
        }

        private string m_partno;
        public virtual string partno
        {
            get { return m_partno; }
            set { m_partno = value; RaisePropertyChanged("partno"); }
        }

        /// <summary>
        /// 区号
        /// </summary>
        private string m_branchid;
        public virtual string branchid
        {
            get { return m_branchid; }
            set { m_branchid = value; RaisePropertyChanged("branchid"); }
        }

        /// <summary>
        /// 产品id
        /// </summary>
        private string m_item_no;
        /// <summary>
        /// When the object is built from t_bi_product_Model, item_no receives that product's code.
        /// </summary>
        public virtual string item_no
        {
            get { return m_item_no; }
            set { m_item_no = value; RaisePropertyChanged("item_no"); }
        }

        /// <summary>
        /// 计价方式：S、数量计价 W、重量计价
        /// </summary>
        private string m_weighing;
        /// <summary>
        /// The constructor fills this with whatever ToString gives for the source pricetype, so the
        /// stored text follows that member's own formatting.
        /// </summary>
        public virtual string weighing
        {
            get { return m_weighing; }
            set { m_weighing = value; RaisePropertyChanged("weighing"); }
        }

        /// <summary>
        /// 保质期
        /// </summary>
        private string m_usedate;
        public virtual string usedate
        {
            get { return m_usedate; }
            set { m_usedate = value; RaisePropertyChanged("usedate"); }
        }

        /// <summary>
        /// E13标准条码，E8标准条码，ITF-14条码
        /// </summary>
        private string m_bartype;
        /// <summary>
        /// The product constructor sets this to an empty string rather than null.
        /// </summary>
        public virtual string bartype
        {
            get { return m_bartype; }
            set { m_bartype = value; RaisePropertyChanged("bartype"); }
        }

        /// <summary>
        /// 单位
        /// </summary>
        private string m_unit;
        public virtual string unit
        {
            get { return m_unit; }
            set { m_unit = value; RaisePropertyChanged("unit"); }
        }

        /// <summary>
        /// 皮重
        /// </summary>
        private decimal m_tare;
        /// <summary>
        /// tare and packweight are decimals that default to 0, while packerror beside them is kept
        /// as a string.
        /// </summary>
        public virtual decimal tare
        {
            get { return m_tare; }
            set { m_tare = value; RaisePropertyChanged("tare"); }
        }

        /// <summary>
        /// 包装类型
        /// </summary>
        private string m_packtype;
        public virtual string packtype
        {
            get { return m_packtype; }
            set { m_packtype = value; RaisePropertyChanged("packtype"); }
        }

        /// <summary>
        /// 包装重量
        /// </summary>
        private decimal m_packweight;
        public virtual decimal packweight
        {
            get { return m_packweight; }
            set { m_packweight = value; RaisePropertyChanged("packweight"); }
        }

        /// <summary>
        /// 误差
        /// </summary>
        private string m_packerror;
        public virtual string packerror
        {
            get { return m_packerror; }
            set { m_packerror = value; RaisePropertyChanged("packerror"); }
        }

        private string m_account;
        /// <summary>
        /// account and the slots other1 to other8 are plain string holders with no logic of their
        /// own. The product constructor leaves all of them null.
        /// </summary>
        public virtual string account
        {
            get { return m_account; }
            set { m_account = value; RaisePropertyChanged("account"); }
        }

        private string m_other1;
        public virtual string other1
        {
            get { return m_other1; }
            set { m_other1 = value; RaisePropertyChanged("other1"); }
        }

        private string m_other2;
        public virtual string other2
        {
            get { return m_other2; }
            set { m_other2 = value; RaisePropertyChanged("other2"); }
        }

        private string m_other3;
        public virtual string other3
        {
            get { return m_other3; }
            set { m_other3 = value; RaisePropertyChanged("other3"); }
        }

        private string m_other4;
        public virtual string other4
        {
            get { return m_other4; }
            set { m_other4 = value; RaisePropertyChanged("other4"); }
        }

        private string m_other5;
        public virtual string other5
        {
            get { return m_other5; }
            set { m_other5 = value; RaisePropertyChanged("other5"); }
        }

        private string m_other6;
        public virtual string other6
        {
            get { return m_other6; }
            set { m_other6 = value; RaisePropertyChanged("other6"); }
        }

        private string m_other7;
        public virtual string other7
        {
            get { return m_other7; }
            set { m_other7 = value; RaisePropertyChanged("other7"); }
        }

        private string m_other8;
        public virtual string other8
        {
            get { return m_other8; }
            set { m_other8 = value; RaisePropertyChanged("other8"); }
        }

        /// <summary>
        /// 产品名称
        /// </summary>
        private string m_name;
        public virtual string name
        {
            get { return m_name; }
            set { m_name = value; RaisePropertyChanged("name"); }
        }

        /// <summary>
        /// 产品简称
        /// </summary>
        private string m_shortname;
        public virtual string shortname
        {
            get { return m_shortname; }
            set { m_shortname = value; RaisePropertyChanged("shortname"); }
        }

        /// <summary>
        /// 产品价格
        /// </summary>
        private decimal m_sellprice;
        /// <summary>
        /// sellprice is a decimal, but importprice below is a string, which is why the constructor
        /// converts inprice to text.
        /// </summary>
        public virtual decimal sellprice
        {
            get { return m_sellprice; }
            set { m_sellprice = value; RaisePropertyChanged("sellprice"); }
        }

        /// <summary>
        /// 进价
        /// </summary>
        private string m_importprice;
        public virtual string importprice
        {
            get { return m_importprice; }
            set { m_importprice = value; RaisePropertyChanged("importprice"); }
        }

        /// <summary>
        /// 助记码
        /// </summary>
        private string m_helpcode;
        public virtual string helpcode
        {
            get { return m_helpcode; }
            set { m_helpcode = value; RaisePropertyChanged("helpcode"); }
        }

        /// <summary>
        /// 初始化weigh对象
        /// </summary>
        public ProdBranchInfo()
        {
            
        }

        /// <summary>
        /// 初始化weigh对象
        /// </summary>
        public ProdBranchInfo(t_bi_product_Model products)
        {
            // Each assignment goes through a property setter, so every copied field raises its own
            // change notification. A null products argument throws NullReferenceException on this
            // first read, before any field is set.
            item_no = products.code;
            name = products.name;
            shortname = products.shortname;
            sellprice = products.sellprice;
            unit = products.unit;
            // inprice is turned into text here because importprice is declared as a string.
            importprice = products.inprice.ToString();
            helpcode = products.helpcode;
            weighing = products.pricetype.ToString();//计价方式
            // bartype is cleared to an empty string so readers get a non-null value. Fields not
            // assigned here keep their defaults: null strings and zero numbers.
            bartype = "";//条形码格式
        }
    }

    /// <summary>
    /// 货品颜色尺码
    /// </summary>
    [Serializable]
    public class t_bi_product_colorsize_list_Model : NotificationObject
    {
        /// <summary>
        /// id is a long in this class, unlike the int ids of the other models in this file. The
        /// setters in this class call RaisePropertyChanged through this, which is the same call as
        /// elsewhere.
        /// </summary>
        private long m_id;
        public long id
        {
            get { return m_id; }
            set { m_id = value; this.RaisePropertyChanged("id"); }
        }

        /// <summary>
        /// 商户ID
        /// </summary>
        private int m_spid;
        public int spid
        {
            get { return m_spid; }
            set { m_spid = value; this.RaisePropertyChanged("spid"); }
        }

        /// <summary>
        /// 产品id
        /// </summary>
        private string m_productid;
        public string productid
        {
            get { return m_productid; }
            set { m_productid = value; this.RaisePropertyChanged("productid"); }
        }

        /// <summary>
        /// 颜色编号
        /// </summary>
        private string m_colorcode = "00";
        /// <summary>
        /// The colour and size codes start as "00" rather than null, so a new record carries a code
        /// pair before either code is assigned.
        /// </summary>
        public string colorcode
        {
            get { return m_colorcode; }
            set { m_colorcode = value; this.RaisePropertyChanged("colorcode"); }
        }

        /// <summary>
        /// 尺码编号
        /// </summary>
        private string m_sizecode = "00";
        public string sizecode
        {
            get { return m_sizecode; }
            set { m_sizecode = value; this.RaisePropertyChanged("sizecode"); }
        }

        /// <summary>
        /// 组合码
        /// </summary>
        private string m_cscode;
        /// <summary>
        /// cscode has no initializer and stays null until set. Nothing in this class builds it from
        /// colorcode and sizecode.
        /// </summary>
        public string cscode
        {
            get { return m_cscode; }
            set { m_cscode = value; this.RaisePropertyChanged("cscode"); }
        }

        /// <summary>
        /// 自定义组合码
        /// </summary>
        private string m_cscodeother = "";
        /// <summary>
        /// cscodeother and remark start as empty strings, so readers get "" rather than null.
        /// </summary>
        public string cscodeother
        {
            get { return m_cscodeother; }
            set { m_cscodeother = value; this.RaisePropertyChanged("cscodeother"); }
        }

        /// <summary>
        /// 备注
        /// </summary>
        private string m_remark = "";
        public string remark
        {
            get { return m_remark; }
            set { m_remark = value; this.RaisePropertyChanged("remark"); }
        }

        /// <summary>
        /// 状态(1、正常，9、禁用）
        /// </summary>
        private int m_status;
        /// <summary>
        /// status defaults to 0 until assigned, and 0 is neither of the two documented values.
        /// </summary>
        public int status
        {
            get { return m_status; }
            set { m_status = value; this.RaisePropertyChanged("status"); }
        }

        /// <summary>
        /// 创建日期
        /// </summary>
        private DateTime m_createtime = new DateTime();
        /// <summary>
        /// new DateTime() equals DateTime.MinValue, midnight on 1 January of year 1. An unset
        /// createtime or updatetime therefore reads as that value rather than as null.
        /// </summary>
        public DateTime createtime
        {
            get { return m_createtime; }
            set { m_createtime = value; this.RaisePropertyChanged("createtime"); }
        }

        /// <summary>
        /// 修改日期
        /// </summary>
        private DateTime m_updatetime = new DateTime();
        public DateTime updatetime
        {
            get { return m_updatetime; }
            set { m_updatetime = value; this.RaisePropertyChanged("updatetime"); }
        }

        /// <summary>
        /// 操作员ID
        /// </summary>
        private string m_operid;
        public string operid
        {
            get { return m_operid; }
            set { m_operid = value; this.RaisePropertyChanged("operid"); }
        }

        /// <summary>
        /// 操作员名称
        /// </summary>
        private string m_opername;
        public string opername
        {
            get { return m_opername; }
            set { m_opername = value; this.RaisePropertyChanged("opername"); }
        }

        /// <summary>
        /// 与PC系统关联状态1新增 2修改 9删除
        /// </summary>
        private int m_pcflag = 1;
        /// <summary>
        /// pcflag starts at 1, the documented "added" state, so a freshly built record counts as
        /// new until it is changed.
        /// </summary>
        public int pcflag
        {
            get { return m_pcflag; }
            set { m_pcflag = value; this.RaisePropertyChanged("pcflag"); }
        }

    }

    /// <summary>
    /// 货品颜色尺码
    /// </summary>
    [Serializable]
    public class ProductColorSizeModel : t_bi_product_colorsize_list_Model
    {
        /// <summary>
        /// 颜色ID
        /// </summary>
        private string m_colorid;
        /// <summary>
        /// This subclass adds display data to the colour/size record: colour and size ids and
        /// names, stock on hand, an RGB string and a selection flag.
        /// </summary>
        public string colorid
        {
            get { return m_colorid; }
            set { m_colorid = value; this.RaisePropertyChanged("colorid"); }
        }

        /// <summary>
        /// 颜色名称
        /// </summary>
        private string m_colorname;
        public string colorname
        {
            get { return m_colorname; }
            // The setter also raises showColorSizeName because that getter reads this field.
            // Without the extra call, listeners of showColorSizeName would not learn that the
            // label changed.
            set { m_colorname = value; this.RaisePropertyChanged("colorname");this.RaisePropertyChanged("showColorSizeName"); }
        }
        
        /// <summary>
        /// 尺码ID
        /// </summary>
        private string m_sizeid;
        public string sizeid
        {
            get { return m_sizeid; }
            // sizeid decides which branch the groupcolorid getter takes.
            set { m_sizeid = value; this.RaisePropertyChanged("sizeid"); }
        }
        
        /// <summary>
        /// 尺码名称
        /// </summary>
        private string m_sizename;
        public string sizename
        {
            get { return m_sizename; }
            // This also raises showColorSizeName, for the same reason as colorname.
            set { m_sizename = value; this.RaisePropertyChanged("sizename"); this.RaisePropertyChanged("showColorSizeName"); }
        }

        /// <summary>
        /// 库存数量
        /// </summary>
        private decimal m_stockQty;
        public decimal stockQty
        {
            get { return m_stockQty; }
            set { m_stockQty = value; this.RaisePropertyChanged("stockQty"); }
        }

        /// <summary>
        /// 颜色RGB值
        /// </summary>
        private string m_colorRGB;
        /// <summary>
        /// The RGB value is stored exactly as given; nothing here parses or checks it.
        /// </summary>
        public string colorRGB
        {
            get { return m_colorRGB; }
            set { m_colorRGB = value; this.RaisePropertyChanged("colorRGB"); }
        }

        private bool m_IsSelected;
        /// <summary>
        /// IsSelected is virtual and has no link to any other property in the class.
        /// </summary>
        public virtual bool IsSelected
        {
            get { return m_IsSelected; }
            set { m_IsSelected = value; RaisePropertyChanged("IsSelected"); }
        }
        
        /// <summary>
        /// 显示颜色规格
        /// </summary>
        public virtual string showColorSizeName
        {
            // Joins the two names with '/' and trims slashes from both ends, so a missing half
            // also drops the separator. For example, "Red" and "XL" give "Red/XL", "Red" with a
            // null size gives "Red", and two nulls give "". Trim removes every leading and
            // trailing '/', including slashes that belong to the names themselves.
            get { var strColorSizeName = this.m_colorname+"/"+this.m_sizename; return strColorSizeName.Trim('/'); }
        }

        private string m_groupcolorid;
        public string groupcolorid
        {
            // The getter is computed. When sizeid is null, empty or whitespace it returns "-1",
            // otherwise the colorid field. For example, sizeid "" gives "-1", and sizeid "S1" with
            // colorid "C2" gives "C2".
            get {
                if (string.IsNullOrWhiteSpace(sizeid))
                    return "-1";
                return m_colorid;
            }
            set { m_groupcolorid = value; this.RaisePropertyChanged("groupcolorid"); }
        }

    }

    /// <summary>
    /// 货品规格表(t_bi_product_size)对应实体
    /// </summary>
    [Serializable]
    public class t_bi_product_size_Model : NotificationObject
    {

        /// <summary>
        /// IsSelected is virtual so subclasses can override it; no other member of the class reads
        /// it.
        /// </summary>
        private bool m_IsSelected;
        public virtual bool IsSelected
        {
            get { return m_IsSelected; }
            set { m_IsSelected = value; RaisePropertyChanged("IsSelected"); }
        }

        private Int32 m_id;
        public Int32 id
        {
            get { return m_id; }
            set { m_id = value; RaisePropertyChanged("id"); }
        }

        /// <summary>
        /// 店铺ID
        /// </summary>
        private Int32 m_sid;
        /// <summary>
        /// sid and spid are Int32 keys that default to 0 until assigned.
        /// </summary>
        public Int32 sid
        {
            get { return m_sid; }
            set { m_sid = value; RaisePropertyChanged("sid"); }
        }

        /// <summary>
        /// 商户ID
        /// </summary>
        private Int32 m_spid;
        public Int32 spid
        {
            get { return m_spid; }
            set { m_spid = value; RaisePropertyChanged("spid"); }
        }

        /// <summary>
        /// 产品id
        /// </summary>
        private String m_productid;
        public String productid
        {
            get { return m_productid; }
            set { m_productid = value; RaisePropertyChanged("productid"); }
        }

        /// <summary>
        /// 产品规格名称
        /// </summary>
        private String m_sizename = "";
        /// <summary>
        /// sizename and sizecode start as empty strings, while productid, operid, opername and
        /// packageid start as null.
        /// </summary>
        public String sizename
        {
            get { return m_sizename; }
            set { m_sizename = value; RaisePropertyChanged("sizename"); }
        }

        /// <summary>
        /// 产品规格编号
        /// </summary>
        private String m_sizecode = "";
        public String sizecode
        {
            get { return m_sizecode; }
            set { m_sizecode = value; RaisePropertyChanged("sizecode"); }
        }

        /// <summary>
        /// 产品规格零售价
        /// </summary>
        private Decimal m_sellprice;
        /// <summary>
        /// sellprice, minsellprice and the three member prices are independent decimals. No setter
        /// compares one with another, so their ordering is not enforced here.
        /// </summary>
        public Decimal sellprice
        {
            get { return m_sellprice; }
            set { m_sellprice = value; RaisePropertyChanged("sellprice"); }
        }

        /// <summary>
        /// 最低零售价
        /// </summary>
        private decimal m_minsellprice;
        public decimal minsellprice
        {
            get { return m_minsellprice; }
            set { m_minsellprice = value; RaisePropertyChanged("minsellprice"); }
        }

        /// <summary>
        /// 会员价1
        /// </summary>
        private decimal m_mprice1;
        public decimal mprice1
        {
            get { return m_mprice1; }
            set { m_mprice1 = value; RaisePropertyChanged("mprice1"); }
        }

        /// <summary>
        /// 会员价2
        /// </summary>
        private decimal m_mprice2;
        public decimal mprice2
        {
            get { return m_mprice2; }
            set { m_mprice2 = value; RaisePropertyChanged("mprice2"); }
        }

        /// <summary>
        /// 会员价3
        /// </summary>
        private decimal m_mprice3;
        public decimal mprice3
        {
            get { return m_mprice3; }
            set { m_mprice3 = value; RaisePropertyChanged("mprice3"); }
        }

        /// <summary>
        /// 操作员ID
        /// </summary>
        private String m_operid;
        public String operid
        {
            get { return m_operid; }
            set { m_operid = value; RaisePropertyChanged("operid"); }
        }

        /// <summary>
        /// 操作员名称
        /// </summary>
        private String m_opername;
        public String opername
        {
            get { return m_opername; }
            set { m_opername = value; RaisePropertyChanged("opername"); }
        }

        /// <summary>
        /// 包装单位
        /// </summary>
        private String m_packageid;
        public String packageid
        {
            get { return m_packageid; }
            set { m_packageid = value; RaisePropertyChanged("packageid"); }
        }

        /// <summary>
        /// 件装系数
        /// </summary>
        private Decimal m_packagenum;
        /// <summary>
        /// ProductSizeModel hides packagenum and packageid with same-named properties backed by
        /// their own fields. Which value you see depends on whether the object is reached through
        /// this type or through the subclass.
        /// </summary>
        public Decimal packagenum
        {
            get { return m_packagenum; }
            set { m_packagenum = value; RaisePropertyChanged("packagenum"); }
        }

        /// <summary>
        /// 包装扣率
        /// </summary>
        private Decimal m_packagerate;
        /// <summary>
        /// packagerate is a decimal defaulting to 0, and no range is applied when it is set.
        /// </summary>
        public Decimal packagerate
        {
            get { return m_packagerate; }
            set { m_packagerate = value; RaisePropertyChanged("packagerate"); }
        }

        /// <summary>
        /// 价格档位
        /// </summary>
        private Int32 m_psort;
        /// <summary>
        /// psort and ptype are Int32 values that default to 0.
        /// </summary>
        public Int32 psort
        {
            get { return m_psort; }
            set { m_psort = value; RaisePropertyChanged("psort"); }
        }

        /// <summary>
        /// 打印档位
        /// </summary>
        private Int32 m_ptype;
        public Int32 ptype
        {
            get { return m_ptype; }
            set { m_ptype = value; RaisePropertyChanged("ptype"); }
        }

        /// <summary>
        /// 是否打印价格档位
        /// </summary>
        private Int32 m_packageflag;
        /// <summary>
        /// packageflag is an Int32, not a bool, so any integer can be stored in it.
        /// </summary>
        public Int32 packageflag
        {
            get { return m_packageflag; }
            set { m_packageflag = value; RaisePropertyChanged("packageflag"); }
        }

        /// <summary>
        /// 状态(1、正常，9、禁用）
        /// </summary>
        private Int32 m_status;
        /// <summary>
        /// status starts at 0 until assigned, which is outside the two documented values.
        /// </summary>
        public Int32 status
        {
            get { return m_status; }
            set { m_status = value; RaisePropertyChanged("status"); }
        }

        /// <summary>
        /// 创建日期
        /// </summary>
        private DateTime m_createtime = new DateTime();
        /// <summary>
        /// As elsewhere in this file, new DateTime() leaves both timestamps at DateTime.MinValue
        /// until they are assigned.
        /// </summary>
        public DateTime createtime
        {
            get { return m_createtime; }
            set { m_createtime = value; RaisePropertyChanged("createtime"); }
        }

        /// <summary>
        /// 修改日期
        /// </summary>
        private DateTime m_updatetime = new DateTime();
        public DateTime updatetime
        {
            get { return m_updatetime; }
            set { m_updatetime = value; RaisePropertyChanged("updatetime"); }
        }
    }


    /// <summary>
    /// Adds a barcode, a name and a base unit to a size record, and redeclares packagenum and
    /// packageid with different types and defaults.
    /// </summary>
    public class ProductSizeModel : t_bi_product_size_Model
    {
        private String m_barcode;
        public String barcode
        {
            get { return m_barcode; }
            set { m_barcode = value; RaisePropertyChanged("barcode"); }
        }

        private String m_name;
        public String name
        {
            get { return m_name; }
            set { m_name = value; RaisePropertyChanged("name"); }
        }

        private String m_unit;
        /// <summary>
        /// 基本单位名称
        /// </summary>
        public String unit
        {
            get { return m_unit; }
            set { m_unit = value; RaisePropertyChanged("unit"); }
        }
        #region 新增字段

        /// <summary>
        /// Declared as decimal? with a default of 1m, this hides the base Decimal packagenum. A
        /// ProductSizeModel variable reads this nullable field, while a t_bi_product_size_Model
        /// variable holding the same object reads the base field, which defaults to 0. Both setters
        /// raise the same "packagenum" name.
        /// </summary>
        private decimal? m_packagenum = 1m;
        /// <summary>
        /// 件装系数
        /// </summary>
        public decimal? packagenum
        {
            get { return m_packagenum; }
            set { m_packagenum = value; RaisePropertyChanged("packagenum"); }
        }

        /// <summary>
        /// This likewise hides the base packageid. This copy starts as "" while the base copy
        /// starts as null, so the two can differ for one object.
        /// </summary>
        private string m_packageid = "";
        /// <summary>
        /// 包装单位
        /// </summary>
        public string packageid
        {
            get { return m_packageid; }
            set { m_packageid = value; RaisePropertyChanged("packageid"); }
        }

        #endregion

    } 

    /// <summary>
    /// Promotion bill header holding the store scope, validity dates, daily time window, promotion
    /// type and thresholds, and audit fields. promtext turns the type and thresholds into display
    /// text.
    /// </summary>
    [Serializable]
    public class t_mp_pt_master_Model : NotificationObject
    {

        private int m_id;
        public int id
        {
            get { return m_id; }
            set { m_id = value; RaisePropertyChanged("id"); }
        }

        /// <summary>
        /// 商户ID	
        /// </summary>
        private int m_spid;
        public int spid
        {
            get { return m_spid; }
            set { m_spid = value; RaisePropertyChanged("spid"); }
        }

        /// <summary>
        /// 店铺ID
        /// </summary>
        private int m_sid;
        public int sid
        {
            get { return m_sid; }
            set { m_sid = value; RaisePropertyChanged("sid"); }
        }

        /// <summary>
        /// 单据编号
        /// </summary>
        private string m_billid = "";
        /// <summary>
        /// billid, billno, billname, createid, createname and mdstore start as empty strings, while
        /// signid and signname start as null.
        /// </summary>
        public string billid
        {
            get { return m_billid; }
            set { m_billid = value; RaisePropertyChanged("billid"); }
        }

        /// <summary>
        /// 网络售价单
        /// </summary>
        private string m_billno = "";
        public string billno
        {
            get { return m_billno; }
            set { m_billno = value; RaisePropertyChanged("billno"); }
        }

        /// <summary>
        /// 单据名称
        /// </summary>
        private string m_billname = "";
        public string billname
        {
            get { return m_billname; }
            set { m_billname = value; RaisePropertyChanged("billname"); }
        }

        /// <summary>
        /// 建单人ID
        /// </summary>
        private string m_createid = "";
        public string createid
        {
            get { return m_createid; }
            set { m_createid = value; RaisePropertyChanged("createid"); }
        }

        /// <summary>
        /// 建单人名称
        /// </summary>
        private string m_createname = "";
        public string createname
        {
            get { return m_createname; }
            set { m_createname = value; RaisePropertyChanged("createname"); }
        }

        /// <summary>
        /// 审核人id
        /// </summary>
        private string m_signid;
        public string signid
        {
            get { return m_signid; }
            set { m_signid = value; RaisePropertyChanged("signid"); }
        }

        /// <summary>
        /// 审核人名称
        /// </summary>
        private string m_signname;
        public string signname
        {
            get { return m_signname; }
            set { m_signname = value; RaisePropertyChanged("signname"); }
        }

        /// <summary>
        /// 受影响门店
        /// </summary>
        private string m_mdstore = "";
        public string mdstore
        {
            get { return m_mdstore; }
            set { m_mdstore = value; RaisePropertyChanged("mdstore"); }
        }

        /// <summary>
        /// 生效起始日期
        /// </summary>
        private DateTime m_startdate = new DateTime();
        /// <summary>
        /// startdate and enddate default to DateTime.MinValue, and nothing here checks that enddate
        /// is not before startdate.
        /// </summary>
        public DateTime startdate
        {
            get { return m_startdate; }
            set { m_startdate = value; RaisePropertyChanged("startdate"); }
        }

        /// <summary>
        /// 生效截止日期
        /// </summary>
        private DateTime m_enddate = new DateTime();
        public DateTime enddate
        {
            get { return m_enddate; }
            set { m_enddate = value; RaisePropertyChanged("enddate"); }
        }

        private string m_starttime = "";
        /// <summary>
        /// 生效开始时间
        /// </summary>
        public string starttime
        {
            get { return m_starttime; }
            // The setter also raises newstarttime, because that getter parses this string again on
            // every read.
            set { m_starttime = value; RaisePropertyChanged("starttime");RaisePropertyChanged("newstarttime"); }
        }

        private DateTime m_newstarttime = new DateTime();

        public DateTime newstarttime 
        { 
            get 
            {
                // An empty or whitespace start time means the start of the day: 00:00:00 on 1
                // January 1970. Only the time of day in the result carries meaning.
                if (string.IsNullOrWhiteSpace(m_starttime))
                    return new DateTime(1970,1,1, 0, 0, 0);

                // Expects "hours:minutes", so "08:30" yields 1970-01-01 08:30:00. Seconds are
                // always 0 and any third part is ignored. Text without ':' makes index 1 out of
                // range, and non-numeric parts make Convert.ToInt16 throw FormatException. Hours
                // above 23 or minutes above 59 make the DateTime constructor throw
                // ArgumentOutOfRangeException.
                var startTimeArray = m_starttime.Split(':');
                return new DateTime(1970, 1, 1, Convert.ToInt16(startTimeArray[0]), Convert.ToInt16(startTimeArray[1]), 0);
            }
            set { m_newstarttime = value; RaisePropertyChanged("newstarttime"); }
        }

        private string m_endtime = "";
        /// <summary>
        /// 生效结束时间
        /// </summary>
        public string endtime
        {
            get { return m_endtime; }
            // The setter raises newendtime for the same reason the start time raises newstarttime.
            set { m_endtime = value; RaisePropertyChanged("endtime"); RaisePropertyChanged("newendtime"); }
        }

        private DateTime m_newendtime = new DateTime();
        public DateTime newendtime 
        { 
            get 
            {
                // An empty end time means the last second of the day, 23:59:59, so a window with
                // both times unset covers the whole day.
                if (string.IsNullOrWhiteSpace(m_endtime))
                    return new DateTime(1970, 1, 1, 23, 59, 59);
                // Parsed the same way as the start time, but a given end such as "22:15" yields
                // 22:15:00, with seconds 0 rather than 59. Malformed or out-of-range input throws
                // in the same ways as for newstarttime.
                var startTimeArray = m_endtime.Split(':');
                return new DateTime(1970, 1, 1, Convert.ToInt16(startTimeArray[0]), Convert.ToInt16(startTimeArray[1]), 0);
            }
            set { m_newendtime = value; RaisePropertyChanged("newendtime"); }
        }        

        /// <summary>
        /// 生效日期
        /// </summary>
        private string m_effectday = "";
        /// <summary>
        /// effectday is free text that defaults to ""; nothing in this class parses it.
        /// </summary>
        public string effectday
        {
            get { return m_effectday; }
            set { m_effectday = value; RaisePropertyChanged("effectday"); }
        }

        /// <summary>
        /// 优惠类型
        /// 1、直接特价；
        /// 2、直接折扣；
        /// 3、买满订货数量享受特价B类;
        /// 4、订货数量的第？件享受特价C类;
        /// 5、买一送一D类；           
        /// 6、买满赠 
        /// 7、第N件更优惠
        /// </summary>
        private int m_billtype;
        /// <summary>
        /// billtype picks the branch taken in promtext. Values outside 1 to 7, including the
        /// default 0, give an empty description.
        /// </summary>
        public int billtype
        {
            get { return m_billtype; }
            set { m_billtype = value; RaisePropertyChanged("billtype"); }
        }

        /// <summary>
        /// 会员类型列表
        /// </summary>
        private string m_viptypeid = "";
        /// <summary>
        /// viptypeid holds the list as a single string, and this class never splits it.
        /// </summary>
        public string viptypeid
        {
            get { return m_viptypeid; }
            set { m_viptypeid = value; RaisePropertyChanged("viptypeid"); }
        }

        /// <summary>
        /// 促销限制条件
        /// 1、所有顾客；
        /// 2、建议零售价小于打折基数促销价才有效； 
        /// 3、享受会员权益的促销价才有效。
        /// </summary>
        private int m_salebound;
        /// <summary>
        /// salebound defaults to 0 until set, which is not one of the three documented values.
        /// </summary>
        public int salebound
        {
            get { return m_salebound; }
            set { m_salebound = value; RaisePropertyChanged("salebound"); }
        }

        /// <summary>
        /// 1、指定的商品；
        /// 2、指定的分类；
        /// 3、全场商品；
        /// </summary>
        private int m_itemtype;
        /// <summary>
        /// itemtype likewise defaults to 0, outside its documented values 1 to 3.
        /// </summary>
        public int itemtype
        {
            get { return m_itemtype; }
            set { m_itemtype = value; RaisePropertyChanged("itemtype"); }
        }

        private decimal m_upmoney;
        /// <summary>
        /// upmoney is the threshold that promtext embeds for bill types 3, 4, 6 and 7, so its
        /// setter also raises promtext.
        /// </summary>
        public decimal upmoney
        {
            get { return m_upmoney; }
            set { m_upmoney = value; RaisePropertyChanged("upmoney"); RaisePropertyChanged("promtext"); }
        }

        private decimal m_decmoney;
        /// <summary>
        /// decmoney is the amount taken off in the type 7 description and is not used by any other
        /// branch.
        /// </summary>
        public decimal decmoney
        {
            get { return m_decmoney; }
            set { m_decmoney = value; RaisePropertyChanged("decmoney"); }
        }

        /// <summary>
        /// 特价商品优惠权限 
        /// 1、可再次优惠；
        /// 2、不允许再次优惠；
        /// </summary>
        private int m_privilege;
        /// <summary>
        /// privilege starts at 0, which is neither of the two documented options.
        /// </summary>
        public int privilege
        {
            get { return m_privilege; }
            set { m_privilege = value; RaisePropertyChanged("privilege"); }
        }

        /// <summary>
        /// 类型id
        /// </summary>
        private string m_typeid;
        public string typeid
        {
            get { return m_typeid; }
            set { m_typeid = value; RaisePropertyChanged("typeid"); }
        }

        /// <summary>
        /// 备注
        /// </summary>
        private string m_memo = "";
        public string memo
        {
            get { return m_memo; }
            set { m_memo = value; RaisePropertyChanged("memo"); }
        }

        /// <summary>
        /// 是否审核（0、未审核1、已审核)
        /// </summary>
        private int m_singflag;
        /// <summary>
        /// singflag starts at 0, the documented "not audited" state.
        /// </summary>
        public int singflag
        {
            get { return m_singflag; }
            set { m_singflag = value; RaisePropertyChanged("singflag"); }
        }

        /// <summary>
        /// 状态
        /// 1、正常；
        /// 9、已作废
        /// </summary>
        private int m_status;
        /// <summary>
        /// status defaults to 0 rather than the documented 1 for a normal bill.
        /// </summary>
        public int status
        {
            get { return m_status; }
            set { m_status = value; RaisePropertyChanged("status"); }
        }

        /// <summary>
        /// 审核时间
        /// </summary>
        private DateTime m_signtime = new DateTime();
        /// <summary>
        /// signtime stays at DateTime.MinValue until an audit time is assigned.
        /// </summary>
        public DateTime signtime
        {
            get { return m_signtime; }
            set { m_signtime = value; RaisePropertyChanged("signtime"); }
        }

        /// <summary>
        /// 创建日期
        /// </summary>
        private DateTime m_createtime = new DateTime();
        public DateTime createtime
        {
            get { return m_createtime; }
            set { m_createtime = value; RaisePropertyChanged("createtime"); }
        }

        /// <summary>
        /// 修改时间
        /// </summary>
        private DateTime m_updatetime = new DateTime();
        public DateTime updatetime
        {
            get { return m_updatetime; }
            set { m_updatetime = value; RaisePropertyChanged("updatetime"); }
        }

        /// <summary>
        /// 买满赠中金额多少，赠送商品，1 价格，2 件数
        /// </summary>
        private int m_fulltype = 1;
        /// <summary>
        /// fulltype starts at 1, so a type 6 bill reads as an amount threshold until it is set to
        /// 2. promtext treats every value other than 1 as an item count.
        /// </summary>
        public int fulltype
        {
            get { return m_fulltype; }
            set { m_fulltype = value; RaisePropertyChanged("fulltype"); }
        }

        private string m_promtext = "";
        /// <summary>
        /// 优惠方式描述
        /// </summary>
        public string promtext 
        {
            // The text is rebuilt on every read from billtype, fulltype, repeatpresent, upmoney
            // and decmoney; nothing is cached.
            get 
            {
                switch (billtype)
                {
                    case 1:
                        return "直接特价";
                    case 2:
                        return "直接折扣";
                    case 3:
                        // Types 3 and 4 format upmoney with plain ToString, so the digits follow
                        // the decimal's stored scale: 3 prints "3", while 3.00 prints "3.00".
                        return "买满 "+m_upmoney.ToString()+" 件商品 享受特价";
                    case 4:
                        return "第 " + m_upmoney.ToString() + " 件商品 享受特价";
                    case 5:
                        return "买一送一";
                    case 6:
                        // Type 6 always prints upmoney with two decimals, as a money amount when
                        // fulltype is 1 and as an item count otherwise. For example, upmoney 5
                        // with fulltype 2 gives "买满 5.00 件商品 送赠品".
                        if (fulltype == 1)
                            return "买满 " + m_upmoney.ToString("0.00") + " 元 送赠品";
                        else
                            return "买满 " + m_upmoney.ToString("0.00") + " 件商品 送赠品";
                    case 7:
                        // Type 7 adds the "每" prefix only when repeatpresent is exactly 1. For
                        // example, repeatpresent 1, upmoney 100 and decmoney 10 give "每买满 100.00 元
                        // 减 10.00 元", and repeatpresent 0 drops the prefix. The "0.00" format uses
                        // the current culture's decimal separator.
                        return (m_repeatpresent==1?"每":"")+"买满 " + m_upmoney.ToString("0.00") + " 元 减 "+ m_decmoney.ToString("0.00") +" 元";
                    default:
                        return "";
                }
            } 
            set { m_promtext = value; RaisePropertyChanged("promtext"); }
        }

        private int m_repeatpresent;
        /// <summary>
        /// 满赠满减是否重复，0:不重复，1:重复
        /// </summary>
        public int repeatpresent 
        {
            // repeatpresent defaults to 0, the non-repeating case.
            get { return m_repeatpresent; }
            set{m_repeatpresent = value;RaisePropertyChanged("repeatpresent");}
        }


    }

    /// <summary>
    /// 促销类
    /// </summary>
    public class PromotionInfo : t_mp_pt_master_Model
    {
        /// <summary>
        /// 优惠明细
        /// </summary>
        private List<t_mp_pt_detail_Model> m_DetailList;
        /// <summary>
        /// The three lists have no initializer and start as null, so they must be assigned before
        /// anything is added or iterated. Replacing a list raises a notification; adding items to
        /// the same list does not, since only the setter raises.
        /// </summary>
        public List<t_mp_pt_detail_Model> DetailList
        {
            get { return m_DetailList; }
            set { m_DetailList = value; RaisePropertyChanged("DetailList"); }
        }

        /// <summary>
        /// 赠送商品
        /// </summary>
        private List<t_mp_pt_free_Model> m_FreeList;
        /// <summary>
        /// FreeList holds the gift items as t_mp_pt_free_Model rows, kept apart from the detail
        /// rows.
        /// </summary>
        public List<t_mp_pt_free_Model> FreeList
        {
            get { return m_FreeList; }
            set { m_FreeList = value; RaisePropertyChanged("FreeList"); }
        }

        private List<t_sale_detail_Model> m_Full2MoneyDetailList;
        /// <summary>
        /// 买就送商品（满多少钱）
        /// </summary>
        public List<t_sale_detail_Model> Full2MoneyDetailList
        {
            // This list holds sale detail rows rather than promotion rows, for the case of buying
            // up to a money amount.
            get { return m_Full2MoneyDetailList; }
            set { m_Full2MoneyDetailList = value; RaisePropertyChanged("Full2MoneyDetailList"); }
        }

        private decimal m_CalcAmount;
        /// <summary>
        /// 买满金额数（计算后的）
        /// </summary>
        public decimal CalcAmount
        {
            // CalcAmount and CalcQty are only stored here. Nothing in this class computes them
            // from the lists or from upmoney.
            get { return m_CalcAmount; }
            set { m_CalcAmount = value; RaisePropertyChanged("CalcAmount"); }
        }

        private decimal m_CalcQty;
        /// <summary>
        /// 买满数量数（计算后的）
        /// </summary>
        public decimal CalcQty
        {
            get { return m_CalcQty; }
            set { m_CalcQty = value; RaisePropertyChanged("CalcQty"); }
        }

        /// <summary>
        /// 是否已添加到房台明细
        /// </summary>
        private bool m_IsSelected;
        /// <summary>
        /// IsSelected is a plain bool, not virtual, unlike the selection flags on the product
        /// models.
        /// </summary>
        public bool IsSelected
        {
            get { return m_IsSelected; }
            set { m_IsSelected = value; RaisePropertyChanged("IsSelected"); }
        }
    }

    /// <summary>
    /// 门店盘点查询结果单位表
    /// </summary>
    public class queryStockCheckInfo : NotificationObject
    {
        /// <summary>
        /// 序号
        /// </summary>
        private int m_rowno;
        /// <summary>
        /// rowno is virtual, as in ProdBranchInfo, and defaults to 0.
        /// </summary>
        public virtual int rowno
        {
            get { return m_rowno; }
            set { m_rowno = value; RaisePropertyChanged("rowno"); }
        }


        /// <summary>
        /// 货号
        /// </summary>
        private string m_productid = "";
        /// <summary>
        /// Every string field in this class starts as "" rather than null, so readers can
        /// concatenate or compare without a null check.
        /// </summary>
        public string productid
        {
            get { return m_productid; }
            set { m_productid = value; RaisePropertyChanged("productid"); }
        }

        /// <summary>
        /// 品名
        /// </summary>
        private string m_name = "";
        public string name
        {
            get { return m_name; }
            set { m_name = value; RaisePropertyChanged("name"); }
        }

        /// <summary>
        /// 条码
        /// </summary>
        private string m_barcode = "";
        public string barcode
        {
            get { return m_barcode; }
            set { m_barcode = value; RaisePropertyChanged("barcode"); }
        }

        /// <summary>
        /// 盘点库存
        /// </summary>
        private decimal m_dckc;
        /// <summary>
        /// dckc is a decimal defaulting to 0, which allows fractional counted quantities.
        /// </summary>
        public decimal dckc
        {
            get { return m_dckc; }
            set { m_dckc = value; RaisePropertyChanged("dckc"); }
        }

        /// <summary>
        /// 类型ID
        /// </summary>
        private string m_typeid = "";
        public string typeid
        {
            get { return m_typeid; }
            set { m_typeid = value; RaisePropertyChanged("typeid"); }
        }

        /// <summary>
        /// 类型名称
        /// </summary>
        private string m_typename = "";
        public string typename
        {
            get { return m_typename; }
            set { m_typename = value; RaisePropertyChanged("typename"); }
        }

        /// <summary>
        /// 规格
        /// </summary>
        private string m_size = "";
        public string size
        {
            get { return m_size; }
            set { m_size = value; RaisePropertyChanged("size"); }
        }

        /// <summary>
        /// 名称规格
        /// </summary>
        private string m_namesize = "";
        /// <summary>
        /// namesize is stored on its own; it is not built from name and size here.
        /// </summary>
        public string namesize
        {
            get { return m_namesize; }
            set { m_namesize = value; RaisePropertyChanged("namesize"); }
        }

        /// <summary>
        /// 单位
        /// </summary>
        private string m_unit = "";
        public string unit
        {
            get { return m_unit; }
            set { m_unit = value; RaisePropertyChanged("unit"); }
        }

        /// <summary>
        /// 编码
        /// </summary>
        private string m_code = "";
        public string code
        {
            get { return m_code; }
            set { m_code = value; RaisePropertyChanged("code"); }
        }

        /// <summary>
        /// 助记码
        /// </summary>
        private string m_helpcode = "";
        public string helpcode
        {
            get { return m_helpcode; }
            set { m_helpcode = value; RaisePropertyChanged("helpcode"); }
        }

        /// <summary>
        /// 进价
        /// </summary>
        private decimal m_inprice;
        /// <summary>
        /// inprice is a decimal here, while the matching importprice on ProdBranchInfo is a string.
        /// </summary>
        public decimal inprice
        {
            get { return m_inprice; }
            set { m_inprice = value; RaisePropertyChanged("inprice"); }
        }

        /// <summary>
        /// 销售价
        /// </summary>
        private decimal m_sellprice;
        public decimal sellprice
        {
            get { return m_sellprice; }
            set { m_sellprice = value; RaisePropertyChanged("sellprice"); }
        }

    }

    /// <summary>
    /// 门店盘存量查询列表
    /// </summary>
    public class queryStockCheckSummaryInfo : NotificationObject
    {
        /// <summary>
        /// 列表内容
        /// </summary>
        private List<queryStockCheckInfo> m_detailList = new List<queryStockCheckInfo>();
        /// <summary>
        /// detailList starts as an empty list, so it can be enumerated without a null check unless
        /// null is assigned later. Adding rows to it raises no notification, because only the
        /// setter raises one.
        /// </summary>
        public List<queryStockCheckInfo> detailList
        {
            get { return m_detailList; }
            set { m_detailList = value; RaisePropertyChanged("detailList"); }
        }

        /// <summary>
        /// 总数量
        /// </summary>
        private decimal m_sumqty;
        /// <summary>
        /// The totals are plain stored values that default to 0. The class never recomputes them
        /// from detailList, so they keep whatever was last set even when the rows change.
        /// </summary>
        public decimal sumqty
        {
            get { return m_sumqty; }
            set { m_sumqty = value; RaisePropertyChanged("sumqty"); }
        }

        /// <summary>
        /// 总成本数量
        /// </summary>
        private decimal m_sumamt;
        public decimal sumamt
        {
            get { return m_sumamt; }
            set { m_sumamt = value; RaisePropertyChanged("sumamt"); }
        }

        /// <summary>
        /// 总销售数量
        /// </summary>
        private decimal m_sumsaleqty;
        public decimal sumsaleqty
        {
            get { return m_sumsaleqty; }
            set { m_sumsaleqty = value; RaisePropertyChanged("sumsaleqty"); }
        }

        /// <summary>
        /// 总销售金额
        /// </summary>
        private decimal m_sumsaleamt;
        public decimal sumsaleamt
        {
            get { return m_sumsaleamt; }
            set { m_sumsaleamt = value; RaisePropertyChanged("sumsaleamt"); }
        }


        /// <summary>
        /// 盘点总数量
        /// </summary>
        private decimal m_sumbatchqty;
        /// <summary>
        /// sumbatchqty and sumbatchamt follow the same rule: they are stored as given and are not
        /// derived from the rows.
        /// </summary>
        public decimal sumbatchqty
        {
            get { return m_sumbatchqty; }
            set { m_sumbatchqty = value; RaisePropertyChanged("sumbatchqty"); }
        }

        /// <summary>
        /// 进价总额
        /// </summary>
        private decimal m_sumbatchamt;
        public decimal sumbatchamt
        {
            get { return m_sumbatchamt; }
            set { m_sumbatchamt = value; RaisePropertyChanged("sumbatchamt"); }
        }
    }
}
