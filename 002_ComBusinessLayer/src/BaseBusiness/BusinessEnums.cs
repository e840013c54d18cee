namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 条码类型 (BarCodeBusiness.GetCodeType). OnLine is the pay-screen name of a payment code.
    /// </summary>
    public enum EnumBarcode
    {
        None,
        BarCode,//称重条码
        PayCode,//付款码
        ProductCode,//商品条码/编码
        OnLine = PayCode
    }

    /// <summary>
    /// 金额处理方式 (SystemParam.AmountHandle, stored as its number).
    /// </summary>
    public enum EnumAmountHandle
    {
        NoHandle = 0,//不处理
        RoundToJiao = 1,//四舍五入到角
        RoundToYun = 2,//四舍五入到元
        MoJiao = 3,//抹角
        MoFen = 4//抹分
    }

    /// <summary>
    /// 客显显示类别: 1 单价, 2 总计, 3 收款, 4 找零.
    /// </summary>
    public enum DisplayInfoType
    {
        Price = 1,
        Total = 2,
        Receive = 3,
        Change = 4
    }

    /// <summary>
    /// 商城订单状态 (t_mall_order_master.orderstatus, 1 = 新订单).
    /// </summary>
    public enum MallOrderStatus
    {
        待接单 = 1
    }

    /// <summary>
    /// 会员操作类型 (PrnVipOperInfo.VipOperType, 1 = 充值).
    /// </summary>
    public enum VipOperateType
    {
        储值充值 = 1,
        储值冲减 = 2,
        次卡发行 = 3,
        次卡退卡 = 4,
        会员发行 = 5,
        会员退卡 = 6,
        次卡消费 = 7,
        次卡退货 = 8,
        货品预发 = 9,
        货品提取 = 10,
        积分兑换储值 = 11,
        积分兑换商品 = 12
    }

    /// <summary>
    /// 促销单类型 (t_mp_pt_master.billtype): 1 直接特价, 2 直接折扣, 4 第N件特价.
    /// </summary>
    public enum GoodsPromType
    {
        SpecPrice = 1,
        DiscountP = 2,
        Parity = 4
    }

    /// <summary>
    /// 促销结果 (t_sale_detail.specpriceflag; 0 = 无促销).
    /// </summary>
    public enum GoodsPromResuleType
    {
        SpecPrice = 1,
        SpecPriceLimit = 2,
        DiscountP = 3,
        Parity = 5
    }

    /// <summary>
    /// 特价促销范围 (t_mp_pt_master.itemtype).
    /// </summary>
    public enum GoodsOpenPromPriceItemType
    {
        Product = 0,
        Type = 1,
        Brand = 2
    }

    /// <summary>
    /// 折扣促销范围 (t_mp_pt_master.itemtype; 3 = 全场).
    /// </summary>
    public enum GoodsOpenPromDiscountItemType
    {
        Product = 0,
        Type = 1,
        Brand = 2,
        User = 3
    }

    /// <summary>
    /// 第N件特价促销范围 (t_mp_pt_master.itemtype).
    /// </summary>
    public enum GoodsOpenPromParityItemType
    {
        Product = 0,
        Type = 1,
        Brand = 2
    }
}
