/*
 * Holds one product record as a set of bindable properties: each setter writes its private backing
 * field and then calls the inherited RaisePropertyChanged with the property's own name, and no
 * setter validates, converts or compares values. Field initializers decide what a freshly built
 * product looks like: a package count of 1, most prices at 0, several flags at 1 and a default
 * supplier pair. Fields without an initializer start as null, 0 or false. Besides the scalar
 * columns it carries untyped and typed lists of related records, and a few extra values such as
 * IsSelected, ImportErrInfo and the barcode layout sizes.
 */
using System;
using System.Collections.Generic;

namespace Models.DBModels
{
    /// <summary>
    /// Runtime serializers that honour [Serializable] write the private m_ fields rather than the
    /// public properties, so renaming or retyping a backing field changes the serialized form even
    /// when the property stays the same.
    /// </summary>
    [Serializable]
    public class t_bi_product_Model : NotificationObject
    {
        private bool m_IsSelected;
        /// <summary>
        /// Virtual, so a derived class can replace it; an override that does not go through this
        /// setter also drops the IsSelected notification. The setter has no equality check, so
        /// assigning the current value again still raises a notification, and the same holds for
        /// every setter in this class.
        /// </summary>
        public virtual bool IsSelected 
        {
            set 
            {
                this.m_IsSelected = value;
                RaisePropertyChanged("IsSelected");
            }
            get { return this.m_IsSelected; }
        }

        /// <summary>
        /// Starts as an empty string rather than null, so reading ImportErrInfo on a new instance
        /// gives a usable string; the setter still accepts null, after which readers get null.
        /// </summary>
        private string m_ImportErrInfo = "";
        public virtual String ImportErrInfo
        {
            set
            {
                this.m_ImportErrInfo = value;
                RaisePropertyChanged("ImportErrInfo");
            }
            get { return this.m_ImportErrInfo; }
        }

        private int m_ProductTpWidth = 132;         //商品条码宽度
        /// <summary>
        /// The layout values start at 132 by 111 with a font size of 12, and the setters accept any
        /// int, zero and negative numbers included, so range checks belong to whoever assigns them.
        /// </summary>
        public int ProductTpWidth
        {
            set
            {
                this.m_ProductTpWidth = value;
                RaisePropertyChanged("ProductTpWidth");
            }
            get { return m_ProductTpWidth; }
        }

        private int m_ProductTpHeight = 111;        //商品条码高度
        public int ProductTpHeight
        {
            set
            {
                this.m_ProductTpHeight = value;
                RaisePropertyChanged("ProductTpHeight");
            }
            get { return m_ProductTpHeight; }
        }

        private int m_iProductFontSize = 12;
        /// <summary>
        /// The notification name is the literal string iProductFontSize. As in every other setter
        /// here, that string is tied to the property only by hand, so renaming a property without
        /// changing its string leaves bindings listening to the old name.
        /// </summary>
        public int iProductFontSize
        {
            set
            {
                this.m_iProductFontSize = value;
                RaisePropertyChanged("iProductFontSize");
            }
            get { return this.m_iProductFontSize; }
        }

        private int m_id;

        /// <summary>
        /// id is an int here, while t_bi_size_Model and t_bi_size_group_config_Model in this
        /// document use long for their id.
        /// </summary>
        public int id
        {
            get { return m_id; }
            set
            {
                this.m_id = value;
                RaisePropertyChanged("id");
            }
        }
        private string m_productid;

        /// <summary>
        /// productid is a string held apart from the integer id; the two are set independently and
        /// nothing in this class keeps them consistent.
        /// </summary>
        public string productid
        {
            get { return m_productid; }
            set
            {
                this.m_productid = value;
                RaisePropertyChanged("productid");
            }
        }
        private int m_spid;

        /// <summary>
        /// spid appears with the same int type on the store, size and size group models in this
        /// document, so values can be copied across without conversion.
        /// </summary>
        public int spid
        {
            get { return m_spid; }
            set
            {
                this.m_spid = value;
                RaisePropertyChanged("spid");
            }
        }
        private string m_code;

        public string code
        {
            get { return m_code; }
            set
            {
                this.m_code = value;
                RaisePropertyChanged("code");
            }
        }
        private string m_barcode;

        /// <summary>
        /// barcode is a single string kept apart from the codes list and the rebarcodelist
        /// collection further down; setting one of them does not update or notify the others.
        /// </summary>
        public string barcode
        {
            get { return m_barcode; }
            set
            {
                this.m_barcode = value;
                RaisePropertyChanged("barcode");
            }
        }
        private string m_name;

