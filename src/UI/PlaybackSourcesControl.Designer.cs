namespace VirtualCamera.UI
{
	partial class PlaybackSourcesControl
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
			this.columnModelSources = new XPTable.Models.ColumnModel();
			this.textColumnFilename = new XPTable.Models.TextColumn();
			this.textColumnResolution = new XPTable.Models.TextColumn();
			this.textColumnFPS = new XPTable.Models.TextColumn();
			this.textColumnFormat = new XPTable.Models.TextColumn();
			this.textColumnDescription = new XPTable.Models.TextColumn();
			this.tableModelSources = new XPTable.Models.TableModel();
			this.tableSources = new XPTable.Models.Table();
			((System.ComponentModel.ISupportInitialize)(this.tableSources)).BeginInit();
			this.SuspendLayout();
			// 
			// columnModelSources
			// 
			this.columnModelSources.Columns.AddRange(new XPTable.Models.Column[] {
			this.textColumnFilename,
			this.textColumnResolution,
			this.textColumnFPS,
			this.textColumnFormat,
			this.textColumnDescription});
			// 
			// textColumnFilename
			// 
			this.textColumnFilename.Editable = false;
			this.textColumnFilename.Text = "Filename";
			this.textColumnFilename.Width = 125;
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
			this.textColumnFPS.Width = 35;
			// 
			// textColumnFormat
			// 
			this.textColumnFormat.Editable = false;
			this.textColumnFormat.Text = "Format";
			this.textColumnFormat.Width = 55;
			// 
			// textColumnDescription
			// 
			this.textColumnDescription.Editable = false;
			this.textColumnDescription.Text = "Description";
			// 
			// tableSources
			// 
			this.tableSources.ColumnModel = this.columnModelSources;
			this.tableSources.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableSources.FullRowSelect = true;
			this.tableSources.Location = new System.Drawing.Point(0, 0);
			this.tableSources.MultiSelect = true;
			this.tableSources.Name = "tableSources";
			this.tableSources.NoItemsText = "There are no recordings for this channel.";
			this.tableSources.Size = new System.Drawing.Size(387, 251);
			this.tableSources.TabIndex = 4;
			this.tableSources.TableModel = this.tableModelSources;
			this.tableSources.Text = "table1";
			this.tableSources.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tableSources_KeyDown);
			this.tableSources.CellDoubleClick += new XPTable.Events.CellMouseEventHandler(this.tableSources_CellDoubleClick);
			this.tableSources.SelectionChanged += new XPTable.Events.SelectionEventHandler(this.tableSources_SelectionChanged);
			// 
			// PlaybackSourcesControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableSources);
			this.Name = "PlaybackSourcesControl";
			this.Size = new System.Drawing.Size(387, 251);
			((System.ComponentModel.ISupportInitialize)(this.tableSources)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private XPTable.Models.ColumnModel columnModelSources;
		private XPTable.Models.TableModel tableModelSources;
		private XPTable.Models.Table tableSources;
		private XPTable.Models.TextColumn textColumnFilename;
		private XPTable.Models.TextColumn textColumnResolution;
		private XPTable.Models.TextColumn textColumnFPS;
		private XPTable.Models.TextColumn textColumnDescription;
		private XPTable.Models.TextColumn textColumnFormat;
	}
}
