using System;
using System.Drawing;
using System.Windows.Forms;

namespace VirtualCamera
{
	partial class TestForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button recordstartbutton;
		private System.Windows.Forms.TextBox addressbox;
		private System.Windows.Forms.TextBox recordportbox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox filenamebox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button playbutton;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox playbackport;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private GroupBox groupBoxMPEG4;
		private TextBox textBoxAddress;
		private Button buttonRecStop;
		private Button buttonRecStart;
		private TextBox textBoxFileName;
		private Button buttonPlayback;
		private GroupBox groupBox1;
		private Label myActiveStreamCount;
		private Label label7;
		private Label myFileStreamCount;
		private Label label9;
		private Label myLiveStreamCount;
		private Label label8;
		private System.Windows.Forms.Timer timer1;
		private Label label11;
		private Label label10;
		private Label myFileIORate;
		private Label myNetworkIORate;
		private Button recordstopbutton;
		private ListBox listBoxMPEG4Playback;
		private Button buttonMPEG4Add;
		private Button buttonAnnounce;
		private Button buttonMany;
		private Button optimizeButton;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.recordstartbutton = new System.Windows.Forms.Button();
			this.addressbox = new System.Windows.Forms.TextBox();
			this.recordportbox = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.filenamebox = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.playbutton = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.playbackport = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.groupBoxMPEG4 = new System.Windows.Forms.GroupBox();
			this.listBoxMPEG4Playback = new System.Windows.Forms.ListBox();
			this.buttonMPEG4Add = new System.Windows.Forms.Button();
			this.buttonAnnounce = new System.Windows.Forms.Button();
			this.buttonMany = new System.Windows.Forms.Button();
			this.buttonPlayback = new System.Windows.Forms.Button();
			this.textBoxFileName = new System.Windows.Forms.TextBox();
			this.buttonRecStop = new System.Windows.Forms.Button();
			this.buttonRecStart = new System.Windows.Forms.Button();
			this.textBoxAddress = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.myFileIORate = new System.Windows.Forms.Label();
			this.myNetworkIORate = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.myFileStreamCount = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.myLiveStreamCount = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.myActiveStreamCount = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.recordstopbutton = new System.Windows.Forms.Button();
			this.optimizeButton = new System.Windows.Forms.Button();
			this.groupBoxMPEG4.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// recordstartbutton
			// 
			this.recordstartbutton.Location = new System.Drawing.Point(170, 48);
			this.recordstartbutton.Name = "recordstartbutton";
			this.recordstartbutton.Size = new System.Drawing.Size(61, 20);
			this.recordstartbutton.TabIndex = 0;
			this.recordstartbutton.Text = "Rec Start";
			this.recordstartbutton.UseVisualStyleBackColor = true;
			this.recordstartbutton.Click += new System.EventHandler(this.recordstartbutton_Click);
			// 
			// addressbox
			// 
			this.addressbox.Location = new System.Drawing.Point(17, 48);
			this.addressbox.Name = "addressbox";
			this.addressbox.Size = new System.Drawing.Size(105, 20);
			this.addressbox.TabIndex = 1;
			this.addressbox.Text = "testhost.example";
			// 
			// recordportbox
			// 
			this.recordportbox.Location = new System.Drawing.Point(128, 48);
			this.recordportbox.Name = "recordportbox";
			this.recordportbox.Size = new System.Drawing.Size(36, 20);
			this.recordportbox.TabIndex = 2;
			this.recordportbox.Text = "80";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(14, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(45, 13);
			this.label1.TabIndex = 3;
			this.label1.Text = "Address";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(125, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(26, 13);
			this.label2.TabIndex = 4;
			this.label2.Text = "Port";
			// 
			// filenamebox
			// 
			this.filenamebox.Location = new System.Drawing.Point(17, 121);
			this.filenamebox.Name = "filenamebox";
			this.filenamebox.Size = new System.Drawing.Size(104, 20);
			this.filenamebox.TabIndex = 5;
			this.filenamebox.Text = "c:\\mjpegseq.vcj";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(14, 105);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(49, 13);
			this.label3.TabIndex = 6;
			this.label3.Text = "Filename";
			// 
			// playbutton
			// 
			this.playbutton.Location = new System.Drawing.Point(170, 120);
			this.playbutton.Name = "playbutton";
			this.playbutton.Size = new System.Drawing.Size(73, 20);
			this.playbutton.TabIndex = 7;
			this.playbutton.Text = "Start";
			this.playbutton.UseVisualStyleBackColor = true;
			this.playbutton.Click += new System.EventHandler(this.playbutton_Click);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(124, 105);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(26, 13);
			this.label4.TabIndex = 9;
			this.label4.Text = "Port";
			// 
			// playbackport
			// 
			this.playbackport.Location = new System.Drawing.Point(127, 121);
			this.playbackport.Name = "playbackport";
			this.playbackport.Size = new System.Drawing.Size(36, 20);
			this.playbackport.TabIndex = 8;
			this.playbackport.Text = "100";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(14, 9);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(42, 13);
			this.label5.TabIndex = 10;
			this.label5.Text = "Record";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(14, 82);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(51, 13);
			this.label6.TabIndex = 11;
			this.label6.Text = "Playback";
			// 
			// groupBoxMPEG4
			// 
			this.groupBoxMPEG4.Controls.Add(this.listBoxMPEG4Playback);
			this.groupBoxMPEG4.Controls.Add(this.buttonMPEG4Add);
			this.groupBoxMPEG4.Controls.Add(this.buttonAnnounce);
			this.groupBoxMPEG4.Controls.Add(this.buttonMany);
			this.groupBoxMPEG4.Controls.Add(this.buttonPlayback);
			this.groupBoxMPEG4.Controls.Add(this.textBoxFileName);
			this.groupBoxMPEG4.Controls.Add(this.buttonRecStop);
			this.groupBoxMPEG4.Controls.Add(this.buttonRecStart);
			this.groupBoxMPEG4.Controls.Add(this.textBoxAddress);
			this.groupBoxMPEG4.Location = new System.Drawing.Point(12, 183);
			this.groupBoxMPEG4.Name = "groupBoxMPEG4";
			this.groupBoxMPEG4.Size = new System.Drawing.Size(290, 194);
			this.groupBoxMPEG4.TabIndex = 12;
			this.groupBoxMPEG4.TabStop = false;
			this.groupBoxMPEG4.Text = "MPEG4";
			// 
			// listBoxMPEG4Playback
			// 
			this.listBoxMPEG4Playback.FormattingEnabled = true;
			this.listBoxMPEG4Playback.Location = new System.Drawing.Point(5, 74);
			this.listBoxMPEG4Playback.Name = "listBoxMPEG4Playback";
			this.listBoxMPEG4Playback.Size = new System.Drawing.Size(186, 108);
			this.listBoxMPEG4Playback.TabIndex = 4;
			// 
			// buttonMPEG4Add
			// 
			this.buttonMPEG4Add.Location = new System.Drawing.Point(197, 46);
			this.buttonMPEG4Add.Name = "buttonMPEG4Add";
			this.buttonMPEG4Add.Size = new System.Drawing.Size(75, 23);
			this.buttonMPEG4Add.TabIndex = 3;
			this.buttonMPEG4Add.Text = "Add";
			this.buttonMPEG4Add.UseVisualStyleBackColor = true;
			this.buttonMPEG4Add.Click += new System.EventHandler(this.buttonMPEG4Add_Click);
			// 
			// buttonAnnounce
			// 
			this.buttonAnnounce.Location = new System.Drawing.Point(197, 159);
			this.buttonAnnounce.Name = "buttonAnnounce";
			this.buttonAnnounce.Size = new System.Drawing.Size(75, 23);
			this.buttonAnnounce.TabIndex = 3;
			this.buttonAnnounce.Text = "Announce";
			this.buttonAnnounce.UseVisualStyleBackColor = true;
			this.buttonAnnounce.Click += new System.EventHandler(this.buttonAnnounce_Click);
			// 
			// buttonMany
			// 
			this.buttonMany.Location = new System.Drawing.Point(197, 130);
			this.buttonMany.Name = "buttonMany";
			this.buttonMany.Size = new System.Drawing.Size(75, 23);
			this.buttonMany.TabIndex = 3;
			this.buttonMany.Text = "100";
			this.buttonMany.UseVisualStyleBackColor = true;
			this.buttonMany.Click += new System.EventHandler(this.buttonMany_Click);
			// 
			// buttonPlayback
			// 
			this.buttonPlayback.Location = new System.Drawing.Point(197, 74);
			this.buttonPlayback.Name = "buttonPlayback";
			this.buttonPlayback.Size = new System.Drawing.Size(75, 23);
			this.buttonPlayback.TabIndex = 3;
			this.buttonPlayback.Text = "Playback";
			this.buttonPlayback.UseVisualStyleBackColor = true;
			this.buttonPlayback.Click += new System.EventHandler(this.buttonPlayback_Click);
			// 
			// textBoxFileName
			// 
			this.textBoxFileName.Location = new System.Drawing.Point(5, 48);
			this.textBoxFileName.Name = "textBoxFileName";
			this.textBoxFileName.Size = new System.Drawing.Size(186, 20);
			this.textBoxFileName.TabIndex = 2;
			this.textBoxFileName.Text = "F:\\Junk\\TestRec.bin";
			// 
			// buttonRecStop
			// 
			this.buttonRecStop.Location = new System.Drawing.Point(197, 17);
			this.buttonRecStop.Name = "buttonRecStop";
			this.buttonRecStop.Size = new System.Drawing.Size(75, 23);
			this.buttonRecStop.TabIndex = 1;
			this.buttonRecStop.Text = "Rec Stop";
			this.buttonRecStop.UseVisualStyleBackColor = true;
			this.buttonRecStop.Click += new System.EventHandler(this.buttonRecStop_Click);
			// 
			// buttonRecStart
			// 
			this.buttonRecStart.Location = new System.Drawing.Point(116, 17);
			this.buttonRecStart.Name = "buttonRecStart";
			this.buttonRecStart.Size = new System.Drawing.Size(75, 23);
			this.buttonRecStart.TabIndex = 1;
			this.buttonRecStart.Text = "Rec Start";
			this.buttonRecStart.UseVisualStyleBackColor = true;
			this.buttonRecStart.Click += new System.EventHandler(this.buttonRecStart_Click);
			// 
			// textBoxAddress
			// 
			this.textBoxAddress.Location = new System.Drawing.Point(6, 19);
			this.textBoxAddress.Name = "textBoxAddress";
			this.textBoxAddress.Size = new System.Drawing.Size(100, 20);
			this.textBoxAddress.TabIndex = 0;
			this.textBoxAddress.Text = "192.168.0.211";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.myFileIORate);
			this.groupBox1.Controls.Add(this.myNetworkIORate);
			this.groupBox1.Controls.Add(this.label11);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.myFileStreamCount);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.myLiveStreamCount);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.myActiveStreamCount);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Location = new System.Drawing.Point(308, 48);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(177, 143);
			this.groupBox1.TabIndex = 14;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Statistics";
			// 
			// myFileIORate
			// 
			this.myFileIORate.AutoSize = true;
			this.myFileIORate.Location = new System.Drawing.Point(91, 73);
			this.myFileIORate.Name = "myFileIORate";
			this.myFileIORate.Size = new System.Drawing.Size(13, 13);
			this.myFileIORate.TabIndex = 23;
			this.myFileIORate.Text = "0";
			// 
			// myNetworkIORate
			// 
			this.myNetworkIORate.AutoSize = true;
			this.myNetworkIORate.Location = new System.Drawing.Point(91, 60);
			this.myNetworkIORate.Name = "myNetworkIORate";
			this.myNetworkIORate.Size = new System.Drawing.Size(13, 13);
			this.myNetworkIORate.TabIndex = 22;
			this.myNetworkIORate.Text = "0";
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(21, 60);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(64, 13);
			this.label11.TabIndex = 21;
			this.label11.Text = "IO Network:";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(40, 73);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(45, 13);
			this.label10.TabIndex = 20;
			this.label10.Text = "IO Disk:";
			// 
			// myFileStreamCount
			// 
			this.myFileStreamCount.AutoSize = true;
			this.myFileStreamCount.Location = new System.Drawing.Point(91, 47);
			this.myFileStreamCount.Name = "myFileStreamCount";
			this.myFileStreamCount.Size = new System.Drawing.Size(13, 13);
			this.myFileStreamCount.TabIndex = 19;
			this.myFileStreamCount.Text = "0";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(20, 47);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(65, 13);
			this.label9.TabIndex = 18;
			this.label9.Text = "File streams:";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// myLiveStreamCount
			// 
			this.myLiveStreamCount.AutoSize = true;
			this.myLiveStreamCount.Location = new System.Drawing.Point(91, 34);
			this.myLiveStreamCount.Name = "myLiveStreamCount";
			this.myLiveStreamCount.Size = new System.Drawing.Size(13, 13);
			this.myLiveStreamCount.TabIndex = 17;
			this.myLiveStreamCount.Text = "0";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(16, 34);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(69, 13);
			this.label8.TabIndex = 16;
			this.label8.Text = "Live streams:";
			// 
			// myActiveStreamCount
			// 
			this.myActiveStreamCount.AutoSize = true;
			this.myActiveStreamCount.Location = new System.Drawing.Point(91, 20);
			this.myActiveStreamCount.Name = "myActiveStreamCount";
			this.myActiveStreamCount.Size = new System.Drawing.Size(13, 13);
			this.myActiveStreamCount.TabIndex = 15;
			this.myActiveStreamCount.Text = "0";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(6, 20);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(79, 13);
			this.label7.TabIndex = 14;
			this.label7.Text = "Active streams:";
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// recordstopbutton
			// 
			this.recordstopbutton.Location = new System.Drawing.Point(237, 48);
			this.recordstopbutton.Name = "recordstopbutton";
			this.recordstopbutton.Size = new System.Drawing.Size(61, 20);
			this.recordstopbutton.TabIndex = 15;
			this.recordstopbutton.Text = "Rec Stop";
			this.recordstopbutton.UseVisualStyleBackColor = true;
			this.recordstopbutton.Click += new System.EventHandler(this.recordstopbutton_Click);
			// 
			// optimizeButton
			// 
			this.optimizeButton.Location = new System.Drawing.Point(170, 154);
			this.optimizeButton.Name = "optimizeButton";
			this.optimizeButton.Size = new System.Drawing.Size(98, 23);
			this.optimizeButton.TabIndex = 16;
			this.optimizeButton.Text = "Optimize Streams";
			this.optimizeButton.UseVisualStyleBackColor = true;
			this.optimizeButton.Click += new System.EventHandler(this.optimizeButton_Click);
			// 
			// TestForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(519, 457);
			this.Controls.Add(this.optimizeButton);
			this.Controls.Add(this.recordstopbutton);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBoxMPEG4);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.recordstartbutton);
			this.Controls.Add(this.addressbox);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.recordportbox);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.playbackport);
			this.Controls.Add(this.playbutton);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.filenamebox);
			this.Name = "TestForm";
			this.Text = "AXIS Virtual Camera";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TestForm_FormClosing);
			this.Load += new System.EventHandler(this.TestForm_Load);
			this.groupBoxMPEG4.ResumeLayout(false);
			this.groupBoxMPEG4.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
