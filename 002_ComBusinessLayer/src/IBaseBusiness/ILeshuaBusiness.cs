namespace ComBusinessLayer.IBaseBusiness
{
    /// <summary>
    /// LeShua pay gateway client (LeshuaBusiness; its methods are static).
    /// </summary>
    public interface ILeshuaBusiness
    {
    }
}
