/*
 * A dialog that edits proxy settings. The constructor fills the two drop-downs with every value of
 * ProxyType and HttpProxyAuthMethod, and each property reads or writes one control. A caller sets
 * the properties before showing the dialog and reads them back after OK.
 */
using System;
using System.Windows.Forms;
using ComponentSoft.Net;

namespace ImapDownloader
{
	public partial class ProxySettings : Form
	{
		public ProxySettings()
		{
			InitializeComponent();
			// Items are boxed enum values, so the Type and AuthenticationMethod setters can select
			// them by value.
			foreach (ProxyType type in Enum.GetValues(typeof(ProxyType))) cbxType.Items.Add(type);
			foreach (HttpProxyAuthMethod method in Enum.GetValues(typeof(HttpProxyAuthMethod))) cbxAuthMethod.Items.Add(method);
		}

		public string ProxyServer {
			get { return txtServer.Text; }
			set { txtServer.Text = value; }
		}

		/// <summary>
		/// A blank or non-numeric port reads as 0.
		/// </summary>
		public int Port {
			get {
				int port;
				return int.TryParse(txtPort.Text, out port) ? port : 0;
			}
			set { txtPort.Text = value.ToString(); }
		}

		public string UserName {
			get { return txtUserName.Text; }
			set { txtUserName.Text = value; }
		}

		public string Password {
			get { return txtPassword.Text; }
			set { txtPassword.Text = value; }
		}

		public string Domain {
			get { return txtDomain.Text; }
			set { txtDomain.Text = value; }
		}

		public HttpProxyAuthMethod AuthenticationMethod {
			// An item must be selected before this is read; casting an empty selection (null) to
			// the enum throws.
			get { return (HttpProxyAuthMethod)cbxAuthMethod.SelectedItem; }
			set { cbxAuthMethod.SelectedItem = value; }
		}

		public ProxyType Type {
			get { return (ProxyType)cbxType.SelectedItem; }
			set { cbxType.SelectedItem = value; }
		}
	}
}
