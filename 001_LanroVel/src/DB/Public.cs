/*
 * Generates random alphanumeric passwords from a cryptographic random source. It also defines the
 * user role names, their numeric ids, the default password, minimum lengths, the report export row
 * limit and the account status strings. GeneratePassword builds a new password of
 * PASSOWRD_MIN_LENGTH characters each time it is read.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace LanroVel.DB
{
    public class Public
    {
        /// <summary>
        /// 随机生成密码
        /// </summary>
        public static string GeneratePassword
        {
            get
            {
                // Recomputed on every read, so two reads give two independent 6-character
                // passwords.
                return GenerateRandomPasswords(Const.PASSOWRD_MIN_LENGTH);
            }
        }
        /// <summary>
        /// 随机生成密码
        /// </summary>
        /// <param name="length">密码位数</param>
        public static string GenerateRandomPasswords(int length)
        {
            StringBuilder sb = new StringBuilder();
            const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                // Four random bytes per character give one 32-bit unsigned value.
                byte[] buffer = new byte[4];
                // A length of zero or less skips the loop and returns an empty string.
                for (int i = 0; i < length; i++)
                {
                    random.GetBytes(buffer);
                    // The value modulo 62 gives an index from 0 to 61. For example, 100 % 62 = 38,
                    // which selects 'm', because 'A'–'Z' take indexes 0–25 and 'a' starts at 26.
                    int number = (int)(BitConverter.ToUInt32(buffer, 0) % (uint)chars.Length);
                    sb.Append(chars[number]);//随机添加一个字符
                }
            }
            string randomPasswords = sb.ToString();
            return randomPasswords;
        }
    }
    public sealed class Const
    {
        /// <summary>
        /// 超级管理员权限
        /// </summary>
        public const string USER_TYPE_SUPERADMIN = "sa";
        /// <summary>
        /// 管理员权限是
        /// </summary>
        public const string USER_TYPE_ADMIN = "admin";
        /// <summary>
        /// 监管者权限
        /// </summary>
        public const string USER_TYPE_SUPERVISOR = "supervisor";
        /// <summary>
        /// 普通用户权限
        /// </summary>
        public const string USER_TYPE_USER = "user";

        /// <summary>
        /// 默认用户密码
        /// </summary>
        public const string DEFAULT_USER_PASSWORD = "123456";

        /// <summary>
        /// Ids run from 0 for USER_TYPE_USER up to 3 for USER_TYPE_SUPERADMIN, matching the role
        /// strings above by name.
        /// </summary>
        public const int USER_ID_SUPERADMIN = 3;
        public const int USER_ID_ADMIN = 2;
        public const int USER_ID_SUPERVISOR = 1;
        public const int USER_ID_USER = 0;

        /// <summary>
        /// 密码位数最小
        /// </summary>
        public const int PASSOWRD_MIN_LENGTH = 6;
        /// <summary>
        /// 用户名长度最小
        /// </summary>
        public const int USERNAME_MIN_LENGTH = 5;

        /// <summary>
        /// 报表导出数据行数
        /// </summary>
        public const int MaxReortDataCount = 100000;

        /// <summary>
        /// Account status values, one for active accounts and one for locked accounts.
        /// </summary>
        public const string USER_STATUS_ACTIVE = "active";
        public const string USER_STATUS_LOCK = "lock";
    }
}