        /// <summary>
        /// name, shortname, helpcode and size have no initializer, so they start as null, unlike
        /// unit, imageurl and ImportErrInfo, which start as empty strings.
        /// </summary>
        public string name
        {
            get { return m_name; }
            set
            {
                this.m_name = value;
                RaisePropertyChanged("name");
            }
        }
        private string m_shortname;

        public string shortname
        {
            get { return m_shortname; }
            set
            {
                this.m_shortname = value;
                RaisePropertyChanged("shortname");
            }
        }
        private string m_helpcode;

        public string helpcode
        {
            get { return m_helpcode; }
            set
            {
                this.m_helpcode = value;
                RaisePropertyChanged("helpcode");
            }
        }
        private string m_size;

        public string size
        {
            get { return m_size; }
            set
            {
                this.m_size = value;
                RaisePropertyChanged("size");
            }
        }
        /// <summary>
        /// packagenum is nullable yet starts at 1, so a new product reports a package count of 1
        /// until something assigns it; assigning null is allowed and leaves HasValue false.
        /// </summary>
        private Nullable<decimal> m_packagenum = 1;

        public Nullable<decimal> packagenum
        {
            get { return m_packagenum; }
            set
            {
                this.m_packagenum = value;
                RaisePropertyChanged("packagenum");
            }
        }
        private string m_packageid;

        public string packageid
        {
            get { return m_packageid; }
            set
            {
                this.m_packageid = value;
                RaisePropertyChanged("packageid");
            }
        }
        private string m_typeid;

        public string typeid
        {
            get { return m_typeid; }
            set
            {
                this.m_typeid = value;
                RaisePropertyChanged("typeid");
            }
        }
        private string m_typename;
        /// <summary>
        /// typeid and typename are separate fields, so changing one neither changes nor notifies
        /// the other; keeping the pair matched is up to the caller.
        /// </summary>
        public string typename
        {
            get { return m_typename; }
            set
            {
                this.m_typename = value;
                RaisePropertyChanged("typename");
            }
        }
        private string m_unit = "";

        public string unit
        {
            get { return m_unit; }
            set
            {
                this.m_unit = value;
                RaisePropertyChanged("unit");
            }
        }

        private string m_brandname;

        public string brandname
        {
            get { return m_brandname; }
            set
            {
                this.m_brandname = value;
                RaisePropertyChanged("brandname");
            }
        }
        /// <summary>
        /// itemtype, pricetype and selltype all start at 1 and itemstatus at 0; the class attaches
        /// no meaning to these numbers and accepts any int or null.
        /// </summary>
        private Nullable<int> m_itemtype = 1;

        public Nullable<int> itemtype
        {
            get { return m_itemtype; }
            set
            {
                this.m_itemtype = value;
                RaisePropertyChanged("itemtype");
            }
        }
        private Nullable<int> m_pricetype = 1;

        public Nullable<int> pricetype
        {
            get { return m_pricetype; }
            set
            {
                this.m_pricetype = value;
                RaisePropertyChanged("pricetype");
            }
        }
        private Nullable<int> m_selltype = 1;

        public Nullable<int> selltype
        {
            get { return m_selltype; }
            set
            {
                this.m_selltype = value;
                RaisePropertyChanged("selltype");
            }
        }
        private Nullable<int> m_itemstatus = 0;

        public Nullable<int> itemstatus
        {
            get { return m_itemstatus; }
            set
            {
                this.m_itemstatus = value;
                RaisePropertyChanged("itemstatus");
            }
        }
        /// <summary>
        /// joinrate has no initializer, so unlike every other nullable decimal in this class it
        /// starts as null, and a reader must handle a missing value on a fresh instance.
        /// </summary>
        private Nullable<decimal> m_joinrate;

        public Nullable<decimal> joinrate
        {
            get { return m_joinrate; }
            set
            {
                this.m_joinrate = value;
                RaisePropertyChanged("joinrate");
            }
        }
        private Nullable<decimal> m_inprice = 0;

        public Nullable<decimal> inprice
        {
            get { return m_inprice; }
            set
            {
                this.m_inprice = value;
                RaisePropertyChanged("inprice");
            }
        }
        private decimal m_sellprice;

