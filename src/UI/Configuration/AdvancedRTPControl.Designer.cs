using VirtualCamera.UI;
namespace VirtualCamera.UI.Configuration
{
    partial class AdvancedRTPControl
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
            this.labelRTPDescription = new System.Windows.Forms.Label();
            this.groupBoxMulticast = new System.Windows.Forms.GroupBox();
            this.labelPortDescription = new System.Windows.Forms.Label();
            this.textBoxAudioPort = new System.Windows.Forms.TextBox();
            this.textBoxVideoPort = new System.Windows.Forms.TextBox();
            this.textBoxAudioAddress = new System.Windows.Forms.TextBox();
            this.textBoxVideoAddress = new System.Windows.Forms.TextBox();
            this.labelAudio = new System.Windows.Forms.Label();
            this.labelAudioPort = new System.Windows.Forms.Label();
            this.labelVideoPort = new System.Windows.Forms.Label();
            this.labelVideo = new System.Windows.Forms.Label();
            this.extendedErrorProvider = new VirtualCamera.UI.ExtendedErrorProvider();
            this.groupBoxMulticast.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.extendedErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // labelRTPDescription
            // 
            this.labelRTPDescription.Location = new System.Drawing.Point(3, 0);
            this.labelRTPDescription.Name = "labelRTPDescription";
            this.labelRTPDescription.Size = new System.Drawing.Size(512, 46);
            this.labelRTPDescription.TabIndex = 0;
            this.labelRTPDescription.Text = "These settings affect the RTP protocol used for delivering the audio and video str" +
                "eams from this virtual camera.";
            // 
            // groupBoxMulticast
            // 
            this.groupBoxMulticast.Controls.Add(this.labelPortDescription);
            this.groupBoxMulticast.Controls.Add(this.textBoxAudioPort);
            this.groupBoxMulticast.Controls.Add(this.textBoxVideoPort);
            this.groupBoxMulticast.Controls.Add(this.textBoxAudioAddress);
            this.groupBoxMulticast.Controls.Add(this.textBoxVideoAddress);
            this.groupBoxMulticast.Controls.Add(this.labelAudio);
            this.groupBoxMulticast.Controls.Add(this.labelAudioPort);
            this.groupBoxMulticast.Controls.Add(this.labelVideoPort);
            this.groupBoxMulticast.Controls.Add(this.labelVideo);
            this.groupBoxMulticast.Location = new System.Drawing.Point(3, 49);
            this.groupBoxMulticast.Name = "groupBoxMulticast";
            this.groupBoxMulticast.Size = new System.Drawing.Size(512, 172);
            this.groupBoxMulticast.TabIndex = 1;
            this.groupBoxMulticast.TabStop = false;
            this.groupBoxMulticast.Text = "Multicast";
            // 
            // labelPortDescription
            // 
            this.labelPortDescription.Location = new System.Drawing.Point(6, 129);
            this.labelPortDescription.Name = "labelPortDescription";
            this.labelPortDescription.Size = new System.Drawing.Size(500, 35);
            this.labelPortDescription.TabIndex = 8;
            this.labelPortDescription.Text = "Audio and Video port number can be between 1024 and 65534, even numbers only. A v" +
                "alue of 0 will pick a random number in the global application specified port ra" +
                "nge.";
            // 
            // textBoxAudioPort
            // 
            this.textBoxAudioPort.Location = new System.Drawing.Point(90, 97);
            this.textBoxAudioPort.Name = "textBoxAudioPort";
            this.textBoxAudioPort.Size = new System.Drawing.Size(86, 20);
            this.textBoxAudioPort.TabIndex = 7;
            this.textBoxAudioPort.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxPort_Validating);
            // 
            // textBoxVideoPort
            // 
            this.textBoxVideoPort.Location = new System.Drawing.Point(90, 45);
            this.textBoxVideoPort.Name = "textBoxVideoPort";
            this.textBoxVideoPort.Size = new System.Drawing.Size(86, 20);
            this.textBoxVideoPort.TabIndex = 3;
            this.textBoxVideoPort.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxPort_Validating);
            // 
            // textBoxAudioAddress
            // 
            this.textBoxAudioAddress.Location = new System.Drawing.Point(90, 71);
            this.textBoxAudioAddress.Name = "textBoxAudioAddress";
            this.textBoxAudioAddress.Size = new System.Drawing.Size(159, 20);
            this.textBoxAudioAddress.TabIndex = 5;
            this.textBoxAudioAddress.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxAddress_Validating);
            // 
            // textBoxVideoAddress
            // 
            this.textBoxVideoAddress.Location = new System.Drawing.Point(90, 19);
            this.textBoxVideoAddress.Name = "textBoxVideoAddress";
            this.textBoxVideoAddress.Size = new System.Drawing.Size(159, 20);
            this.textBoxVideoAddress.TabIndex = 1;
            this.textBoxVideoAddress.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxAddress_Validating);
            // 
            // labelAudio
            // 
            this.labelAudio.AutoSize = true;
            this.labelAudio.Location = new System.Drawing.Point(6, 74);
            this.labelAudio.Name = "labelAudio";
            this.labelAudio.Size = new System.Drawing.Size(78, 13);
            this.labelAudio.TabIndex = 4;
            this.labelAudio.Text = "Audio Address:";
            // 
            // labelAudioPort
            // 
            this.labelAudioPort.AutoSize = true;
            this.labelAudioPort.Location = new System.Drawing.Point(6, 100);
            this.labelAudioPort.Name = "labelAudioPort";
            this.labelAudioPort.Size = new System.Drawing.Size(59, 13);
            this.labelAudioPort.TabIndex = 6;
            this.labelAudioPort.Text = "Audio Port:";
            // 
            // labelVideoPort
            // 
            this.labelVideoPort.AutoSize = true;
            this.labelVideoPort.Location = new System.Drawing.Point(6, 48);
            this.labelVideoPort.Name = "labelVideoPort";
            this.labelVideoPort.Size = new System.Drawing.Size(59, 13);
            this.labelVideoPort.TabIndex = 2;
            this.labelVideoPort.Text = "Video Port:";
            // 
            // labelVideo
            // 
            this.labelVideo.AutoSize = true;
            this.labelVideo.Location = new System.Drawing.Point(6, 22);
            this.labelVideo.Name = "labelVideo";
            this.labelVideo.Size = new System.Drawing.Size(78, 13);
            this.labelVideo.TabIndex = 0;
            this.labelVideo.Text = "Video Address:";
            // 
            // extendedErrorProvider
            // 
            this.extendedErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.extendedErrorProvider.ContainerControl = this;
            // 
            // AdvancedRTPControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxMulticast);
            this.Controls.Add(this.labelRTPDescription);
            this.Name = "AdvancedRTPControl";
            this.Size = new System.Drawing.Size(518, 438);
            this.groupBoxMulticast.ResumeLayout(false);
            this.groupBoxMulticast.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.extendedErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelRTPDescription;
        private System.Windows.Forms.GroupBox groupBoxMulticast;
        private System.Windows.Forms.TextBox textBoxAudioPort;
        private System.Windows.Forms.TextBox textBoxVideoPort;
        private System.Windows.Forms.TextBox textBoxAudioAddress;
        private System.Windows.Forms.TextBox textBoxVideoAddress;
        private System.Windows.Forms.Label labelAudio;
        private System.Windows.Forms.Label labelAudioPort;
        private System.Windows.Forms.Label labelVideoPort;
        private System.Windows.Forms.Label labelVideo;
        private System.Windows.Forms.Label labelPortDescription;
        private ExtendedErrorProvider extendedErrorProvider;
    }
}
