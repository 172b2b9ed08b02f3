namespace VirtualCamera.UI.Configuration
{
    partial class ParametersControl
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
            this.labelVirtualParameters = new System.Windows.Forms.Label();
            this.tableParameters = new XPTable.Models.Table();
            this.columnModel = new XPTable.Models.ColumnModel();
            this.textColumnName = new XPTable.Models.TextColumn();
            this.textColumnValue = new XPTable.Models.TextColumn();
            this.textColumnReadOnly = new XPTable.Models.TextColumn();
            this.tableModel = new XPTable.Models.TableModel();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.buttonImport = new System.Windows.Forms.Button();
            this.checkBoxDisable = new System.Windows.Forms.CheckBox();
            this.checkBoxCameraReadOnly = new System.Windows.Forms.CheckBox();
            this.checkBoxVirtualReadOnly = new System.Windows.Forms.CheckBox();
            this.checkBoxAutoAdd = new System.Windows.Forms.CheckBox();
            this.groupBoxOptions = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.tableParameters)).BeginInit();
            this.groupBoxOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelDescription
            // 
            this.labelDescription.Location = new System.Drawing.Point(3, 0);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(512, 37);
            this.labelDescription.TabIndex = 0;
            this.labelDescription.Text = "The list contains the virtual parameters that will be used when requested. If a " +
                "real camera is configured, the virtual parameters will override the real paramet" +
                "ers.";
            // 
            // labelVirtualParameters
            // 
            this.labelVirtualParameters.AutoSize = true;
            this.labelVirtualParameters.Location = new System.Drawing.Point(3, 49);
            this.labelVirtualParameters.Name = "labelVirtualParameters";
            this.labelVirtualParameters.Size = new System.Drawing.Size(95, 13);
            this.labelVirtualParameters.TabIndex = 1;
            this.labelVirtualParameters.Text = "Virtual Parameters:";
            // 
            // tableParameters
            // 
            this.tableParameters.ColumnModel = this.columnModel;
            this.tableParameters.EnableHeaderContextMenu = false;
            this.tableParameters.FullRowSelect = true;
            this.tableParameters.Location = new System.Drawing.Point(6, 65);
            this.tableParameters.MultiSelect = true;
            this.tableParameters.Name = "tableParameters";
            this.tableParameters.NoItemsText = "There are no virtual parameters defined.";
            this.tableParameters.Size = new System.Drawing.Size(509, 193);
            this.tableParameters.TabIndex = 2;
            this.tableParameters.TableModel = this.tableModel;
            this.tableParameters.Text = "table1";
            this.tableParameters.CellDoubleClick += new XPTable.Events.CellMouseEventHandler(this.tableParameters_CellDoubleClick);
            this.tableParameters.SelectionChanged += new XPTable.Events.SelectionEventHandler(this.tableParameters_SelectionChanged);
            // 
            // columnModel
            // 
            this.columnModel.Columns.AddRange(new XPTable.Models.Column[] {
            this.textColumnName,
            this.textColumnValue,
            this.textColumnReadOnly});
            // 
            // textColumnName
            // 
            this.textColumnName.Editable = false;
            this.textColumnName.Text = "Name";
            this.textColumnName.Width = 225;
            // 
            // textColumnValue
            // 
            this.textColumnValue.Editable = false;
            this.textColumnValue.Text = "Value";
            this.textColumnValue.Width = 175;
            // 
            // textColumnReadOnly
            // 
            this.textColumnReadOnly.Editable = false;
            this.textColumnReadOnly.Text = "Read Only";
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(6, 264);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(75, 23);
            this.buttonAdd.TabIndex = 3;
            this.buttonAdd.Text = "Add";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Location = new System.Drawing.Point(87, 264);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(75, 23);
            this.buttonRemove.TabIndex = 4;
            this.buttonRemove.Text = "Remove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.Location = new System.Drawing.Point(168, 264);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(75, 23);
            this.buttonEdit.TabIndex = 5;
            this.buttonEdit.Text = "Edit";
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonImport
            // 
            this.buttonImport.Location = new System.Drawing.Point(440, 264);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new System.Drawing.Size(75, 23);
            this.buttonImport.TabIndex = 6;
            this.buttonImport.Text = "Import";
            this.buttonImport.UseVisualStyleBackColor = true;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // checkBoxDisable
            // 
            this.checkBoxDisable.AutoSize = true;
            this.checkBoxDisable.Location = new System.Drawing.Point(6, 19);
            this.checkBoxDisable.Name = "checkBoxDisable";
            this.checkBoxDisable.Size = new System.Drawing.Size(149, 17);
            this.checkBoxDisable.TabIndex = 0;
            this.checkBoxDisable.Text = "Disable Virtual Parameters";
            this.checkBoxDisable.UseVisualStyleBackColor = true;
            // 
            // checkBoxCameraReadOnly
            // 
            this.checkBoxCameraReadOnly.AutoSize = true;
            this.checkBoxCameraReadOnly.Location = new System.Drawing.Point(6, 42);
            this.checkBoxCameraReadOnly.Name = "checkBoxCameraReadOnly";
            this.checkBoxCameraReadOnly.Size = new System.Drawing.Size(211, 17);
            this.checkBoxCameraReadOnly.TabIndex = 1;
            this.checkBoxCameraReadOnly.Text = "Treat all camera properties as read only";
            this.checkBoxCameraReadOnly.UseVisualStyleBackColor = true;
            // 
            // checkBoxVirtualReadOnly
            // 
            this.checkBoxVirtualReadOnly.AutoSize = true;
            this.checkBoxVirtualReadOnly.Location = new System.Drawing.Point(6, 65);
            this.checkBoxVirtualReadOnly.Name = "checkBoxVirtualReadOnly";
            this.checkBoxVirtualReadOnly.Size = new System.Drawing.Size(212, 17);
            this.checkBoxVirtualReadOnly.TabIndex = 2;
            this.checkBoxVirtualReadOnly.Text = "Treat all Virtual Parameters as read only";
            this.checkBoxVirtualReadOnly.UseVisualStyleBackColor = true;
            // 
            // checkBoxAutoAdd
            // 
            this.checkBoxAutoAdd.AutoSize = true;
            this.checkBoxAutoAdd.Location = new System.Drawing.Point(6, 88);
            this.checkBoxAutoAdd.Name = "checkBoxAutoAdd";
            this.checkBoxAutoAdd.Size = new System.Drawing.Size(219, 17);
            this.checkBoxAutoAdd.TabIndex = 3;
            this.checkBoxAutoAdd.Text = "Auto add Virtual Parameters when writing";
            this.checkBoxAutoAdd.UseVisualStyleBackColor = true;
            // 
            // groupBoxOptions
            // 
            this.groupBoxOptions.Controls.Add(this.checkBoxDisable);
            this.groupBoxOptions.Controls.Add(this.checkBoxAutoAdd);
            this.groupBoxOptions.Controls.Add(this.checkBoxCameraReadOnly);
            this.groupBoxOptions.Controls.Add(this.checkBoxVirtualReadOnly);
            this.groupBoxOptions.Location = new System.Drawing.Point(6, 304);
            this.groupBoxOptions.Name = "groupBoxOptions";
            this.groupBoxOptions.Size = new System.Drawing.Size(509, 116);
            this.groupBoxOptions.TabIndex = 7;
            this.groupBoxOptions.TabStop = false;
            this.groupBoxOptions.Text = "Options";
            // 
            // ParametersControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxOptions);
            this.Controls.Add(this.buttonImport);
            this.Controls.Add(this.buttonEdit);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.tableParameters);
            this.Controls.Add(this.labelVirtualParameters);
            this.Controls.Add(this.labelDescription);
            this.Name = "ParametersControl";
            this.Size = new System.Drawing.Size(518, 438);
            ((System.ComponentModel.ISupportInitialize)(this.tableParameters)).EndInit();
            this.groupBoxOptions.ResumeLayout(false);
            this.groupBoxOptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.Label labelVirtualParameters;
        private XPTable.Models.Table tableParameters;
        private XPTable.Models.ColumnModel columnModel;
        private XPTable.Models.TableModel tableModel;
        private XPTable.Models.TextColumn textColumnName;
        private XPTable.Models.TextColumn textColumnValue;
        private XPTable.Models.TextColumn textColumnReadOnly;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.Button buttonEdit;
        private System.Windows.Forms.Button buttonImport;
        private System.Windows.Forms.CheckBox checkBoxDisable;
        private System.Windows.Forms.CheckBox checkBoxCameraReadOnly;
        private System.Windows.Forms.CheckBox checkBoxVirtualReadOnly;
        private System.Windows.Forms.CheckBox checkBoxAutoAdd;
        private System.Windows.Forms.GroupBox groupBoxOptions;
    }
}