        /// <summary>
        /// sellprice is the only one of the price fields declared as plain decimal, so it can never
        /// be null and starts at 0. inprice, minsellprice and the mprice, pfprice and psprice
        /// values are nullable and start at 0 through their initializers.
        /// </summary>
        public decimal sellprice
        {
            get { return m_sellprice; }
            set
            {
                this.m_sellprice = value;
                RaisePropertyChanged("sellprice");
            }
        }
        private Nullable<decimal> m_minsellprice = 0;

        public Nullable<decimal> minsellprice
        {
            get { return m_minsellprice; }
            set
            {
                this.m_minsellprice = value;
                RaisePropertyChanged("minsellprice");
            }
        }
        private Nullable<decimal> m_mprice1 = 0;

        /// <summary>
        /// The three mprice and three pfprice slots are independent fields with identical handling;
        /// nothing here orders them, derives one from another or relates them to sellprice.
        /// </summary>
        public Nullable<decimal> mprice1
        {
            get { return m_mprice1; }
            set
            {
                this.m_mprice1 = value;
                RaisePropertyChanged("mprice1");
            }
        }
        private Nullable<decimal> m_mprice2 = 0;

        public Nullable<decimal> mprice2
        {
            get { return m_mprice2; }
            set
            {
                this.m_mprice2 = value;
                RaisePropertyChanged("mprice2");
            }
        }
        private Nullable<decimal> m_mprice3 = 0;

        public Nullable<decimal> mprice3
        {
            get { return m_mprice3; }
            set
            {
                this.m_mprice3 = value;
                RaisePropertyChanged("mprice3");
            }
        }
        private Nullable<decimal> m_pfprice1 = 0;

        public Nullable<decimal> pfprice1
        {
            get { return m_pfprice1; }
            set
            {
                this.m_pfprice1 = value;
                RaisePropertyChanged("pfprice1");
            }
        }
        private Nullable<decimal> m_pfprice2 = 0;

        public Nullable<decimal> pfprice2
        {
            get { return m_pfprice2; }
            set
            {
                this.m_pfprice2 = value;
                RaisePropertyChanged("pfprice2");
            }
        }
        private Nullable<decimal> m_pfprice3 = 0;

        public Nullable<decimal> pfprice3
        {
            get { return m_pfprice3; }
            set
            {
                this.m_pfprice3 = value;
                RaisePropertyChanged("pfprice3");
            }
        }
        private Nullable<int> m_pstype = 1;

        /// <summary>
        /// pstype starts at 1 and psprice at 0; the two are stored independently, so the type value
        /// does not constrain the price.
        /// </summary>
        public Nullable<int> pstype
        {
            get { return m_pstype; }
            set
            {
                this.m_pstype = value;
                RaisePropertyChanged("pstype");
            }
        }
        private Nullable<decimal> m_psprice = 0;

        public Nullable<decimal> psprice
        {
            get { return m_psprice; }
            set
            {
                this.m_psprice = value;
                RaisePropertyChanged("psprice");
            }
        }
        private string m_home;

        public string home
        {
            get { return m_home; }
            set
            {
                this.m_home = value;
                RaisePropertyChanged("home");
            }
        }
        private Nullable<int> m_stockflag = 1;

        /// <summary>
        /// stockflag starts at 1, and maxstock and minstock at 0; nothing here compares the two
        /// limits, so the setters accept a minimum above the maximum.
        /// </summary>
        public Nullable<int> stockflag
        {
            get { return m_stockflag; }
            set
            {
                this.m_stockflag = value;
                RaisePropertyChanged("stockflag");
            }
        }
        private Nullable<decimal> m_maxstock = 0;

        public Nullable<decimal> maxstock
        {
            get { return m_maxstock; }
            set
            {
                this.m_maxstock = value;
                RaisePropertyChanged("maxstock");
            }
        }
        private Nullable<decimal> m_minstock = 0;

        public Nullable<decimal> minstock
        {
            get { return m_minstock; }
            set
            {
                this.m_minstock = value;
                RaisePropertyChanged("minstock");
            }
        }
        private int m_pointflag = 1;

        /// <summary>
        /// pointflag is a plain int starting at 1, unlike the nullable pointtype, pointbase and
        /// point fields that follow, which start at 0, so pointflag can never be null.
        /// </summary>
        public int pointflag
        {
            get { return m_pointflag; }
            set
            {
                this.m_pointflag = value;
                RaisePropertyChanged("pointflag");
            }
        }
        private Nullable<int> m_pointtype = 0;

