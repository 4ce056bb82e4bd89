/*
 * Displays a saved HTML page and, on Send, mails that file as an HTML body to the address typed in
 * the bottom panel. The path is kept in htmlFileName so the send step rereads the file from disk
 * rather than taking the browser's content. The panel docks to the bottom and the browser fills
 * the rest.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net.Mail;
using System.Windows.Forms;

namespace Transients
{
	/// <summary>
	/// Shows the Today Message page and mails it. The mail server, its port and the from address
	/// come from system.net/mailSettings/smtp in the program's config file.
	/// </summary>
	public class Viewer : System.Windows.Forms.Form
	{
		String htmlFileName;

		private System.Windows.Forms.WebBrowser browser;
		private System.Windows.Forms.Panel SendPanel;
		private System.Windows.Forms.Label lblTo;
		private System.Windows.Forms.TextBox txtTo;
		private System.Windows.Forms.Button btnSend;

		public Viewer(string htmlFile, string mainDir)
		{
			InitializeComponent();
			htmlFileName = htmlFile;
			this.browser.Navigate(htmlFile);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.browser = new System.Windows.Forms.WebBrowser();
			this.SendPanel = new System.Windows.Forms.Panel();
			this.lblTo = new System.Windows.Forms.Label();
			this.txtTo = new System.Windows.Forms.TextBox();
			this.btnSend = new System.Windows.Forms.Button();
			this.SendPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// browser
			// 
			this.browser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.browser.Name = "browser";
			this.browser.TabIndex = 0;
			// 
			// SendPanel
			// 
			this.SendPanel.BackColor = System.Drawing.Color.Snow;
			this.SendPanel.Controls.Add(this.btnSend);
			this.SendPanel.Controls.Add(this.txtTo);
			this.SendPanel.Controls.Add(this.lblTo);
			this.SendPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.SendPanel.Name = "SendPanel";
			this.SendPanel.Size = new System.Drawing.Size(800, 36);
			this.SendPanel.TabIndex = 1;
			// 
			// lblTo
			// 
			this.lblTo.Location = new System.Drawing.Point(8, 11);
			this.lblTo.Name = "lblTo";
			this.lblTo.Size = new System.Drawing.Size(24, 16);
			this.lblTo.TabIndex = 0;
			this.lblTo.Text = "To";
			// 
			// txtTo
			// 
			this.txtTo.Location = new System.Drawing.Point(40, 8);
			this.txtTo.Name = "txtTo";
			this.txtTo.Size = new System.Drawing.Size(400, 20);
			this.txtTo.TabIndex = 1;
			// 
			// btnSend
			// 
			this.btnSend.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.btnSend.Location = new System.Drawing.Point(448, 7);
			this.btnSend.Name = "btnSend";
			this.btnSend.Size = new System.Drawing.Size(75, 23);
			this.btnSend.TabIndex = 2;
			this.btnSend.Text = "Send";
			this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
			// 
			// Viewer
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(800, 600);
			this.Controls.Add(this.browser);
			this.Controls.Add(this.SendPanel);
			this.Name = "Viewer";
			this.Text = "Send Today Message";
			this.SendPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// An empty or bad address and a missing server all end in the error box.
		/// </summary>
		private void btnSend_Click(object sender, System.EventArgs e)
		{
			try
			{
				MailMessage message = new MailMessage();
				// MailAddressCollection.Add parses the text, so several comma-separated addresses
				// each become a recipient. A malformed or empty one throws into the catch below.
				message.To.Add(this.txtTo.Text);
				message.Subject = "Today Message";
				// Read at send time, so the mail carries the file as it is on disk at that moment.
				message.Body = File.ReadAllText(htmlFileName);
				message.IsBodyHtml = true;
				// A default SmtpClient takes its host, port and sender from configuration, so
				// nothing is set on it here.
				new SmtpClient().Send(message);
				MessageBox.Show("The Today Message was sent to " + this.txtTo.Text + ".", "Today Message sent", MessageBoxButtons.OK);
			}
			catch (Exception exc)
			{
				string message = "There was a problem sending the Today Message:\n" + exc.Message;
				MessageBox.Show (message, "Error sending Today Message", MessageBoxButtons.OK);
			}
		}
	}
}
