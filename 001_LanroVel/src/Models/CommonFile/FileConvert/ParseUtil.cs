using System;

namespace LanroVel.Models.CommonFile.FileConvert
{
    /// <summary>
    /// 文件头字节转换（大端序：高位在前）
    /// </summary>
    public static class ParseUtil
    {
        public static UInt16 ToUInt16(byte[] bytes, int startIndex)
        {
            return (UInt16)((bytes[startIndex] << 8) | bytes[startIndex + 1]);
        }

        public static UInt32 ToUInt32(byte[] bytes, int startIndex)
        {
            return ((UInt32)bytes[startIndex] << 24) | ((UInt32)bytes[startIndex + 1] << 16)
                | ((UInt32)bytes[startIndex + 2] << 8) | bytes[startIndex + 3];
        }

        public static byte[] GetBytes(int value)
        {
            return GetBytes((UInt32)value);
        }

        public static byte[] GetBytes(UInt32 value)
        {
            return new byte[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }
    }
}
