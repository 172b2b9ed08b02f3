using VirtualCamera.UI;
namespace VirtualCamera.UI.Configuration
{
    partial class AdvancedPlaybackControl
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
            this.labelDescription = new System.Windows.Forms.Label();
            this.checkBoxVideoServer = new System.Windows.Forms.CheckBox();
            this.checkBoxSharePlayback = new System.Windows.Forms.CheckBox();
            this.labelShareDescription = new System.Windows.Forms.Label();
            this.labelVideoServerDescription = new System.Windows.Forms.Label();
            this.checkBoxDisableAudio = new System.Windows.Forms.CheckBox();
            this.labelDisableAudioDescription = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new System.Drawing.Point(3, 0);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(382, 13);
            this.labelDescription.TabIndex = 0;
            this.labelDescription.Text = "These advanced playback options enable/disable additional playback features:";
            // 
            // checkBoxVideoServer
            // 
            this.checkBoxVideoServer.AutoSize = true;
            this.checkBoxVideoServer.Location = new System.Drawing.Point(3, 116);
            this.checkBoxVideoServer.Name = "checkBoxVideoServer";
            this.checkBoxVideoServer.Size = new System.Drawing.Size(87, 17);
            this.checkBoxVideoServer.TabIndex = 3;
            this.checkBoxVideoServer.Text = "Video Server";
            this.checkBoxVideoServer.UseVisualStyleBackColor = true;
            // 
            // checkBoxSharePlayback
            // 
            this.checkBoxSharePlayback.AutoSize = true;
            this.checkBoxSharePlayback.Checked = true;
            this.checkBoxSharePlayback.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSharePlayback.Location = new System.Drawing.Point(3, 49);
            this.checkBoxSharePlayback.Name = "checkBoxSharePlayback";
            this.checkBoxSharePlayback.Size = new System.Drawing.Size(173, 17);
            this.checkBoxSharePlayback.TabIndex = 1;
            this.checkBoxSharePlayback.Text = "Share Playback of Recordings.";
            this.checkBoxSharePlayback.UseVisualStyleBackColor = true;
            // 
            // labelShareDescription
            // 
            this.labelShareDescription.Location = new System.Drawing.Point(22, 69);
            this.labelShareDescription.Name = "labelShareDescription";
            this.labelShareDescription.Size = new System.Drawing.Size(493, 44);
            this.labelShareDescription.TabIndex = 2;
            this.labelShareDescription.Text = "When sharing is enabled, multiple clients can connect to the same recording and s" +
                "hare the same video/audio stream, independent of what virtual camera that record" +
                "ing may be used in.";
            // 
            // labelVideoServerDescription
            // 
            this.labelVideoServerDescription.Location = new System.Drawing.Point(22, 136);
            this.labelVideoServerDescription.Name = "labelVideoServerDescription";
            this.labelVideoServerDescription.Size = new System.Drawing.Size(493, 52);
            this.labelVideoServerDescription.TabIndex = 4;
            this.labelVideoServerDescription.Text = "When enabled, several video/audio channels can be configured for the virtual came" +
                "ra on the basic playback page. This enables simulation of Axis Video Servers.";
            // 
            // checkBoxDisableAudio
            // 
            this.checkBoxDisableAudio.AutoSize = true;
            this.checkBoxDisableAudio.Location = new System.Drawing.Point(3, 191);
            this.checkBoxDisableAudio.Name = "checkBoxDisableAudio";
            this.checkBoxDisableAudio.Size = new System.Drawing.Size(91, 17);
            this.checkBoxDisableAudio.TabIndex = 5;
            this.checkBoxDisableAudio.Text = "Disable Audio";
            this.checkBoxDisableAudio.UseVisualStyleBackColor = true;
            // 
            // labelDisableAudioDescription
            // 
            this.labelDisableAudioDescription.Location = new System.Drawing.Point(22, 211);
            this.labelDisableAudioDescription.Name = "labelDisableAudioDescription";
            this.labelDisableAudioDescription.Size = new System.Drawing.Size(493, 52);
            this.labelDisableAudioDescription.TabIndex = 4;
            this.labelDisableAudioDescription.Text = "When checked, the Virtual Camera will not send any audio data to the requesting cl" +
                "ients, even if the recording or live source used for the Virtual Camera contains" +
                " audio.";
            // 
            // AdvancedPlaybackControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBoxDisableAudio);
            this.Controls.Add(this.labelDisableAudioDescription);
            this.Controls.Add(this.labelVideoServerDescription);
            this.Controls.Add(this.labelShareDescription);
            this.Controls.Add(this.checkBoxVideoServer);
            this.Controls.Add(this.checkBoxSharePlayback);
            this.Controls.Add(this.labelDescription);
            this.Name = "AdvancedPlaybackControl";
            this.Size = new System.Drawing.Size(518, 438);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.CheckBox checkBoxVideoServer;
        private System.Windows.Forms.CheckBox checkBoxSharePlayback;
        private System.Windows.Forms.Label labelShareDescription;
        private System.Windows.Forms.Label labelVideoServerDescription;
        private System.Windows.Forms.CheckBox checkBoxDisableAudio;
        private System.Windows.Forms.Label labelDisableAudioDescription;
    }
}
