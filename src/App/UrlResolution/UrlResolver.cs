/*
 * Follows a URL's redirects on a background thread and reports the final address through the
 * UrlResolved event, along with the caller's key. StartResolve stores the key and url in fields,
 * then starts a worker that reads them. The worker fires the event even when resolution fails.
 */
using System;
using System.Net;
using System.Threading;
using AppHelpers;

namespace App.UrlResolution
{
	internal class UrlResolver
	{
		public delegate void UrlResolvedHandler(UrlResolver sender, string key, string resolvedUrl);

		private UrlResolvedHandler urlResolved;

		private Thread workerThread;

		private string url;

		private string key;

		public event UrlResolvedHandler UrlResolved
		{
			add
			{
				urlResolved = (UrlResolvedHandler)Delegate.Combine(urlResolved, value);
			}
			remove
			{
				urlResolved = (UrlResolvedHandler)Delegate.Remove(urlResolved, value);
			}
		}

		/// <summary>
		/// A second call before the worker has read the fields replaces both values.
		/// </summary>
		public void StartResolve(string key, string url)
		{
			this.url = url;
			this.key = key;
			workerThread = new Thread(ResolveWorker);
			// As a background thread, it does not keep the process alive at exit.
			workerThread.IsBackground = true;
			workerThread.Start();
		}

		private void ResolveWorker()
		{
			string resolvedUrl = null;
			HttpWebRequest httpWebRequest = null;
			try
			{
				httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
				httpWebRequest.UserAgent = AppActions.GetUserAgent();
				// The response is not used; Address then holds the URI the request ended at after
				// redirects.
				httpWebRequest.GetResponse();
				resolvedUrl = httpWebRequest.Address.AbsoluteUri;
			}
			catch
			{
			}
			finally
			{
				if (httpWebRequest != null)
				{
					// Abort ends the request, so the unread response is not left open.
					httpWebRequest.Abort();
				}
			}
			if (urlResolved != null)
			{
				// Runs on the worker thread; resolvedUrl stays null if any step failed.
				urlResolved(this, key, resolvedUrl);
			}
		}
	}
}
