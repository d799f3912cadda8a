/*
 * Fills buffer from offset by calling Read until count bytes arrive or Read returns zero, and
 * returns the total. A result below count means the stream ended early.
 */
#pragma warning disable 1591

using System.IO;

namespace StreamUtilities
{
    internal static class StreamExtensions
    {
        internal static int ReadFully(byte[] buffer, int offset, int count, Stream stream)
        {
            int total = 0;
            while (total < count)
            {
                int read = stream.Read(buffer, offset, count - total);
                if (read <= 0)
                {
                    return total;
                }
                total += read;
                offset += read;
            }
            return total;
        }
    }
}
