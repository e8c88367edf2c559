namespace LanroVel.Forms2.Cloud
{
    #region 状态
    public enum EStatus
    {
        No = 0, //无效状态
        Play,   //进行
        Pause,  //暂停
        Cancel, //取消
    }
    #endregion
}
