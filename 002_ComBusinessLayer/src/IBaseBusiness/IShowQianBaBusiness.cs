namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// ShouQianBa pay gateway client (ShowQianBaBusiness; its methods are static).
    /// </summary>
    public interface IShowQianBaBusiness
    {
    }
}