        public Nullable<int> pointtype
        {
            get { return m_pointtype; }
            set
            {
                this.m_pointtype = value;
                RaisePropertyChanged("pointtype");
            }
        }
        private Nullable<int> m_pointbase = 0;

        public Nullable<int> pointbase
        {
            get { return m_pointbase; }
            set
            {
                this.m_pointbase = value;
                RaisePropertyChanged("pointbase");
            }
        }
        private Nullable<decimal> m_point = 0;

        public Nullable<decimal> point
        {
            get { return m_point; }
            set
            {
                this.m_point = value;
                RaisePropertyChanged("point");
            }
        }
        private Nullable<int> m_validday = 0;

        public Nullable<int> validday
        {
            get { return m_validday; }
            set
            {
                this.m_validday = value;
                RaisePropertyChanged("validday");
            }
        }
        private Nullable<int> m_deducttype = 0;

        /// <summary>
        /// deducttype and deductvalue both start at 0 and are set separately; the class does not
        /// work out one from the other.
        /// </summary>
        public Nullable<int> deducttype
        {
            get { return m_deducttype; }
            set
            {
                this.m_deducttype = value;
                RaisePropertyChanged("deducttype");
            }
        }
        private Nullable<decimal> m_deductvalue = 0;

        public Nullable<decimal> deductvalue
        {
            get { return m_deductvalue; }
            set
            {
                this.m_deductvalue = value;
                RaisePropertyChanged("deductvalue");
            }
        }
        private Nullable<int> m_sellflag = 1;

        /// <summary>
        /// sellflag starts at 1, while changepriceflag, colorsizeflag, dscflag and presentflag
        /// start at 0; all are nullable ints that accept any value.
        /// </summary>
        public Nullable<int> sellflag
        {
            get { return m_sellflag; }
            set
            {
                this.m_sellflag = value;
                RaisePropertyChanged("sellflag");
            }
        }
        private Nullable<int> m_changepriceflag = 0;

        public Nullable<int> changepriceflag
        {
            get { return m_changepriceflag; }
            set
            {
                this.m_changepriceflag = value;
                RaisePropertyChanged("changepriceflag");
            }
        }
        private Nullable<int> m_colorsizeflag = 0;

        /// <summary>
        /// colorsizeflag is stored on its own; setting it neither fills nor clears the colour and
        /// size fields and lists further down.
        /// </summary>
        public Nullable<int> colorsizeflag
        {
            get { return m_colorsizeflag; }
            set
            {
                this.m_colorsizeflag = value;
                RaisePropertyChanged("colorsizeflag");
            }
        }
        private Nullable<int> m_dscflag = 0;

        public Nullable<int> dscflag
        {
            get { return m_dscflag; }
            set
            {
                this.m_dscflag = value;
                RaisePropertyChanged("dscflag");
            }
        }
        private Nullable<int> m_presentflag = 0;

        public Nullable<int> presentflag
        {
            get { return m_presentflag; }
            set
            {
                this.m_presentflag = value;
                RaisePropertyChanged("presentflag");
            }
        }
        private string m_vendorid = "0";

        /// <summary>
        /// vendorid starts as the string 0 and vendorname as a fixed default name, so a new product
        /// carries that supplier pair. The setters are separate, so changing one leaves the other
        /// untouched and the pair can drift apart.
        /// </summary>
        public string vendorid
        {
            get { return m_vendorid; }
            set
            {
                this.m_vendorid = value;
                RaisePropertyChanged("vendorid");
            }
        }
        private string m_vendorname = "店内自采";

        public string vendorname
        {
            get { return m_vendorname; }
            set
            {
                this.m_vendorname = value;
                RaisePropertyChanged("vendorname");
            }
        }
        private string m_imageurl = "";

        /// <summary>
        /// imageurl starts as an empty string, so a new product has no image path but not a null
        /// one.
        /// </summary>
        public string imageurl
        {
            get { return m_imageurl; }
            set
            {
                this.m_imageurl = value;
                RaisePropertyChanged("imageurl");
            }
        }
        private Nullable<int> m_status = 1;

