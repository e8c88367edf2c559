namespace LanroVel.Tasks.AutoUpgrade
{
    /// <summary>
    /// 版本状态
    /// </summary>
    enum EnumVersionStatus
    {
        Error=-1,
        Latest=0,
        FoundNewVersion=1
    }
}
