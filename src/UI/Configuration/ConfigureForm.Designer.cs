using VirtualCamera.UI;
namespace VirtualCamera.UI.Configuration
{
    partial class ConfigureForm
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
            // Pages not shown at closing are detached from the form, so they are disposed here.
            if (disposing && (myConfigPages != null))
            {
                myConfigPages.ForEach(page => ((System.Windows.Forms.Control)page).Dispose());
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
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Network");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Playback");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Parameters");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Real Camera");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Basic Settings", new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4});
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("Playback");
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("RTP");
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("Advanced Settings", new System.Windows.Forms.TreeNode[] {
            treeNode6,
            treeNode7});
            this.treeViewPages = new System.Windows.Forms.TreeView();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panelPage = new System.Windows.Forms.Panel();
            this.panelDarkLine = new System.Windows.Forms.Panel();
            this.panelBrightLine = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // treeViewPages
            // 
            this.treeViewPages.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.treeViewPages.HideSelection = false;
            this.treeViewPages.Location = new System.Drawing.Point(12, 12);
            this.treeViewPages.Name = "treeViewPages";
            treeNode1.Name = "NodeBasicNetwork";
            treeNode1.Text = "Network";
            treeNode2.Name = "NodeBasicPlayback";
            treeNode2.Text = "Playback";
            treeNode3.Name = "NodeBasicParameters";
            treeNode3.Text = "Parameters";
            treeNode4.Name = "NodeBasicRealCamera";
            treeNode4.Text = "Real Camera";
            treeNode5.Name = "NodeBasic";
            treeNode5.Text = "Basic Settings";
            treeNode6.Name = "NodeAdvancedPlayback";
            treeNode6.Text = "Playback";
            treeNode7.Name = "NodeAdvancedRTP";
            treeNode7.Text = "RTP";
            treeNode8.Name = "NodeAdvanced";
            treeNode8.Text = "Advanced Settings";
            this.treeViewPages.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode5,
            treeNode8});
            this.treeViewPages.Size = new System.Drawing.Size(177, 440);
            this.treeViewPages.TabIndex = 0;
            this.treeViewPages.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewPages_AfterSelect);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(557, 456);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Location = new System.Drawing.Point(638, 456);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // panelPage
            // 
            this.panelPage.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPage.Location = new System.Drawing.Point(195, 12);
            this.panelPage.Name = "panelPage";
            this.panelPage.Size = new System.Drawing.Size(518, 438);
            this.panelPage.TabIndex = 1;
            // 
            // panelDarkLine
            // 
            this.panelDarkLine.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelDarkLine.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelDarkLine.Location = new System.Drawing.Point(195, 450);
            this.panelDarkLine.Name = "panelDarkLine";
            this.panelDarkLine.Size = new System.Drawing.Size(517, 1);
            this.panelDarkLine.TabIndex = 4;
            // 
            // panelBrightLine
            // 
            this.panelBrightLine.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelBrightLine.BackColor = System.Drawing.Color.White;
            this.panelBrightLine.Location = new System.Drawing.Point(195, 451);
            this.panelBrightLine.Name = "panelBrightLine";
            this.panelBrightLine.Size = new System.Drawing.Size(517, 1);
            this.panelBrightLine.TabIndex = 4;
            // 
            // ConfigureForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(725, 491);
            this.Controls.Add(this.panelBrightLine);
            this.Controls.Add(this.panelDarkLine);
            this.Controls.Add(this.panelPage);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.treeViewPages);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigureForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "{0} Properties";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TreeView treeViewPages;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Panel panelPage;
        private System.Windows.Forms.Panel panelDarkLine;
        private System.Windows.Forms.Panel panelBrightLine;
    }
}
