/*
 * Reads and writes the fixed 128-byte header that goes in front of shared data files. The header
 * stores a 16-byte marker, the header size, format, compression and encryption flags, data length,
 * checksum, source platform, app number, app version and a 32-character GUID, each at a fixed byte
 * offset. Out builds the header from the fields and fills every byte it does not write with 0xFF.
 * In parses such a buffer back into the fields, and the Is methods then answer questions from the
 * three private flags. Out takes the app version from the running assembly rather than from
 * AppVersion, and it adds a save timestamp that In does not read.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using LanroVel.Utils;

namespace LanroVel.Models.CommonFile.FileConvert
{
    public enum EnumDataFormat : byte
    {
        NO = 0,
        Xml = 1,
        Json = 2
    }

    public enum EnumDataCompress : byte
    {
        NO = 0,
        Zip = 1,
        ZipIncludePositiveNegative128 = 2
    }

    public enum EnumDataEncrypt : byte
    {
        NO = 0,
        Private1 = 1,
        Private1NoKey = 2
    }

    public class FileHead
    {
        /// <summary>
        /// In rejects any buffer shorter than this before reading a field, so every fixed offset it
        /// reads, up to 79, lies inside the buffer.
        /// </summary>
        public const int MIN_HEAD_SIZE = 128;
        /// <summary>
        /// Out always produces exactly this many bytes and stores this value, not RealHeadSize, in
        /// bytes 16-17.
        /// </summary>
        public const int FILE_HEAD_SIZE = 128;                      // 默认大小
        /// <summary>
        /// This is seventeen ASCII characters long, so Out keeps only the first 16 and In reads it
        /// back as BelsaviaShareFil.
        /// </summary>
        public const string DefaultFileHeadName = "BelsaviaShareFile";   // 默认标志码
        /// <summary>
        /// This is both the byte limit for the marker at offset 0 and the offset where the two
        /// header-size bytes begin.
        /// </summary>
        private const int MAX_HEAD_NAME_SIZE = 16;                  // 标志码最大字节数

        /// <summary>
        /// 文件标志码
        /// </summary>
        public string FileHeadName;

        /// <summary>
        /// 文件头真正的大小
        /// </summary>
        public int RealHeadSize;

        /// <summary>
        /// 文件去除头部后得到的数据大小
        /// </summary>
        public int DataSize;

        /// <summary>
        /// 校验码
        /// </summary>
        public UInt32 Crc32;

        /// <summary>
        /// 扩展头版本
        /// <para>1 = 0.0.3.0 开始的跨语言</para>
        /// <para>2 = 1.0.5.0 开始删除一个 AppGuid</para>
        /// </summary>
        public int FileVersion;

        /// <summary>
        /// 数据格式
        /// </summary>
        private EnumDataFormat dataFormat;

        /// <summary>
        /// 数据压缩
        /// </summary>
        private EnumDataCompress dataCompress;

        /// <summary>
        /// 数据加密
        /// </summary>
        private EnumDataEncrypt dataEncrypt;

        /// <summary>
        /// 分享数据来源平台
        /// </summary>
        public CommonFileSource Platform;           // 同 Enum_CommonFileSource

        /// <summary>
        /// 客户端程序号（由分享数据来源平台决定）
        /// </summary>
        public int AppName;                         // Enum_CommonFileSource == WindowsApp (EL-USB: 1, LanroVel: 2) | Android (UniLog: 1, LanroVel: 2) | IOS (IosELUSB: 3, IosLanroVel: 4)

        /// <summary>
        /// 客户端程序版本号（由分享数据来源平台决定）
        /// </summary>
        public string AppVersion;                   // Enum_CommonFileSource == WindowsApp (Major, Minor, Build, Revision) | Android (Major.Minor.Buildl) | IOS (Major.Minor.Buildl)

        /// <summary>
        /// 客户端程序 GUID
        /// </summary>
        public string Guid;                         // Enum_CommonFileSource == WindowsApp (凡程序都可以使用它是数据的切换) | Android (App唯一GUID) | IOS (App唯一GUID)

        /// <summary>
        /// 最小大小的文件头
        /// </summary>
        public FileHead() { }

        /// <summary>
        /// 创建文件头
        /// </summary>
        /// <param name="appName">客户端程序号</param>
        /// <param name="guid">客户端程序 GUID</param>
        /// <param name="dataSize">数据大小</param>
        /// <param name="crc32">校验码</param>
        /// <param name="fileHeadName">标志码不超过16字节</param>
        /// <param name="fileVersion">扩展头版本</param>
        /// <param name="dataFormat">数据格式</param>
        /// <param name="dataCompress">数据压缩</param>
        /// <param name="dataEncrypt">数据加密</param>
        /// <param name="platform">数据来源平台</param>
        public FileHead(int appName, string guid, int dataSize, UInt32 crc32, string fileHeadName = DefaultFileHeadName, 
            int fileVersion = 16/*16(10)*/,
            EnumDataFormat dataFormat = EnumDataFormat.Json,
            EnumDataCompress dataCompress = EnumDataCompress.Zip, EnumDataEncrypt dataEncrypt = EnumDataEncrypt.Private1,
            CommonFileSource platform = CommonFileSource.Windows)
        {
            // RealHeadSize and AppVersion are left unset here; Out uses neither, writing
            // FILE_HEAD_SIZE and the executing assembly's version instead.
            this.FileHeadName = fileHeadName;
            this.FileVersion = fileVersion;
            this.dataFormat = dataFormat;
            this.dataCompress = dataCompress;
            this.dataEncrypt = dataEncrypt;
            this.Platform = platform;
            this.AppName = appName;
            this.Guid = guid;
            this.Crc32 = crc32;
            this.DataSize = dataSize;
        }

        /// <summary>
        /// True for Zip, for ZipIncludePositiveNegative128 and for any other nonzero byte that In
        /// cast into the enum. For example, a stored byte of 3 makes IsCompressed true but
        /// IsZipCompress false.
        /// </summary>
        public bool IsCompressed()
        {
            return dataCompress != EnumDataCompress.NO;
        }

        public bool IsZipCompress()
        {
            return dataCompress == EnumDataCompress.Zip;
        }

        public bool IsJsonFormat()
        {
            return dataFormat == EnumDataFormat.Json;
        }

        /// <summary>
        /// True for Private1, Private1NoKey and any other nonzero byte read by In;
        /// IsPrivate1Encrypted is true only for value 1.
        /// </summary>
        public bool IsEncrypted()
        {
            return dataEncrypt != EnumDataEncrypt.NO;
        }

        public bool IsPrivate1Encrypted()
        {
            return dataEncrypt == EnumDataEncrypt.Private1;
        }

        /// <summary>
        /// Returns false without reading any field for null input or input shorter than 128 bytes.
        /// </summary>
        public bool In(byte[] bytes)
        {
            if (bytes == null)
                return false;

            if (bytes.Length < MIN_HEAD_SIZE)
                return false;

            // RealHeadSize is assigned before the length check against it, so a rejected buffer
            // still changes it. Later fields are read from fixed offsets, so a larger declared
            // size only raises the minimum buffer length.
            RealHeadSize = ParseUtil.ToUInt16(bytes.Skip(MAX_HEAD_NAME_SIZE).Take(2).ToArray(), 0);

            if (bytes.Length < RealHeadSize)
                return false;

            // The marker keeps all 16 bytes, so a 0xFF tail written by Out decodes as '?' under
            // Encoding.ASCII. AppName takes only byte 33. AppVersion joins bytes 36-38 with dots,
            // so bytes 1, 0, 5 give 1.0.5.
            try
            {
                // ASCII
                FileHeadName = Encoding.ASCII.GetString(bytes.Skip(0).Take(MAX_HEAD_NAME_SIZE).ToArray());       // 0-15 FH

                // 扩展头版本
                FileVersion = bytes[18];            // 18 (16(10))

                // Json (2) 数据格式
                dataFormat = (EnumDataFormat)bytes[19];

                // Zip (1) 数据压缩
                dataCompress = (EnumDataCompress)bytes[20];

                // Private1 (1) 数据加密
                dataEncrypt = (EnumDataEncrypt)bytes[21];

                // DataSize 
                DataSize = (int)ParseUtil.ToUInt32(bytes.Skip(22).Take(4).ToArray(), 0);

                // Bytes 26-27 are skipped; the checksum sits at 28-31, the same slot Out writes.
                Crc32 = ParseUtil.ToUInt32(bytes.Skip(28).Take(4).ToArray(), 0);

                // Android (1) 平台
                Platform = (CommonFileSource)bytes[32];

                // 应用
                AppName = bytes[33];

                // 来源版本
                AppVersion = string.Format("{0}.{1}.{2}", bytes[36], bytes[37], bytes[38]);

                // 应用GUID
                Guid = Encoding.ASCII.GetString(bytes.Skip(48).Take(32).ToArray());       // 48-79 GUID
            }
            catch (Exception ex)
            {
                // Fields assigned before the exception keep their new values even though false is
                // returned.
                return false;
            }

            return true;
        }

        /// <summary>
        /// FileHeadName and Guid must be non-null, because Encoding.ASCII.GetBytes throws on null
        /// and nothing here catches it. A FileHead made with the parameterless constructor needs
        /// both set first.
        /// </summary>
        public byte[] Out()
        {
            // Starting from 0xFF leaves every unwritten byte as 0xFF: the marker tail, 26-27,
            // 39-43, the GUID tail and 80-127.
            byte[] bytes = Enumerable.Repeat(((byte)0xFF), FILE_HEAD_SIZE).ToArray();
            byte[] fhBuffer = Encoding.ASCII.GetBytes(FileHeadName);

            if (fhBuffer.Length > MAX_HEAD_NAME_SIZE)
                fhBuffer = fhBuffer.Take(MAX_HEAD_NAME_SIZE).ToArray();

            Array.Copy(fhBuffer, bytes, fhBuffer.Length);

            // Only the last two of the four bytes returned for 128 are stored, in 16-17, which In
            // reads back with ParseUtil.ToUInt16.
            byte[] realHeadSize = ParseUtil.GetBytes(FILE_HEAD_SIZE);
            bytes[MAX_HEAD_NAME_SIZE] = realHeadSize[2];
            bytes[17] = realHeadSize[3];

            // 扩展头版本
            bytes[18] = (byte)FileVersion;     // 16(10)

            // 数据封装格式
            bytes[19] = (byte)dataFormat;      // Json (2) 
            bytes[20] = (byte)dataCompress;    // Zip (1) 
            bytes[21] = (byte)dataEncrypt;     // Private1 (1) 

            // Json 格式数据大小
            byte[] dataSize = ParseUtil.GetBytes(DataSize);
            // Written in the byte order of ParseUtil.GetBytes, which In reads back with
            // ParseUtil.ToUInt32.
            bytes[22] = dataSize[0];
            bytes[23] = dataSize[1];
            bytes[24] = dataSize[2];
            bytes[25] = dataSize[3];

            // 校验码
            byte[] crc = ParseUtil.GetBytes(Crc32);
            bytes[28] = crc[0];
            bytes[29] = crc[1];
            bytes[30] = crc[2];
            bytes[31] = crc[3];

            // Android (1) 平台
            bytes[32] = (byte)Platform;

            // 来源程序
            byte[] appName = ParseUtil.GetBytes(AppName);    // Android (EL-USB:1,UniLog:2)
            // Bytes 1-3 of AppName's four bytes go to 33-35.
            bytes[33] = appName[1];
            bytes[34] = appName[2];
            bytes[35] = appName[3];

            // 来源版本
            string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            string[] versions = version.Split('.');
            bytes[36] = (byte)Convert.ToInt32(versions[0]);        // 0-1
            bytes[37] = (byte)Convert.ToInt32(versions[1]);        // 1 - 49
            bytes[38] = (byte)Convert.ToInt32(versions[2]);        // 0 - 55

            // 数据保存时间戳
            long datetimestamp = (DateTime.Now).ToTimestampSec();
            // The save time in seconds is cast to uint and written at 44-47.
            byte[] val_time = ParseUtil.GetBytes((uint)datetimestamp);
            bytes[44] = val_time[0];
            bytes[45] = val_time[1];
            bytes[46] = val_time[2];
            bytes[47] = val_time[3];

            // App的唯一GUID -----> [48->79]
            byte[] fhBuffer2 = Encoding.ASCII.GetBytes(Guid);
            // The GUID is capped at 32 bytes to fit the 48-79 slot; a shorter one leaves the rest
            // of the slot 0xFF.
            if (fhBuffer2.Length > 32)
                fhBuffer2 = fhBuffer2.Take(32).ToArray();
            Array.Copy(fhBuffer2, 0, bytes, 48, fhBuffer2.Length);

            return bytes;
        }
    }
}