        /// <summary>
        /// status is a nullable int starting at 1, while the store, size and size group models in
        /// this document declare status as a plain int with no initializer, so theirs start at 0.
        /// </summary>
        public Nullable<int> status
        {
            get { return m_status; }
            set
            {
                this.m_status = value;
                RaisePropertyChanged("status");
            }
        }
        /// <summary>
        /// Both timestamps start as new DateTime(), which equals DateTime.MinValue, so on a new
        /// instance they hold a value rather than null even though the type is nullable. Code
        /// testing for null to detect an unset time will not find one.
        /// </summary>
        private Nullable<DateTime> m_createtime = new DateTime();

        public Nullable<DateTime> createtime
        {
            get { return m_createtime; }
            set
            {
                this.m_createtime = value;
                RaisePropertyChanged("createtime");
            }
        }
        private Nullable<DateTime> m_updatetime = new DateTime();

        public Nullable<DateTime> updatetime
        {
            get { return m_updatetime; }
            set
            {
                this.m_updatetime = value;
                RaisePropertyChanged("updatetime");
            }
        }
        private string m_operid;

        public string operid
        {
            get { return m_operid; }
            set
            {
                this.m_operid = value;
                RaisePropertyChanged("operid");
            }
        }
        private string m_opername;

        public string opername
        {
            get { return m_opername; }
            set
            {
                this.m_opername = value;
                RaisePropertyChanged("opername");
            }
        }

        private int m_appupdateflag;
        /// <summary>
        /// Virtual like IsSelected and the sizedata, packpage and codes lists; it starts at 0
        /// because it has no initializer.
        /// </summary>
        public virtual int appupdateflag
        {
            get { return m_appupdateflag; }
            set 
            {
                this.m_appupdateflag = value;
                RaisePropertyChanged("appupdateflag");
            }
        }

        /// <summary>
        /// Each list property is created empty, so a fresh instance returns an empty list rather
        /// than null, but the setter accepts null. Adding or removing items in place goes through
        /// no setter and raises no notification; only assigning a whole new list does.
        /// </summary>
        private List<object> m_sizedata = new List<object>();
        public virtual List<object> sizedata
        {
            get { return this.m_sizedata; }
            set { this.m_sizedata = value;
            RaisePropertyChanged("sizedata");
            }
        }

        private List<object> m_packpage = new List<object>();
        public virtual List<object> packpage
        {
            get { return this.m_packpage; }
            set 
            {
                this.m_packpage = value;
                RaisePropertyChanged("packpage");
            }
        }

        private List<object> m_codes = new List<object>();
        /// <summary>
        /// codes holds untyped objects, so readers must cast each element; it is a separate list
        /// from the barcode string and the typed rebarcodelist.
        /// </summary>
        public virtual List<object> codes 
        {
            get { return m_codes; }
            set
            {
                this.m_codes = value;
                RaisePropertyChanged("codes");
            }
        }

        private string m_colorcode;

        /// <summary>
        /// Setting colorcode raises only its own notification, whereas colorname also raises
        /// showcolorsize.
        /// </summary>
        public string colorcode
        {
            get { return m_colorcode; }
            set { this.m_colorcode = value;
            RaisePropertyChanged("colorcode");
            }
        }

        private string m_colorname;

        public string colorname
        {
            get { return m_colorname; }
            set 
            {
                this.m_colorname = value;
                RaisePropertyChanged("colorname");
                // After the colorname notification, a second one is raised under the name
                // showcolorsize, so anything bound to that name re-reads it when the colour name
                // changes; sizename does the same, while colorcode and sizecode do not.
                RaisePropertyChanged("showcolorsize");
            }
        }

        private string m_sizecode;

        public string sizecode
        {
            get { return m_sizecode; }
            set { this.m_sizecode = value;
            RaisePropertyChanged("sizecode");
            }
        }

        private string m_sizename;

        public string sizename
        {
            get { return m_sizename; }
            set 
            {
                this.m_sizename = value;
                RaisePropertyChanged("sizename");
                // Mirrors the colorname setter: a change of size name also raises showcolorsize,
                // so that name is notified once for each colour-name or size-name assignment.
                RaisePropertyChanged("showcolorsize");
            }
        }

        private string m_colorgroupid;

        /// <summary>
        /// colorgroupid and sizegroupid are plain strings starting as null; nothing here checks
        /// them against the colour and size lists.
        /// </summary>
        public string colorgroupid
        {
            get { return m_colorgroupid; }
            set
            {
                this.m_colorgroupid = value;
                RaisePropertyChanged("colorgroupid");
            }
        }

        private string m_sizegroupid;

        public string sizegroupid
        {
            get { return m_sizegroupid; }
            set
            {
                this.m_sizegroupid = value;
                RaisePropertyChanged("sizegroupid");
            }
        }

