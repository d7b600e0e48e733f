using System;
using System.Windows.Forms;

namespace ImapDownloader
{
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			// If the license check failed, the form closes itself on load.
			Application.Run(new Imap());
		}
	}
}
