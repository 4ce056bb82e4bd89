/*
 * A resizable window filled by a browser that loads the given HTML file. Its title joins the
 * passed name and long date with " - ", after the designer code has built the browser.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Transients
{
	/// <summary>
	/// Shows the page built for a day chosen in the History Calendar.
	/// </summary>
	public class CalendarViewer : System.Windows.Forms.Form
	{
		private System.Windows.Forms.WebBrowser browser;

		public CalendarViewer(string htmlFile, string longDate, string name)
		{
			InitializeComponent();
			this.Text = name + " - " + longDate;
			this.browser.Navigate(htmlFile);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.browser = new System.Windows.Forms.WebBrowser();
			this.SuspendLayout();
			// 
			// browser
			// 
			this.browser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.browser.Name = "browser";
			this.browser.TabIndex = 0;
			// 
			// CalendarViewer
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(800, 600);
			this.Controls.Add(this.browser);
			this.Name = "CalendarViewer";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
