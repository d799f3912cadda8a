/*
 * Appends the platform directory separator to a path that lacks it.
 */
using System;
using System.IO;

namespace DALTEDOR.Core.Common
{
    public static class PathHelper
    {
        public static String GetWithBackslash(string path)
        {
            // On Windows "C:\data" becomes "C:\data\"; a null path throws here.
            if (!path.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                path += Path.DirectorySeparatorChar;
            }
            return path;
        }
    }
}
