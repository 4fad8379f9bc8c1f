/*
 * MD5 helpers hash a string's Encoding.Default bytes into hex text, and DES helpers encrypt or
 * decrypt with the key's first 8 characters in ECB mode with zero padding. EncryptString
 * Base64-encodes EncryptData's output, and DecryptString Base64-decodes before DecryptData and
 * turns the bytes back into text with the same encoding. The byte methods report cipher failures
 * by returning null, which the string methods turn into an empty string.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SvLib
{
    public static class Encryption
    {
        /// <summary>
        /// MD5加密
        /// </summary>
        public static class MD5
        {
            public static string Get(string str)
            {
                // Encoding.Default is the ANSI code page on .NET Framework and UTF-8 on .NET Core,
                // so the same non-ASCII text can hash differently between runtimes.
                byte[] data = Encoding.Default.GetBytes(str);
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                byte[] result = md5.ComputeHash(data);
                // BitConverter.ToString writes the 16 digest bytes as uppercase hex pairs joined
                // by dashes, 47 characters; GetPassword strips the dashes to leave 32.
                return BitConverter.ToString(result);
            }

            public static string GetPassword(string str)
            {
                byte[] data = Encoding.Default.GetBytes(str);
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                byte[] result = md5.ComputeHash(data);
                return BitConverter.ToString(result).Replace("-", "");
            }
        }
        
        /// <summary>
        /// DES加密
        /// </summary>
        public static class DES
        {
            private static readonly byte[] IV = { 0x56, 0x47, 0x01, 0x28, 0x40, 0x52, 0x33, 0xEF };
            public static string EncryptString(string key, string str)
            {
                byte[] bytes = System.Text.Encoding.Default.GetBytes(str);
                byte[] buffer = EncryptData(key, bytes);
                return (buffer != null) ? Convert.ToBase64String(buffer, 0, buffer.Length) : "";
            }

            public static byte[] EncryptData(string key, byte[] data)
            {
                // A key shorter than 8 characters throws ArgumentOutOfRangeException here, outside
                // the try, so the caller gets the exception instead of null.
                byte[] bytes = Encoding.Default.GetBytes(key.Substring(0, 8));
                try
                {
                    using DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
                    cryptoProvider.Mode = CipherMode.ECB;
                    // Zero padding fills the last block to 8 bytes, so 5 input bytes encrypt to 8.
                    cryptoProvider.Padding = PaddingMode.Zeros;
                    using MemoryStream ms = new MemoryStream();
                    using ICryptoTransform transform = cryptoProvider.CreateEncryptor(bytes, IV);
                    using CryptoStream cs = new CryptoStream(ms, transform, CryptoStreamMode.Write);
                    cs.Write(data, 0, data.Length);
                    // FlushFinalBlock pads and writes the last block; without it ms would lack the
                    // final 8 bytes.
                    cs.FlushFinalBlock();
                    return ms.ToArray();
                }
                catch
                {
                    return null;
                }
            }

            public static string DecryptString(string key, string decryptStr)
            {
                // Invalid Base64 throws FormatException here, before DecryptData's catch could
                // turn the failure into an empty string.
                byte[] buffer = Convert.FromBase64String(decryptStr);
                byte[] bytes = DecryptData(key, buffer);
                return (bytes != null) ? Encoding.Default.GetString(bytes, 0, bytes.Length) : "";
            }

            public static byte[] DecryptData(string key, byte[] data)
            {
                try
                {
                    // Unlike EncryptData, a short key is caught here and yields null.
                    byte[] bytes = Encoding.Default.GetBytes(key.Substring(0, 8));
                    using DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
                    cryptoProvider.Mode = CipherMode.ECB;
                    cryptoProvider.Padding = PaddingMode.Zeros;
                    using MemoryStream ms = new MemoryStream();
                    using ICryptoTransform transform = cryptoProvider.CreateDecryptor(bytes, IV);
                    using CryptoStream cs = new CryptoStream(ms, transform, CryptoStreamMode.Write);
                    cs.Write(data, 0, data.Length);
                    cs.FlushFinalBlock();
                    // Zero padding is not removed on decryption, so the output length stays a
                    // multiple of 8.
                    return ms.ToArray();
                }
                catch
                {
                    return null;
                }
            }
        }
    }
}
