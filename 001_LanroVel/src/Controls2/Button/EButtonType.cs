namespace LanroVel.Controls2.Button
{
    /// <summary>
    /// 按钮类型
    /// </summary>
    public enum EButtonType
    {
        OK = 0,
        Cancel = 1
    }
}
