namespace VirtualCamera.UI.Configuration
{
    partial class ParameterTreeControl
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
            this.components = new System.ComponentModel.Container();
            this.treeViewParameters = new ThreeStateTreeView();
            this.SuspendLayout();
            // 
            // treeViewParameters
            // 
            this.treeViewParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewParameters.ImageIndex = 0;
            this.treeViewParameters.Location = new System.Drawing.Point(0, 0);
            this.treeViewParameters.Name = "treeViewParameters";
            this.treeViewParameters.SelectedImageIndex = 0;
            this.treeViewParameters.Size = new System.Drawing.Size(479, 285);
            this.treeViewParameters.TabIndex = 0;
            // 
            // ParameterTreeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeViewParameters);
            this.Name = "ParameterTreeControl";
            this.Size = new System.Drawing.Size(479, 285);
            this.ResumeLayout(false);

        }

        #endregion

        private ThreeStateTreeView treeViewParameters;


    }
}
