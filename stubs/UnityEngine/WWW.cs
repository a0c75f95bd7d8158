// Stand-in for Unity's WWW: a real HTTP GET through System.Net.Http, which honours HTTP_PROXY.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		private readonly Task<byte[]> request;

		public string url;

		public WWW(string url)
		{
			this.url = url;
			this.request = new HttpClient { Timeout = TimeSpan.FromSeconds(10) }.GetByteArrayAsync(url);
		}

		public bool isDone
		{
			// This stub blocks for up to ten seconds waiting for the download; Unity's isDone
			// returns at once.
			get
			{
				((IAsyncResult)this.request).AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(10));
				return this.request.IsCompleted;
			}
		}

		public string error
		{
			get
			{
				if (!this.request.IsCompleted)
				{
					return null;
				}
				return this.request.IsFaulted ? this.request.Exception.GetBaseException().Message : (this.request.IsCanceled ? "timed out" : null);
			}
		}

		public byte[] bytes
		{
			get { return this.error == null && this.isDone ? this.request.Result : new byte[0]; }
		}

		public string text
		{
			get { return System.Text.Encoding.UTF8.GetString(this.bytes); }
		}

		public Texture2D texture
		{
			get
			{
				byte[] data = this.bytes;
				bool png = data.Length >= 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G';
				Texture2D t = png ? new Texture2D(data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19], data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23]) : new Texture2D(8, 8);
				t.name = this.url.Substring(this.url.LastIndexOf('/') + 1);
				return t;
			}
		}
	}
}
