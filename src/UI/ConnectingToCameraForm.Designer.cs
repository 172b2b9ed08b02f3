using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VirtualCamera.UI
{
    partial class ConnectingToCameraForm
    {
        private IContainer components = null;

        private Label labelConnecting;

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
            labelConnecting = new Label();
            SuspendLayout();

            labelConnecting.AutoSize = true;
            labelConnecting.Location = new Point(40, 20);
            labelConnecting.Name = "labelConnecting";
            labelConnecting.Size = new Size(180, 13);
            labelConnecting.TabIndex = 0;
            labelConnecting.Text = "Connecting to camera. Please wait...";
            labelConnecting.UseWaitCursor = true;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(257, 52);
            Controls.Add(labelConnecting);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ConnectingToCameraForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Connecting to camera";
            UseWaitCursor = true;
            Load += new System.EventHandler(ConnectingToCameraForm_Load);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
