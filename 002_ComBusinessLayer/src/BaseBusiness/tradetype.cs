namespace ComBusinessLayer.BaseBusiness
{
   /// <summary>
   /// Initial and sale share the value 0, so they are equal, and converting 0 to text may yield
   /// either name.
   /// </summary>
   public enum tradetype
    {
       /// <summary>
       /// 销售
       /// </summary>
       Initial = 0,
       /// <summary>
       /// Value 0 doubles as the default, so an unset trade type counts as a sale.
       /// </summary>
       sale = 0,

       /// <summary>
       /// 退货
       /// </summary>
       retreat = 1,

       /// <summary>
       /// 换货
       /// </summary>
       changeproduct = 2,

       /// <summary>
       /// 入库
       /// </summary>
       stockin=3,

       /// <summary>
       /// 库存调整单
       /// </summary>
       kcmodify=4,
    }
}
