/*
 * Fetches the content length of a URL on a background thread and reports it through the Completed
 * event. Probe packs the URL and header value into a ProbeRequest, whose Run method calls
 * FetchContentLength on a new thread. That method sends one request with a set method and one
 * header, reads the response length, and passes url, header value and length to subscribers. State
 * shared across threads is the subscriber list and the most recently started thread.
 */
namespace ContentProbing
{
    using ProcessMemory;
    using System;
    using System.Net;
    using System.Threading;

    internal class ContentLengthProber
    {
        private ProbeCompletedHandler completed;
        private Thread probeThread;

        public event ProbeCompletedHandler Completed
        {
            add
            {
                this.completed += value;
            }
            remove
            {
                this.completed -= value;
            }
        }

        public void Probe(string url, string headerValue)
        {
            ProbeRequest request = new ProbeRequest();
            request.Url = url;
            request.HeaderValue = headerValue;
            request.Owner = this;
            // Each call overwrites probeThread, so only the latest thread stays referenced while
            // earlier probes keep running.
            this.probeThread = new Thread(new ThreadStart(request.Run));
            // As a background thread, a pending probe does not keep the process alive at exit.
            this.probeThread.IsBackground = true;
            this.probeThread.Start();
        }

        private void FetchContentLength(string url, string headerValue)
        {
            // Stays 0 if the request throws, because the exception is swallowed.
            long contentLength = 0L;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.UserAgent = AppHelpers.AppActions.GetUserAgent();
                request.Method = ProcessPatcher.DecryptString(0x1410c);
                request.Headers.Set(ProcessPatcher.DecryptString(0x14116), headerValue);
                using (WebResponse response = request.GetResponse())
                {
                    contentLength = response.ContentLength;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Runs in finally so subscribers hear of failures too, with length 0. The handler
                // runs on the probe thread, not the caller's.
                if (this.completed != null)
                {
                    this.completed(url, headerValue, contentLength);
                }
            }
        }

        /// <summary>
        /// Carries the arguments into the thread, since ThreadStart takes no parameters.
        /// </summary>
        private sealed class ProbeRequest
        {
            public string Url;
            public string HeaderValue;
            public ContentLengthProber Owner;

            public void Run()
            {
                this.Owner.FetchContentLength(this.Url, this.HeaderValue);
            }
        }

        public delegate void ProbeCompletedHandler(string url, string headerValue, long contentLength);
    }
}
