using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VirtualCamera.UI.Recording
{
    partial class MPEG4RecordingDetailControl
    {
        private IContainer components = null;
        private Label labelAddressLabel;
        private Label labelAddressValue;
        private Label labelChannelLabel;
        private Label labelChannelValue;
        private Label labelCaptured;
        private Label labelTimeLabel;
        private Label labelTimeValue;
        private Label labelDataLabel;
        private Label labelDataValue;
        private Label labelSource;
        private Label labelRTSPPortLabel;
        private Label labelRTSPPortValue;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            labelAddressLabel = new System.Windows.Forms.Label();
            labelAddressValue = new System.Windows.Forms.Label();
            labelChannelLabel = new System.Windows.Forms.Label();
            labelChannelValue = new System.Windows.Forms.Label();
            labelCaptured = new System.Windows.Forms.Label();
            labelTimeLabel = new System.Windows.Forms.Label();
            labelTimeValue = new System.Windows.Forms.Label();
            labelDataLabel = new System.Windows.Forms.Label();
            labelDataValue = new System.Windows.Forms.Label();
            labelSource = new System.Windows.Forms.Label();
            labelRTSPPortLabel = new System.Windows.Forms.Label();
            labelRTSPPortValue = new System.Windows.Forms.Label();
            SuspendLayout();

            labelAddressLabel.AutoSize = true;
            labelAddressLabel.Location = new System.Drawing.Point(19, 13);
            labelAddressLabel.Name = "labelAddressLabel";
            labelAddressLabel.Size = new System.Drawing.Size(48, 13);
            labelAddressLabel.TabIndex = 2;
            labelAddressLabel.Text = "Address:";

            labelAddressValue.AutoSize = true;
            labelAddressValue.Location = new System.Drawing.Point(73, 13);
            labelAddressValue.Name = "labelAddressValue";
            labelAddressValue.Size = new System.Drawing.Size(77, 13);
            labelAddressValue.TabIndex = 3;
            labelAddressValue.Text = "<address:port>";

            labelChannelLabel.AutoSize = true;
            labelChannelLabel.Location = new System.Drawing.Point(18, 26);
            labelChannelLabel.Name = "labelChannelLabel";
            labelChannelLabel.Size = new System.Drawing.Size(49, 13);
            labelChannelLabel.TabIndex = 4;
            labelChannelLabel.Text = "Channel:";

            labelChannelValue.AutoSize = true;
            labelChannelValue.Location = new System.Drawing.Point(73, 26);
            labelChannelValue.Name = "labelChannelValue";
            labelChannelValue.Size = new System.Drawing.Size(37, 13);
            labelChannelValue.TabIndex = 5;
            labelChannelValue.Text = "<port>";

            labelCaptured.AutoSize = true;
            labelCaptured.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelCaptured.Location = new System.Drawing.Point(237, 0);
            labelCaptured.Name = "labelCaptured";
            labelCaptured.Size = new System.Drawing.Size(58, 13);
            labelCaptured.TabIndex = 10;
            labelCaptured.Text = "Captured";

            labelTimeLabel.AutoSize = true;
            labelTimeLabel.Location = new System.Drawing.Point(214, 13);
            labelTimeLabel.Name = "labelTimeLabel";
            labelTimeLabel.Size = new System.Drawing.Size(50, 13);
            labelTimeLabel.TabIndex = 11;
            labelTimeLabel.Text = "Duration:";

            labelTimeValue.AutoSize = true;
            labelTimeValue.Location = new System.Drawing.Point(270, 13);
            labelTimeValue.Name = "labelTimeValue";
            labelTimeValue.Size = new System.Drawing.Size(50, 13);
            labelTimeValue.TabIndex = 12;
            labelTimeValue.Text = "0 m 0,0 s";

            labelDataLabel.AutoSize = true;
            labelDataLabel.Location = new System.Drawing.Point(231, 26);
            labelDataLabel.Name = "labelDataLabel";
            labelDataLabel.Size = new System.Drawing.Size(33, 13);
            labelDataLabel.TabIndex = 13;
            labelDataLabel.Text = "Data:";

            labelDataValue.AutoSize = true;
            labelDataValue.Location = new System.Drawing.Point(270, 26);
            labelDataValue.Name = "labelDataValue";
            labelDataValue.Size = new System.Drawing.Size(41, 13);
            labelDataValue.TabIndex = 14;
            labelDataValue.Text = "0,0 MB";

            labelSource.AutoSize = true;
            labelSource.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelSource.Location = new System.Drawing.Point(39, 0);
            labelSource.Name = "labelSource";
            labelSource.Size = new System.Drawing.Size(47, 13);
            labelSource.TabIndex = 15;
            labelSource.Text = "Source";

            labelRTSPPortLabel.AutoSize = true;
            labelRTSPPortLabel.Location = new System.Drawing.Point(6, 39);
            labelRTSPPortLabel.Name = "labelRTSPPortLabel";
            labelRTSPPortLabel.Size = new System.Drawing.Size(61, 13);
            labelRTSPPortLabel.TabIndex = 16;
            labelRTSPPortLabel.Text = "RTSP Port:";

            labelRTSPPortValue.AutoSize = true;
            labelRTSPPortValue.Location = new System.Drawing.Point(73, 39);
            labelRTSPPortValue.Name = "labelRTSPPortValue";
            labelRTSPPortValue.Size = new System.Drawing.Size(37, 13);
            labelRTSPPortValue.TabIndex = 17;
            labelRTSPPortValue.Text = "<port>";
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(labelRTSPPortValue);
            Controls.Add(labelRTSPPortLabel);
            Controls.Add(labelSource);
            Controls.Add(labelDataValue);
            Controls.Add(labelDataLabel);
            Controls.Add(labelTimeValue);
            Controls.Add(labelTimeLabel);
            Controls.Add(labelCaptured);
            Controls.Add(labelChannelValue);
            Controls.Add(labelChannelLabel);
            Controls.Add(labelAddressValue);
            Controls.Add(labelAddressLabel);
            Name = "MPEG4RecordingDetailControl";
            Size = new System.Drawing.Size(348, 106);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
