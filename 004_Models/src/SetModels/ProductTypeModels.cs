using System;
using Models.DBModels;

namespace Models.SetModels
{
    /// <summary>
    /// Product category as the category set-up works with it: the t_bi_type record.
    /// </summary>
    [Serializable]
    public class ProductTypeModels : t_bi_type_Model
    {
    }
}
