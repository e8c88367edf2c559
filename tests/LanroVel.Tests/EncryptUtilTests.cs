using LanroVel.Utils;
using Xunit;

namespace LanroVel.Tests
{
    public class EncryptUtilTests
    {
        [Fact]
        public void Md5AndCrc32MatchKnownValues()
        {
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", EncryptUtil.Md5("abc"));
            // The standard CRC-32 check value for "123456789".
            Assert.Equal(0xCBF43926u, EncryptUtil.Crc32(System.Text.Encoding.ASCII.GetBytes("123456789")));
        }

        [Fact]
        public void DecryptionEncryption1IsItsOwnInverse()
        {
            // Covers all 256 byte values; applying the function twice must return every input.
            for (int b = 0; b < 256; b++)
            {
                byte once = EncryptUtil.DecryptionEncryption1((byte)b);
                Assert.Equal((byte)b, EncryptUtil.DecryptionEncryption1(once));
            }
        }
    }
}
