/*
 * Sorts scanned codes by kind and turns price-label codes from a shop scale into sale detail
 * lines. GetCodeType chooses between payment code, scale code and plain product code.
 * JudgeScanBarCode parses a scale code without a product lookup, while JudgeElecProduct first
 * loads the product through GetProductModel and starts from its data. Both parsers read the
 * prefix, layout type and amount and weight precisions from CommBusiness.sysElecParam on each
 * call. Both take a 5-character product code right after the prefix, then 5-digit fields scaled by
 * RetBitsNum.
 */
using ComBusinessLayer.IBaseBusiness;
using Models.DBModels;
using System;
using System.Data;
using System.Text.RegularExpressions;


namespace ComBusinessLayer.BaseBusiness
{
    /// <summary>
    /// 一维码处理
    /// </summary>
    public class BarCodeBusiness: IBarCodeBusiness
    {
        ProductDBBusiness productBusiness=new ProductDBBusiness();
      
        /// <summary>
        /// 是否为付款码
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        private bool IsPayBarCode(string Value)
        {
           // Exactly 18 digits with one of the listed two-character leads counts as a payment
           // code.
           if (Regex.IsMatch(Value, @"^\d{18}$"))
            {
                switch (Value.Substring(0, 2))
                {
                        case "10":
                        case "11":
                        case "12":
                        case "13":
                        case "14":
                        case "15":
                        case "62":
                        case "18":
                        case "28":
                        return true;
                    }
            }

           // Any value that starts with 62 and is at least 18 long also counts, whatever the other
           // characters are, so lengths over 18 pass too.
           if(Value.StartsWith("62")&&Value.Length>=18)
            {
                return true;
            }
           return false;

        }

        /// <summary>
        /// 计算13位条码的校验位
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        private string GetBarCodeParityBit(string code)
        {
            int sum1 = 0;
            int sum2 = 0;

            // Reads the first 12 characters in pairs: indices 0, 2 … 10 go into sum1 and 1, 3 … 11
            // into sum2. A shorter code or a non-digit throws.
            for (int i = 0; i < 11; i += 2)
            {
                string oddDigit = mid(code, i, 1);
                string evenDigit = mid(code, i + 1, 1);
               
                sum1 = sum1 + Convert.ToInt32(oddDigit);
                sum2 = sum2 + Convert.ToInt32(evenDigit);
            }

            // Example for 400638133393: sum1 = 20 and sum2 = 23, so 20 + 69 = 89, 250 - 89 = 161,
            // and 161 % 10 = 1, the thirteenth digit. The weighted sum is at most 6*9 + 3*6*9 =
            // 216, so 250 minus it stays positive and the result is 0 to 9.
            sum1 = sum1 + (sum2 * 3);
            sum1 = 250 - sum1;
            sum1 = sum1 % 10;

            return Convert.ToString(sum1);
        }

        /// <summary>
        /// 截取字符串
        /// </summary>
        /// <param name="s"></param>
        /// <param name="start"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        private string mid(string s, int start, int length)
        {
            return s.Substring(start, length);
        }

        #region 条码金额和重量位数处理

