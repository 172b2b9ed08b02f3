namespace VirtualCamera.UI
{
	partial class RecordingFileBrowserControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonDirectory = new System.Windows.Forms.Button();
			this.textBoxDirectory = new System.Windows.Forms.TextBox();
			this.labelDirectory = new System.Windows.Forms.Label();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.playbackSourcesControl = new VirtualCamera.UI.PlaybackSourcesControl();
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
			this.SuspendLayout();
			// 
			// buttonDirectory
			// 
			this.buttonDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonDirectory.Location = new System.Drawing.Point(530, 1);
			this.buttonDirectory.Name = "buttonDirectory";
			this.buttonDirectory.Size = new System.Drawing.Size(25, 23);
			this.buttonDirectory.TabIndex = 6;
			this.buttonDirectory.Text = "...";
			this.buttonDirectory.UseVisualStyleBackColor = true;
			this.buttonDirectory.Click += new System.EventHandler(this.buttonDirectory_Click);
			// 
			// textBoxDirectory
			// 
			this.textBoxDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxDirectory.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.textBoxDirectory.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystemDirectories;
			this.textBoxDirectory.Location = new System.Drawing.Point(59, 3);
			this.textBoxDirectory.Name = "textBoxDirectory";
			this.textBoxDirectory.Size = new System.Drawing.Size(465, 20);
			this.textBoxDirectory.TabIndex = 5;
			this.textBoxDirectory.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBoxDirectory_PreviewKeyDown);
			// 
			// labelDirectory
			// 
			this.labelDirectory.AutoSize = true;
			this.labelDirectory.Location = new System.Drawing.Point(1, 6);
			this.labelDirectory.Name = "labelDirectory";
			this.labelDirectory.Size = new System.Drawing.Size(52, 13);
			this.labelDirectory.TabIndex = 4;
			this.labelDirectory.Text = "Directory:";
			// 
			// progressBar
			// 
			this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.progressBar.Location = new System.Drawing.Point(0, 354);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(163, 23);
			this.progressBar.TabIndex = 8;
			this.progressBar.Visible = false;
			// 
			// playbackSourcesControl
			// 
			this.playbackSourcesControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.playbackSourcesControl.Location = new System.Drawing.Point(0, 30);
			this.playbackSourcesControl.Name = "playbackSourcesControl";
			this.playbackSourcesControl.NoItemsText = "There are no recordings in this directory.";
			this.playbackSourcesControl.Size = new System.Drawing.Size(554, 318);
			this.playbackSourcesControl.TabIndex = 7;
			this.playbackSourcesControl.DoubleClickRow += new System.EventHandler(this.playbackSourcesControl_DoubleClickRow);
			this.playbackSourcesControl.SelectionChanged += new System.EventHandler(this.playbackSourcesControl_SelectionChanged);
			// 
			// folderBrowserDialog
			// 
			this.folderBrowserDialog.Description = "Select directory where recordings are located.";
			this.folderBrowserDialog.ShowNewFolderButton = false;
			// 
			// backgroundWorker
			// 
			this.backgroundWorker.WorkerReportsProgress = true;
			this.backgroundWorker.WorkerSupportsCancellation = true;
			this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
			this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
			this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_ProgressChanged);
			// 
			// RecordingFileBrowserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.playbackSourcesControl);
			this.Controls.Add(this.buttonDirectory);
			this.Controls.Add(this.textBoxDirectory);
			this.Controls.Add(this.labelDirectory);
			this.Name = "RecordingFileBrowserControl";
			this.Size = new System.Drawing.Size(554, 380);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Button buttonDirectory;
		private System.Windows.Forms.TextBox textBoxDirectory;
		private System.Windows.Forms.Label labelDirectory;
		private System.Windows.Forms.ProgressBar progressBar;
		private PlaybackSourcesControl playbackSourcesControl;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
		private System.ComponentModel.BackgroundWorker backgroundWorker;
	}
}
