/*
 * Reads "key=value" lines into one dictionary that every getter and Set share, and AcceptChanges
 * writes that dictionary back out as the same kind of lines. Load has to run first: it sets the
 * file name that AcceptChanges writes to and clears any earlier values. Keys and values are
 * trimmed, and lines the parser skips are not written back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Jaltevik
{
    /// <summary>
    /// The program's settings: "key=value" lines of the settings file shipped with the program.
    /// Set changes a value; AcceptChanges writes all values back to that file.
    /// </summary>
    public static class Config
    {
        private static string fileName;
        private static Dictionary<string, string> values = new Dictionary<string, string>();

        public static void Load(string file)
        {
            fileName = file;
            values.Clear();
            foreach (string line in File.ReadAllLines(file))
            {
                int split = line.IndexOf('=');
                // split > 0 drops lines with no '=' (-1) and lines that begin with it (0), so "=x"
                // never makes an empty key; a later line with the same key overwrites the earlier
                // one.
                if (split > 0)
                    values[line.Substring(0, split).Trim()] = line.Substring(split + 1).Trim();
            }
        }

        public static string GetString(string key)
        {
            string value;
            return values.TryGetValue(key, out value) ? value : "";
        }

        public static bool GetBool(string key)
        {
            bool value;
            // A missing key gives "", which fails to parse, so unset keys and any text other than
            // "true" or "false" (in any case) read as false.
            return bool.TryParse(GetString(key), out value) && value;
        }

        public static string GetAccessToken()
        {
            return GetString("AccessToken");
        }

        public static void Set(string key, object value)
        {
            // The invariant culture writes a double as "1.5" on every system, never "1,5".
            values[key] = Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public static void AcceptChanges()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in values)
                lines.Add(pair.Key + "=" + pair.Value);
            File.WriteAllLines(fileName, lines.ToArray());
        }
    }
}