        /// <summary>
        /// 返回条码取值个数
        /// </summary>
        /// <param name="iDigitBits">小数位数</param>
        /// <returns></returns>
        private static int RetBitsNum(int iDigitBits)
        {
            // Gives 10 to the power iDigitBits for 0 to 4 and 1 for anything else. Callers pass
            // precision + 1, so precision 2 gives 1000, and precision 4 passes 5 and falls back to
            // 1.
            int iRetValue = 1;
            switch (iDigitBits)
            {
                case 0: iRetValue = 1; break;
                case 1: iRetValue = 10; break;
                case 2: iRetValue = 100; break;
                case 3: iRetValue = 1000; break;
                case 4: iRetValue = 10000; break;
                default: iRetValue = 1; break;
            }
            return iRetValue;
        }
        #endregion
        /// <summary>
        /// 判断称重条码
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public t_sale_detail_Model JudgeScanBarCode(string code)
        {
            t_sale_detail_Model result=null;
            string barCodePrefix = CommBusiness.sysElecParam.DigitalScaleBarCodeId;
            string barSelType = CommBusiness.sysElecParam.DigitalScaleBarSelType;
            //条码金额取值
            int unitMoney = RetBitsNum(int.Parse(CommBusiness.sysElecParam.DigitalScaleAmountPrecision) + 1);
            //数量、重量取值
            int unitWeight = RetBitsNum(int.Parse(CommBusiness.sysElecParam.DigitalScaleWeightPrecision) + 1);
            //金额乘以的倍数
            int amountMultiple = RetBitsNum(int.Parse(CommBusiness.sysElecParam.DigitalScaleAmountPrecision) + 1);
            //重量乘以的倍数
            int weightMultiple = RetBitsNum(int.Parse(CommBusiness.sysElecParam.DigitalScaleWeightPrecision) + 1);

            // Codes without the prefix, or an empty prefix, fall through to return null. A
            // barSelType other than 0, 1 or 2 returns this detail with only the name and the 1.5
            // price set.
            result = new t_sale_detail_Model();
            //秤条码
            if (!string.IsNullOrEmpty(barCodePrefix)
                && code.StartsWith(barCodePrefix))
            {
                string number = "1";
                string amount = "0";
                decimal money = 0;
                result.productname = "称重商品";
                //假数据 自动给定 用于计算 无实际意义
                result.rrprice = 1.5M;

                switch (barSelType)
                {
                    //金额     条码规则: K+商品编码(n)+位数+金额
                    case "0":
                        if (code.Length != 13)
                        {
                            result = null;
                        }
                        else
                        {
                            // Mode 0 layout is prefix, 5-character product code, 5-digit quantity,
                            // then the rest up to 13 characters. With prefix 2 and weight
                            // precision 2, 2123450125007 gives product 12345 and qty 1250 / 1000 =
                            // 1.25.
                            result.productcode = code.Substring(barCodePrefix.Length, 5);
                            number = code.Substring(barCodePrefix.Length + 5, 5);
                            result.qty = decimal.Parse(number) / weightMultiple;
                        }
                        break;

                    //金额和数量   条码规则:K+商品编码(n)+位数+金额+位数+数量
                    case "1":
                        if (code.Length == 13)
                        {
                            result.productcode = code.Substring(barCodePrefix.Length, 5);
                            amount = code.Substring(barCodePrefix.Length + 5, 5);
                            money = decimal.Parse(amount) / amountMultiple;
                            // Example with amount precision 2: field 01500 gives money 1500 / 1000
                            // = 1.5, qty 1.5 / 1.5 = 1.000 and rrprice 1.5. The final rrprice
                            // comes from money and the rounded qty, not from the 1.5. An amount
                            // field of 00000 makes qty 0, and the next line then divides by zero
                            // and throws.
                            result.qty = Math.Round(money / result.rrprice, 3);
                            result.rrprice = Math.Round(money / result.qty, 6);
                        }
                        else
                        {
                            result = null;
                        }
                        break;
                    //重量和金额   条码规则:1+商品编码(n)+位数+重量+位数+金额   
                    case "2":
                        if (code.Length == 18)
                        {
                            // Mode 2 needs 18 characters: a 5-digit weight field and then a
                            // 5-digit amount field. rrprice is the unit price money / qty, so a
                            // zero weight field throws on that division.
                            result.productcode = code.Substring(barCodePrefix.Length, 5);
                            number = code.Substring(barCodePrefix.Length + 5, 5);
                            amount = code.Substring(barCodePrefix.Length + 10, 5);
                            result.qty = decimal.Parse(number) / weightMultiple;
                            money = decimal.Parse(amount) / amountMultiple;
                            result.rrprice = Math.Round(money / result.qty, 6);
                        }
                        else
                        {
                            result = null;
                        }
                        break;
                }
                return result;
            }
            return null;
            
        }
        /// <summary>
        /// 称重商品判断
        /// </summary>
        /// <param name="ProductList"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public t_sale_detail_Model JudgeElecProduct(DataTable ProductList,string code)
        {
            DetailBusiness  elecDetail=new DetailBusiness();
            t_sale_detail_Model result=null;
            //秤条码
            string barCodePrefix=CommBusiness.sysElecParam.DigitalScaleBarCodeId;
            string barSelType = CommBusiness.sysElecParam.DigitalScaleBarSelType;
            //条码金额取值
            int unitMoney= RetBitsNum(int.Parse(CommBusiness.sysElecParam.DigitalScaleAmountPrecision)+1);
            //数量、重量取值
            int unitWeight= RetBitsNum(int.Parse(CommBusiness.sysElecParam.DigitalScaleWeightPrecision)+1);
            //金额乘以的倍数
            int amountMultiple = RetBitsNum(int.Parse(CommBusiness.sysElecParam.DigitalScaleAmountPrecision)+1);
            //重量乘以的倍数
            int weightMultiple = RetBitsNum(int.Parse(CommBusiness.sysElecParam.DigitalScaleWeightPrecision) + 1);    
            if (!string.IsNullOrEmpty(barCodePrefix)
                && code.StartsWith(barCodePrefix) )
            {
                // The product code is cut before any length check, so a prefixed code shorter than
                // the prefix plus 5 throws here.
                string productCode= code.Substring(barCodePrefix.Length,5);
                t_bi_product_Model model=GetProductModel(ProductList,productCode);
                // An unknown product code returns null even when the rest of the label is well
                // formed.
                if(model!=null)
                {
                    string number="1";
                    string amount = "0";
                    decimal money = 0;

                    // The detail starts from the product's own data, so mode 1 below divides by
                    // the product's real rrprice.
                    result = elecDetail.ProductModelChangeDetail(model);
                 
                    switch (barSelType)
                    {
                        //金额     条码规则: K+商品编码(n)+位数+金额
                        case "0":
                            if(code.Length!=13)
                            {
                                result = null;
                            }
                            else
                            {
                                number = code.Substring(barCodePrefix.Length + 5, 5);
                                result.qty =decimal.Parse(number)/ weightMultiple;
                            }
                            break;
                        //金额和数量   条码规则:K+商品编码(n)+位数+金额+位数+数量
                        case "1":
                            if(code.Length == 13)
                            {
                                amount = code.Substring(barCodePrefix.Length + 5, 5);
                                money =decimal.Parse(amount) / amountMultiple;
                                // A zero product price cannot yield a quantity, so qty falls back
                                // to 1 and rrprice stays 0.
                                if (result.rrprice != 0)
                                {
                                    result.qty = Math.Round(money / result.rrprice, 3);
                                    result.rrprice = Math.Round(money / result.qty, 6);
                                }
                                else
                                {
                                    result.qty = 1;
                                }
                            }
                            else
                            {
                                result = null;
                            }
                            break;
                        //重量和金额   条码规则:1+商品编码(n)+位数+重量+位数+金额
                        case "2":
                            if (code.Length == 18)
                            {
                                number = code.Substring(barCodePrefix.Length + 5, 5);
                                amount = code.Substring(barCodePrefix.Length + 10, 5);
                                result.qty = decimal.Parse(number) / weightMultiple;
                                money = decimal.Parse(amount) / amountMultiple;
                                // The label amount divided by the weight replaces the product's
                                // stored price.
                                result.rrprice = Math.Round(money/result.qty,6);
                            }
                            else
                            {
                                result = null;
                            }
                            break;
                    }                             
                   
                }
                else
                {
                    return null;
                }
            }
            // Codes without the prefix, or an empty prefix, return the initial null. A barSelType
            // other than 0, 1 or 2 returns the product detail unchanged.
            return result;
        }

