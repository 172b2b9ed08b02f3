using System.ComponentModel;
using System.Windows.Forms;

namespace VirtualCamera.UI
{
    partial class AnnounceForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelDescription = new System.Windows.Forms.Label();
            this.labelNote = new System.Windows.Forms.Label();
            this.groupBoxSSDP = new System.Windows.Forms.GroupBox();
            this.comboBoxInterfaces = new System.Windows.Forms.ComboBox();
            this.labelInterface = new System.Windows.Forms.Label();
            this.groupBoxSSDP.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(215, 167);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Location = new System.Drawing.Point(296, 167);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new System.Drawing.Point(12, 9);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(330, 13);
            this.labelDescription.TabIndex = 1;
            this.labelDescription.Text = "The selected Virtual Cameras will be announced using UPnP/SSDP.";
            // 
            // labelNote
            // 
            this.labelNote.Location = new System.Drawing.Point(6, 77);
            this.labelNote.Name = "labelNote";
            this.labelNote.Size = new System.Drawing.Size(347, 37);
            this.labelNote.TabIndex = 2;
            this.labelNote.Text = "NOTE: The announcements will be broadcasted to all devices connected to the selec" +
                "ted interface.";
            // 
            // groupBoxSSDP
            // 
            this.groupBoxSSDP.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxSSDP.Controls.Add(this.comboBoxInterfaces);
            this.groupBoxSSDP.Controls.Add(this.labelInterface);
            this.groupBoxSSDP.Controls.Add(this.labelNote);
            this.groupBoxSSDP.Location = new System.Drawing.Point(12, 39);
            this.groupBoxSSDP.Name = "groupBoxSSDP";
            this.groupBoxSSDP.Size = new System.Drawing.Size(359, 122);
            this.groupBoxSSDP.TabIndex = 0;
            this.groupBoxSSDP.TabStop = false;
            this.groupBoxSSDP.Text = "UPnP/SSDP";
            // 
            // comboBoxInterfaces
            // 
            this.comboBoxInterfaces.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxInterfaces.FormattingEnabled = true;
            this.comboBoxInterfaces.Location = new System.Drawing.Point(9, 41);
            this.comboBoxInterfaces.Name = "comboBoxInterfaces";
            this.comboBoxInterfaces.Size = new System.Drawing.Size(152, 21);
            this.comboBoxInterfaces.TabIndex = 0;
            // 
            // labelInterface
            // 
            this.labelInterface.AutoSize = true;
            this.labelInterface.Location = new System.Drawing.Point(6, 25);
            this.labelInterface.Name = "labelInterface";
            this.labelInterface.Size = new System.Drawing.Size(155, 13);
            this.labelInterface.TabIndex = 3;
            this.labelInterface.Text = "Broadcast announcement from:";
            // 
            // AnnounceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(383, 202);
            this.Controls.Add(this.groupBoxSSDP);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AnnounceForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Announce";
            this.Load += new System.EventHandler(this.AnnounceForm_Load);
            this.groupBoxSSDP.ResumeLayout(false);
            this.groupBoxSSDP.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.Label labelNote;
        private System.Windows.Forms.GroupBox groupBoxSSDP;
        private System.Windows.Forms.ComboBox comboBoxInterfaces;
        private System.Windows.Forms.Label labelInterface;
    }
}
