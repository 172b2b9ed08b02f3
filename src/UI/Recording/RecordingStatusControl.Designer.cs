namespace VirtualCamera.UI.Recording
{
    partial class RecordingStatusControl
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
            if( disposing && (components != null) )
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
            this.tableRecordings = new XPTable.Models.Table();
            this.columnModel1 = new XPTable.Models.ColumnModel();
            this.textColumnState = new XPTable.Models.TextColumn();
            this.textColumnTarget = new XPTable.Models.TextColumn();
            this.textColumnFileSize = new XPTable.Models.TextColumn();
            this.tableModel1 = new XPTable.Models.TableModel();
            this.timerUpdate = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tableRecordings)).BeginInit();
            this.SuspendLayout();
            // 
            // tableRecordings
            // 
            this.tableRecordings.ColumnModel = this.columnModel1;
            this.tableRecordings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableRecordings.FullRowSelect = true;
            this.tableRecordings.Location = new System.Drawing.Point(0, 0);
            this.tableRecordings.Name = "tableRecordings";
            this.tableRecordings.NoItemsText = "Collecting information...";
            this.tableRecordings.Size = new System.Drawing.Size(366, 141);
            this.tableRecordings.TabIndex = 0;
            this.tableRecordings.TableModel = this.tableModel1;
            this.tableRecordings.Text = "table1";
            this.tableRecordings.Click += new System.EventHandler(this.tableRecordings_Click);
            // 
            // columnModel1
            // 
            this.columnModel1.Columns.AddRange(new XPTable.Models.Column[] {
            this.textColumnState,
            this.textColumnTarget,
            this.textColumnFileSize});
            // 
            // textColumnState
            // 
            this.textColumnState.Editable = false;
            this.textColumnState.Text = "State";
            this.textColumnState.Width = 65;
            // 
            // textColumnTarget
            // 
            this.textColumnTarget.Editable = false;
            this.textColumnTarget.Text = "Target";
            this.textColumnTarget.Width = 260;
            // 
            // textColumnFileSize
            // 
            this.textColumnFileSize.Editable = false;
            this.textColumnFileSize.Text = "File size";
            this.textColumnFileSize.Width = 60;
            // 
            // tableModel1
            // 
            // 
            // timerUpdate
            // 
            // 
            // RecordingStatusControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableRecordings);
            this.Name = "RecordingStatusControl";
            this.Size = new System.Drawing.Size(366, 141);
            ((System.ComponentModel.ISupportInitialize)(this.tableRecordings)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private XPTable.Models.Table tableRecordings;
        private XPTable.Models.ColumnModel columnModel1;
        private XPTable.Models.TableModel tableModel1;
        private XPTable.Models.TextColumn textColumnTarget;
        private XPTable.Models.TextColumn textColumnState;
        private System.Windows.Forms.Timer timerUpdate;
        private XPTable.Models.TextColumn textColumnFileSize;
    }
}
