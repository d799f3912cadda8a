/*
 * Copies a file in chunks of up to 4096 bytes using asynchronous reads. BeginCopy opens the
 * source, deletes any existing target and starts the first read. Each ReadCallback appends its
 * chunk to the target, raises Progress, then either finishes, stops on cancel or begins the next
 * read. Only one read is pending at a time, since each one is begun from the previous callback.
 */
namespace FileChunking
{
	using System;
	using System.IO;
	using System.Windows.Forms;
    internal class ChunkedFileCopier
    {
        private const int BufferSize = 0x1000;
        public event ProgressHandler Progress;
        public delegate void ProgressHandler(int filesize, int received);

        private int totalSize;
        private int copiedSize;
        private byte[] buffer;
        private Stream sourceStream;
        private string sourcePath;
        private string targetPath;

        public bool IsFinished()
        {
            return finished;
        }

        public void BeginCopy(string source, string destination)
        {
            copiedSize = 0;
            sourcePath = source;
            targetPath = destination;
            FileStream fileStream = null;

            fileStream = new FileStream(source, FileMode.Open, FileAccess.Read);

            totalSize = (int)fileStream.Length;
            sourceStream = fileStream;

            if (File.Exists(destination))
            {
                File.Delete(destination);
            }

            // An empty source gives a zero-length read, whose callback creates an empty target and
            // marks the copy finished.
            buffer = new byte[Math.Min(totalSize, BufferSize)];
            sourceStream.BeginRead(buffer, 0, buffer.Length, new AsyncCallback(
                ReadCallback), null);
        }
        /// <summary>
        /// BeginCopy resets neither this flag nor finished.
        /// </summary>
        bool continueCopy = true;
        public void Cancel()
        {
            continueCopy = false;
        }

        private void ReadCallback(IAsyncResult result)
        {
            int nBytesRead = 0;

            lock (sourceStream)
            {
                nBytesRead = sourceStream.EndRead(result);
            }

            // write buffer into file 
            FileStream fileStream = new FileStream(targetPath, FileMode.Append, FileAccess.Write);
            fileStream.Write(buffer, 0, nBytesRead);
            fileStream.Close();

            copiedSize += nBytesRead;

            MethodInvoker mi = new MethodInvoker(RaiseProgress);
            // Progress runs on another thread and reads the fields only when it runs, so a report
            // can already include later chunks.
            mi.BeginInvoke(null, null);

            if (copiedSize >= totalSize)
            {
                sourceStream.Close();
                finished = true;
                return;
            }

            // Cancel takes effect after the current chunk is written; the source is closed, the
            // partial file stays and finished stays false.
            if (!continueCopy)
            {
                sourceStream.Close();
                return;
            }

            lock (sourceStream)
            {
                int iLeftSize = totalSize - copiedSize;
                // For a 10,000-byte file the reads are 4096, then 4096, then a new 1808-byte
                // buffer for the rest.
                if (iLeftSize < BufferSize)
                {
                    buffer = new byte[iLeftSize];
                }

                sourceStream.BeginRead(buffer, 0, buffer.Length, new AsyncCallback(
                    ReadCallback), null);
            }
        }

        private void RaiseProgress()
        {
            if (Progress != null)
                Progress(totalSize, copiedSize);
        }

        private bool finished = false;
    }
}
