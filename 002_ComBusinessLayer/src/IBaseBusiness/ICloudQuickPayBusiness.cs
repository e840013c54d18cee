namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// Cloud quick pay (plutuspay) gateway client (CloudQuickPayBusiness; its methods are static).
    /// </summary>
    public interface ICloudQuickPayBusiness
    {
    }
}
