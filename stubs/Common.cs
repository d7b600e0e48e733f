// Stand-in for the commercial mail component (namespaces ComponentSoft.*), which can't be had here.
// It holds only what ImapDownloader uses; the IMAP work is handed on to MailKit (ImapClient.cs).
using System;
using System.Net;
using MailKit.Net.Proxy;
using MailKit.Security;

namespace ComponentSoft
{
	public class AsyncMethodCompletedEventArgs : EventArgs
	{
		public AsyncMethodCompletedEventArgs(IAsyncResult asyncResult)
		{
			AsyncResult = asyncResult;
		}

		/// <summary>What the matching End call takes.</summary>
		public IAsyncResult AsyncResult { get; private set; }
	}
}

namespace ComponentSoft.Licensing.Mail
{
	public class UltimateLicenseException : Exception
	{
		public UltimateLicenseException() : base("No licence for the mail component was found.")
		{
		}
	}
}

namespace ComponentSoft.Net
{
	/// <summary>Values are MailKit's: plain, STARTTLS, and TLS on connect.</summary>
	public enum SecurityMode
	{
		None = SecureSocketOptions.None,
		Explicit = SecureSocketOptions.StartTls,
		Implicit = SecureSocketOptions.SslOnConnect
	}

	public enum ProxyType
	{
		None,
		Socks4,
		Socks4a,
		Socks5,
		HttpConnect
	}

	/// <summary>None sends no credentials to an HTTP CONNECT proxy; Basic sends the user name and password.</summary>
	public enum HttpProxyAuthMethod
	{
		None,
		Basic
	}

	public class ProxyInfo
	{
		public string Server { get; set; }
		public int Port { get; set; }
		public string UserName { get; set; }
		public string Password { get; set; }
		public string Domain { get; set; }
		public HttpProxyAuthMethod HttpConnectAuthMethod { get; set; }
		public ProxyType ProxyType { get; set; }

		/// <summary>The MailKit proxy client for these settings, or null to connect directly.</summary>
		internal IProxyClient CreateClient()
		{
			bool anonymous = string.IsNullOrEmpty(UserName);
			var credentials = new NetworkCredential(UserName, Password, Domain);
			switch (ProxyType) {
				case ProxyType.Socks4:
					return anonymous ? new Socks4Client(Server, Port) : new Socks4Client(Server, Port, credentials);
				case ProxyType.Socks4a:
					return anonymous ? new Socks4aClient(Server, Port) : new Socks4aClient(Server, Port, credentials);
				case ProxyType.Socks5:
					return anonymous ? new Socks5Client(Server, Port) : new Socks5Client(Server, Port, credentials);
				case ProxyType.HttpConnect:
					return anonymous || HttpConnectAuthMethod == HttpProxyAuthMethod.None ? new HttpProxyClient(Server, Port) : new HttpProxyClient(Server, Port, credentials);
				default:
					return null;
			}
		}
	}
}
