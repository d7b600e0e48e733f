/*
 * Drives the Imap form through xUnit. Open builds a fresh form and fills its fields, Download
 * clicks the button, and PumpUntil pumps messages until the log ends with "Disconnected.".
 * Meanwhile a timer closes each modal box and records its text, or hands the proxy dialog to
 * _proxyDialog. Tests run one at a time because they share the static LicenseGranted flag and the
 * mails directory.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ComponentSoft.Net;
using ComponentSoft.Net.Mail;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ImapDownloader.Tests
{
	/// <summary>
	/// Drives the real Imap form against the servers that tests/servers.sh starts on 127.0.0.1.
	/// </summary>
	public class ImapTests : IDisposable
	{
		private const string Failed = "An error occurred: ";
		/// <summary>
		/// Text of every message box closed by the timer, in the order the boxes appeared.
		/// </summary>
		private readonly List<string> _shown = new List<string>();
		/// <summary>
		/// A Windows Forms timer ticks only while messages are pumped, so dialogs are handled
		/// during PumpUntil or inside a modal dialog's own loop.
		/// </summary>
		private readonly System.Windows.Forms.Timer _dialogs = new System.Windows.Forms.Timer { Interval = 50 };
		/// <summary>
		/// Set by a test before it clicks btnProxy; it must fill in the dialog and close it.
		/// </summary>
		private Action<ProxySettings> _proxyDialog;
		private Imap _form;
		private ImapClient _client;
		/// <summary>
		/// The highest values seen on the total bar (index 0) and the per-message bar (index 1).
		/// </summary>
		private readonly int[] _progressPeaks = new int[2];

		public ImapTests()
		{
			// xUnit builds a new instance for each test, so this undoes the licence test's reset
			// before the next form creates its client.
			ImapClient.LicenseGranted = true;
			// Message boxes and the proxy dialog are modal: they are read and closed from this timer.
			_dialogs.Tick += delegate {
				// Snapshot with ToList, because closing a form changes OpenForms while it is being
				// enumerated.
				foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f != _form && f.Visible).ToList()) {
					if (dialog is ProxySettings) {
						_proxyDialog((ProxySettings)dialog);
						continue;
					}
					// Every other visible form is taken to be a message box with a non-public
					// msgbox_text field. If a form lacks that field, GetField returns null and
					// this line throws.
					_shown.Add((string)dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog));
					dialog.Close();
				}
			};
			_dialogs.Start();
		}

		public void Dispose()
		{
			_dialogs.Dispose();
			if (_form != null) _form.Dispose();
		}

		/// <summary>
		/// The defaults are the values the test servers accept. Each call makes a new form in _form
		/// and empties MailsDir, so Saved sees only this run's files.
		/// </summary>
		private void Open(int security = 0, string port = "10143", string folder = "Inbox", string password = "secret")
		{
			_form = new Imap();
			_form.Show();
			Set("txtServer", "localhost");
			Set("txtPort", port);
			Set("txtUserName", "tester");
			Set("txtPassword", password);
			Set("txtFolder", folder);
			((ComboBox)Find("cbxSecurity")).SelectedIndex = security;
			foreach (string file in Directory.GetFiles(_form.MailsDir)) File.Delete(file);
			// Runs on the worker thread right after the form's own Progress handler has set the bars.
			var bars = new[] { (ProgressBar)Find("progressBarTotal"), (ProgressBar)Find("progressBar") };
			// The private client is read by reflection so that tests can hook its Progress event.
			_client = (ImapClient)typeof(Imap).GetField("imapClient", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_form);
			_client.Progress += delegate {
				for (int i = 0; i < 2; i++) _progressPeaks[i] = Math.Max(_progressPeaks[i], bars[i].Value);
			};
		}

		private Control Find(string name)
		{
			// Searches nested controls too, and throws if the name is not found.
			return _form.Controls.Find(name, true)[0];
		}

		private void Set(string name, string text)
		{
			Find(name).Text = text;
		}

		private ToolStripItem Button(string name)
		{
			return ((ToolStrip)Find("toolbarMain")).Items[name];
		}

		private List<string> Log {
			get { return ((ListBox)Find("lsbResult")).Items.Cast<string>().ToList(); }
		}

		private string[] Saved {
			get { return Directory.GetFiles(_form.MailsDir).Select(Path.GetFileName).OrderBy(f => f).ToArray(); }
		}

		private void PumpUntil(Func<bool> done)
		{
			var watch = Stopwatch.StartNew();
			while (!done()) {
				// Fails the test after 60 seconds and includes the log so far in the message.
				Assert.True(watch.Elapsed < TimeSpan.FromSeconds(60), "timed out; log: " + string.Join(" | ", Log));
				// Runs completed events posted through BeginInvoke, and also the dialog timer.
				Application.DoEvents();
				Thread.Sleep(1);
			}
		}

		private void Download()
		{
			Button("btnDownload").PerformClick();
			// Every run, whether it succeeds, fails or is cancelled, ends with this log line.
			PumpUntil(() => Log.LastOrDefault() == "Disconnected.");
		}

		private void AssertIdle()
		{
			Assert.Equal("Disconnected.", Log.Last());
			Assert.Equal("Download", Button("btnDownload").Text);
			Assert.True(Button("btnDownload").Enabled && Button("btnProxy").Enabled && Find("grbServer").Enabled);
			Assert.NotNull(Button("btnDownload").Image);
		}

		[Theory]
		[InlineData(0, "10143", "Inbox", 3)]
		[InlineData(1, "10143", "Archive", 2)]
		[InlineData(2, "10993", "Inbox", 3)]
		public void Download_SavesEveryMessage_ThenSkipsThem(int security, string port, string folder, int count)
		{
			Open(security, port, folder);
			Download();

			AssertIdle();
			Assert.Empty(_shown);
			Assert.Contains(string.Format("Folder selected and {0} messages found.", count), Log);
			// Files are named after the message UIDs, here 1 to count.
			Assert.Equal(Enumerable.Range(1, count).Select(uid => uid + ".eml"), Saved);
			string[] subjects = Saved.Select(f => File.ReadAllLines(Path.Combine(_form.MailsDir, f)).First(l => l.StartsWith("Subject:"))).ToArray();
			// Distinct subjects show that each file holds a different message.
			Assert.Equal(count, subjects.Distinct().Count());
			Assert.Equal(new[] { 100, 100 }, _progressPeaks);
			string login = File.ReadAllLines("/tmp/imapdownloader-servers/dovecot.log").Last(l => l.Contains("Login: user=<tester>"));
			// The server log marks TLS for both STARTTLS (index 1) and TLS on connect (index 2),
			// and not for index 0.
			Assert.Equal(security > 0, login.Contains(", TLS,"));

			Download();
			// Every file saved by the first run is now skipped.
			Assert.Equal(count, Log.Count(l => l.StartsWith("Skipping message")));
		}

		[Fact]
		public void FieldChecks_ShowTheirMessage_AndNothingConnects()
		{
			// "99999999999" is beyond the int range, and 0 and 65536 are just outside it.
			const string badPort = "Invalid port, port must be from 1->65535";
			var cases = new[] {
				new[] { "txtServer", "", "Please enter server name" },
				new[] { "txtPort", "abc", badPort },
				new[] { "txtPort", "0", badPort },
				new[] { "txtPort", "65536", badPort },
				new[] { "txtPort", "99999999999", badPort },
				new[] { "txtUserName", "", "Please enter user name" },
				new[] { "txtPassword", "", "Please enter password" },
				new[] { "txtFolder", "", "Folder name cannot be empty" },
			};
			foreach (string[] c in cases) {
				Open();
				Set(c[0], c[1]);
				Button("btnDownload").PerformClick();
				Assert.Equal(c[2], _shown.Last());
				// An empty log shows that the check stopped the run before anything connected.
				Assert.Empty(Log);
				Assert.Equal("Download", Button("btnDownload").Text);
				_form.Dispose();
			}
		}

		[Theory]
		[InlineData("wrong", "Inbox")]
		[InlineData("secret", "NoSuchFolder")]
		public void Failure_ShowsTheError_AndEndsDisconnected(string password, string folder)
		{
			Open(password: password, folder: folder);
			Download();

			// Exactly one error box is shown, and nothing is saved.
			Assert.StartsWith(Failed, Assert.Single(_shown));
			AssertIdle();
			Assert.Empty(Saved);
		}

		[Fact]
		public void Cancel_StopsTheDownload()
		{
			Open();
			// Pressed on the form's thread while the first message transfers.
			string caption = null;
			ImapProgressEventHandler press = null;
			// The handler removes itself, so only the first Progress event presses the button. It
			// runs on the worker thread, so Invoke moves the click onto the form's thread.
			press = delegate {
				_client.Progress -= press;
				_form.Invoke(new Action(() => {
					caption = Button("btnDownload").Text;
					Button("btnDownload").PerformClick();
				}));
			};
			_client.Progress += press;
			Download();

			Assert.Equal("Cancel", caption);
			Assert.StartsWith(Failed, Assert.Single(_shown));
			AssertIdle();
			// The cancelled transfer must leave no file behind.
			Assert.Empty(Saved);
		}

		[Fact]
		public void Closing_DuringDownload_WaitsForTheDisconnect()
		{
			Open();
			Button("btnDownload").PerformClick();
			// Taken before Close, because the form is disposed afterwards.
			var log = (ListBox)Find("lsbResult");
			_form.Close();

			// Close returns only after the disconnect has finished and the form is disposed.
			Assert.True(_form.IsDisposed);
			Assert.Equal("Disconnected.", log.Items[log.Items.Count - 1]);
		}

		[Fact]
		public void WithoutLicence_TheMessageIsShown_AndTheWindowCloses()
		{
			ImapClient.LicenseGranted = false;
			_form = new Imap();
			_form.Show();

			// Show itself shows the licence message and closes the form.
			Assert.True(_form.IsDisposed);
			Assert.Contains("licence", Assert.Single(_shown));
		}

		[Fact]
		public void Proxy_SettingsFromTheDialog_AreUsedByTheNextDownload()
		{
			Open();
			// A SOCKS5 proxy with credentials on 11080.
			_proxyDialog = dialog => {
				dialog.Controls["txtServer"].Text = "localhost";
				dialog.Controls["txtPort"].Text = "11080";
				dialog.Controls["txtUserName"].Text = "proxyuser";
				dialog.Controls["txtPassword"].Text = "proxypass";
				((ComboBox)dialog.Controls["cbxType"]).SelectedItem = ProxyType.Socks5;
				((Button)dialog.Controls["btnOK"]).PerformClick();
			};
			Button("btnProxy").PerformClick();
			Download();
			Assert.Equal(3, Saved.Length);

			// Shows the current settings; a blank port keeps the current one.
			string shown = null;
			_proxyDialog = dialog => {
				shown = dialog.Controls["txtServer"].Text + ":" + dialog.Controls["txtPort"].Text + " " + ((ComboBox)dialog.Controls["cbxType"]).SelectedItem;
				dialog.Controls["txtPort"].Text = "";
				((Button)dialog.Controls["btnOK"]).PerformClick();
			};
			Button("btnProxy").PerformClick();
			Assert.Equal("localhost:11080 Socks5", shown);
			foreach (string file in Saved) File.Delete(Path.Combine(_form.MailsDir, file));
			Download();
			Assert.Equal(3, Saved.Length);

			// Nothing listens on this port, and Cancel in the dialog leaves it so.
			foreach (string button in new[] { "btnOK", "btnCancel" }) {
				_proxyDialog = dialog => {
					// OK moves the proxy to 11081. Cancel's edit back to 11080 is dropped, so
					// 11081 stays and the download fails again.
					dialog.Controls["txtPort"].Text = button == "btnOK" ? "11081" : "11080";
					((Button)dialog.Controls[button]).PerformClick();
				};
				Button("btnProxy").PerformClick();
				Download();
				Assert.StartsWith(Failed, _shown.Last());
				AssertIdle();
			}
			// Only the two failed runs through port 11081 showed a box.
			Assert.Equal(2, _shown.Count);
		}
	}
}
