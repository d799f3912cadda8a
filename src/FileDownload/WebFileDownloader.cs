/*
 * Fetches a URL over HTTP either into a file or into an in-memory stream, and reports success as a
 * bool. Both methods copy in 1024-byte chunks until Read returns 0, and they share no state. Any
 * exception is swallowed, and the method returns false.
 */
using System;
using System.IO;
using System.Net;

namespace FileDownload
{
    class WebFileDownloader
    {
        public bool DownloadFile(string url, string destination)
        {
            bool success = false;
            int bytesRead;
            Stream s = null;
            FileStream f = null;
            byte[] buff = new byte[1024];
            WebResponse response = null;

            try
            {
                // FileMode.Create truncates an existing file, and it runs before the request. A
                // request that then fails leaves an empty or partly written file at destination.
                f = new FileStream(destination, FileMode.Create);
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url);
                response = webRequest.GetResponse();
                s = response.GetResponseStream();
                bytesRead = s.Read(buff, 0, 1024);
                while (bytesRead > 0)
                {
                    // Only bytesRead bytes are written, because the last chunk is usually shorter
                    // than the buffer.
                    f.Write(buff, 0, bytesRead);
                    bytesRead = s.Read(buff, 0, 1024);
                }
                success = true;
            }
            catch (Exception ex)
            {

            }
            finally
            {
                if (f != null)
                    f.Close();
                if (s != null)
                    s.Close();
                if (response != null)
                    response.Close();
            }
            return success;
        }
        public bool DownloadToStream(string url, out Stream result)
        {
            // Callers get null whenever the method returns false.
            result = null;
            bool success = false;
            int bytesRead;
            Stream s=null;
            MemoryStream m;
            byte[] buff = new byte[1024];
            WebResponse response = null;

            try
            {
                m = new MemoryStream();
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url);
                response = webRequest.GetResponse();
                s = response.GetResponseStream();
                bytesRead = s.Read(buff, 0, 1024);
                while (bytesRead > 0)
                {
                    m.Write(buff, 0, bytesRead);
                    bytesRead = s.Read(buff, 0, 1024);
                }
                // After the writes, Position sits at the end of the data. A caller must set
                // Position to 0 before reading.
                result = m;
                success = true;
            }
            catch (Exception ex)
            {

            }
            finally
            {
                if (response != null)
                    response.Close();
            }
            return success;
        }
    }
}