        /// <summary>
        /// 获取条码类型
        /// </summary>
        /// <param name="Code"></param>
        /// <returns></returns>
        public EnumBarcode GetCodeType(string Code)
        {
            // A null or blank code is None. A payment-code shape wins only when the code does not
            // start with the scale prefix, so prefix 2 keeps an 18-digit scale code starting 28
            // from being read as a payment.
            EnumBarcode enumBarcode= EnumBarcode.None;            
            if (!string.IsNullOrWhiteSpace(Code))
            {
                //商店秤条码
                string barCodePrefix = CommBusiness.sysElecParam.DigitalScaleBarCodeId; 
                //付款码
                if (IsPayBarCode(Code) && (string.IsNullOrWhiteSpace(barCodePrefix) || !Code.StartsWith(barCodePrefix)))
                {
                    enumBarcode = EnumBarcode.PayCode;
                }
                else
                {
                    //称重商品:加入全局配置(条码前缀可配)
                    if(!string.IsNullOrWhiteSpace(barCodePrefix)&& Code.StartsWith(barCodePrefix))
                    {
                        // Prefixed codes count as scale codes only at the two lengths the parsers
                        // accept, 13 or 18. Other lengths are treated as ordinary product codes.
                        if(Code.Length==13|| Code.Length == 18)
                        {
                            enumBarcode=EnumBarcode.BarCode;
                        }
                        else
                        {
                            enumBarcode = EnumBarcode.ProductCode;
                        }
                    }
                    else
                    {
                        enumBarcode = EnumBarcode.ProductCode;
                    }
                }
            }
            else
            {
                enumBarcode = EnumBarcode.None;
            }
            return enumBarcode;
        }

        /// <summary>
        /// 根据条码,获取条码对应商品model
        /// </summary>
        /// <param name="list"></param>
        /// <param name="Barcode"></param>
        /// <returns></returns>
       public t_bi_product_Model GetProductModel(DataTable list,string Barcode)
        {
            // The match is looked up by Barcode through DBBusiness.ProductBusiness, and a null
            // here is what JudgeElecProduct treats as an unknown product.
            return DBBusiness.ProductBusiness.QueryProductByBarCode(Barcode);
        }

    }
}
