namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// Receipt printing (PrnModelBusiness; its methods are static).
    /// </summary>
    public interface IPrnModelBusiness
    {
    }
}
