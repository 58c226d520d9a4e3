/*
 * XML and HMAC helpers. BuildXml runs a caller's write delegate against a UTF-8 XmlWriter over a
 * memory buffer and returns the text. The ComputeHmac overloads key HMAC-SHA256 with the UTF-8
 * bytes of a string and return Base64. BuildSignatureBase joins four parts with StringTable
 * separators.
 */
using System.IO;
using System.Threading.Tasks;
using System.Xml;
using System.Security.Cryptography;
using System.Text;
using System;
using Catalog;
using System.Runtime.CompilerServices;

namespace App.Signing
{
    public static class Signer
    {
        /// <summary>
        /// This is a property, so each call gets fresh settings. NewLineChars still applies to line
        /// breaks inside text, because NewLineHandling defaults to Replace.
        /// </summary>
        private static XmlWriterSettings WriterSettings => new XmlWriterSettings
        {
            Encoding = System.Text.Encoding.UTF8,
            NewLineChars = (string)StringTable.DecodeTextAt1412Len2(),
            Indent = false
        };

        public static async Task<string> ReadTextAsync(Stream stream)
        {
            using (var reader = new StreamReader(stream))
            {
                return await reader.ReadToEndAsync();
            }
        }
        
        public static string BuildXml(Action<XmlWriter> write)
        {
            using (var hmacStream = new MemoryStream())
            {
                using (var xmlWriter = XmlWriter.Create(hmacStream, WriterSettings))
                {
                    xmlWriter.WriteStartDocument();
                    write(xmlWriter);
                    // Close flushes everything into the buffer, which ToArray then reads.
                    xmlWriter.Close();
                }
                return Encoding.UTF8.GetString(hmacStream.ToArray());
            }
        }

        public static string ComputeHmac(Stream stream, string key)
        {
            // Rewinds first so the whole stream is hashed whatever its current position; a
            // non-seekable stream makes Seek throw.
            stream.Seek(0, SeekOrigin.Begin);
            using (var hmacsha256 = new HMACSHA256(Encoding.UTF8.GetBytes(key)))
            {
                // A SHA-256 HMAC is 32 bytes, so the Base64 result is always 44 characters ending
                // in one '='.
                return System.Convert.ToBase64String(hmacsha256.ComputeHash(stream));
            }
        }

        public static string ComputeHmac(string text, string key)
        {
            var hash = Encoding.UTF8.GetBytes(text);

            using (var hmacsha256 = new HMACSHA256(Encoding.UTF8.GetBytes(key)))
            {
                return System.Convert.ToBase64String(hmacsha256.ComputeHash(hash));
            }
        }

        public static string BuildSignatureBase(string first, string second, string third, string fourth, bool useFirstSeparator)
        {
            // The flag changes only the separator between first and second; the other two
            // separators are the same in both branches.
            return useFirstSeparator ? first + (string)StringTable.DecodeTextAt742Len18() + second + (string)StringTable.DecodeTextAt950Len20() + third + (string)StringTable.DecodeTextAt604Len18() + fourth : first + (string)StringTable.DecodeTextAt396Len18() + second + (string)StringTable.DecodeTextAt950Len20() + third + (string)StringTable.DecodeTextAt604Len18() + fourth;
        }
    }
}
