namespace LanroVel.icold2.Vo
{
  /// <summary>
  /// 广告信息
  /// </summary>
  public class AdvertiseVo
  {
    /// <summary>
    /// ImageAppName and ImageDeskName are separate names; DeskUrl is the PC-side target, distinct
    /// from Url.
    /// </summary>
    public long ID { get; set; }
    public string Title { get; set; }
    /// <summary>
    /// 图片名
    /// </summary>
    public string ImageAppName { get; set; }
    /// <summary>
    /// 图片名
    /// </summary>
    public string ImageDeskName { get; set; }
    /// <summary>
    /// 访问地址
    /// </summary>
    public string ImageUrl { get; set; }
    /// <summary>
    /// 跳转地址
    /// </summary>
    public string Url { get; set; }
    /// <summary>
    /// PC端跳转地址
    /// </summary>
    public string DeskUrl { get; set; }
  }
}
