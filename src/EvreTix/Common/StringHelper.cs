/*
 * Hashes text with MD5 over its UTF-8 bytes and returns 32 lowercase hex characters with the
 * dashes removed.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace EvreTix.Common
{
    public class StringHelper
    {
        public static string MD5(string input)
        {
            using (MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(input))).Replace("-", "").ToLower();
            }
        }
        public static string MD5DZ(string input)
        {
            // Gives the same result as MD5.
            return MD5(input);
        }
    }
}
