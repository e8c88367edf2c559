namespace LanroVel.EnumCloud
{
    /// <summary>
    /// 云上传方式(0手动 1 自动)
    /// </summary>
    public enum CloudUploadMode
    {

        ManualUpload = 0,
        AutoUpload = 1
    }


    /// <summary>
    /// 云上传状态(0等待 1上传中 2 成功 3 失败)
    /// </summary>
    public enum CloudUploadStatus
    {
        /// <summary>
        /// 等待
        /// </summary>
        UploadWait = 0,
        /// <summary>
        /// 上传中
        /// </summary>
        Uploading = 1,
        /// <summary>
        /// 成功
        /// </summary>
        UploadSuccess = 2,
        /// <summary>
        /// 失败
        /// </summary>
        UploadFail = 3
    }
}
