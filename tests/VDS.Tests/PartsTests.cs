using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using App.PathSafety;
using App.UrlResolution;
using ContentProbing;
using DALTEDOR;
using DALTEDOR.Core.Common;
using FileChunking;
using FileDownload;
using FileDownloading;
using ICSharpCode.SharpZipLib.Zip;
using KeyValueStore;
using Profiles;
using SecretCipher;
using StreamUtilities;
using TimeFormatting;
using WebFetch;
using Xunit;
using ZipWriting;

namespace VDS.Tests
{
	/// <summary>
	/// Serves fixed bytes on 127.0.0.1: /file, /tiny (its first 100 bytes), /redirect (302 to /file),
	/// anything else 404.
	/// </summary>
	public sealed class LoopServer : IDisposable
	{
		private readonly HttpListener listener = new HttpListener();
		public readonly byte[] Body = Enumerable.Range(0, 5000).Select(i => (byte)('a' + i % 26)).ToArray();
		public string Root;

		public LoopServer()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			Root = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
			probe.Stop();
			listener.Prefixes.Add(Root);
			listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		private void Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext c;
				try { c = listener.GetContext(); } catch { return; }
				string path = c.Request.Url.AbsolutePath;
				if (path == "/redirect")
				{
					c.Response.Redirect(Root + "file");
				}
				else if (path == "/file" || path == "/tiny")
				{
					int length = path == "/tiny" ? 100 : Body.Length;
					c.Response.ContentLength64 = length;
					c.Response.OutputStream.Write(Body, 0, length);
				}

