/*
 * Strips the root from a path string: a drive prefix such as "C:" or "C:\", or the server and
 * share of a name that begins with two separators. Any other input is returned unchanged.
 */
using System;
using System.Collections.Generic;

namespace ICSharpCode.SharpZipLib.Core
{
    public abstract class WindowsPathUtils
    {
        /// <summary>
        /// The internal constructor, together with abstract, means no instance or subclass can be
        /// made outside this assembly, so the member is used statically.
        /// </summary>
        internal WindowsPathUtils() { 
        }

        /// <summary>
        /// Drop path root (drive on windows) with path.
        /// Unify directory separator with '\\'.
        /// </summary>
        /// <param name="path">
        /// A <see cref="System.String"/> that contains path information.
        /// </param>
        /// <returns>
        /// Updated path value.
        /// </returns>
        public static string DropPathRoot(string path)
        {
            string result = path;

            if ((path != null) && (path.Length > 0))
            {
                // A single leading separator is not a UNC prefix, and the path comes back
                // unchanged.
                if ((path[0] == '\\') || (path[0] == '/'))
                {
                    // UNC name ?
                    if ((path.Length > 1) && ((path[1] == '\\') || (path[1] == '/')))
                    {
                        // max counts the separators to pass: the one after the server and the one
                        // after the share. For "//srv/share/a.txt" the loop stops at index 11, the
                        // second separator.
                        int index = 2;
                        int max = 2;
                        while ((index < path.Length) && ((path[index] != '\\' && path[index] != '/') || (--max > 0)))
                        {
                            index++;
                        }

                        // Steps past the stopping separator, so the example gives "a.txt". For
                        // "//srv/share" the index passes the end and the result is empty.
                        index++;
                        if (index < path.Length)
                        {
                            result = path.Substring(index);
                        }
                        else
                        {
                            result = "";
                        }
                    }
                }
                else if ((path.Length > 1) && (path[1] == ':'))
                {
                    // Drops "C:" alone, or "C:" plus one separator: both "C:\x" and "C:x" give
                    // "x".
                    int dropCount = 2;
                    if (path.Length > 2)
                    {
                        if ((path[2] == '\\') || (path[2] == '/'))
                        {
                            dropCount = 3;
                        }
                    }
                    result = result.Remove(0, dropCount);
                }
            }
            return result;
        }
    }
}
