/*
 * Declares barcode lookups that classify a scanned code and resolve it to a product or sale detail
 * line.
 */
using System.Data;
using Models.DBModels;
using ComBusinessLayer.BaseBusiness;


namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// 商品条码相关接口
    /// </summary>
  public   interface IBarCodeBusiness
    {
      EnumBarcode GetCodeType(string Code);
      /// <summary>
      /// Takes the product rows as a DataTable argument, so the caller chooses which products are
      /// searched.
      /// </summary>
      t_bi_product_Model GetProductModel(DataTable list, string Barcode);
      t_sale_detail_Model JudgeElecProduct(DataTable ProductList, string code);

        /// <summary>
        /// 判断条码是否在扫码枪条码库中存在，若存在则取出最新数据
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
      t_sale_detail_Model JudgeScanBarCode(string code);
    }
}
