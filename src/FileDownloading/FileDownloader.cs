/*
 * Copies the body of an HTTP response into a local file in 1024-byte chunks. Copying stops at the
 * end of the data, on Cancelled, on a stop request, or once the byte count passes maxSize.
 * Download reports through both its return value and the Completed event. It returns false on any
 * exception and true only when more than 512 bytes were counted.
 */
namespace FileDownloading
{
    using System;
    using System.IO;
    using System.Net;
    using System.Windows.Forms;

    internal class FileDownloader
    {
        private string userAgent = "";
        public long BytesDownloaded;
        public bool Cancelled;
        private bool stopRequested;
        public delegate void DownloadCompletedHandler(bool success);

        public event DownloadCompletedHandler Completed;

        public bool Download(long maxSize, string url, string localFileName)
        {
            bool result = false;
            int read = 0;
            Stream responseStream = null;
            Stream fileStream = null;
            byte[] buffer = new byte[1024];
            // The file is created, truncating any existing file, before the request is made, so a
            // failed request still leaves an empty or partial file.
            fileStream = new FileStream(localFileName, FileMode.Create);
            WebResponse response = null;
            try
            {
                WebRequest request = WebRequest.Create(url);
                // A non-HTTP scheme makes this cast throw, and the catch turns that into
                // Completed(false).
                HttpWebRequest httpRequest = (HttpWebRequest)request;
                httpRequest.UserAgent = this.userAgent;
                response = httpRequest.GetResponse();
                responseStream = response.GetResponseStream();
                read = responseStream.Read(buffer, 0, 1024);
                // Each call counts its own bytes from zero.
                this.BytesDownloaded = read;
                while ((read > 0) && ((this.Cancelled == false)))
                {
                    fileStream.Write(buffer, 0, read);
                    read = responseStream.Read(buffer, 0, 1024);
                    this.BytesDownloaded += read;
                    // This is checked after counting but before writing, so the chunk that crosses
                    // maxSize is dropped. With maxSize 2000, reads of 1024 and 1024 give a count
                    // of 2048, and only the first chunk reaches the file.
                    if (((this.stopRequested == true) || (this.BytesDownloaded > maxSize)))
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed download reports only Completed(false) and returns false, however many
                // bytes had been counted.
                if (this.Completed != null)
                {
                    this.Completed(false);
                }
                MessageBox.Show(ex.ToString());
                return false;
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
                if (responseStream != null)
                {
                    responseStream.Close();
                }
                if (response != null)
                {
                    response.Close();
                }
            }
            // Reached after any normal exit, including stopped or cancelled downloads. A count of
            // 512 bytes or fewer returns false without raising Completed.
            if (this.BytesDownloaded > 512L)
            {
                if (this.Completed != null)
                {
                    this.Completed(true);
                }
                result = true;
            }
            return result;
        }

        public bool GetStopRequested()
        {
            return this.stopRequested;
        }
        /// <summary>
        /// Download never clears this flag, so a set value also cuts short later calls.
        /// </summary>
        public void SetStopRequested(bool value)
        {
            this.stopRequested = value;
        }
        public string GetUserAgent()
        {
            return this.userAgent;
        }
        public void SetUserAgent(string value)
        {
            this.userAgent = value;
        }
    }
}
