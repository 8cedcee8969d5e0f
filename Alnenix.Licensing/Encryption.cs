/*
 * Encrypts strings with RC2 under a key and IV built into the class, and adds a Base64 layer so
 * the result can travel as text. Encrypt turns UTF-16 text into cipher bytes, and Decrypt reads
 * them back and decodes UTF-16. Encryptable and ActivationRequest call the Base64 wrappers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace Alnenix.Licensing
{
    internal static class Encryption
    {

        /// <summary>
        /// Example: "ab" is 4 UTF-16 bytes, padded to one 8-byte RC2 block, so it gives 8 cipher
        /// bytes, which become 12 Base64 characters.
        /// </summary>
        internal static byte[] Encrypt(string what)
        {

            RC2CryptoServiceProvider cryptoProvider = new RC2CryptoServiceProvider();
            byte[] fromEncoding = GetRc2Key();
            byte[] initVector = GetRcIV();
            ICryptoTransform encryptor = cryptoProvider.CreateEncryptor(fromEncoding, initVector);
            MemoryStream msEncrypt = new MemoryStream();
            CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write);
            // Decrypt decodes with the same UTF-16 encoding; changing one side alone garbles the
            // text.
            byte[] content = UnicodeEncoding.Unicode.GetBytes(what);
            csEncrypt.Write(content, 0, content.Length);
            // Writes the final padded block; without this call the last partial block never
            // reaches the memory stream.
            csEncrypt.FlushFinalBlock();
            byte[] encrypted = msEncrypt.ToArray();

            return encrypted;
        }

        internal static string Decrypt(byte[] what)
        {
            RC2CryptoServiceProvider cryptoProvider = new RC2CryptoServiceProvider();
            byte[] fromEncoding = GetRc2Key();
            byte[] initVector = GetRcIV();
            ICryptoTransform decryptor = cryptoProvider.CreateDecryptor(fromEncoding, initVector);            
            MemoryStream msDecrypt = new MemoryStream(what);
            CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read);

            // Reads byte by byte until ReadByte returns -1 at the end of the stream, which
            // collects plaintext of any length.
            List<byte> content = new List<byte>();
            int b = 0;
            do
            {
                b = csDecrypt.ReadByte();
                if (b != -1)
                {
                    content.Add((byte)b);
                }
            }
            while (b != -1);

            string decrypted = UnicodeEncoding.Unicode.GetString(content.ToArray());
            return decrypted;
        }

        internal static string EncryptBase64(string what)
        {
            byte[] encrypt = Encryption.Encrypt(what);
            return Convert.ToBase64String(encrypt);
        }

        internal static string DecryptBase64(string what)
        {
            // Throws FormatException when the text is not valid Base64.
            byte[] encrypted = Convert.FromBase64String(what);
            return Decrypt(encrypted);
        }

        /// <summary>
        /// Encrypt and Decrypt both take their key and IV from these helpers, so changing either
        /// one makes data encrypted earlier unreadable.
        /// </summary>
        private static byte[] GetRc2Key()
        {
            byte[] key = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16 };
            return key;
        }

        /// <summary>
        /// The IV length must match RC2's 8-byte block size.
        /// </summary>
        private static byte[] GetRcIV()
        {
            byte[] initVector = { 63, 225, 27, 39, 3, 48, 51, 12 };
            return initVector;
        }

    }
}
