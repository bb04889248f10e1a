/*
 * Turns text into DES ciphertext written as uppercase hex, using a key fixed by a constant, so the
 * same input always yields the same string and results can be compared for equality.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace MelraNor.Common.DEncrypt
{
    /// <summary>
    /// 加密（同一文本总得到同一密文）
    /// </summary>
    public class DEncrypt
    {
        /// <summary>
        /// 以固定密钥加密(DES)，返回十六进制字符串
        /// </summary>
        public static string Encrypt(string original)
        {
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            {
                byte[] keyBytes = new byte[8];
                // The key is the first 8 bytes of an MD5 digest of a fixed text, and it also
                // serves as the IV.
                Array.Copy(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes("MelraNor")), keyBytes, 8);
                des.Key = keyBytes;
                des.IV = keyBytes;
                byte[] input = Encoding.UTF8.GetBytes(original);
                byte[] output = des.CreateEncryptor().TransformFinalBlock(input, 0, input.Length);
                StringBuilder ret = new StringBuilder();
                foreach (byte b in output)
                {
                    // Two hex digits per byte: a 5-byte input pads to one 8-byte block and gives
                    // 16 characters, while an 8-byte input gets a whole padding block and gives
                    // 32.
                    ret.AppendFormat("{0:X2}", b);
                }
                return ret.ToString();
            }
        }
    }
}
