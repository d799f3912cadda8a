using System.IO;
using System.Security.Cryptography ;
using System.Net.Sockets;

using DALTEDOR.Core;

namespace DALTEDOR.Extension.SpeedLimit
{
	/// <summary>
	/// 支持传输速度控制的的协议处理器
	/// </summary>
	public class ProtocolProviderProxy : IProtocolProvider
	{
		private IProtocolProvider m_proxy;
		private SpeedLimitExtension m_speedLimit;
    #region IProtocolProvider 成员
		/// <summary>
		/// 初始化
		/// </summary>
		/// <param name="downloader"></param>
		public void Initialize(Downloader downloader)
		{
			m_proxy.Initialize(downloader);
		}
		/// <summary>
		/// 生成一个数据流
		/// </summary>
		/// <param name="rl">资源定位器</param>
		/// <param name="initialPosition">文件开始位置</param>
		/// <param name="endPosition">文件结束位置</param>
		/// <returns>返回数据流</returns>
		public Stream CreateStream(ResourceLocation rl, long initialPosition, long endPosition)
		{
			return new LimitedRateStreamProxy(m_proxy.CreateStream(rl, initialPosition, endPosition), m_speedLimit);
		}
		public RemoteFileInfo GetFileInfo(ResourceLocation rl,out Stream stream, string useragent)
		{
			RemoteFileInfo fi = this.m_proxy.GetFileInfo(rl,out stream, useragent);
			if(stream != null)
				stream = new LimitedRateStreamProxy(stream, m_speedLimit);

			return fi;
		}
    #endregion

    #region 流控制字

		public ProtocolProviderProxy(IProtocolProvider proxy, SpeedLimitExtension speedLimit)
		{
            m_proxy = proxy;
			m_speedLimit = speedLimit;
		}
    #endregion
	}

	/// <summary>
	/// 支持传输速度控制的数据流
	/// </summary>
	public class LimitedRateStreamProxy : Stream
	{
		private Stream m_proxy;
		SpeedLimitExtension m_speedLimit;
		#region Stream 成员

		public override bool CanRead
		{
			get
			{
				return m_proxy.CanRead;
			}
		}

		public override bool CanSeek
		{
			get
			{
				return m_proxy.CanSeek ;
			}
		}

		public override bool CanWrite
		{
			get
			{
				return m_proxy.CanWrite ;
			}
		}

		public override void Flush()
		{
			m_proxy.Flush() ;
		}

		public override long Length
		{
			get
			{
				return m_proxy.Length ;
			}
		}

		public override long Position
		{
			get
			{
				return m_proxy.Position  ;
			}
			set
			{
				m_proxy.Position = value	;
			}
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			m_speedLimit.WaitForRateLimit();
			return m_proxy.Read(buffer, offset, count) ;
		}

		public override long Seek(long offset, SeekOrigin origin)
		{
			return m_proxy.Seek(offset, origin) ;
		}

		public override void SetLength(long value)
		{
			m_proxy.SetLength(value) ;			
        }

		public override void Write(byte[] buffer, int offset, int count)
		{
			m_proxy.Write(buffer, offset, count) ;
		}

		public override void Close()
		{
			m_proxy.Close() ;
			base.Close() ;
		}

		#endregion
		public LimitedRateStreamProxy(Stream proxy, SpeedLimitExtension speedLimit)
		{
			this.m_speedLimit = speedLimit;
			this.m_proxy = proxy;
		}
	}
}
