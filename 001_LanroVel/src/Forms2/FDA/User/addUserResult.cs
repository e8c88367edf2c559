namespace LanroVel.Forms2.FDA.User
{
    /// <summary>
    /// 添加用户结果
    /// </summary>
    public delegate void addUserResult(bool value);
}
