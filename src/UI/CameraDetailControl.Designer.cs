using System.ComponentModel;
using System.Windows.Forms;
using XPTable.Models;

namespace VirtualCamera.UI
{
    partial class CameraDetailControl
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableConnections = new XPTable.Models.Table();
            this.columnModel = new XPTable.Models.ColumnModel();
            this.textColumnReceiver = new XPTable.Models.TextColumn();
            this.textColumnChannel = new XPTable.Models.TextColumn();
            this.textColumnResolution = new XPTable.Models.TextColumn();
            this.textColumnFPS = new XPTable.Models.TextColumn();
            this.textColumnFormat = new XPTable.Models.TextColumn();
            this.textColumnSourceType = new XPTable.Models.TextColumn();
            this.textColumnSourceDetails = new XPTable.Models.TextColumn();
            this.textColumnBPS = new XPTable.Models.TextColumn();
            this.textColumnDuration = new XPTable.Models.TextColumn();
            this.tableModel = new XPTable.Models.TableModel();
            this.labelTotalConnections = new System.Windows.Forms.Label();
            this.labelTotalOutput = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.tableConnections)).BeginInit();
            this.SuspendLayout();
            // 
            // tableConnections
            // 
            this.tableConnections.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableConnections.ColumnModel = this.columnModel;
            this.tableConnections.FullRowSelect = true;
            this.tableConnections.Location = new System.Drawing.Point(3, 3);
            this.tableConnections.Name = "tableConnections";
            this.tableConnections.NoItemsText = "There are no selected virtual cameras with active connections.";
            this.tableConnections.Size = new System.Drawing.Size(577, 125);
            this.tableConnections.TabIndex = 0;
            this.tableConnections.TableModel = this.tableModel;
            this.tableConnections.Click += new System.EventHandler(this.tableConnections_Click);
            this.tableConnections.HeaderClick += new XPTable.Events.HeaderMouseEventHandler(this.tableConnections_HeaderClick);
            // 
            // columnModel
            // 
            this.columnModel.Columns.AddRange(new XPTable.Models.Column[] {
            this.textColumnReceiver,
            this.textColumnChannel,
            this.textColumnResolution,
            this.textColumnFPS,
            this.textColumnFormat,
            this.textColumnSourceType,
            this.textColumnSourceDetails,
            this.textColumnBPS,
            this.textColumnDuration});
            // 
            // textColumnReceiver
            // 
            this.textColumnReceiver.Editable = false;
            this.textColumnReceiver.Text = "Receiver";
            this.textColumnReceiver.Width = 100;
            // 
            // textColumnChannel
            // 
            this.textColumnChannel.Editable = false;
            this.textColumnChannel.Text = "Channel";
            this.textColumnChannel.Width = 50;
            // 
            // textColumnResolution
            // 
            this.textColumnResolution.Editable = false;
            this.textColumnResolution.Text = "Resolution";
            this.textColumnResolution.Width = 65;
            // 
            // textColumnFPS
            // 
            this.textColumnFPS.Editable = false;
            this.textColumnFPS.Text = "FPS";
            this.textColumnFPS.Width = 40;
            // 
            // textColumnFormat
            // 
            this.textColumnFormat.Editable = false;
            this.textColumnFormat.Text = "Format";
            this.textColumnFormat.Width = 50;
            // 
            // textColumnSourceType
            // 
            this.textColumnSourceType.Editable = false;
            this.textColumnSourceType.Text = "Type";
            this.textColumnSourceType.Width = 50;
            // 
            // textColumnSourceDetails
            // 
            this.textColumnSourceDetails.Editable = false;
            this.textColumnSourceDetails.Text = "Details";
            this.textColumnSourceDetails.Width = 150;
            // 
            // textColumnBPS
            // 
            this.textColumnBPS.Editable = false;
            this.textColumnBPS.Text = "Bandwidth";
            // 
            // textColumnDuration
            // 
            this.textColumnDuration.Text = "Duration";
            this.textColumnDuration.Width = 65;
            // 
            // labelTotalConnections
            // 
            this.labelTotalConnections.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelTotalConnections.AutoSize = true;
            this.labelTotalConnections.Location = new System.Drawing.Point(3, 131);
            this.labelTotalConnections.Name = "labelTotalConnections";
            this.labelTotalConnections.Size = new System.Drawing.Size(78, 13);
            this.labelTotalConnections.TabIndex = 1;
            this.labelTotalConnections.Text = "Connections: 0";
            // 
            // labelTotalOutput
            // 
            this.labelTotalOutput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelTotalOutput.AutoSize = true;
            this.labelTotalOutput.Location = new System.Drawing.Point(118, 131);
            this.labelTotalOutput.Name = "labelTotalOutput";
            this.labelTotalOutput.Size = new System.Drawing.Size(104, 13);
            this.labelTotalOutput.TabIndex = 2;
            this.labelTotalOutput.Text = "Bandwidth: 0,0 kB/s";
            // 
            // CameraDetailControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.labelTotalOutput);
            this.Controls.Add(this.labelTotalConnections);
            this.Controls.Add(this.tableConnections);
            this.Name = "CameraDetailControl";
            this.Size = new System.Drawing.Size(583, 150);
            ((System.ComponentModel.ISupportInitialize)(this.tableConnections)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Table tableConnections;
        private ColumnModel columnModel;
        private TableModel tableModel;
        private Label labelTotalConnections;
        private TextColumn textColumnReceiver;
        private TextColumn textColumnChannel;
        private TextColumn textColumnResolution;
        private TextColumn textColumnFPS;
        private TextColumn textColumnFormat;
        private TextColumn textColumnSourceDetails;
        private TextColumn textColumnBPS;
        private Label labelTotalOutput;
        private TextColumn textColumnDuration;
        private TextColumn textColumnSourceType;
    }
}
