// Stand-in for the commercial mail component's IMAP client, which can't be had here. It holds only
// what ImapDownloader uses and hands the IMAP work on to MailKit.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using ComponentSoft.Licensing.Mail;
using MailKit;
using MailKit.Security;
using MailKitClient = MailKit.Net.Imap.ImapClient;

namespace ComponentSoft.Net.Mail
{
	/// <summary>Values are MailKit's message summary items.</summary>
	public enum EnvelopeParts
	{
		All = MessageSummaryItems.All
	}

	public enum MailClientTransferState
	{
		Transfering
	}

	public class Mailbox
	{
		public int TotalMessages { get; internal set; }
	}

	public class ImapMessage
	{
		/// <summary>The message's IMAP UID.</summary>
		public string UniqueId { get; internal set; }
	}

	public class ImapMessageCollection : List<ImapMessage>
	{
	}

	public class ImapProgressEventArgs : EventArgs
	{
		public MailClientTransferState State { get; internal set; }
		public double Percentage { get; internal set; }
	}

	public delegate void ImapProgressEventHandler(object sender, ImapProgressEventArgs e);

	/// <summary>
	/// Each Begin method runs its work on a worker thread and raises its Completed event through
	/// SynchronizingObject; the End method returns the result or throws the failure.
	/// </summary>
	public class ImapClient : Component, ITransferProgress
	{
		/// <summary>No licence is ever found; only the tests grant one.</summary>
		internal static bool LicenseGranted;

		private readonly MailKitClient _client = new MailKitClient();
		private CancellationTokenSource _cancel = new CancellationTokenSource();
		private IMailFolder _folder;

		public ImapClient(IContainer container)
		{
			if (!LicenseGranted) throw new UltimateLicenseException();
			container.Add(this);
			Proxy = new ProxyInfo();
		}

		public event EventHandler<AsyncMethodCompletedEventArgs> ConnectCompleted;
		public event EventHandler<AsyncMethodCompletedEventArgs> AuthenticateCompleted;
		public event EventHandler<AsyncMethodCompletedEventArgs> SelectCompleted;
		public event EventHandler<AsyncMethodCompletedEventArgs> ListMessagesCompleted;
		public event EventHandler<AsyncMethodCompletedEventArgs> DownloadMessageCompleted;
		public event EventHandler<AsyncMethodCompletedEventArgs> DisconnectCompleted;
		/// <summary>Raised on the worker thread while a message is transferred.</summary>
		public event ImapProgressEventHandler Progress;

		/// <summary>In milliseconds.</summary>
		public int Timeout {
			get { return _client.Timeout; }
			set { _client.Timeout = value; }
		}

		public ProxyInfo Proxy { get; private set; }
		public ISynchronizeInvoke SynchronizingObject { get; set; }
		public Mailbox WorkingMailbox { get; private set; }

		public IAsyncResult BeginConnect(string host, int port, SecurityMode security)
		{
			return Begin(token => {
				_client.ProxyClient = Proxy.CreateClient();
				_client.Connect(host, port, (SecureSocketOptions)security, token);
				return null;
			}, ConnectCompleted);
		}

		public void EndConnect(IAsyncResult asyncResult)
		{
			End(asyncResult);
		}

		public IAsyncResult BeginAuthenticate(string userName, string password)
		{
			return Begin(token => {
				_client.Authenticate(userName, password, token);
				return null;
			}, AuthenticateCompleted);
		}

		public void EndAuthenticate(IAsyncResult asyncResult)
		{
			End(asyncResult);
		}

		public IAsyncResult BeginSelect(string folderName, bool readOnly)
		{
			return Begin(token => {
				_folder = _client.GetFolder(folderName, token);
				_folder.Open(readOnly ? FolderAccess.ReadOnly : FolderAccess.ReadWrite, token);
				WorkingMailbox = new Mailbox { TotalMessages = _folder.Count };
				return null;
			}, SelectCompleted);
		}

		public void EndSelect(IAsyncResult asyncResult)
		{
			End(asyncResult);
		}

		public IAsyncResult BeginListMessages(EnvelopeParts parts)
		{
			return Begin(token => {
				var list = new ImapMessageCollection();
				var request = new FetchRequest(MessageSummaryItems.UniqueId | (MessageSummaryItems)parts);
				foreach (IMessageSummary summary in _folder.Fetch(0, -1, request, token)) {
					list.Add(new ImapMessage { UniqueId = summary.UniqueId.ToString() });
				}
				return list;
			}, ListMessagesCompleted);
		}

		public ImapMessageCollection EndListMessages(IAsyncResult asyncResult)
		{
			return (ImapMessageCollection)End(asyncResult);
		}

		/// <summary>
		/// Saves the message's raw bytes, as the server sends them, to the file at path. The file is
		/// created before the transfer, so a download that fails or is cancelled leaves it behind.
		/// </summary>
		public IAsyncResult BeginDownloadMessage(string uniqueId, string path)
		{
			return Begin(token => {
				using (Stream file = File.Create(path))
				using (Stream message = _folder.GetStream(UniqueId.Parse(uniqueId), token, this)) {
					message.CopyTo(file);
				}
				return null;
			}, DownloadMessageCompleted);
		}

		public void EndDownloadMessage(IAsyncResult asyncResult)
		{
			End(asyncResult);
		}

		/// <summary>Logs out when still connected; a cancel may have dropped the connection already.</summary>
		public IAsyncResult BeginDisconnect()
		{
			return Begin(token => {
				if (_client.IsConnected) _client.Disconnect(true, token);
				return null;
			}, DisconnectCompleted);
		}

		public void EndDisconnect(IAsyncResult asyncResult)
		{
			End(asyncResult);
		}

		/// <summary>Stops the operation in progress, which then ends with its failure.</summary>
		public void Cancel()
		{
			_cancel.Cancel();
		}

		void ITransferProgress.Report(long bytesTransferred, long totalSize)
		{
			var handler = Progress;
			if (handler != null) {
				handler(this, new ImapProgressEventArgs { State = MailClientTransferState.Transfering, Percentage = bytesTransferred * 100.0 / totalSize });
			}
		}

		void ITransferProgress.Report(long bytesTransferred)
		{
		}

		private IAsyncResult Begin(Func<CancellationToken, object> work, EventHandler<AsyncMethodCompletedEventArgs> completed)
		{
			_cancel = new CancellationTokenSource();
			CancellationToken token = _cancel.Token;
			Task<object> task = Task.Run(() => work(token));
			task.ContinueWith(done => {
				var args = new AsyncMethodCompletedEventArgs(done);
				if (SynchronizingObject != null && SynchronizingObject.InvokeRequired) {
					SynchronizingObject.BeginInvoke(completed, new object[] { this, args });
				}
				else {
					completed(this, args);
				}
			});
			return task;
		}

		private static object End(IAsyncResult asyncResult)
		{
			return ((Task<object>)asyncResult).GetAwaiter().GetResult();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) _client.Dispose();
			base.Dispose(disposing);
		}
	}
}
