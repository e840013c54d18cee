using System;
using System.Collections.Generic;
using System.Data;
using Models.DBModels;
using Models.SetModels;


namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// Description: 数据库数据访问类接口
    /// </summary>
    public interface IProductDBBusiness
    {
        /// <summary>
        /// 获得记录数
        /// </summary>
        /// <param name="FormName">数据库表名</param>
        /// <returns></returns>
        double FYGetCount(string FormName,string WhereCondition);

        /// <summary>
        /// 返回List
        /// </summary>
        /// <param name="Count">每页记录数。</param>
        /// <param name="CurrentPage">要显示的页数。</param>
        /// <param name="FormName">查询的表名</param>
        /// <param name="AndCondition">查询的条件</param>
        /// <param name="Groupby">要分组的依据</param>
        /// <returns></returns>
        List<T> FYGetBigtypeData<T>(int Count, int CurrentPage, string FormName, string AndCondition=null, string Groupby=null);

        /// <summary>
        /// 从数据库中查询List
        /// </summary>
        /// <param name="FormName">查询的表名</param>
        /// <param name="AndCondition">查询的条件</param>
        /// <param name="Groupby">要分组的依据</param>
        /// <returns></returns>
        List<T> GetData<T>(string FormName, string AndCondition = null, string Groupby = null);

        /// <summary>
        /// 从数据库中查询
        /// </summary>
        /// <param name="FormName">查询的表名</param>
        /// <param name="AndCondition">查询的条件</param>
        /// <param name="Groupby">要分组的依据</param>
        /// <returns></returns>
       DataTable GetData(string FormName, string AndCondition=null,string Groupby =null);

       /// <summary>
       /// Maps one row onto a model of type T by its columns; T must match the table the row came
       /// from.
       /// </summary>
       T DataRowToModel<T>(DataRow DataRow);


       /// <summary>
       /// AndCondition and Groupby are SQL fragments inserted into the query text, so they must be
       /// valid SQL for the local table.
       /// </summary>
       DataTable GetProductData(string AndCondition=null, string Groupby=null);

       /// <summary>
       /// 查询可售电子价签商品
       /// </summary>
       /// <returns></returns>
       DataTable SearchALLElecProduct();

        /// <summary>
        /// 从数据库中查询所有可显示宝贝的分类
        /// </summary>
        /// <param name="AndCondition">查询的条件</param>
        /// <returns></returns>
        List<T> GetShowTypeSetData<T>(string AndCondition = null);

        /// <summary>
        /// 从数据库中查询所有可显示的分类（一、二级）
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="AndCondition"></param>
        /// <returns></returns>
        List<T> GetShowAllTypeSetData<T>(string AndCondition = null);

        /// <summary>
        /// Returns only the types that are always shown, apart from the user's own choice of
        /// display types.
        /// </summary>
        List<T> GetMustShowTypeSetData<T>(string AndCondition = null);
        /// <summary>
        /// DelAllShowType clears the display type settings before SaveAllShowTypeSet writes a full
        /// new list; call them in that order so the old and new entries are not mixed.
        /// </summary>
        bool DelAllShowType();
        void SaveAllShowTypeSet(List<t_bi_type_Model> list);
        /// <summary>
        /// Both level 2 queries take the same SQL fragment arguments as GetData.
        /// </summary>
        List<T> GetShowLevel2TypeData<T>(string AndCondition = null, string Groupby = null);
        List<T> GetDownLevel2TypeData<T>(string AndCondition = null, string Groupby = null);

        /// <summary>
        /// Looks up one product or type by its id.
        /// </summary>
        t_bi_product_Model QueryProduct(string productid);
        t_bi_type_Model QueryType(string typeid);
        /// <summary>
        /// Changesellprice returns a string and ChangeDBsellprice a Boolean; the price is passed as
        /// text in both and must parse as a number.
        /// </summary>
        string Changesellprice(string productid, string price);
        Boolean ChangeDBsellprice(string productid, string price);

        /// <summary>
        /// 查询所有产品类型
        /// </summary>
        List<t_bi_type_Model> QueryProductTypeAll();

        /// <summary>
        /// 生成产品类型编码（调用存储过程）
        /// </summary>
        /// <param name="Models"></param>
        /// <returns></returns>
        string MakeProductTypeCode(ProductTypeModels Models);

        /// <summary>
        /// 将产品类型保存到数据库
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool ReplaceProductType(ProductTypeModels model);

        /// <summary>
        /// Adds a new product type, where ReplaceProductType writes over a type that already
        /// exists.
        /// </summary>
        bool InsertProductType(ProductTypeModels model);

       /// <summary>
       /// The order by text is added to the query as it stands; an empty string leaves the order
       /// unset.
       /// </summary>
       DataTable SearchProduct(ProductTypeModels Tmodel, string LmProductCodeText, string orderby = "");

        /// <summary>
        /// Stores one new product row.
        /// </summary>
        bool InsertProduct(t_bi_product_Model model);

        /// <summary>
        /// Returns every unit of measure.
        /// </summary>
        List<t_bi_unit_Model> QueryUnitAll();

        /// <summary>
        /// Sizes of one product, by product id.
        /// </summary>
        List<t_bi_product_size_Model> GetProductSizeList(string productid);

        /// <summary>
        /// QueryProductBarCodeByCode, QueryProductByBarCode, QueryProductByColorCode and
        /// QueryProductBarCodeBySizeCode each match a different code column; pick the one that fits
        /// the scanned code.
        /// </summary>
        t_bi_product_Model QueryProductBarCodeByCode(string code);

        /// <summary>
        /// 查找单位列表
        /// </summary>
        /// <returns></returns>
        List<t_bi_unit_Model> GetProductUnitlist();

        /// <summary>
        /// Looks up the product by barcode for the promotion tables.
        /// </summary>
        t_bi_product_Model GetPTProductDTBybarcode(string barcode);

        /// <summary>
        /// Lists suppliers for the product editor.
        /// </summary>
        List<Models.DBModels.t_supplier_info_Model> GetvendorList();

        /// <summary>
        /// Lists brand names for the product editor.
        /// </summary>
        List<t_bi_brand_Model> GetbrandnameList();

        /// <summary>
        /// The string overload refreshes products changed since the given update time; the model
        /// overload refreshes one product.
        /// </summary>
        bool RefreshProductManage(string updatetime);

        /// <summary>
        /// Refreshes only the product passed in.
        /// </summary>
        bool RefreshProductManage(t_bi_product_Model productInfo);

        /// <summary>
        /// 获取产品的尺码列表
        /// </summary>
        /// <param name="productid"></param>
        /// <returns></returns>
        List<ProductSizeModel> GetProductSizelistByProductid(string productid);

        /// <summary>
        /// 获取产品的条形码列表
        /// </summary>
        /// <param name="productid"></param>
        /// <returns></returns>
        List<t_bi_product_barcode_Model> GetProductbarcodelistByProductid(string productid);

        /// <summary>
        /// 修改商品资料
        /// </summary>
        /// <param name="list"></param>
        /// <param name="ProductSlist"></param>
        /// <param name="ProductBlist"></param>
        /// <returns></returns>
        bool UpdateProductManage(List<t_bi_product_Model> list, List<t_bi_product_size_Model> ProductSlist, List<t_bi_product_barcode_Model> ProductBlist, List<ProductColorSizeModel> ProductColorSizeList);

        /// <summary>
        /// Returns true when any product uses the type code, so a type can be checked before it is
        /// deleted.
        /// </summary>
        bool IshaveProductByType(string Code);

        //查询所有二级商品类型
        List<t_bi_type_Model> QueryProductSubTypeAll();

        /// <summary>
        /// GetProductColorSizeList and GetLocalProductColorSizeList return the same model; the
        /// Local one reads only the local database.
        /// </summary>
        List<ProductColorSizeModel> GetProductColorSizeList(string productid);

        /// <summary>
        /// Matches on the color code column.
        /// </summary>
        t_bi_product_Model QueryProductByColorCode(string code);

        /// <summary>
        /// Reads colors and sizes from the local database only.
        /// </summary>
        List<ProductColorSizeModel> GetLocalProductColorSizeList(string productid);

        /// <summary>
        /// Color groups and size groups come from the same table model; the group configuration
        /// lists below give their members.
        /// </summary>
        List<t_bi_colorsize_group_Model> GetColorGrouplist();

        /// <summary>
        /// Size groups, whose members GetSizeGroupConfiglist returns.
        /// </summary>
        List<t_bi_colorsize_group_Model> GetSizeGrouplist();

        /// <summary>
        /// 获取对应组ID的颜色明细
        /// </summary>
        /// <param name="groupid"></param>
        /// <returns></returns>
        List<t_bi_color_group_config_Model> GetColorGroupConfiglist(string groupid);

        /// <summary>
        /// 获取对应组ID的尺码明细
        /// </summary>
        /// <param name="groupid"></param>
        /// <returns></returns>
        List<t_bi_size_group_config_Model> GetSizeGroupConfiglist(string groupid);

        /// <summary>
        /// 通过一级类型查询二级商品类型
        /// </summary>
        /// <param name="typeCode"></param>
        /// <returns></returns>
        List<t_bi_type_Model> QueryProductSubType(string typeCode);

        /// <summary>
        /// 查询类型对会员积分相关
        /// </summary>
        /// <param name="typeid"></param>
        /// <returns></returns>
        t_bi_type_Model QueryTypesMemberPoint(string typeid);

        /// <summary>
        /// 根据条码查询产品
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        t_bi_product_Model QueryProductByBarCode(string code);
        /// <summary>
        /// 从数据库中查询所有可显示宝贝
        /// </summary>
        /// <param name="inputCode"></param>
        /// <returns></returns>
        DataTable GetHotSaleProductData(string inputCode);
        /// <summary>
        /// 查询当前热销商品表
        /// </summary>
        /// <returns></returns>
        List<t_bi_product_hotsale_Model> GetProductHotSale();
        /// <summary>
        /// 新增热销商品
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        bool InsertProductHotSale(List<t_bi_product_hotsale_Model> list);

        /// <summary>
        /// Sort numbers order the hot sale list; the min and max give the ends, so a new item can
        /// go before the first or after the last.
        /// </summary>
        bool UpdateProductHotSale(List<t_bi_product_hotsale_Model> list);
        /// <summary>
        /// Lowest sort number in the hot sale list.
        /// </summary>
        int GetHotSaleMinSort();
        /// <summary>
        /// Highest sort number in the hot sale list.
        /// </summary>
        int GetHotSaleMaxSort();

        /// <summary>
        /// 查询一段时间内最热销的商品
        /// </summary>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <returns></returns>
        BusunessResult GetServerTopSalesProduct(string starttime, string endtime, int top);

        /// <summary>
        /// QueryProductByCode and QueryProductByBarcode2 return lists, because one code can match
        /// several products.
        /// </summary>
        List<t_bi_product_Model> QueryProductByCode(string code);
        /// <summary>
        /// Fabric, lining and component lists share one lookup model for coded values.
        /// </summary>
        List<t_bi_otherdata_nocode_Model> QueryFabricList();
        List<t_bi_otherdata_nocode_Model> QueryLiningList();
        List<t_bi_otherdata_nocode_Model> QueryComponentList();

        /// <summary>
        /// Returns every product that matches the barcode, not just the first.
        /// </summary>
        List<t_bi_product_Model> QueryProductByBarcode2(string code);
        /// <summary>
        /// Suppliers that match the code.
        /// </summary>
        List<t_supplier_info_Model> GetSupplierList(string code);


        /// <summary>
        /// 根据尺码ID查询产品
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        t_bi_product_Model QueryProductBarCodeBySizeCode(string code);
    }
}
