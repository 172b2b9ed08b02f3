namespace VirtualCamera.UI.Configuration
{
	partial class RealCameraControl
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labelRealCameraNote;
		private System.Windows.Forms.Label labelRealAddress;
		private System.Windows.Forms.Label labelRealPassword;
		private System.Windows.Forms.Label labelRealUserName;
		private System.Windows.Forms.TextBox textBoxRealAddress;
		private System.Windows.Forms.TextBox textBoxRealPassword;
		private System.Windows.Forms.TextBox textBoxRealUsername;
		private ExtendedErrorProvider extendedErrorProvider;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.labelRealCameraNote = new System.Windows.Forms.Label();
			this.labelRealAddress = new System.Windows.Forms.Label();
			this.labelRealPassword = new System.Windows.Forms.Label();
			this.labelRealUserName = new System.Windows.Forms.Label();
			this.textBoxRealAddress = new System.Windows.Forms.TextBox();
			this.textBoxRealPassword = new System.Windows.Forms.TextBox();
			this.textBoxRealUsername = new System.Windows.Forms.TextBox();
			this.extendedErrorProvider = new ExtendedErrorProvider();
			((System.ComponentModel.ISupportInitialize)(this.extendedErrorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// labelRealCameraNote
			// 
			this.labelRealCameraNote.Location = new System.Drawing.Point(3, 0);
			this.labelRealCameraNote.Name = "labelRealCameraNote";
			this.labelRealCameraNote.Size = new System.Drawing.Size(503, 35);
			this.labelRealCameraNote.TabIndex = 0;
			this.labelRealCameraNote.Text = "Optionally, enter the address of the network camera or video server to be used for default web pages and parameters.";
			// 
			// labelRealAddress
			// 
			this.labelRealAddress.AutoSize = true;
			this.labelRealAddress.Location = new System.Drawing.Point(3, 49);
			this.labelRealAddress.Name = "labelRealAddress";
			this.labelRealAddress.Size = new System.Drawing.Size(48, 13);
			this.labelRealAddress.TabIndex = 1;
			this.labelRealAddress.Text = "Address:";
			// 
			// labelRealPassword
			// 
			this.labelRealPassword.AutoSize = true;
			this.labelRealPassword.Location = new System.Drawing.Point(3, 101);
			this.labelRealPassword.Name = "labelRealPassword";
			this.labelRealPassword.Size = new System.Drawing.Size(56, 13);
			this.labelRealPassword.TabIndex = 5;
			this.labelRealPassword.Text = "Password:";
			// 
			// labelRealUserName
			// 
			this.labelRealUserName.AutoSize = true;
			this.labelRealUserName.Location = new System.Drawing.Point(3, 75);
			this.labelRealUserName.Name = "labelRealUserName";
			this.labelRealUserName.Size = new System.Drawing.Size(63, 13);
			this.labelRealUserName.TabIndex = 3;
			this.labelRealUserName.Text = "User Name:";
			// 
			// textBoxRealAddress
			// 
			this.textBoxRealAddress.Location = new System.Drawing.Point(76, 46);
			this.textBoxRealAddress.Name = "textBoxRealAddress";
			this.textBoxRealAddress.Size = new System.Drawing.Size(179, 20);
			this.textBoxRealAddress.TabIndex = 2;
			this.textBoxRealAddress.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxRealAddress_Validating);
			// 
			// textBoxRealPassword
			// 
			this.textBoxRealPassword.Location = new System.Drawing.Point(76, 98);
			this.textBoxRealPassword.Name = "textBoxRealPassword";
			this.textBoxRealPassword.Size = new System.Drawing.Size(179, 20);
			this.textBoxRealPassword.TabIndex = 6;
			this.textBoxRealPassword.UseSystemPasswordChar = true;
			// 
			// textBoxRealUsername
			// 
			this.textBoxRealUsername.Location = new System.Drawing.Point(76, 72);
			this.textBoxRealUsername.Name = "textBoxRealUsername";
			this.textBoxRealUsername.Size = new System.Drawing.Size(179, 20);
			this.textBoxRealUsername.TabIndex = 4;
			// 
			// extendedErrorProvider
			// 
			this.extendedErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			this.extendedErrorProvider.ContainerControl = this;
			// 
			// RealCameraControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.labelRealCameraNote);
			this.Controls.Add(this.labelRealAddress);
			this.Controls.Add(this.labelRealPassword);
			this.Controls.Add(this.textBoxRealUsername);
			this.Controls.Add(this.labelRealUserName);
			this.Controls.Add(this.textBoxRealPassword);
			this.Controls.Add(this.textBoxRealAddress);
			this.Name = "RealCameraControl";
			this.Size = new System.Drawing.Size(518, 438);
			((System.ComponentModel.ISupportInitialize)(this.extendedErrorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
