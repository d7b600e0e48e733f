namespace ImapDownloader {
    using System.Windows.Forms;
    
    
    public partial class ProxySettings {
        private Label lblType;
        private ComboBox cbxType;
        private Label lblServer;
        private TextBox txtServer;
        private Label lblPort;
        private TextBox txtPort;
        private Label lblUserName;
        private TextBox txtUserName;
        private Label lblPassword;
        private TextBox txtPassword;
        private Label lblDomain;
        private TextBox txtDomain;
        private Label lblAuthMethod;
        private ComboBox cbxAuthMethod;
        private Button btnOK;
        private Button btnCancel;
        
        #region Windows Form Designer generated code
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
			this.lblType = new System.Windows.Forms.Label();
			this.cbxType = new System.Windows.Forms.ComboBox();
			this.lblServer = new System.Windows.Forms.Label();
			this.txtServer = new System.Windows.Forms.TextBox();
			this.lblPort = new System.Windows.Forms.Label();
			this.txtPort = new System.Windows.Forms.TextBox();
			this.lblUserName = new System.Windows.Forms.Label();
			this.txtUserName = new System.Windows.Forms.TextBox();
			this.lblPassword = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.lblDomain = new System.Windows.Forms.Label();
			this.txtDomain = new System.Windows.Forms.TextBox();
			this.lblAuthMethod = new System.Windows.Forms.Label();
			this.cbxAuthMethod = new System.Windows.Forms.ComboBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblType
			// 
			this.lblType.Location = new System.Drawing.Point(12, 15);
			this.lblType.Name = "lblType";
			this.lblType.Size = new System.Drawing.Size(80, 13);
			this.lblType.TabIndex = 0;
			this.lblType.Text = "Proxy type:";
			// 
			// cbxType
			// 
			this.cbxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxType.Location = new System.Drawing.Point(98, 12);
			this.cbxType.Name = "cbxType";
			this.cbxType.Size = new System.Drawing.Size(190, 20);
			this.cbxType.TabIndex = 1;
			// 
			// lblServer
			// 
			this.lblServer.Location = new System.Drawing.Point(12, 42);
			this.lblServer.Name = "lblServer";
			this.lblServer.Size = new System.Drawing.Size(80, 13);
			this.lblServer.TabIndex = 2;
			this.lblServer.Text = "Proxy server:";
			// 
			// txtServer
			// 
			this.txtServer.Location = new System.Drawing.Point(98, 39);
			this.txtServer.Name = "txtServer";
			this.txtServer.Size = new System.Drawing.Size(190, 20);
			this.txtServer.TabIndex = 3;
			// 
			// lblPort
			// 
			this.lblPort.Location = new System.Drawing.Point(12, 69);
			this.lblPort.Name = "lblPort";
			this.lblPort.Size = new System.Drawing.Size(80, 13);
			this.lblPort.TabIndex = 4;
			this.lblPort.Text = "Port:";
			// 
			// txtPort
			// 
			this.txtPort.Location = new System.Drawing.Point(98, 66);
			this.txtPort.Name = "txtPort";
			this.txtPort.Size = new System.Drawing.Size(190, 20);
			this.txtPort.TabIndex = 5;
			// 
			// lblUserName
			// 
			this.lblUserName.Location = new System.Drawing.Point(12, 96);
			this.lblUserName.Name = "lblUserName";
			this.lblUserName.Size = new System.Drawing.Size(80, 13);
			this.lblUserName.TabIndex = 6;
			this.lblUserName.Text = "User name:";
			// 
			// txtUserName
			// 
			this.txtUserName.Location = new System.Drawing.Point(98, 93);
			this.txtUserName.Name = "txtUserName";
			this.txtUserName.Size = new System.Drawing.Size(190, 20);
			this.txtUserName.TabIndex = 7;
			// 
			// lblPassword
			// 
			this.lblPassword.Location = new System.Drawing.Point(12, 123);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(80, 13);
			this.lblPassword.TabIndex = 8;
			this.lblPassword.Text = "Password:";
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(98, 120);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(190, 20);
			this.txtPassword.TabIndex = 9;
			// 
			// lblDomain
			// 
			this.lblDomain.Location = new System.Drawing.Point(12, 150);
			this.lblDomain.Name = "lblDomain";
			this.lblDomain.Size = new System.Drawing.Size(80, 13);
			this.lblDomain.TabIndex = 10;
			this.lblDomain.Text = "Domain:";
			// 
			// txtDomain
			// 
			this.txtDomain.Location = new System.Drawing.Point(98, 147);
			this.txtDomain.Name = "txtDomain";
			this.txtDomain.Size = new System.Drawing.Size(190, 20);
			this.txtDomain.TabIndex = 11;
			// 
			// lblAuthMethod
			// 
			this.lblAuthMethod.Location = new System.Drawing.Point(12, 177);
			this.lblAuthMethod.Name = "lblAuthMethod";
			this.lblAuthMethod.Size = new System.Drawing.Size(80, 13);
			this.lblAuthMethod.TabIndex = 12;
			this.lblAuthMethod.Text = "HTTP auth:";
			// 
			// cbxAuthMethod
			// 
			this.cbxAuthMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxAuthMethod.Location = new System.Drawing.Point(98, 174);
			this.cbxAuthMethod.Name = "cbxAuthMethod";
			this.cbxAuthMethod.Size = new System.Drawing.Size(190, 20);
			this.cbxAuthMethod.TabIndex = 13;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(132, 207);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 14;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(213, 207);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 15;
			this.btnCancel.Text = "Cancel";
			// 
			// ProxySettings
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(300, 242);
			this.Controls.Add(this.lblType);
			this.Controls.Add(this.cbxType);
			this.Controls.Add(this.lblServer);
			this.Controls.Add(this.txtServer);
			this.Controls.Add(this.lblPort);
			this.Controls.Add(this.txtPort);
			this.Controls.Add(this.lblUserName);
			this.Controls.Add(this.txtUserName);
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.lblDomain);
			this.Controls.Add(this.txtDomain);
			this.Controls.Add(this.lblAuthMethod);
			this.Controls.Add(this.cbxAuthMethod);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProxySettings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Proxy Settings";
			this.ResumeLayout(false);
			this.PerformLayout();

        }
        
        #endregion
    }
}
