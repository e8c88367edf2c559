namespace LanroVel.Models.Transfer
{
    /// <summary>
    /// 文件传输状态
    /// </summary>
    public enum TransferStatus
    {
        // 等待
        Waiting = 0,
        // 上传中
        Uploading = 1,
        // 下载中
        Downloading = 2,
        // 暂停
        Pause = 3,
        //上传或下载错误
        Error = 4,
        // 完成
        Complete = 5
    }
}
