using System.Web;

namespace LanroVel.icold2.Const
{
  /// <summary>
  /// 上传文件的MIME类型
  /// </summary>
  class MIMEType
  {
    public static string GetMIMETypeByFilename(string filename)
    {
      return MimeMapping.GetMimeMapping(filename);
    }
  }
}
