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

        public void Probe(string c, string d)
        {
            ProbeRequest e = new ProbeRequest();
            e.Url = c;
            e.HeaderValue = d;
            e.Owner = this;
            // Each call starts its own thread, and the field keeps only the latest. As a
            // background thread, a pending probe never keeps the process alive.
            this.probeThread = new Thread(new ThreadStart(e.Run));
            this.probeThread.IsBackground = true;
            this.probeThread.Start();
        }

        private void FetchContentLength(string c, string d)
        {
            // Stays zero when the request fails, because any exception is swallowed.
            long e = 0L;
            try
            {
                HttpWebRequest s = (HttpWebRequest)WebRequest.Create(c);
                s.UserAgent = AppHelpers.AppActions.GetUserAgent();
                s.Method = ProcessPatcher.DecryptString(0x1410c);
                s.Headers.Set(ProcessPatcher.DecryptString(0x14116), d);
                using (WebResponse response = s.GetResponse())
                {
                    // Can be -1 when the response carries no length.
                    e = response.ContentLength;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Runs whether the request succeeded or threw, so listeners always hear back. They
                // are called on the probe thread, not the UI thread.
                if (this.completed != null)
                {
                    this.completed(c, d, e);
                }
            }
        }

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

        public delegate void ProbeCompletedHandler(string p0, string p1, long p2);
    }
}
