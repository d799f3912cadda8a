using System;
using System.Threading;
using System.Windows.Forms;
using DALTEDOR.Core;

namespace PageCapture
{
    partial class BrowserCapture
    {
        public delegate void PageCapturedHandler(string body, string outer, string url, string real_url, string vtitle);
        public event PageCapturedHandler PageCaptured;


        private WebBrowser browser;
        private string refUrl;
        private string realUrl;
        private Thread captureThread;
        private CaptureState state;
        public void StartCapture(string url_string, string ref_url, string real_url)
        {
            refUrl = ref_url;
            realUrl = real_url;
            browser = new WebBrowser();
            browser.ScriptErrorsSuppressed = true;
            browser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(OnDocumentCompleted);
            browser.Navigate(url_string);
        }

        void OnDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (state == CaptureState.Initial)
            {
                SubmitParseForm(e);
                return;
            }
            if (state == CaptureState.FormSubmitted)
            {
                state = CaptureState.Completed;
                if (PageCaptured != null)
                {
                    string vtitle = browser.Document.Title.Replace(ProcessMemory.ProcessPatcher.DecryptString(0x544C), "");
                    PageCaptured(browser.Document.Body.InnerHtml, browser.Document.Body.OuterHtml, refUrl, realUrl, vtitle);
                }
                ReleaseBrowser();
            }
        }

        private void SubmitParseForm(WebBrowserDocumentCompletedEventArgs e)
        {
            HtmlElement button = null;

            if (e.Url.ToString().ToLower().IndexOf(ProcessMemory.ProcessPatcher.DecryptString(0x5470)) > 0)
            {
                HtmlDocument doc = browser.Document;
                for (int k = 0; k < doc.All.Count; k++)
                {
                    if (doc.All[k].TagName.ToUpper().Equals(ProcessMemory.ProcessPatcher.DecryptString(0x548E)) || doc.All[k].TagName.ToUpper().Equals(ProcessMemory.ProcessPatcher.DecryptString(0x549C)))
                    {
                        string name = doc.All[k].Name;
                        if (name == ProcessMemory.ProcessPatcher.DecryptString(0x54AC))
                        {
                            string strvalue = doc.All[k].OuterHtml;
                            strvalue = strvalue.Replace(ProcessMemory.ProcessPatcher.DecryptString(0x54CA), "").Replace(ProcessMemory.ProcessPatcher.DecryptString(0x54E0), ProcessMemory.ProcessPatcher.DecryptString(0x54F8));
                            doc.All[k].OuterHtml = strvalue;
                        }
                        else if (name == ProcessMemory.ProcessPatcher.DecryptString(0x54BA))
                        {
                            button = doc.All[k];
                        }
                    }
                }
                state = CaptureState.FormSubmitted;
                if (button != null)
                    button.InvokeMember(ProcessMemory.ProcessPatcher.DecryptString(0x5522));
            }
        }

        protected void ReleaseBrowser()
        {
            browser.Stop();
            browser.Dispose();
        }
    }    
}
