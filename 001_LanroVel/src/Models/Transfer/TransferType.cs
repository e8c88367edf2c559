namespace LanroVel.Models.Transfer
{
    /// <summary>
    /// 云-本机 传输方向
    /// </summary>
    public enum TransferType
    {
        // 上传
        Upload = 1,
        // 下载
        Download = 2
    }
}
