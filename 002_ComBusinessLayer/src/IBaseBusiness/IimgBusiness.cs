/*
 * Declares image handling: downloading product images and deputy product images from product model
 * lists, downloading advert images from material lists into a default place or a given directory
 * path, and deleting all advert image folders.
 */
using System.Collections.Generic;
using Models.DBModels;

namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// 下载图片服务接口
    /// </summary>
    public interface IimgBusiness
    {
        /// <summary>
        /// 下载商品图片
        /// </summary>
        void DownProductImage(List<t_bi_product_Model> list);

        /// <summary>
        /// Takes the same product list type as DownProductImage.
        /// </summary>
        void DownDeputyProductImage(List<t_bi_product_Model> list);
        /// <summary>
        /// 删除所有的删除所有的广告图片文件夹
        /// </summary>
        void DeleteAllAdvertImage();
        //根据广告集下载图片
        void DownAdvertImage(List<t_bi_advert_material_Model> list);

        /// <summary>
        /// Takes an extra DerectPath directory path.
        /// </summary>
        void DownAdvertImageSpec(List<t_bi_advert_material_Model> list, string DerectPath);
    }
}
