/*
 * Encrypts and decrypts strings with DES. Encrypt turns the text into UTF-8 bytes, runs them
 * through a CryptoStream into a MemoryStream and returns the result as Base64; Decrypt undoes each
 * step in reverse order. The UTF-8 bytes of the key string serve as both the DES key and the IV,
 * so decryption only matches encryption when it is given the identical key string.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace Pelvilia.Common.EncryptDecrypt
{
    public class EncryptDecrypt_Des
    {
        public static string Encrypt(string sourceString, string keyString)
        {
            byte[] key = Encoding.UTF8.GetBytes(keyString);
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            // The key string must encode to exactly 8 UTF-8 bytes, the DES key size, or creating
            // the transform throws; for example "abcdefgh" works and "abc" does not.
            ICryptoTransform desencrypt = des.CreateEncryptor(key, key);

            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, desencrypt, CryptoStreamMode.Write);
            byte[] inputByteArray = Encoding.UTF8.GetBytes(sourceString);

            cs.Write(inputByteArray, 0, inputByteArray.Length);
            // FlushFinalBlock writes the padded last block, so the ciphertext in ms is complete
            // and its length is a multiple of 8 bytes.
            cs.FlushFinalBlock();

            return Convert.ToBase64String(ms.ToArray());
        }

        /// <summary>
        /// DES를 이용하여 문자열을 복호화합니다.
        /// </summary>
        /// <param name="sourceString">복호화할 텍스트.</param>
        /// <param name="keyString">복호화 키</param>
        /// <returns>복호화된 텍스트</returns>
        public static string Decrypt(string sourceString, string keyString)
        {
            byte[] key = Encoding.UTF8.GetBytes(keyString);
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            ICryptoTransform desencrypt = des.CreateDecryptor(key, key);

            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, desencrypt, CryptoStreamMode.Write);
            // Malformed Base64 input throws here, before any decryption is attempted.
            byte[] inputByteArray = Convert.FromBase64String(sourceString);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            // Removing the padding happens here, so a wrong key or corrupted input usually
            // surfaces as an exception from this call.
            cs.FlushFinalBlock();

            return Encoding.UTF8.GetString(ms.ToArray());
        }
    }
}
