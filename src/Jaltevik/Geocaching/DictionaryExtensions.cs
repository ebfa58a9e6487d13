using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Jaltevik.Geocaching
{
    /// <summary>
    /// Writes fields and files as parts of a multipart/form-data body. Every part is
    /// "--boundary" CRLF, its headers, an empty line, the content and CRLF.
    /// </summary>
    static class DictionaryExtensions
    {
        /// <summary>A boundary of 40 characters, as ExecutePostRequest counts it.</summary>
        public static string CreateFormDataBoundary()
        {
            return "----------" + Guid.NewGuid().ToString("N").Substring(0, 30);
        }

        public static void WriteMultipartFormData(Dictionary<string, string> dictionary, Stream stream, string mimeBoundary)
        {
            foreach (KeyValuePair<string, string> pair in dictionary)
            {
                Write(stream, "--" + mimeBoundary + "\r\nContent-Disposition: form-data; name=\"" + pair.Key + "\"\r\n\r\n" + pair.Value + "\r\n");
            }
        }

        public static void WriteMultipartFormData(this FileInfo file, Stream stream, string mimeBoundary, string mimeType, string formKey)
        {
            Write(stream, "--" + mimeBoundary + "\r\nContent-Disposition: form-data; name=\"" + formKey + "\"; filename=\"" + file.Name + "\"\r\nContent-Type: " + mimeType + "\r\n\r\n");
            byte[] content = File.ReadAllBytes(file.FullName);
            stream.Write(content, 0, content.Length);
            Write(stream, "\r\n");
        }

        private static void Write(Stream stream, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
