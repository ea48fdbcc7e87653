/*
 * Turns a string into its MD5 digest in hex, encoding it as UTF-8 first so that equal text always
 * gives equal input bytes.
 */
using System.Security.Cryptography;
using System.Text;

namespace BrataRen.Framework.Core
{
    public static class MD5Tool
    {
        /// <summary>
        /// MD5 of the UTF-8 bytes as 32 lowercase hex characters.
        /// </summary>
        public static string CalculateMD5Hash(string i_input)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(i_input));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hash)
                {
                    // "x2" keeps the leading zero, so 0x0A gives "0a" and the 16 hash bytes give
                    // exactly 32 characters.
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }
    }
}
