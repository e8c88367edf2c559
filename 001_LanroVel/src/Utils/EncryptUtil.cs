/*
 * Hashing and byte-transform helpers: an MD5 hex digest of UTF-8 text, CRC-32 checksums over a
 * whole buffer or a range through Force.Crc32, and a reversible single-byte transform.
 */
using System.Linq;
using System.Security.Cryptography;
using System.Text;

using Force.Crc32;

namespace LanroVel.Utils
{
    class EncryptUtil
    {
        public static string Md5(string data)
        {
            return getMd5Hash(System.Text.Encoding.UTF8.GetBytes(data));
        }

        private static string getMd5Hash(byte[] input)
        {
            using (MD5 md5Hash = MD5.Create())
            {
                byte[] data = md5Hash.ComputeHash(input);

                StringBuilder sBuilder = new StringBuilder();

                for (int i = 0; i < data.Length; i++)
                {
                    // Each hash byte becomes two lowercase hex digits, so the result is always 32
                    // characters long.
                    sBuilder.Append(data[i].ToString("x2"));
                }

                return sBuilder.ToString();
            }
        }

        /// <summary>
        /// buff's Crc32.
        /// </summary>
        /// <param name="buff">bit stream type</param>
        /// <returns>crc32 value</returns>
        public static uint Crc32(byte[] buff)
        {
            uint crc = Crc32(buff, 0, buff.Length);
            return crc;
        }

        public static uint Crc32(byte[] buff, int offset, int length)
        {
            uint crc = Crc32Algorithm.Compute(buff, offset, length);
            return crc;
        }

        /// <summary>
        /// 交换高低4位后，按key及其右移各位取反，再交换高低4位
        /// </summary>
        /// <returns>加密后的结果 key default is 0x80</returns>
        public static byte DecryptionEncryption1(byte b, byte key = 0x80)
        {
            byte q = 0;
            byte k = 0;
            byte n = 0;
            byte m = 0;
            n = (byte)(b >> 4);
            m = (byte)(b << 4);
            b = (byte)(n | m);
            q = key;
            // q walks key, key>>1, key>>2 down to zero, and k gets q's bits wherever all of them
            // are clear in b. With the default 0x80 every bit is visited, so the result equals ~b:
            // 0x3C swaps to 0xC3, inverts to 0x3C and swaps back to 0xC3, and applying it twice
            // restores the byte.
            for (; q > 0; q >>= 1)
            {
                if ((b & q) == 0)
                {
                    k |= q;
                }
            }
            n = (byte)(k >> 4);
            m = (byte)(k << 4);
            k = (byte)(n | m);
            return k;
        }
    }
}