				else
				{
					c.Response.StatusCode = 404;
				}
				c.Response.Close();
			}
		}

		public void Dispose()
		{
			listener.Close();
		}
	}

	public class PartsTests : IClassFixture<LoopServer>
	{
		private readonly LoopServer server;

		public PartsTests(LoopServer server)
		{
			this.server = server;
		}

		private static string Temp(string name)
		{
			string dir = Path.Combine(Path.GetTempPath(), "vds-parts");
			Directory.CreateDirectory(dir);
			return Path.Combine(dir, name);
		}

		private static string Run(string file, string args)
		{
			ProcessStartInfo psi = new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true };
			using (Process p = Process.Start(psi))
			{
				string output = p.StandardOutput.ReadToEnd();
				p.WaitForExit();
				Assert.Equal(0, p.ExitCode);
				return output;
			}
		}

		private static void AddEntry(ZipEntryWriter zip, string name, CompressionMethod method, byte[] data)
		{
			ZipEntry entry = new ZipEntry(name) { CompressionMethod = method };
			if (method == CompressionMethod.Stored)
			{
				ICSharpCode.SharpZipLib.Checksum.Crc32 crc = new ICSharpCode.SharpZipLib.Checksum.Crc32();
				crc.Update(data);
				entry.Size = data.Length;
				entry.Crc = crc.Value;
			}
			zip.PutNextEntry(entry);
			zip.Write(data, 0, data.Length);
		}

		private static readonly byte[] Text = Encoding.ASCII.GetBytes(string.Concat(Enumerable.Repeat("video download and convert ", 400)));

		[Fact]
		public void ZipEntryWriterWritesStoredDeflatedAndBzip2EntriesThatUnzipReads()
		{
			string path = Temp("three.zip");
			using (ZipEntryWriter zip = new ZipEntryWriter(File.Create(path)))
			{
				zip.SetComment("made by VDS");
				AddEntry(zip, "stored.txt", CompressionMethod.Stored, Text);
				AddEntry(zip, "deflated.txt", CompressionMethod.Deflated, Text);
				AddEntry(zip, "bzip2.txt", CompressionMethod.BZip2, Text);
				zip.Finish();
			}
			Assert.Contains("No errors detected", Run("unzip", "-t " + path));
			Assert.Contains("made by VDS", Run("unzip", "-z " + path));
			foreach (string name in new[] { "stored.txt", "deflated.txt", "bzip2.txt" })
			{
				Assert.Equal(Encoding.ASCII.GetString(Text), Run("unzip", "-p " + path + " " + name));
			}
			Assert.True(new FileInfo(path).Length < Text.Length * 2);
		}

		/// <summary>A stream that cannot seek, so sizes and CRC go into data descriptors.</summary>
		private class OneWayStream : MemoryStream
		{
			public override bool CanSeek { get { return false; } }
			public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		}

		[Fact]
		public void ZipEntryWriterWritesDataDescriptorsWhenItCannotSeekBack()
		{
			OneWayStream stream = new OneWayStream();
			ZipEntryWriter zip = new ZipEntryWriter(stream);
			AddEntry(zip, "a.txt", CompressionMethod.Deflated, Text);
			AddEntry(zip, "b.txt", CompressionMethod.BZip2, Text);
			zip.Finish();
			string path = Temp("oneway.zip");
			File.WriteAllBytes(path, stream.ToArray());
			Assert.Contains("No errors detected", Run("unzip", "-t " + path));
			Assert.Equal(Encoding.ASCII.GetString(Text), Run("unzip", "-p " + path + " a.txt"));
			Assert.Equal(Encoding.ASCII.GetString(Text), Run("unzip", "-p " + path + " b.txt"));
		}

		[Fact]
		public void ZipEntryWriterLevelZeroStoresMoreThanLevelNine()
		{
			long[] sizes = new long[2];
			int[] levels = { 0, 9 };
			for (int i = 0; i < 2; i++)
			{
				MemoryStream stream = new MemoryStream();
				ZipEntryWriter zip = new ZipEntryWriter(stream);
				zip.SetLevel(levels[i]);
				AddEntry(zip, "a.txt", CompressionMethod.Deflated, Text);
				zip.Finish();
				sizes[i] = stream.ToArray().Length;
			}
			Assert.True(sizes[0] > sizes[1] * 10);
		}

		[Fact]
		public void ZipEntryWriterRefusesWhatItCannotWrite()
		{
			ZipEntryWriter zip = new ZipEntryWriter(new MemoryStream());
			Assert.Throws<ArgumentException>(() => zip.SetComment(new string('c', 70000)));
			Assert.Throws<ArgumentException>(() => zip.SetDefaultMethod(99));
			Assert.Throws<InvalidOperationException>(() => zip.Write(Text, 0, 1));
			Assert.Throws<InvalidOperationException>(() => zip.CloseEntry());
			// Stored entries need their size and CRC before the data.
			Assert.Throws<ZipException>(() => zip.PutNextEntry(new ZipEntry("a") { CompressionMethod = CompressionMethod.Stored }));
			Assert.Throws<ZipException>(() => zip.PutNextEntry(new ZipEntry("b") { CompressionMethod = CompressionMethod.Stored, Size = 3 }));
			Assert.Throws<ZipException>(() => zip.PutNextEntry(new ZipEntry("c") { CompressionMethod = CompressionMethod.Stored, Size = 3, CompressedSize = 4, Crc = 0 }));
			// A declared size must match what was written.
			zip.PutNextEntry(new ZipEntry("d") { Size = 100 });
			zip.Write(Text, 0, 90);
			Assert.Throws<ZipException>(() => zip.CloseEntry());
			zip = new ZipEntryWriter(new MemoryStream());
			zip.Finish();
			Assert.Throws<InvalidOperationException>(() => zip.PutNextEntry(new ZipEntry("e")));
		}

		private static void Amf(List<byte> b, string name, double value)
		{
			b.AddRange(new byte[] { 0, (byte)name.Length });
			b.AddRange(Encoding.ASCII.GetBytes(name));
			b.Add(0);
			b.AddRange(Enumerable.Reverse(BitConverter.GetBytes(value)));
		}

		/// <summary>An FLV header and one script tag holding onMetaData with seven values.</summary>
		private static byte[] Flv()
		{
			List<byte> data = new List<byte> { 2, 0, 10 };
			data.AddRange(Encoding.ASCII.GetBytes("onMetaData"));
			data.AddRange(new byte[] { 8, 0, 0, 0, 7 });
			Amf(data, "duration", 12.5);
			Amf(data, "width", 320);
			Amf(data, "height", 240);
			Amf(data, "videodatarate", 400);
			Amf(data, "audiodatarate", 64);
			Amf(data, "framerate", 25);
			data.AddRange(new byte[] { 0, 12 });
			data.AddRange(Encoding.ASCII.GetBytes("creationdate"));
			data.AddRange(new byte[] { 2, 0, 24 });
			data.AddRange(Encoding.ASCII.GetBytes("Tue Feb 12 11:30:00 2008"));
			data.AddRange(new byte[] { 0, 0, 9 });
			List<byte> file = new List<byte> { (byte)'F', (byte)'L', (byte)'V', 1, 5, 0, 0, 0, 9, 0, 0, 0, 0 };
			file.AddRange(new byte[] { 18, 0, (byte)(data.Count >> 8), (byte)data.Count, 0, 0, 0, 0, 0, 0, 0 });
			file.AddRange(data);
			return file.ToArray();
		}

		[Fact]
		public void FlvDataReaderReadsOnMetaData()
		{
			string path = Temp("meta.flv");
			File.WriteAllBytes(path, Flv());
			FlvMetaInfo info = FlvDataReader.GetFlvMetaInfo(path);
			Assert.True(info.Exist);
			Assert.Equal(12.5, info.Duration);
			Assert.Equal(320, info.Width);
			Assert.Equal(240, info.Height);
			Assert.Equal(400, info.VideoDataRate);
			Assert.Equal(64, info.AudioDataRate);
			Assert.Equal(25, info.FileSize);
			Assert.Equal(new DateTime(2008, 2, 12, 11, 30, 0), info.Date);
		}

		[Fact]
		public void FlvDataReaderRefusesMissingFilesAndSkipsFilesWithoutMetaData()
		{
			string missing = Temp("none.flv");
			File.Delete(missing);
			Exception e = Assert.Throws<Exception>(() => FlvDataReader.GetFlvMetaInfo(missing));
			Assert.Equal(missing + " " + MainDic.UM_FlvInfoError_NoFile, e.Message);
			string path = Temp("plain.flv");
			byte[] bytes = Flv();
			bytes[27] = (byte)'x';
			File.WriteAllBytes(path, bytes);
			FlvMetaInfo info = FlvDataReader.GetFlvMetaInfo(path);
			Assert.False(info.Exist);
			Assert.Equal(0, info.Duration);
		}

		[Fact]
		public void FileDownloaderDownloadsCapsAndCancels()
		{
			string path = Temp("fd.bin");
			FileDownloader full = new FileDownloader();
			List<bool> completed = new List<bool>();
			full.Completed += completed.Add;
			Assert.True(full.Download(1 << 20, server.Root + "file", path));
			Assert.Equal(server.Body, File.ReadAllBytes(path));
			Assert.Equal(new[] { true }, completed);
			// A second call counts only its own bytes, and a transfer cut off reports failure alone.
			Assert.False(full.Download(1 << 20, server.Root + "tiny", path));
			completed.Clear();
			TcpListener broken = new TcpListener(IPAddress.Loopback, 0);
			broken.Start();
			ThreadPool.QueueUserWorkItem(delegate
			{
				using (Socket client = broken.AcceptSocket())
				{
					client.Receive(new byte[4096]);
					client.Send(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nTransfer-Encoding: chunked\r\n\r\n7d0\r\n"));
					client.Send(server.Body, 2000, SocketFlags.None);
					client.Send(Encoding.ASCII.GetBytes("\r\nzz\r\n"));
				}
			});
			DialogTests.Modal(() => Assert.False(full.Download(1 << 20, "http://127.0.0.1:" + ((IPEndPoint)broken.LocalEndpoint).Port + "/", path)), modal => modal.Close());
			broken.Stop();
			Assert.Equal(new[] { false }, completed);
			// The chunk that passes maxSize is counted but not written.
			FileDownloader capped = new FileDownloader();
			Assert.True(capped.Download(2048, server.Root + "file", path));
			Assert.True(capped.BytesDownloaded > 2048);
			Assert.InRange(new FileInfo(path).Length, 1, 2048);
			FileDownloader cancelled = new FileDownloader { Cancelled = true };
			cancelled.Download(1 << 20, server.Root + "file", path);
			Assert.InRange(cancelled.BytesDownloaded, 1, 1024);
			Assert.Equal(0, new FileInfo(path).Length);
		}

		[Fact]
		public void WebFileDownloaderFetchesToFileAndStream()
		{
			WebFileDownloader downloader = new WebFileDownloader();
			string path = Temp("wfd.bin");
			Assert.True(downloader.DownloadFile(server.Root + "file", path));
			Assert.Equal(server.Body, File.ReadAllBytes(path));
			Stream stream;
			Assert.True(downloader.DownloadToStream(server.Root + "file", out stream));
			Assert.Equal(server.Body, ((MemoryStream)stream).ToArray());
		}

		[Fact]
		public void WebFileDownloaderReportsFailure()
		{
			WebFileDownloader downloader = new WebFileDownloader();
			string path = Temp("wfd404.bin");
			Assert.False(downloader.DownloadFile(server.Root + "missing", path));
			Assert.Equal(0, new FileInfo(path).Length);
			Stream stream;
			Assert.False(downloader.DownloadToStream(server.Root + "missing", out stream));
			Assert.Null(stream);
		}

		[Fact]
		public void WebPageFetcherFetchesTextAndFile()
		{
			WebPageFetcher fetcher = new WebPageFetcher();
			Assert.Equal(Encoding.UTF8.GetString(server.Body), fetcher.FetchText(server.Root + "file", Encoding.UTF8));
			string path = Temp("page.txt");
			Assert.True(fetcher.FetchToFile(server.Root + "file", path));
			Assert.Equal(Encoding.UTF8.GetString(server.Body), File.ReadAllText(path));
			Assert.Equal("", fetcher.FetchText(server.Root + "missing", Encoding.UTF8));
		}

		[Fact]
		public void UrlResolverFollowsRedirect()
		{
			UrlResolver resolver = new UrlResolver();
			string resolved = null;
			ManualResetEvent done = new ManualResetEvent(false);
			resolver.UrlResolved += (sender, key, url) => { resolved = key + " " + url; done.Set(); };
			resolver.StartResolve("k1", server.Root + "redirect");
			Assert.True(done.WaitOne(10000));
			Assert.Equal("k1 " + server.Root + "file", resolved);
		}

		private static string Probe(string url)
		{
			ContentLengthProber prober = new ContentLengthProber();
			string answer = null;
			ManualResetEvent done = new ManualResetEvent(false);
			prober.Completed += (u, header, length) => { answer = u + " " + header + " " + length; done.Set(); };
			prober.Probe(url, "v");
			Assert.True(done.WaitOne(10000));
			return answer;
		}

		[Fact]
		public void ContentLengthProberReportsTheLengthAndAnswersOnFailure()
		{
			Assert.Equal(server.Root + "file v 5000", Probe(server.Root + "file"));
			Assert.Equal("http://127.0.0.1:1/ v 0", Probe("http://127.0.0.1:1/"));
		}

		private static void Copy(ChunkedFileCopier copier, string source, string target, List<int> progress, int chunks)
		{
			copier.Progress += (size, received) => { lock (progress) progress.Add(received); };
			copier.BeginCopy(source, target);
			for (int i = 0; i < 200 && progress.Count < chunks; i++)
				Thread.Sleep(25);
			Thread.Sleep(200);
		}

		[Fact]
		public void ChunkedFileCopierCopiesSmallAndLargeFiles()
		{
			foreach (int size in new[] { 100, 10000 })
			{
				string source = Temp("src" + size), target = Temp("dst" + size);
				File.WriteAllBytes(source, Text.Take(size).ToArray());
				File.WriteAllText(target, "old");
				ChunkedFileCopier copier = new ChunkedFileCopier();
				List<int> progress = new List<int>();
				Copy(copier, source, target, progress, size == 100 ? 1 : 3);
				Assert.True(copier.IsFinished());
				Assert.Equal(File.ReadAllBytes(source), File.ReadAllBytes(target));
				Assert.Equal(size, progress.Max());
				Assert.Equal(size == 100 ? 1 : 3, progress.Count);
			}
		}

		[Fact]
		public void ChunkedFileCopierCancelStopsAfterTheChunk()
		{
			string source = Temp("srcc"), target = Temp("dstc");
			File.WriteAllBytes(source, Text.Take(10000).ToArray());
			ChunkedFileCopier copier = new ChunkedFileCopier();
			copier.Cancel();
			List<int> progress = new List<int>();
			Copy(copier, source, target, progress, 1);
			Assert.Equal(new[] { 4096 }, progress);
			Assert.False(copier.IsFinished());
			Assert.Equal(4096, new FileInfo(target).Length);
		}

		[Fact]
		public void StringMapPairsKeysWithValues()
		{
			StringMap map = new StringMap();
			map.Add("a", "1");
			map.Add("b", "2");
			map.Add("a", "3");
			Assert.Equal("1", map.GetValueByKey("a"));
			map.Remove("a");
			Assert.Equal("3", map.GetValueByKey("a"));
			Assert.Equal("2", map.GetValueByKey("b"));
			Assert.Throws<ArgumentOutOfRangeException>(() => map.GetValueByKey("z"));
		}

		/// <summary>Hands out at most three bytes per read.</summary>
		private class TrickleStream : MemoryStream
		{
			public TrickleStream(byte[] data) : base(data) { }
			public override int Read(byte[] buffer, int offset, int count)
			{
				return base.Read(buffer, offset, Math.Min(count, 3));
			}
		}

		[Fact]
		public void ReadFullyLoopsOverShortReadsAndStopsAtTheEnd()
		{
			byte[] buffer = new byte[20];
			Assert.Equal(10, StreamExtensions.ReadFully(buffer, 2, 10, new TrickleStream(Text.Take(15).ToArray())));
			Assert.Equal(Text.Take(10), buffer.Skip(2).Take(10));
			Assert.Equal(7, StreamExtensions.ReadFully(buffer, 0, 20, new TrickleStream(Text.Take(7).ToArray())));
		}

		[Fact]
		public void PathValidatorChecksFolderNamesAndFolderPartsOfPaths()
		{
			string bad;
			Assert.True(PathValidator.HasInvalidChar(PathKind.CheckFilderName, @"C:\Videos\my?clips", out bad));
			Assert.Equal("?", bad);
			Assert.False(PathValidator.HasInvalidChar(PathKind.CheckFilderName, @"C:\Videos\clips", out bad));
			Assert.True(PathValidator.HasInvalidChar(PathKind.CheckFilePath, @"C:\My Videos\clip?.flv", out bad));
			Assert.Equal(" ", bad);
			Assert.False(PathValidator.HasInvalidChar(PathKind.CheckFilePath, @"C:\Videos\clip?.flv", out bad));
			Assert.False(PathValidator.HasInvalidChar(PathKind.CheckFilePath, "clip#.flv", out bad));
			Assert.Equal("a b c d", PathValidator.ReplaceInvalidChars("a#b:c*d"));
		}

		[Fact]
		public void DesStringCipherRoundTripsAndLeavesTextWithShortKeys()
		{
			DesStringCipher cipher = new DesStringCipher();
			string secret = cipher.Encrypt("name=Zoë;level=3", "keykeykey");
			Assert.NotEqual("name=Zoë;level=3", secret);
			Assert.Equal("name=Zoë;level=3", cipher.Decrypt(secret, "keykeykey"));
			Assert.NotEqual("name=Zoë;level=3", cipher.Decrypt(secret, "otherkey"));
			Assert.Equal("plain", cipher.Encrypt("plain", "short"));
			Assert.Equal("not base64!", cipher.Decrypt("not base64!", "keykeykey"));
		}

		[Fact]
		public void ProfileDataKeepsShortFieldsIn16Bits()
		{
			ProfileData profile = new ProfileData();
			profile.SetWidth(40000);
			profile.SetRating(40000);
			Assert.Equal(-25536, profile.GetWidth());
			Assert.Equal(40000, profile.GetRating());
		}

		[Fact]
		public void DurationFormatterZeroAndPathHelper()
		{
			Assert.Equal("In a moment,", DurationFormatter.FormatDuration(0));
			string sep = Path.DirectorySeparatorChar.ToString();
			Assert.Equal("videos" + sep, PathHelper.GetWithBackslash("videos"));
			Assert.Equal("videos" + sep, PathHelper.GetWithBackslash("videos" + sep));
		}
	}
}
