/*
 * Turns a stored compressed value back into its text, which User does for each registered mobile
 * number before comparing it with the one entered.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace FT.GenericBL
{
    public static class GenericMethods
    {
        /// <summary>
        /// Expands a stored value (e-mail, mobile number): UTF-8 text, gzip-compressed, then Base64.
        /// </summary>
        public static string UnCompress(string compressedText)
        {
            // Null or empty input returns empty text instead of reaching the Base64 decoding.
            if (string.IsNullOrEmpty(compressedText))
            {
                return string.Empty;
            }
            // Disposing the GZipStream also closes the MemoryStream it wraps.
            using (GZipStream zipStream = new GZipStream(new MemoryStream(Convert.FromBase64String(compressedText)), CompressionMode.Decompress))
            using (StreamReader reader = new StreamReader(zipStream, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
