/*
 * A fixed, centered dialog showing the program's name and a one-line description. OK is both its
 * accept button and a DialogResult.OK button, so Enter or a click closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Transients
{
	/// <summary>
	/// The program's name and what it does. OK closes it.
	/// </summary>
	public class About : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblWhat;
		private System.Windows.Forms.Button btnOK;

		public About()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblName = new System.Windows.Forms.Label();
			this.lblWhat = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblName.Location = new System.Drawing.Point(8, 8);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(272, 23);
			this.lblName.TabIndex = 0;
			this.lblName.Text = "Transient Life";
			// 
			// lblWhat
			// 
			this.lblWhat.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblWhat.Location = new System.Drawing.Point(8, 32);
			this.lblWhat.Name = "lblWhat";
			this.lblWhat.Size = new System.Drawing.Size(272, 32);
			this.lblWhat.TabIndex = 1;
			this.lblWhat.Text = "Logs your day on a bar and sends it as a Today Message.";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(205, 72);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			// 
			// About
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Snow;
			this.ClientSize = new System.Drawing.Size(288, 104);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lblWhat);
			this.Controls.Add(this.lblName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "About";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "About Transient Life";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
