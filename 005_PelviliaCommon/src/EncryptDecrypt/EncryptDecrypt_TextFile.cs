/*
 * Scrambles text files by XOR-ing every byte of their UTF-16 (Encoding.Unicode) form with a
 * one-byte key, 0x55 by default. Encrypt reads the source text, re-encodes it as UTF-16, XORs each
 * byte and writes the raw bytes out. Decrypt XORs the file's bytes with the key again and decodes
 * them as UTF-16; its overload can also save that text in a chosen encoding. Because XOR with the
 * same byte cancels itself, both sides must use the same key.
 */
using System;
using System.Text;
using System.IO;

namespace Pelvilia.Common.EncryptDecrypt
{
    /// <summary>
    /// 참고 Link :
    /// http://www.dotnetspark.com/kb/1810-simple-file-encryption-c-sharp.aspx
    /// </summary>
    public class EncryptDecrypt_TextFile
    {
        public static void Decrypt(string srcFilePath, Byte decryptKey, string dstFilePath, Encoding destFile_Encoding)
        {
            string strData = EncryptDecrypt_TextFile.Decrypt(srcFilePath, decryptKey);

            // The append flag is false, so an existing destination file is overwritten rather than
            // extended.
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(dstFilePath, false, destFile_Encoding))
            {
                sw.Write(strData);
            }
        }

        public static string Decrypt(string srcFilePath, Byte decryptKey = 0x55)
        {
            //get the byte code of the string

            Byte[] bytes = System.IO.File.ReadAllBytes(srcFilePath);


            for (int i = 0; i < bytes.Length; i++)
            {
                // Example: the byte 0x41 XOR 0x55 gives 0x14, and 0x14 XOR 0x55 gives 0x41 again.
                bytes[i] = (Byte)(bytes[i] ^ decryptKey);
            }


            return System.Text.Encoding.Unicode.GetString(bytes);
        }



        public static void Encrypt(string srcFilePath, string dstFilePath, Byte encryptKey = 0x55)
        {
            // The encoding used for reading decides which characters arrive here, but they are
            // always re-encoded as UTF-16 before the XOR, which is what Decrypt expects.
            var strString = File.ReadAllText(srcFilePath, System.Text.Encoding.Default);//어떤 인코딩으로 읽느냐에 따라 Byte 값들이 틀려진다. 1)UTF8, 2)Unicode
            Byte[] bytes = System.Text.Encoding.Unicode.GetBytes(strString);


            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = (Byte)(bytes[i] ^ encryptKey);
            }

            // FileMode.Create replaces any existing destination file.
            using (FileStream fileStream = new FileStream(dstFilePath, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                using (BinaryWriter writer = new BinaryWriter(fileStream))
                {
                    writer.Write(bytes);
                }
            }
        }
    }
}
