namespace NordeTro.UI
{
    /// <summary>
    /// 输入框用途
    /// </summary>
    public enum EnumInputType
    {
        /// <summary>
        /// 设置授权卡（RFID卡号写入当前登录用户）
        /// </summary>
        SetAuthorCode
    }
}
