/*
 * Checks path text against a fixed set of forbidden characters, either reporting the first one
 * found in a folder part or replacing each one in a name with a space.
 */
using System;

namespace App.PathSafety
{
    partial class PathValidator
    {
        /// <summary>
        /// Lookups match single characters against this whole string, so the separating spaces
        /// count as forbidden too.
        /// </summary>
        private static string forbiddenChars = "# : ? < * \"";

        internal static bool HasInvalidChar(PathKind kind, string path, out string invalidChar)
        {
            invalidChar = null;
            string folder = null;
            int lastBackslash;
            if (kind == PathKind.CheckFilderName)
            {
                folder = path;
            }
            else
            {
                lastBackslash = path.LastIndexOf('\\');
                // File paths are cut at the last backslash; with none, the folder is empty and
                // nothing is reported.
                folder = lastBackslash >= 0 ? path.Substring(0, lastBackslash) : "";
            }

            bool found = false;

            // Removes the drive separator so its colon is not reported, e.g. "C:\a?b" becomes
            // "Ca?b" and "?" is reported.
            folder = folder.Replace(":\\", "").Replace("\\\\", "");

            foreach (char ch in folder)
            {
                if (forbiddenChars.Contains(ch.ToString()))
                {
                    found = true;
                    invalidChar = ch.ToString();
                    break;
                }
            }
            return found;
        }

        internal static string ReplaceInvalidChars(string name)
        {
            foreach (char ch in name)
            {
                if (forbiddenChars.Contains(ch.ToString()))
                {
                    name = name.Replace(ch.ToString(), " ");
                }
            }
            return name;
        }
    }
}
