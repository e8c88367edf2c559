/*
 * Checks a password against a yes/no rule: at least six characters, not one repeated character,
 * and not only digits or only letters.
 */
using System;
using System.Linq;

namespace LanroVel.Utils
{
    class FdaUtil
    {
        /// <summary>
        /// 密码的强度验证
        /// 至少6位,不能全为同一字符,不能全是数字或全是字母
        /// </summary>
        /// <param name="password"></param>
        /// <returns></returns>
        public static bool CheckPasswordStrength(string password)
        {
            if (password.Length < 6)
            {
                return false;
            }

            if (password.Count(s => s == password[0]) == password.Length)
            {
                return false;
            }

            int num = 0, letter = 0, other = 0;
            foreach (char c in password)
            {
                // Only ASCII letters and digits are counted, so any other character, even an
                // accented letter, lets a password pass; abc123 and abcdé1 pass, while abcdef
                // fails.
                if (c >= '0' && c <= '9')
                    num++;
                else if (c >= 'a' && c <= 'z')
                    letter++;
                else if (c >= 'A' && c <= 'Z')
                    letter++;
                else
                    other++;
            }
            if (num == password.Length || letter == password.Length)
            {
                //全是数字或全是字母
                return false;
            }

            return true;
        }
    }
}
