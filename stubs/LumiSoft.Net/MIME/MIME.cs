// Stand-in for LumiSoft.Net (not served on NuGet): only the MIME members Utils/Email.cs calls.
// The objects just collect what the caller builds; SMTP_Client.QuickSend hands them on to System.Net.Mail.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace LumiSoft.Net.MIME
{
    /// <summary>
    /// 媒体类型常量
    /// </summary>
    public static class MIME_MediaTypes
    {
        public static class Multipart
        {
            public const string mixed = "multipart/mixed";
            public const string alternative = "multipart/alternative";
        }

        public static class Text
        {
            public const string plain = "text/plain";
            public const string html = "text/html";
        }
    }

    /// <summary>
    /// 传输编码常量
    /// </summary>
    public static class MIME_TransferEncodings
    {
        public const string QuotedPrintable = "quoted-printable";
    }

    public static class MIME_Utils
    {
        /// <summary>
        /// 新的 Message-ID，形如 &lt;guid@host&gt;
        /// </summary>
        public static string CreateMessageID()
        {
            return "<" + Guid.NewGuid().ToString("N") + "@" + Environment.MachineName.ToLowerInvariant() + ">";
        }
    }

    /// <summary>
    /// Content-Type 头
    /// </summary>
    public class MIME_h_ContentType
    {
        public MIME_h_ContentType(string mediaType)
        {
            if (string.IsNullOrEmpty(mediaType))
            {
                throw new ArgumentException("Argument 'mediaType' value must be specified.", nameof(mediaType));
            }
            this.TypeWithSubtype = mediaType;
        }

        internal string TypeWithSubtype { get; private set; }

        public string Param_Boundary { get; set; }
    }

    /// <summary>
    /// MIME 实体（头 + Body）
    /// </summary>
    public class MIME_Entity
    {
        public MIME_b Body { get; set; }

        /// <summary>
        /// 附件的文件名（CreateAttachment 设置）
        /// </summary>
        internal string FileName { get; set; }
    }

    public class MIME_Message : MIME_Entity
    {
        /// <summary>
        /// 以文件内容建一个 application/octet-stream 附件实体
        /// </summary>
        public static MIME_Entity CreateAttachment(string file)
        {
            if (file == null)
            {
                throw new ArgumentNullException(nameof(file));
            }
            MIME_Entity entity = new MIME_Entity();
            entity.Body = new MIME_b_Data("application/octet-stream", File.ReadAllBytes(file));
            // 程序给的是 Windows 路径（\\），两种分隔符都认
            entity.FileName = file.Substring(file.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
            return entity;
        }
    }

    /// <summary>
    /// MIME Body 的基类
    /// </summary>
    public abstract class MIME_b
    {
        protected MIME_b(MIME_h_ContentType contentType)
        {
            if (contentType == null)
            {
                throw new ArgumentNullException(nameof(contentType));
            }
            this.ContentType = contentType;
        }

        internal MIME_h_ContentType ContentType { get; private set; }

        internal string MediaType
        {
            get { return this.ContentType.TypeWithSubtype; }
        }
    }

    public abstract class MIME_b_Multipart : MIME_b
    {
        protected MIME_b_Multipart(MIME_h_ContentType contentType) : base(contentType)
        {
            this.BodyParts = new List<MIME_Entity>();
        }

        public List<MIME_Entity> BodyParts { get; private set; }
    }

    public class MIME_b_MultipartMixed : MIME_b_Multipart
    {
        public MIME_b_MultipartMixed(MIME_h_ContentType contentType) : base(contentType)
        {
        }
    }

    public class MIME_b_MultipartAlternative : MIME_b_Multipart
    {
        public MIME_b_MultipartAlternative(MIME_h_ContentType contentType) : base(contentType)
        {
        }
    }

    public class MIME_b_Text : MIME_b
    {
        public MIME_b_Text(string mediaType) : base(new MIME_h_ContentType(mediaType))
        {
        }

        /// <summary>
        /// 设置文本内容及其传输编码、字符集
        /// </summary>
        public void SetText(string transferEncoding, Encoding charset, string text)
        {
            if (transferEncoding == null)
            {
                throw new ArgumentNullException(nameof(transferEncoding));
            }
            if (charset == null)
            {
                throw new ArgumentNullException(nameof(charset));
            }
            if (text == null)
            {
                throw new ArgumentNullException(nameof(text));
            }
            // Only the three values are kept here; LumiSoft's own MIME_b_Text encodes the text
            // into the body data with the given transfer encoding and charset when SetText is
            // called.
            this.TransferEncoding = transferEncoding;
            this.Charset = charset;
            this.Text = text;
        }

        internal string TransferEncoding { get; private set; }

        internal Encoding Charset { get; private set; }

        internal string Text { get; private set; }
    }

    /// <summary>
    /// 二进制数据 Body（附件）
    /// </summary>
    internal sealed class MIME_b_Data : MIME_b
    {
        public MIME_b_Data(string mediaType, byte[] data) : base(new MIME_h_ContentType(mediaType))
        {
            this.Data = data;
        }

        public byte[] Data { get; private set; }
    }
}
