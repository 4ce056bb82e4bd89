/*
 * A form that takes a title and entry text and, on Post, saves them under the main directory
 * passed to the constructor, then closes itself. Paths are built by plain concatenation, so that
 * directory must end with a separator.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Transients
{
	/// <summary>
	/// Writes a blog entry into CurrentInfo\BlogEntries, where GenerateHTML picks it up for the
	/// "Posted today on my blog" section. There is no remote blog service.
	/// </summary>
	public class BlogEntry : System.Windows.Forms.Form
	{
		String fileDirNameMain;

		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.TextBox txtTitle;
		private System.Windows.Forms.TextBox txtEntry;
		private System.Windows.Forms.Button btnPost;

		public BlogEntry(string mainDir)
		{
			InitializeComponent();
			fileDirNameMain = mainDir;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblTitle = new System.Windows.Forms.Label();
			this.txtTitle = new System.Windows.Forms.TextBox();
			this.txtEntry = new System.Windows.Forms.TextBox();
			this.btnPost = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Location = new System.Drawing.Point(8, 11);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(40, 16);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "Title";
			// 
			// txtTitle
			// 
			this.txtTitle.Location = new System.Drawing.Point(56, 8);
			this.txtTitle.Name = "txtTitle";
			this.txtTitle.Size = new System.Drawing.Size(328, 20);
			this.txtTitle.TabIndex = 1;
			// 
			// txtEntry
			// 
			this.txtEntry.Location = new System.Drawing.Point(8, 36);
			this.txtEntry.Multiline = true;
			this.txtEntry.Name = "txtEntry";
			this.txtEntry.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtEntry.Size = new System.Drawing.Size(376, 192);
			this.txtEntry.TabIndex = 2;
			// 
			// btnPost
			// 
			this.btnPost.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.btnPost.Location = new System.Drawing.Point(309, 236);
			this.btnPost.Name = "btnPost";
			this.btnPost.Size = new System.Drawing.Size(75, 23);
			this.btnPost.TabIndex = 3;
			this.btnPost.Text = "Post";
			this.btnPost.Click += new System.EventHandler(this.btnPost_Click);
			// 
			// BlogEntry
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Snow;
			this.ClientSize = new System.Drawing.Size(392, 268);
			this.Controls.Add(this.btnPost);
			this.Controls.Add(this.txtEntry);
			this.Controls.Add(this.txtTitle);
			this.Controls.Add(this.lblTitle);
			this.Name = "BlogEntry";
			this.Text = "Create Blog Entry";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The entry file holds the title on its first line and the entry from the second. Its
		/// name is appended to TodaysBlogs.txt. An empty title and entry save nothing.
		/// </summary>
		private void btnPost_Click(object sender, System.EventArgs e)
		{
			// Either field being non-empty is enough to save, and a post with only a title or only
			// a body is still written.
			if ((this.txtTitle.Text != "") || (this.txtEntry.Text != ""))
			{
				string blogDir = fileDirNameMain + "CurrentInfo/BlogEntries/";
				if (!Directory.Exists(blogDir))
					Directory.CreateDirectory(blogDir);
				// Tick counts give each post its own file name, so earlier entries are not
				// overwritten.
				string entryName = "Entry" + DateTime.Now.Ticks + ".txt";
				StreamWriter sw = new StreamWriter(blogDir + entryName, false);
				sw.WriteLine(this.txtTitle.Text);
				sw.WriteLine(this.txtEntry.Text);
				sw.Close();
				// Append mode adds one name per post instead of replacing the list.
				sw = new StreamWriter(blogDir + "TodaysBlogs.txt", true);
				sw.WriteLine(entryName);
				sw.Close();
			}
			this.Close();
		}
	}
}
