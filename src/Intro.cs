/*
 * Edits the user's profile, kept as string values in a current-user registry key that stays open
 * in rKey. The constructor fills the boxes from the key. A missing value shows as an empty box, an
 * unchecked check box or "None". btnOK_Click writes every box back under the same value names, and
 * the OK button's DialogResult then closes the dialog. The strings "true"/"false" and the combo
 * item text are the stored forms, so each read in the constructor must match what the click
 * handler writes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Transients
{
	/// <summary>
	/// The user's profile, kept as strings under BarContainer.regRoot. OK stores the values and
	/// sets "accessed", so the dialog no longer opens by itself at start. Cancel stores nothing.
	/// </summary>
	public class Intro : System.Windows.Forms.Form
	{
		RegistryKey rKey;

		private System.Windows.Forms.Label lblFolder;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lblBlogName;
		private System.Windows.Forms.TextBox txtBlogName;
		private System.Windows.Forms.Label lblBlogAddress;
		private System.Windows.Forms.TextBox txtBlogAddress;
		private System.Windows.Forms.Label lblBlogPassword;
		private System.Windows.Forms.TextBox txtBlogPassword;
		private System.Windows.Forms.CheckBox chkMSN;
		private System.Windows.Forms.Label lblPushToIM;
		private System.Windows.Forms.ComboBox cboPushToIM;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		/// <summary>
		/// Shows the stored values. The password is never shown; the box stays empty.
		/// </summary>
		public Intro(string mainDir)
		{
			InitializeComponent();
			// CreateSubKey opens the key or makes it on first run. In a new key every GetValue
			// below falls back to its default.
			rKey = Registry.CurrentUser.CreateSubKey(BarContainer.regRoot);
			this.lblFolder.Text = "The bar keeps its files in " + mainDir;
			this.txtName.Text = (string) rKey.GetValue("name", "");
			this.txtBlogName.Text = (string) rKey.GetValue("blogName", "");
			this.txtBlogAddress.Text = (string) rKey.GetValue("blogAddress", "");
			// Comparing from the literal also covers a missing value: GetValue returns null,
			// Equals is false, and the box stays unchecked.
			this.chkMSN.Checked = "true".Equals(rKey.GetValue("haveMSN"));
			// Index 0 is set first so the list shows "None" when the stored value matches no item,
			// because ComboBox only changes the selection when SelectedItem is found in Items.
			this.cboPushToIM.SelectedIndex = 0;
			this.cboPushToIM.SelectedItem = rKey.GetValue("pushToIM", "None");
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblFolder = new System.Windows.Forms.Label();
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblBlogName = new System.Windows.Forms.Label();
			this.txtBlogName = new System.Windows.Forms.TextBox();
			this.lblBlogAddress = new System.Windows.Forms.Label();
			this.txtBlogAddress = new System.Windows.Forms.TextBox();
			this.lblBlogPassword = new System.Windows.Forms.Label();
			this.txtBlogPassword = new System.Windows.Forms.TextBox();
			this.chkMSN = new System.Windows.Forms.CheckBox();
			this.lblPushToIM = new System.Windows.Forms.Label();
			this.cboPushToIM = new System.Windows.Forms.ComboBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblFolder
			// 
			this.lblFolder.Location = new System.Drawing.Point(8, 8);
			this.lblFolder.Name = "lblFolder";
			this.lblFolder.Size = new System.Drawing.Size(272, 28);
			this.lblFolder.TabIndex = 0;
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(8, 43);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(96, 16);
			this.lblName.TabIndex = 1;
			this.lblName.Text = "Your name";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(112, 40);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(168, 20);
			this.txtName.TabIndex = 2;
			// 
			// lblBlogName
			// 
			this.lblBlogName.Location = new System.Drawing.Point(8, 71);
			this.lblBlogName.Name = "lblBlogName";
			this.lblBlogName.Size = new System.Drawing.Size(96, 16);
			this.lblBlogName.TabIndex = 3;
			this.lblBlogName.Text = "Blog name";
			// 
			// txtBlogName
			// 
			this.txtBlogName.Location = new System.Drawing.Point(112, 68);
			this.txtBlogName.Name = "txtBlogName";
			this.txtBlogName.Size = new System.Drawing.Size(168, 20);
			this.txtBlogName.TabIndex = 4;
			// 
			// lblBlogAddress
			// 
			this.lblBlogAddress.Location = new System.Drawing.Point(8, 99);
			this.lblBlogAddress.Name = "lblBlogAddress";
			this.lblBlogAddress.Size = new System.Drawing.Size(96, 16);
			this.lblBlogAddress.TabIndex = 5;
			this.lblBlogAddress.Text = "Blog address";
			// 
			// txtBlogAddress
			// 
			this.txtBlogAddress.Location = new System.Drawing.Point(112, 96);
			this.txtBlogAddress.Name = "txtBlogAddress";
			this.txtBlogAddress.Size = new System.Drawing.Size(168, 20);
			this.txtBlogAddress.TabIndex = 6;
			// 
			// lblBlogPassword
			// 
			this.lblBlogPassword.Location = new System.Drawing.Point(8, 127);
			this.lblBlogPassword.Name = "lblBlogPassword";
			this.lblBlogPassword.Size = new System.Drawing.Size(96, 16);
			this.lblBlogPassword.TabIndex = 7;
			this.lblBlogPassword.Text = "Blog password";
			// 
			// txtBlogPassword
			// 
			this.txtBlogPassword.Location = new System.Drawing.Point(112, 124);
			this.txtBlogPassword.Name = "txtBlogPassword";
			this.txtBlogPassword.PasswordChar = '*';
			this.txtBlogPassword.Size = new System.Drawing.Size(168, 20);
			this.txtBlogPassword.TabIndex = 8;
			// 
			// chkMSN
			// 
			this.chkMSN.Location = new System.Drawing.Point(8, 152);
			this.chkMSN.Name = "chkMSN";
			this.chkMSN.Size = new System.Drawing.Size(272, 20);
			this.chkMSN.TabIndex = 9;
			this.chkMSN.Text = "I use the instant messenger";
			// 
			// lblPushToIM
			// 
			this.lblPushToIM.Location = new System.Drawing.Point(8, 183);
			this.lblPushToIM.Name = "lblPushToIM";
			this.lblPushToIM.Size = new System.Drawing.Size(96, 16);
			this.lblPushToIM.TabIndex = 10;
			this.lblPushToIM.Text = "Push to messenger";
			// 
			// cboPushToIM
			// 
			this.cboPushToIM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPushToIM.Items.AddRange(new object[] {
			"None",
			"Mood",
			"Location",
			"Activity",
			"Comment"});
			this.cboPushToIM.Location = new System.Drawing.Point(112, 180);
			this.cboPushToIM.Name = "cboPushToIM";
			this.cboPushToIM.Size = new System.Drawing.Size(168, 21);
			this.cboPushToIM.TabIndex = 11;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(120, 216);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 12;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(205, 216);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 13;
			this.btnCancel.Text = "Cancel";
			// 
			// Intro
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Snow;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(288, 248);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.cboPushToIM);
			this.Controls.Add(this.lblPushToIM);
			this.Controls.Add(this.chkMSN);
			this.Controls.Add(this.txtBlogPassword);
			this.Controls.Add(this.lblBlogPassword);
			this.Controls.Add(this.txtBlogAddress);
			this.Controls.Add(this.lblBlogAddress);
			this.Controls.Add(this.txtBlogName);
			this.Controls.Add(this.lblBlogName);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.lblFolder);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Intro";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Transient Life Properties";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The password is written only when one was typed. BarContainer moves it into pass.data
		/// at the next start and blanks the registry value.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			rKey.SetValue("name", this.txtName.Text);
			rKey.SetValue("blogName", this.txtBlogName.Text);
			rKey.SetValue("blogAddress", this.txtBlogAddress.Text);
			// An empty box keeps whatever password is already stored, since the constructor never
			// fills this box.
			if (this.txtBlogPassword.Text != "")
				rKey.SetValue("blogPassword", this.txtBlogPassword.Text);
			rKey.SetValue("haveMSN", this.chkMSN.Checked ? "true" : "false");
			// Stores the item text, such as "Location", which the constructor matches again
			// through SelectedItem.
			rKey.SetValue("pushToIM", (string) this.cboPushToIM.SelectedItem);
			// Written on every OK, even when nothing was changed.
			rKey.SetValue("accessed", "true");
		}
	}
}
