/*
 * Shows an options dialog that copies application settings into its text boxes and check boxes on
 * load, and writes them back only after the OK handler's checks pass. On OK, VerifyDefaultValues
 * runs first, then VerifyRTPRange, then SaveOptions, and finally DialogResult is set, which closes
 * the modal form. Each failed check shows one error box and keeps the dialog open with the user's
 * edits. Cancel closes without touching the settings. SaveOptions only assigns Settings.Default
 * properties and does not call Save.
 */
using System.Windows.Forms;
using VirtualCamera.Properties;

namespace VirtualCamera.UI
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Maintainability", "CA1405:ComVisibleTypeBaseTypesShouldBeComVisible" ), System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Interoperability", "CA1405:COMVisibleTypeBaseTypesShouldBeCOMVisible" )]
    public class OptionsForm : System.Windows.Forms.Form
    {
        #region Controles

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.TabControl tabControlOptions;
        private System.Windows.Forms.TabPage tabPageGeneral;
        private System.Windows.Forms.TabPage tabPageVirtualCamera;
        private System.Windows.Forms.CheckBox checkBoxEnabledAdvancedRecording;
        private System.Windows.Forms.CheckBox checkBoxStartOnProjectLoad;
        private System.Windows.Forms.CheckBox checkBoxMinimizeToTray;
        private System.Windows.Forms.Label labelMaxRTP;
        private System.Windows.Forms.Label labelMinRTP;
        private System.Windows.Forms.Label labelDefaultSerialNumber;
        private System.Windows.Forms.Label labelDefaultPort;
        private System.Windows.Forms.TextBox textBoxSerialNumber;
        private System.Windows.Forms.TextBox textBoxDefaultPort;
        private System.Windows.Forms.GroupBox groupBoxRTPPortRange;
        private System.Windows.Forms.TextBox textBoxMaxPort;
        private System.Windows.Forms.TextBox textBoxMinPort;
        private System.Windows.Forms.Label labelMaxRange;
        private System.Windows.Forms.Label labelMinRange;
        private GroupBox groupBoxBehavior;
        private GroupBox groupBoxVirtualDefaultValues;

        #endregion

        #region Constructor/Destructor

        public OptionsForm()
        {
            InitializeComponent();

            // With these set, Enter runs buttonOK_Click, including its checks, and Escape runs the
            // cancel path. buttonOK has no DialogResult of its own, so the form closes only when
            // the handler sets one.
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
        }

        #endregion

        #region Eventos del formulario

        private void OptionsForm_Load(object sender, System.EventArgs e)
        {
            // General
            textBoxDefaultPort.Text = Settings.Default.VirtualCamera_PortNumber.ToString();
            // The serial number is kept as text in settings, so it is shown exactly as stored.
            textBoxSerialNumber.Text = Settings.Default.VirtualCamera_SerialNumber;
            textBoxMinPort.Text = Settings.Default.RTP_Min_Port.ToString();
            textBoxMaxPort.Text = Settings.Default.RTP_Max_Port.ToString();
            checkBoxEnabledAdvancedRecording.Checked = Settings.Default.VirtualCamera_UseAdvancedRecording;
            checkBoxStartOnProjectLoad.Checked = Settings.Default.VirtualCamera_StartOnLoad;
            checkBoxMinimizeToTray.Checked = Settings.Default.MainForm_MinimizeToTray;
        }

        #endregion

        #region Funciones privadas

        /// <summary>
        /// Uses int.Parse, which throws on bad text. This is only called after VerifyDefaultValues
        /// and VerifyRTPRange have accepted the same text boxes. The serial number is stored as
        /// typed, not as the parsed hex value.
        /// </summary>
        private void SaveOptions()
        {
            Settings.Default.VirtualCamera_PortNumber = int.Parse( textBoxDefaultPort.Text );
            Settings.Default.VirtualCamera_SerialNumber = textBoxSerialNumber.Text;
            Settings.Default.RTP_Min_Port = int.Parse( textBoxMinPort.Text );
            Settings.Default.RTP_Max_Port = int.Parse( textBoxMaxPort.Text );
            Settings.Default.VirtualCamera_UseAdvancedRecording = checkBoxEnabledAdvancedRecording.Checked;
            Settings.Default.VirtualCamera_StartOnLoad = checkBoxStartOnProjectLoad.Checked;
            Settings.Default.MainForm_MinimizeToTray = checkBoxMinimizeToTray.Checked;
        }

        /// <summary>
        /// Checks only that the default port parses as an int. No port range is enforced here, so 0
        /// or 99999 pass.
        /// </summary>
        private bool VerifyDefaultValues()
        {
            int intResult; long longResult;

            if( !int.TryParse( textBoxDefaultPort.Text, out intResult ) )
            {
                System.Windows.Forms.MessageBox.Show( this, Properties.Resources.PortNumber_Invalid, Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
                return false;
            }

            // HexNumber accepts plain hex digits, such as "1A2B", with optional surrounding
            // whitespace. A "0x" prefix or a sign makes the parse fail. An empty box fails too.
            if( !long.TryParse( textBoxSerialNumber.Text, System.Globalization.NumberStyles.HexNumber, null, out longResult ) )
            {
                System.Windows.Forms.MessageBox.Show( this, Properties.Resources.SerialNumber_Invalid, Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
                return false;
            }

            return true;
        }

        /// <summary>
        /// The start port must be even, within 1024 to 65534. The end port must be odd, within 1025
        /// to 65535. Start 5000 and end 5099 pass, giving 100 ports. Start 5001 fails the parity
        /// test.
        /// </summary>
        private bool VerifyRTPRange()
        {
            int intMin, intMax;

            if( !int.TryParse( textBoxMinPort.Text, out intMin ) )
            { 
                System.Windows.Forms.MessageBox.Show( this, Properties.Resources.Configuration_RTP_MinRange_Invalid, Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
                return false;
            }

            // A text that fails to parse and one out of range show the same message.
            if( (intMin < 1024) || (intMin > 65534) || ((intMin % 2) != 0) )
            {
                System.Windows.Forms.MessageBox.Show( this, Properties.Resources.Configuration_RTP_MinRange_Invalid, Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
                return false;
            }

            if( !int.TryParse( textBoxMaxPort.Text, out intMax ) )
            { 
                System.Windows.Forms.MessageBox.Show( this, Properties.Resources.Configuration_RTP_MaxRange_Invalid, Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
                return false;
            }

            if( (intMax < 1025) || (intMax > 65535) || ((intMax % 2) == 0) )
            {
                System.Windows.Forms.MessageBox.Show( this, Properties.Resources.Configuration_RTP_MaxRange_Invalid, Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
                return false;
            }

            // Start is even and end is odd, so they can never be equal. Rejecting end below start
            // is enough to make every accepted range hold an even number of ports.
            if( intMax < intMin )
            {
                System.Windows.Forms.MessageBox.Show( this, Properties.Resources.Configuration_RTP_MinMaxRange_WrongOrder, Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
                return false;
            }

            return true;
        }
        #endregion

        #region Controles

        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            // The && stops at the first failing group, so RTP fields are checked only once the
            // default values are valid. At most one error box appears per click.
            if( VerifyDefaultValues() && VerifyRTPRange() )
            {
                SaveOptions();

                // Assigning DialogResult on a form shown with ShowDialog hides it and returns this
                // value to the caller.
                DialogResult = System.Windows.Forms.DialogResult.OK;
                return;
            }
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            // The settings keep their values, since SaveOptions is not called on this path.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        #endregion

        #region Funciones auto-generadas por el diseñador de formularios
        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose( bool disposing )
        {
            // components is only disposed on the managed path (disposing true).
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

		/// <summary>
		/// Método necesario para admitir el Diseñador. No se puede modificar
		/// el contenido del método con el editor de código.
		/// </summary>
		private void InitializeComponent()
        {
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.tabControlOptions = new System.Windows.Forms.TabControl();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.groupBoxBehavior = new System.Windows.Forms.GroupBox();
            this.checkBoxEnabledAdvancedRecording = new System.Windows.Forms.CheckBox();
            this.checkBoxMinimizeToTray = new System.Windows.Forms.CheckBox();
            this.checkBoxStartOnProjectLoad = new System.Windows.Forms.CheckBox();
            this.tabPageVirtualCamera = new System.Windows.Forms.TabPage();
            this.groupBoxVirtualDefaultValues = new System.Windows.Forms.GroupBox();
            this.labelDefaultPort = new System.Windows.Forms.Label();
            this.textBoxSerialNumber = new System.Windows.Forms.TextBox();
            this.labelDefaultSerialNumber = new System.Windows.Forms.Label();
            this.textBoxDefaultPort = new System.Windows.Forms.TextBox();
            this.groupBoxRTPPortRange = new System.Windows.Forms.GroupBox();
            this.textBoxMaxPort = new System.Windows.Forms.TextBox();
            this.textBoxMinPort = new System.Windows.Forms.TextBox();
            this.labelMaxRange = new System.Windows.Forms.Label();
            this.labelMinRange = new System.Windows.Forms.Label();
            this.labelMinRTP = new System.Windows.Forms.Label();
            this.labelMaxRTP = new System.Windows.Forms.Label();
            this.tabControlOptions.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.groupBoxBehavior.SuspendLayout();
            this.tabPageVirtualCamera.SuspendLayout();
            this.groupBoxVirtualDefaultValues.SuspendLayout();
            this.groupBoxRTPPortRange.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point( 156, 244 );
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size( 75, 23 );
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler( this.buttonOK_Click );
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Location = new System.Drawing.Point( 237, 244 );
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size( 75, 23 );
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler( this.buttonCancel_Click );
            // 
            // tabControlOptions
            // 
            this.tabControlOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlOptions.Controls.Add( this.tabPageGeneral );
            this.tabControlOptions.Controls.Add( this.tabPageVirtualCamera );
            this.tabControlOptions.Location = new System.Drawing.Point( 12, 12 );
            this.tabControlOptions.Name = "tabControlOptions";
            this.tabControlOptions.SelectedIndex = 0;
            this.tabControlOptions.Size = new System.Drawing.Size( 300, 226 );
            this.tabControlOptions.TabIndex = 1;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add( this.groupBoxBehavior );
            this.tabPageGeneral.Location = new System.Drawing.Point( 4, 22 );
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.Padding = new System.Windows.Forms.Padding( 3 );
            this.tabPageGeneral.Size = new System.Drawing.Size( 292, 200 );
            this.tabPageGeneral.TabIndex = 0;
            this.tabPageGeneral.Text = "General";
            this.tabPageGeneral.UseVisualStyleBackColor = true;
            // 
            // groupBoxBehavior
            // 
            this.groupBoxBehavior.Controls.Add( this.checkBoxEnabledAdvancedRecording );
            this.groupBoxBehavior.Controls.Add( this.checkBoxMinimizeToTray );
            this.groupBoxBehavior.Controls.Add( this.checkBoxStartOnProjectLoad );
            this.groupBoxBehavior.Location = new System.Drawing.Point( 6, 15 );
            this.groupBoxBehavior.Name = "groupBoxBehavior";
            this.groupBoxBehavior.Size = new System.Drawing.Size( 274, 92 );
            this.groupBoxBehavior.TabIndex = 3;
            this.groupBoxBehavior.TabStop = false;
            this.groupBoxBehavior.Text = "Behavior";
            // 
            // checkBoxEnabledAdvancedRecording
            // 
            this.checkBoxEnabledAdvancedRecording.AutoSize = true;
            this.checkBoxEnabledAdvancedRecording.Location = new System.Drawing.Point( 6, 19 );
            this.checkBoxEnabledAdvancedRecording.Name = "checkBoxEnabledAdvancedRecording";
            this.checkBoxEnabledAdvancedRecording.Size = new System.Drawing.Size( 166, 17 );
            this.checkBoxEnabledAdvancedRecording.TabIndex = 5;
            this.checkBoxEnabledAdvancedRecording.Text = "Enable Advanced Recording.";
            this.checkBoxEnabledAdvancedRecording.UseVisualStyleBackColor = true;
            // 
            // checkBoxMinimizeToTray
            // 
            this.checkBoxMinimizeToTray.AutoSize = true;
            this.checkBoxMinimizeToTray.Location = new System.Drawing.Point( 6, 65 );
            this.checkBoxMinimizeToTray.Name = "checkBoxMinimizeToTray";
            this.checkBoxMinimizeToTray.Size = new System.Drawing.Size( 142, 17 );
            this.checkBoxMinimizeToTray.TabIndex = 7;
            this.checkBoxMinimizeToTray.Text = "Minimize to System Tray.";
            this.checkBoxMinimizeToTray.UseVisualStyleBackColor = true;
            // 
            // checkBoxStartOnProjectLoad
            // 
            this.checkBoxStartOnProjectLoad.AutoSize = true;
            this.checkBoxStartOnProjectLoad.Location = new System.Drawing.Point( 6, 42 );
            this.checkBoxStartOnProjectLoad.Name = "checkBoxStartOnProjectLoad";
            this.checkBoxStartOnProjectLoad.Size = new System.Drawing.Size( 240, 17 );
            this.checkBoxStartOnProjectLoad.TabIndex = 6;
            this.checkBoxStartOnProjectLoad.Text = "Restart Virtual Cameras when loading project.";
            this.checkBoxStartOnProjectLoad.UseVisualStyleBackColor = true;
            // 
            // tabPageVirtualCamera
            // 
            this.tabPageVirtualCamera.Controls.Add( this.groupBoxVirtualDefaultValues );
            this.tabPageVirtualCamera.Controls.Add( this.groupBoxRTPPortRange );
            this.tabPageVirtualCamera.Location = new System.Drawing.Point( 4, 22 );
            this.tabPageVirtualCamera.Name = "tabPageVirtualCamera";
            this.tabPageVirtualCamera.Padding = new System.Windows.Forms.Padding( 3 );
            this.tabPageVirtualCamera.Size = new System.Drawing.Size( 292, 200 );
            this.tabPageVirtualCamera.TabIndex = 1;
            this.tabPageVirtualCamera.Text = "Virtual Camera";
            this.tabPageVirtualCamera.UseVisualStyleBackColor = true;
            // 
            // groupBoxVirtualDefaultValues
            // 
            this.groupBoxVirtualDefaultValues.Controls.Add( this.labelDefaultPort );
            this.groupBoxVirtualDefaultValues.Controls.Add( this.textBoxSerialNumber );
            this.groupBoxVirtualDefaultValues.Controls.Add( this.labelDefaultSerialNumber );
            this.groupBoxVirtualDefaultValues.Controls.Add( this.textBoxDefaultPort );
            this.groupBoxVirtualDefaultValues.Location = new System.Drawing.Point( 6, 15 );
            this.groupBoxVirtualDefaultValues.Name = "groupBoxVirtualDefaultValues";
            this.groupBoxVirtualDefaultValues.Size = new System.Drawing.Size( 274, 78 );
            this.groupBoxVirtualDefaultValues.TabIndex = 10;
            this.groupBoxVirtualDefaultValues.TabStop = false;
            this.groupBoxVirtualDefaultValues.Text = "Default Values";
            // 
            // labelDefaultPort
            // 
            this.labelDefaultPort.AutoSize = true;
            this.labelDefaultPort.Location = new System.Drawing.Point( 6, 22 );
            this.labelDefaultPort.Name = "labelDefaultPort";
            this.labelDefaultPort.Size = new System.Drawing.Size( 66, 13 );
            this.labelDefaultPort.TabIndex = 0;
            this.labelDefaultPort.Text = "Default Port:";
            // 
            // textBoxSerialNumber
            // 
            this.textBoxSerialNumber.Location = new System.Drawing.Point( 125, 45 );
            this.textBoxSerialNumber.Name = "textBoxSerialNumber";
            this.textBoxSerialNumber.Size = new System.Drawing.Size( 130, 20 );
            this.textBoxSerialNumber.TabIndex = 12;
            // 
            // labelDefaultSerialNumber
            // 
            this.labelDefaultSerialNumber.AutoSize = true;
            this.labelDefaultSerialNumber.Location = new System.Drawing.Point( 6, 48 );
            this.labelDefaultSerialNumber.Name = "labelDefaultSerialNumber";
            this.labelDefaultSerialNumber.Size = new System.Drawing.Size( 113, 13 );
            this.labelDefaultSerialNumber.TabIndex = 0;
            this.labelDefaultSerialNumber.Text = "Default Serial Number:";
            // 
            // textBoxDefaultPort
            // 
            this.textBoxDefaultPort.Location = new System.Drawing.Point( 125, 19 );
            this.textBoxDefaultPort.Name = "textBoxDefaultPort";
            this.textBoxDefaultPort.Size = new System.Drawing.Size( 130, 20 );
            this.textBoxDefaultPort.TabIndex = 11;
            // 
            // groupBoxRTPPortRange
            // 
            this.groupBoxRTPPortRange.Controls.Add( this.textBoxMaxPort );
            this.groupBoxRTPPortRange.Controls.Add( this.textBoxMinPort );
            this.groupBoxRTPPortRange.Controls.Add( this.labelMaxRange );
            this.groupBoxRTPPortRange.Controls.Add( this.labelMinRange );
            this.groupBoxRTPPortRange.Controls.Add( this.labelMinRTP );
            this.groupBoxRTPPortRange.Controls.Add( this.labelMaxRTP );
            this.groupBoxRTPPortRange.Location = new System.Drawing.Point( 6, 99 );
            this.groupBoxRTPPortRange.Name = "groupBoxRTPPortRange";
            this.groupBoxRTPPortRange.Size = new System.Drawing.Size( 274, 77 );
            this.groupBoxRTPPortRange.TabIndex = 15;
            this.groupBoxRTPPortRange.TabStop = false;
            this.groupBoxRTPPortRange.Text = "RTP Port Range";
            // 
            // textBoxMaxPort
            // 
            this.textBoxMaxPort.Location = new System.Drawing.Point( 66, 45 );
            this.textBoxMaxPort.Name = "textBoxMaxPort";
            this.textBoxMaxPort.Size = new System.Drawing.Size( 100, 20 );
            this.textBoxMaxPort.TabIndex = 17;
            // 
            // textBoxMinPort
            // 
            this.textBoxMinPort.Location = new System.Drawing.Point( 66, 19 );
            this.textBoxMinPort.Name = "textBoxMinPort";
            this.textBoxMinPort.Size = new System.Drawing.Size( 100, 20 );
            this.textBoxMinPort.TabIndex = 16;
            // 
            // labelMaxRange
            // 
            this.labelMaxRange.AutoSize = true;
            this.labelMaxRange.Location = new System.Drawing.Point( 185, 48 );
            this.labelMaxRange.Name = "labelMaxRange";
            this.labelMaxRange.Size = new System.Drawing.Size( 70, 13 );
            this.labelMaxRange.TabIndex = 0;
            this.labelMaxRange.Text = "[1025-65535]";
            // 
            // labelMinRange
            // 
            this.labelMinRange.AutoSize = true;
            this.labelMinRange.Location = new System.Drawing.Point( 185, 22 );
            this.labelMinRange.Name = "labelMinRange";
            this.labelMinRange.Size = new System.Drawing.Size( 70, 13 );
            this.labelMinRange.TabIndex = 0;
            this.labelMinRange.Text = "[1024-65534]";
            // 
            // labelMinRTP
            // 
            this.labelMinRTP.AutoSize = true;
            this.labelMinRTP.Location = new System.Drawing.Point( 6, 22 );
            this.labelMinRTP.Name = "labelMinRTP";
            this.labelMinRTP.Size = new System.Drawing.Size( 54, 13 );
            this.labelMinRTP.TabIndex = 0;
            this.labelMinRTP.Text = "Start Port:";
            // 
            // labelMaxRTP
            // 
            this.labelMaxRTP.AutoSize = true;
            this.labelMaxRTP.Location = new System.Drawing.Point( 6, 48 );
            this.labelMaxRTP.Name = "labelMaxRTP";
            this.labelMaxRTP.Size = new System.Drawing.Size( 51, 13 );
            this.labelMaxRTP.TabIndex = 0;
            this.labelMaxRTP.Text = "End Port:";
            // 
            // OptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 324, 279 );
            this.Controls.Add( this.tabControlOptions );
            this.Controls.Add( this.buttonCancel );
            this.Controls.Add( this.buttonOK );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.Load += new System.EventHandler( this.OptionsForm_Load );
            this.tabControlOptions.ResumeLayout( false );
            this.tabPageGeneral.ResumeLayout( false );
            this.groupBoxBehavior.ResumeLayout( false );
            this.groupBoxBehavior.PerformLayout();
            this.tabPageVirtualCamera.ResumeLayout( false );
            this.groupBoxVirtualDefaultValues.ResumeLayout( false );
            this.groupBoxVirtualDefaultValues.PerformLayout();
            this.groupBoxRTPPortRange.ResumeLayout( false );
            this.groupBoxRTPPortRange.PerformLayout();
            this.ResumeLayout( false );

        }

        #endregion
    }
}
