namespace VirtualCamera.UI
{
    partial class MultiRecordingStatusDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.Button buttonStopRecording;
        private VirtualCamera.UI.Recording.RecordingStatusControl recordingStatusControl1;
        private System.Windows.Forms.GroupBox groupBoxDetails;
        private VirtualCamera.UI.Recording.MJPEGRecordingDetailControl mjpegRecordingDetailControl1;
        private System.Windows.Forms.Label labelNoSelectionText;
        private Recording.MPEG4RecordingDetailControl mpeg4RecordingDetailControl1;
        private System.Windows.Forms.Label labelAccessingText;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override
void Dispose(bool disposing)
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
            this.labelDescription = new System.Windows.Forms.Label();
            this.buttonStopRecording = new System.Windows.Forms.Button();
            this.groupBoxDetails = new System.Windows.Forms.GroupBox();
            this.labelNoSelectionText = new System.Windows.Forms.Label();
            this.labelAccessingText = new System.Windows.Forms.Label();
            this.mpeg4RecordingDetailControl1 = new VirtualCamera.UI.Recording.MPEG4RecordingDetailControl();
            this.mjpegRecordingDetailControl1 = new VirtualCamera.UI.Recording.MJPEGRecordingDetailControl();
            this.recordingStatusControl1 = new VirtualCamera.UI.Recording.RecordingStatusControl();
            this.groupBoxDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new System.Drawing.Point(9, 9);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(276, 13);
            this.labelDescription.TabIndex = 0;
            this.labelDescription.Text = "The following video streams are currently being recorded:";
            // 
            // buttonStopRecording
            // 
            this.buttonStopRecording.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonStopRecording.Location = new System.Drawing.Point(176, 269);
            this.buttonStopRecording.Name = "buttonStopRecording";
            this.buttonStopRecording.Size = new System.Drawing.Size(75, 23);
            this.buttonStopRecording.TabIndex = 3;
            this.buttonStopRecording.Text = "Stop";
            this.buttonStopRecording.UseVisualStyleBackColor = true;
            this.buttonStopRecording.Click += new System.EventHandler(this.buttonStopRecording_Click);
            // 
            // groupBoxDetails
            // 
            this.groupBoxDetails.Controls.Add(this.mpeg4RecordingDetailControl1);
            this.groupBoxDetails.Controls.Add(this.mjpegRecordingDetailControl1);
            this.groupBoxDetails.Controls.Add(this.labelNoSelectionText);
            this.groupBoxDetails.Controls.Add(this.labelAccessingText);
            this.groupBoxDetails.Location = new System.Drawing.Point(12, 172);
            this.groupBoxDetails.Name = "groupBoxDetails";
            this.groupBoxDetails.Size = new System.Drawing.Size(402, 87);
            this.groupBoxDetails.TabIndex = 6;
            this.groupBoxDetails.TabStop = false;
            this.groupBoxDetails.Text = "Details";
            // 
            // labelNoSelectionText
            // 
            this.labelNoSelectionText.AutoSize = true;
            this.labelNoSelectionText.Location = new System.Drawing.Point(70, 37);
            this.labelNoSelectionText.Name = "labelNoSelectionText";
            this.labelNoSelectionText.Size = new System.Drawing.Size(262, 13);
            this.labelNoSelectionText.TabIndex = 8;
            this.labelNoSelectionText.Text = "Please select a recording for more information about it.";
            // 
            // labelAccessingText
            // 
            this.labelAccessingText.AutoSize = true;
            this.labelAccessingText.Location = new System.Drawing.Point(169, 37);
            this.labelAccessingText.Name = "labelAccessingText";
            this.labelAccessingText.Size = new System.Drawing.Size(70, 13);
            this.labelAccessingText.TabIndex = 10;
            this.labelAccessingText.Text = "Please wait...";
            // 
            // mpeg4RecordingDetailControl1
            // 
            this.mpeg4RecordingDetailControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mpeg4RecordingDetailControl1.Location = new System.Drawing.Point(3, 16);
            this.mpeg4RecordingDetailControl1.Name = "mpeg4RecordingDetailControl1";
            this.mpeg4RecordingDetailControl1.Size = new System.Drawing.Size(396, 68);
            this.mpeg4RecordingDetailControl1.TabIndex = 9;
            this.mpeg4RecordingDetailControl1.Visible = false;
            // 
            // mjpegRecordingDetailControl1
            // 
            this.mjpegRecordingDetailControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mjpegRecordingDetailControl1.Location = new System.Drawing.Point(3, 16);
            this.mjpegRecordingDetailControl1.Name = "mjpegRecordingDetailControl1";
            this.mjpegRecordingDetailControl1.Size = new System.Drawing.Size(396, 68);
            this.mjpegRecordingDetailControl1.TabIndex = 6;
            this.mjpegRecordingDetailControl1.Visible = false;
            // 
            // recordingStatusControl1
            // 
            this.recordingStatusControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.recordingStatusControl1.Location = new System.Drawing.Point(12, 25);
            this.recordingStatusControl1.Name = "recordingStatusControl1";
            this.recordingStatusControl1.Size = new System.Drawing.Size(402, 141);
            this.recordingStatusControl1.TabIndex = 4;
            // 
            // MultiRecordingStatusDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(426, 304);
            this.ControlBox = false;
            this.Controls.Add(this.groupBoxDetails);
            this.Controls.Add(this.recordingStatusControl1);
            this.Controls.Add(this.buttonStopRecording);
            this.Controls.Add(this.labelDescription);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MultiRecordingStatusDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Recording...";
            this.Shown += new System.EventHandler(this.MultiRecordingDialog_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MultiRecordingDialog_FormClosing);
            this.groupBoxDetails.ResumeLayout(false);
            this.groupBoxDetails.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
