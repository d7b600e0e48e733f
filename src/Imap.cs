/*
 * Downloads every message in one IMAP folder as an .eml file into a local Mails directory by
 * chaining the client's asynchronous calls. The Download click checks the input and begins a
 * connect; each completed handler ends its call, checks the shared _disconnect flag and starts the
 * next step: connect, authenticate, select, list messages, download them one by one, then
 * disconnect. _disconnect is the cancel request, set by the Cancel button or by closing the form,
 * and _disconnected is set once the disconnect finishes. Messages whose file already exists are
 * skipped, so a later run only fetches what is missing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ImapDownloader.Properties;
using ComponentSoft;
using ComponentSoft.Net.Mail;
using ComponentSoft.Net;

namespace ImapDownloader
{
	public partial class Imap : Form
	{
		/// <summary>
		/// Set when InitializeComponent throws a license exception; OnLoad then closes the form.
		/// </summary>
		private readonly bool _exception;
		private string _mailsDir;
		private string _workingDir;
		private bool _disconnect;
		private bool _disconnected;
		private ImapMessageCollection _list;
		/// <summary>
		/// Position in _list of the next message to examine; once a download starts it already
		/// points one past that message, which is why the failure handler reads _index - 1.
		/// </summary>
		private int _index;

		public string WorkingDir {
			get {
				if (_workingDir == null) {
					_workingDir = AppDomain.CurrentDomain.BaseDirectory;
					// Ends the path with a backslash so relative names can be appended directly.
					_workingDir += _workingDir.EndsWith("\\") ? "" : "\\";
				}
				return _workingDir;
			}
		}

		public string MailsDir {
			get {
				if (_mailsDir == null) {
					_mailsDir = WorkingDir;
					// Uses a Mails folder two levels above the base directory if one exists,
					// otherwise Mails under it; the result has no trailing backslash, so callers
					// add "\\" themselves.
					_mailsDir += Directory.Exists(_mailsDir + "..\\..\\Mails") ? "..\\..\\Mails" : "Mails";
				}
				return _mailsDir;
			}
		}

		#region Constructor
		public Imap()
		{
			try {
				InitializeComponent();
			}
			catch (ComponentSoft.Licensing.Mail.UltimateLicenseException exc) {
				MessageBox.Show(exc.Message, @"Error");
				_exception = true;
				// Later setup is skipped because the controls may not have been created.
				return;
			}
			cbxSecurity.SelectedIndex = 0;
			txtFolder.Text = @"Inbox";
			imapClient.Timeout = 20000;
			imapClient.Proxy.ProxyType = ProxyType.None;
			if (!Directory.Exists(MailsDir)) {
				Directory.CreateDirectory(MailsDir);
			}
		}
		#endregion

		#region OnLoad
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (_exception) Close();
		}
		#endregion

		#region WriteLine
		private void WriteLine(string str)
		{
			lsbResult.Items.Add(str);
		}

		private void WriteLine(string str, params object[] parameters)
		{
			lsbResult.Items.Add(string.Format(str, parameters));
		}
		#endregion

		#region OnButton
		private void btnDownload_Click(object sender, EventArgs e)
		{
			// The button's caption is the form's mode: "Download" starts a run and "Cancel" stops
			// the one in progress.
			if (btnDownload.Text == @"Download") {
				if (String.IsNullOrEmpty(txtServer.Text)) {
					MessageBox.Show(@"Please enter server name", @"Error");
					return;
				}

				int port;
				try {
					// "0" and "70000" fail the range check, "abc" throws FormatException and
					// "99999999999" throws OverflowException; each case shows the same message.
					port = int.Parse(txtPort.Text);
					if (port < 1 || port > 65535) {
						MessageBox.Show(@"Invalid port, port must be from 1->65535", @"Error");
						return;
					}
				}
				catch (FormatException) {
					MessageBox.Show(@"Invalid port, port must be from 1->65535", @"Error");
					return;
				}
				catch (OverflowException) {
					MessageBox.Show(@"Invalid port, port must be from 1->65535", @"Error");
					return;
				}

				if (String.IsNullOrEmpty(txtUserName.Text)) {
					MessageBox.Show(@"Please enter user name");
					return;
				}

				if (String.IsNullOrEmpty(txtPassword.Text)) {
					MessageBox.Show(@"Please enter password");
					return;
				}

				if (String.IsNullOrEmpty(txtFolder.Text)) {
					MessageBox.Show(@"Folder name cannot be empty");
					return;
				}

				// Both flags still hold values from the previous run and must be cleared before a
				// new one.
				_disconnect = false;
				_disconnected = false;
				grbAuth.Enabled = false;
				grbFolder.Enabled = false;
				grbServer.Enabled = false;
				progressBarTotal.Value = 0;
				progressBar.Value = 0;
				btnDownload.Text = @"Cancel";
				btnDownload.Image = Resources.Stop;
				btnProxy.Enabled = false;
				WriteLine(@"Connecting to the IMAP server {0}:{1}, security: {2}...", txtServer.Text, port, cbxSecurity.Text);
				SecurityMode security;
				// Index 1 selects Explicit, and any other index, including 2, selects Implicit.
				switch (cbxSecurity.SelectedIndex) {
					case 0:
						security = SecurityMode.None;
						break;
					case 1:
						security = SecurityMode.Explicit;
						break;
					default:
						security = SecurityMode.Implicit;
						break;
				}
				imapClient.BeginConnect(txtServer.Text, port, security);
			}
			else {
				// The pending call's completed handler then ends it and, on failure or with
				// _disconnect set, calls Disconnect; the button stays disabled until
				// DisconnectCompleted enables it again.
				imapClient.Cancel();
				_disconnect = true;
				btnDownload.Enabled = false;
			}
		}
		#endregion

		private static void ShowError(Exception exc)
		{
			// A null format provider makes string.Format use the current culture.
			string str = exc.InnerException == null ? string.Format(null, @"An error occurred: {0}", exc.Message) :
				string.Format(null, "An error occurred: {0}\r\n{1}", exc.Message, exc.InnerException.Message);
			MessageBox.Show(str, @"Error");
		}

		private void Disconnect()
		{
			WriteLine(@"Disconnecting...");
			imapClient.BeginDisconnect();
		}

		#region Async Completed Actions
		private void imapClient_ConnectCompleted(object sender, AsyncMethodCompletedEventArgs e)
		{
			try {
				imapClient.EndConnect(e.AsyncResult);
			}
			catch (Exception exc) {
				ShowError(exc);
				Disconnect();
				return;
			}
			if (_disconnect) {
				Disconnect();
				return;
			}
			WriteLine(@"Connected.");
			WriteLine(@"Authorizing as {0}...", txtUserName.Text);
			imapClient.BeginAuthenticate(txtUserName.Text, txtPassword.Text);
		}

		/// <summary>
		/// Runs whether or not EndDisconnect succeeded, so the controls are always restored and
		/// OnClosing's wait loop can end.
		/// </summary>
		private void imapClient_DisconnectCompleted(object sender, AsyncMethodCompletedEventArgs e)
		{
			try {
				imapClient.EndDisconnect(e.AsyncResult);
			}
			catch (Exception exc) {
				ShowError(exc);
			}
			WriteLine(@"Disconnected.");
			grbAuth.Enabled = true;
			grbFolder.Enabled = true;
			grbServer.Enabled = true;
			progressBarTotal.Value = 0;
			progressBar.Value = 0;
			btnDownload.Text = @"Download";
			// Reloads the original Download icon from the form's resources under the key
			// InitializeComponent uses.
			var resources = new ComponentResourceManager(typeof(Imap));
			btnDownload.Image = ((Image)(resources.GetObject(@"btnDownload.Image")));
			btnProxy.Enabled = true;
			btnDownload.Enabled = true;
			_disconnected = true;
			_disconnect = false;
		}

		private void imapClient_GetMessageCompleted(object sender, AsyncMethodCompletedEventArgs e)
		{
			try {
				imapClient.EndDownloadMessage(e.AsyncResult);
			}
			catch (Exception exc) {
				// A failed or cancelled download may leave its file partly written, and the next
				// run would skip it as existing.
				File.Delete(MailsDir + "\\" + GetFilename(_list[_index - 1].UniqueId) + ".eml");
				ShowError(exc);
				Disconnect();
				return;
			}
			DownloadEml();
		}

		/// <summary>
		/// Starts at most one download per call and returns; the download's completed handler calls
		/// it again, so messages are fetched one at a time until the list runs out or a cancel is
		/// seen.
		/// </summary>
		private void DownloadEml()
		{
			while (true) {
				if (_disconnect) {
					Disconnect();
					break;
				}

				if (_index < _list.Count) {
					ImapMessage message = _list[_index++];
					string path = MailsDir + "\\" + GetFilename(message.UniqueId) + ".eml";
					if (!File.Exists(path)) {
						WriteLine(@"Retrieving message '{0}'...", message.UniqueId);
						imapClient.BeginDownloadMessage(message.UniqueId, path);
						// Counts started messages: with 4 messages, starting the second leaves
						// _index at 2, giving 2 * 100 / 4 = 50.
						progressBarTotal.Value = _index * 100 / _list.Count;
						break;
					}

					// The file already exists, so the loop moves straight on to the next message.
					WriteLine(@"Skipping message '{0}'...", message.UniqueId);
				}
				else {
					Disconnect();
					break;
				}
			}
		}

		private void imapClient_ListMessagesCompleted(object sender, AsyncMethodCompletedEventArgs e)
		{
			try {
				// Stored so DownloadEml and the download failure handler can index into it.
				_list = imapClient.EndListMessages(e.AsyncResult);
			}
			catch (Exception exc) {
				ShowError(exc);
				Disconnect();
				return;
			}
			if (_disconnect) {
				Disconnect();
				return;
			}
			WriteLine(@"List of messages retrieved.");

			_index = 0;
			DownloadEml();
		}

		private void imapClient_AuthenticateCompleted(object sender, AsyncMethodCompletedEventArgs e)
		{
			try {
				imapClient.EndAuthenticate(e.AsyncResult);
			}
			catch (Exception exc) {
				ShowError(exc);
				Disconnect();
				return;
			}
			if (_disconnect) {
				Disconnect();
				return;
			}
			WriteLine(@"Logged In.");
			WriteLine(@"Selecting working folder {0}...", txtFolder.Text);
			imapClient.BeginSelect(txtFolder.Text, true);
		}

		private void imapClient_SelectFolderCompleted(object sender, AsyncMethodCompletedEventArgs e)
		{
			try {
				imapClient.EndSelect(e.AsyncResult);
			}
			catch (Exception exc) {
				ShowError(exc);
				Disconnect();
				return;
			}
			if (_disconnect) {
				Disconnect();
				return;
			}
			Mailbox mailbox = imapClient.WorkingMailbox;
			WriteLine(@"Folder selected and {0} messages found.", mailbox.TotalMessages);
			WriteLine(@"Retrieving the list of messages...");
			imapClient.BeginListMessages(EnvelopeParts.All);
		}
		#endregion

		/// <summary>
		/// Characters in this set are copied as they are; any other, lowercase letters and
		/// underscore included, becomes "_" plus its hex code, so "12/a" maps to "12_2F_61".
		/// </summary>
		static readonly String UniqueCharacters = @" .-0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
		private static string GetFilename(string uniqueId)
		{
			var sb = new StringBuilder();
			for (var i = 0; i < uniqueId.Length; i++) {
				if (UniqueCharacters.IndexOf(uniqueId[i]) < 0) {
					sb.AppendFormat("_{0:X2}", (int)uniqueId[i]);
				}
				else {
					sb.Append(uniqueId[i]);
				}
			}
			return sb.ToString();
		}

		private void btnProxy_Click(object sender, EventArgs e)
		{
			var settings = new ProxySettings();
			settings.ProxyServer = imapClient.Proxy.Server;
			settings.Port = imapClient.Proxy.Port;
			settings.UserName = imapClient.Proxy.UserName;
			settings.Password = imapClient.Proxy.Password;
			settings.Domain = imapClient.Proxy.Domain;
			settings.AuthenticationMethod = imapClient.Proxy.HttpConnectAuthMethod;
			settings.Type = imapClient.Proxy.ProxyType;
			if (settings.ShowDialog() == DialogResult.OK) {
				imapClient.Proxy.Server = settings.ProxyServer;
				// A port of zero or below keeps the client's current port.
				if (settings.Port > 0) imapClient.Proxy.Port = settings.Port;
				imapClient.Proxy.UserName = settings.UserName;
				imapClient.Proxy.Password = settings.Password;
				imapClient.Proxy.Domain = settings.Domain;
				imapClient.Proxy.HttpConnectAuthMethod = settings.AuthenticationMethod;
				imapClient.Proxy.ProxyType = settings.Type;
			}
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			// While a run is active, closing requests a cancel and pumps messages until
			// DisconnectCompleted sets _disconnected; without DoEvents the completed events,
			// delivered through the form as SynchronizingObject, could not run and the loop would
			// never end.
			if (btnDownload.Text == @"Cancel") {
				_disconnect = true;
				while (!_disconnected) {
					System.Threading.Thread.Sleep(50);
					Application.DoEvents();
				}
			}
			base.OnClosing(e);
		}

		private void imapClient_Progress(object sender, ImapProgressEventArgs e)
		{
			// Progress may be raised off the UI thread, so it is marshaled to the form with Invoke
			// and dropped once the form is disposed.
			if (!IsDisposed) this.Invoke(new ImapProgressEventHandler(Progress), new object[] { sender, e });
		}

		private void Progress(object sender, ImapProgressEventArgs e)
		{
			if (e.State == MailClientTransferState.Transfering) {
				// Percentage is cast to int for the bar's default 0 to 100 range; DoEvents lets
				// the bar repaint during a transfer.
				progressBar.Value = (int)e.Percentage;
				Application.DoEvents();
			}
		}

	}
}
