// Stand-in for the engine's web requests and asset bundles. WWW posts its form for real with
// System.Net; AssetBundle.CreateFromMemory gives a finished request whose bundle has no main asset,
// since the engine's bundle format is not read here.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace UnityEngine
{
	public sealed class WWWForm
	{
		StringBuilder body = new StringBuilder();

		public void AddField(string fieldName, string value)
		{
			if (body.Length > 0) body.Append('&');
			body.Append(Uri.EscapeDataString(fieldName)).Append('=').Append(Uri.EscapeDataString(value));
		}

		internal byte[] data { get { return Encoding.UTF8.GetBytes(body.ToString()); } }
	}

	public sealed class WWW
	{
		volatile bool done;

		public string error { get; private set; }
		public string text { get; private set; }
		public bool isDone { get { return done; } }

		public WWW(string url, WWWForm form)
		{
			byte[] data = form.data;
			new Thread(() => Post(url, data)) { IsBackground = true }.Start();
		}

		void Post(string url, byte[] data)
		{
			try
			{
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
				request.Method = "POST";
				request.ContentType = "application/x-www-form-urlencoded";
				request.Timeout = 20000;
				using (Stream s = request.GetRequestStream()) s.Write(data, 0, data.Length);
				using (WebResponse response = request.GetResponse())
				using (StreamReader reader = new StreamReader(response.GetResponseStream()))
					text = reader.ReadToEnd();
			}
			catch (Exception e)
			{
				error = e.Message;
				text = "";
			}
			done = true;
		}
	}

	public sealed class AssetBundle : Object
	{
		public Object mainAsset { get { return null; } }

		public static AssetBundleCreateRequest CreateFromMemory(byte[] binary)
		{
			return new AssetBundleCreateRequest { assetBundle = new AssetBundle(), isDone = true };
		}

		/// <summary>
		/// The flag is ignored and only the bundle is destroyed, whereas the engine, given true,
		/// also destroys assets loaded from it.
		/// </summary>
		public void Unload(bool unloadAllLoadedObjects) { Host.Destroy(this, true); }
	}

	public sealed class AssetBundleCreateRequest : AsyncOperation
	{
		public AssetBundle assetBundle { get; internal set; }
	}
}
