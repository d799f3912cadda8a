using System;
using System.Runtime.CompilerServices;

namespace App.PathSafety
{
    partial class PathValidator
    {
        /// <summary>
        /// Spaces are in the list too, so a space is reported as forbidden.
        /// </summary>
        private static string u36NMxBv8 = "# : ? < * \"";

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasInvalidChar(PathKind c, string d, out string e)
        {
            e = null;
            string m = null;
            int s;
            if (c == PathKind.CheckFilderName)
            {
                m = d;
            }
            else
            {
                // Only the folder part is checked; without a backslash nothing is checked and
                // false is returned.
                s = d.LastIndexOf('\\');
                m = s >= 0 ? d.Substring(0, s) : "";
            }

            bool v = false;

            // Drops every ":\" and "\\", e.g. "C:\Videos" becomes "CVideos", so drive colons
            // aren't reported.
            m = m.Replace(":\\", "").Replace("\\\\", "");

            char x;
            foreach (char y in m)
            {
                x = y;
                if (u36NMxBv8.Contains(x.ToString()))
                {
                    v = true;
                    e = x.ToString();
                    break;
                }
            }
            return v;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string ReplaceInvalidChars(string c)
        {
            char d;
            foreach (char e in c)
            {
                d = e;
                if (u36NMxBv8.Contains(d.ToString()))
                {
                    c = c.Replace(d.ToString(), " ");
                }
            }
            return c;
        }
    }
}