        private List<object> m_colorsizelist = new List<object>();
        /// <summary>
        /// colorsizelist, colorlist and sizelist hold untyped objects and are not virtual, unlike
        /// sizedata, packpage and codes. The typed recolorsizelist below is a separate list and is
        /// not kept in step with them.
        /// </summary>
        public List<object> colorsizelist 
        {
            get { return this.m_colorsizelist; }
            set 
            {
                this.m_colorsizelist = value;
                RaisePropertyChanged("colorsizelist");
            }
        }

        private List<object> m_colorlist = new List<object>();
        public List<object> colorlist 
        {
            get { return this.m_colorlist; }
            set 
            {
               this.m_colorlist = value;
               RaisePropertyChanged("colorlist");
            }
        }

        private List<object> m_sizelist = new List<object>();
        public List<object> sizelist 
        {
            get { return this.m_sizelist; }
            set 
            {
                this.m_sizelist = value;
                RaisePropertyChanged("sizelist");
            }
        }

        private List<ProductColorSizeModel> m_recolorsizelist = new List<ProductColorSizeModel>();
        /// <summary>
        /// recolorsizelist, rebarcodelist and resizelist are typed lists of other models; each
        /// starts empty, and replacing one does not touch the untyped lists above.
        /// </summary>
        public List<ProductColorSizeModel> recolorsizelist
        {
            get { return this.m_recolorsizelist; }
            set 
            {
                this.m_recolorsizelist = value;
                RaisePropertyChanged("recolorsizelist");
            }
        }

        private List<t_bi_product_barcode_Model> m_rebarcodelist = new List<t_bi_product_barcode_Model>();
        public List<t_bi_product_barcode_Model> rebarcodelist 
        {
            get { return this.m_rebarcodelist; }
            set 
            {
                this.m_rebarcodelist = value;
                RaisePropertyChanged("rebarcodelist");
            }
        }

        private List<t_bi_product_size_Model> m_resizelist = new List<t_bi_product_size_Model>();
        public List<t_bi_product_size_Model> resizelist
        {
            get { return this.m_resizelist; }
            set 
            {
                this.m_resizelist = value;
                RaisePropertyChanged("resizelist");
            }
        }

        private string m_cscode;
        /// <summary>
        /// cscode is a separate string from colorcode and sizecode; setting those does not build or
        /// update it.
        /// </summary>
        public string cscode 
        {
            get { return this.m_cscode; }
            set 
            {
                this.m_cscode = value;
                RaisePropertyChanged("cscode");
            }
        }

        private Nullable<int> m_promotionflag = 1;
        /// <summary>
        /// promotionflag starts at 1, like several other flags in the class such as sellflag and
        /// stockflag.
        /// </summary>
        public Nullable<int> promotionflag 
        {
            get { return m_promotionflag; }
            set
            {
                this.m_promotionflag = value;
                RaisePropertyChanged("promotionflag");
            }
        }

        private decimal m_initstorage;
        /// <summary>
        /// initstorage is a plain decimal starting at 0, so it cannot be null, unlike maxstock and
        /// minstock.
        /// </summary>
        public decimal initstorage 
        {
            get { return this.m_initstorage; }
            set
            {
                this.m_initstorage = value;
                RaisePropertyChanged("initstorage");
            }
        }

        #region pc3.2新增

        private string m_fabric;

        /// <summary>
        /// fabric, lining, component and specid are plain strings starting as null, with the same
        /// store-then-notify setter as the rest of the class.
        /// </summary>
        public string fabric 
        {
            get { return this.m_fabric; }
            set 
            {
                this.m_fabric = value;
                RaisePropertyChanged("fabric");
            }
        }

        private string m_lining;

        public string lining 
        {
            get { return this.m_lining; }
            set 
            {
                this.m_lining = value;
                RaisePropertyChanged("lining");
            }
        }
        private string m_component;
        public string component 
        {
            get { return this.m_component; }
            set 
            {
                this.m_component = value;
                RaisePropertyChanged("component");
            }
        }

        private string m_specid;

        /// <summary>
        /// specid is a string while spid is an int; the two are independent fields.
        /// </summary>
        public string specid 
        {
            get { return this.m_specid; }
            set 
            {
                this.m_specid = value;
                RaisePropertyChanged("specid");
            }
        }

        #endregion pc3.2新增
    }
}
