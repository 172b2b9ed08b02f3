namespace VirtualCamera.UI
{
    partial class RecordingSourceWizard
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.wizard = new WizardLibrary.Wizard.Wizard();
            this.wizardPageChannelAndFormat = new WizardLibrary.Wizard.WizardPage();
            this.labelFormatLimitationsNote = new System.Windows.Forms.Label();
            this.labelFormatLimitations = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.header2 = new WizardLibrary.Wizard.Header();
            this.comboBoxChannel = new System.Windows.Forms.ComboBox();
            this.labelFormat = new System.Windows.Forms.Label();
            this.comboBoxFormat = new System.Windows.Forms.ComboBox();
            this.labelChannel = new System.Windows.Forms.Label();
            this.wizardPageDeviceSelect = new WizardLibrary.Wizard.WizardPage();
            this.labelCameraAdditionalInformation2 = new System.Windows.Forms.Label();
            this.labelCameraAdditionalInformation1 = new System.Windows.Forms.Label();
            this.labelCameraExample = new System.Windows.Forms.Label();
            this.labelCameraIntroduction = new System.Windows.Forms.Label();
            this.textBoxCameraPassword = new System.Windows.Forms.TextBox();
            this.textBoxCameraUsername = new System.Windows.Forms.TextBox();
            this.textBoxCameraAddress = new System.Windows.Forms.TextBox();
            this.labelCameraPassword = new System.Windows.Forms.Label();
            this.labelCameraUsername = new System.Windows.Forms.Label();
            this.labelCameraAddress = new System.Windows.Forms.Label();
            this.headerCamera = new WizardLibrary.Wizard.Header();
            this.wizardPageSummary = new WizardLibrary.Wizard.WizardPage();
            this.labelSummaryDescription2 = new System.Windows.Forms.Label();
            this.labelSummaryDescription1 = new System.Windows.Forms.Label();
            this.textBoxSummary = new System.Windows.Forms.TextBox();
            this.headerSummary = new WizardLibrary.Wizard.Header();
            this.wizardPageFilename = new WizardLibrary.Wizard.WizardPage();
            this.label3labelFilenameDesc2 = new System.Windows.Forms.Label();
            this.labelDescription2 = new System.Windows.Forms.Label();
            this.labelDescription = new System.Windows.Forms.Label();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.labelFilename = new System.Windows.Forms.Label();
            this.buttonBrowseFilename = new System.Windows.Forms.Button();
            this.textBoxFilename = new System.Windows.Forms.TextBox();
            this.labelFilenameDesc1 = new System.Windows.Forms.Label();
            this.headerFilename = new WizardLibrary.Wizard.Header();
            this.wizardPageMPEG4Specific = new WizardLibrary.Wizard.WizardPage();
            this.labelTransportMethodLabel = new System.Windows.Forms.Label();
            this.header4 = new WizardLibrary.Wizard.Header();
            this.labelProtocol = new System.Windows.Forms.Label();
            this.comboBoxTransportMethod = new System.Windows.Forms.ComboBox();
            this.wizardPageMPEG4Global = new WizardLibrary.Wizard.WizardPage();
            this.checkBoxMaxMPEG4FPS = new System.Windows.Forms.CheckBox();
            this.labelGlobalMPEG4Label = new System.Windows.Forms.Label();
            this.groupBoxMPEG4 = new System.Windows.Forms.GroupBox();
            this.labelVCHIRec = new System.Windows.Forms.Label();
            this.numericUpDownVCHIMPEG4 = new System.Windows.Forms.NumericUpDown();
            this.labelVCHI = new System.Windows.Forms.Label();
            this.labelGOVRec = new System.Windows.Forms.Label();
            this.numericUpDownGOVLengthMPEG4 = new System.Windows.Forms.NumericUpDown();
            this.labelCurrentHeader = new System.Windows.Forms.Label();
            this.labelGlobalMPEG4Explanation1 = new System.Windows.Forms.Label();
            this.labelGlobalMPEG4Explanation2 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.numericUpDownFPSMPEG4 = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBoxResolutionMPEG4 = new System.Windows.Forms.ComboBox();
            this.header3 = new WizardLibrary.Wizard.Header();
            this.wizardPageMJPEG = new WizardLibrary.Wizard.WizardPage();
            this.checkBoxMaxMJPEGFPS = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.header1 = new WizardLibrary.Wizard.Header();
            this.label1 = new System.Windows.Forms.Label();
            this.numericUpDownFPSMJPEG = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxResolutionMJPEG = new System.Windows.Forms.ComboBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.wizard.SuspendLayout();
            this.wizardPageChannelAndFormat.SuspendLayout();
            this.wizardPageDeviceSelect.SuspendLayout();
            this.wizardPageSummary.SuspendLayout();
            this.wizardPageFilename.SuspendLayout();
            this.wizardPageMPEG4Specific.SuspendLayout();
            this.wizardPageMPEG4Global.SuspendLayout();
            this.groupBoxMPEG4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownVCHIMPEG4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGOVLengthMPEG4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFPSMPEG4)).BeginInit();
            this.wizardPageMJPEG.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFPSMJPEG)).BeginInit();
            this.SuspendLayout();
            // 
            // wizard
            // 
            this.wizard.Controls.Add(this.wizardPageChannelAndFormat);
            this.wizard.Controls.Add(this.wizardPageDeviceSelect);
            this.wizard.Controls.Add(this.wizardPageSummary);
            this.wizard.Controls.Add(this.wizardPageFilename);
            this.wizard.Controls.Add(this.wizardPageMPEG4Specific);
            this.wizard.Controls.Add(this.wizardPageMPEG4Global);
            this.wizard.Controls.Add(this.wizardPageMJPEG);
            this.wizard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizard.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wizard.Location = new System.Drawing.Point(0, 0);
            this.wizard.Name = "wizard";
            this.wizard.Pages.AddRange(new WizardLibrary.Wizard.WizardPage[] {
            this.wizardPageDeviceSelect,
            this.wizardPageChannelAndFormat,
            this.wizardPageMJPEG,
            this.wizardPageMPEG4Global,
            this.wizardPageMPEG4Specific,
            this.wizardPageFilename,
            this.wizardPageSummary});
            this.wizard.Size = new System.Drawing.Size(477, 356);
            this.wizard.TabIndex = 0;
            this.wizard.Load += new System.EventHandler(this.wizard_Load_1);
            // 
            // wizardPageChannelAndFormat
            // 
            this.wizardPageChannelAndFormat.Controls.Add(this.labelFormatLimitationsNote);
            this.wizardPageChannelAndFormat.Controls.Add(this.labelFormatLimitations);
            this.wizardPageChannelAndFormat.Controls.Add(this.label2);
            this.wizardPageChannelAndFormat.Controls.Add(this.header2);
            this.wizardPageChannelAndFormat.Controls.Add(this.comboBoxChannel);
            this.wizardPageChannelAndFormat.Controls.Add(this.labelFormat);
            this.wizardPageChannelAndFormat.Controls.Add(this.comboBoxFormat);
            this.wizardPageChannelAndFormat.Controls.Add(this.labelChannel);
            this.wizardPageChannelAndFormat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardPageChannelAndFormat.IsFinishPage = false;
            this.wizardPageChannelAndFormat.Location = new System.Drawing.Point(0, 0);
            this.wizardPageChannelAndFormat.Name = "wizardPageChannelAndFormat";
            this.wizardPageChannelAndFormat.Size = new System.Drawing.Size(477, 308);
            this.wizardPageChannelAndFormat.TabIndex = 7;
            this.wizardPageChannelAndFormat.CloseFromNext += new WizardLibrary.Wizard.PageEventHandler(this.wizardPageChannelAndFormat_CloseFromNext);
            this.wizardPageChannelAndFormat.ShowFromNext += new System.EventHandler(this.wizardPageChannelAndFormat_ShowFromNext);
            // 
            // labelFormatLimitationsNote
            // 
            this.labelFormatLimitationsNote.AutoSize = true;
            this.labelFormatLimitationsNote.Location = new System.Drawing.Point(12, 258);
            this.labelFormatLimitationsNote.Name = "labelFormatLimitationsNote";
            this.labelFormatLimitationsNote.Size = new System.Drawing.Size(34, 13);
            this.labelFormatLimitationsNote.TabIndex = 62;
            this.labelFormatLimitationsNote.Text = "Note:";
            this.labelFormatLimitationsNote.Visible = false;
            // 
            // labelFormatLimitations
            // 
            this.labelFormatLimitations.Location = new System.Drawing.Point(50, 258);
            this.labelFormatLimitations.Name = "labelFormatLimitations";
            this.labelFormatLimitations.Size = new System.Drawing.Size(413, 29);
            this.labelFormatLimitations.TabIndex = 61;
            this.labelFormatLimitations.Text = "The selected format for this camera, only supports one recording in this format per channel.";
            this.labelFormatLimitations.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 80);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(224, 13);
            this.label2.TabIndex = 60;
            this.label2.Text = "Choose among these supported alternatives:";
            // 
            // header2
            // 
            this.header2.BackColor = System.Drawing.SystemColors.Control;
            this.header2.CausesValidation = false;
            this.header2.Description = "Specify the channel and format you want to use.";
            this.header2.Dock = System.Windows.Forms.DockStyle.Top;
            this.header2.Image = global::VirtualCamera.Properties.Resources.Add_Record_Media_50px;
            this.header2.Location = new System.Drawing.Point(0, 0);
            this.header2.Name = "header2";
            this.header2.Size = new System.Drawing.Size(477, 64);
            this.header2.TabIndex = 59;
            this.header2.Title = "Channel and format";
            // 
            // comboBoxChannel
            // 
            this.comboBoxChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxChannel.FormattingEnabled = true;
            this.comboBoxChannel.Location = new System.Drawing.Point(128, 105);
            this.comboBoxChannel.Name = "comboBoxChannel";
            this.comboBoxChannel.Size = new System.Drawing.Size(79, 21);
            this.comboBoxChannel.TabIndex = 20;
            // 
            // labelFormat
            // 
            this.labelFormat.AutoSize = true;
            this.labelFormat.Location = new System.Drawing.Point(50, 135);
            this.labelFormat.Name = "labelFormat";
            this.labelFormat.Size = new System.Drawing.Size(72, 13);
            this.labelFormat.TabIndex = 57;
            this.labelFormat.Text = "Using format:";
            // 
            // comboBoxFormat
            // 
            this.comboBoxFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFormat.FormattingEnabled = true;
            this.comboBoxFormat.Location = new System.Drawing.Point(128, 132);
            this.comboBoxFormat.Name = "comboBoxFormat";
            this.comboBoxFormat.Size = new System.Drawing.Size(79, 21);
            this.comboBoxFormat.TabIndex = 21;
            this.comboBoxFormat.SelectedIndexChanged += new System.EventHandler(this.comboBoxFormat_SelectedIndexChanged);
            // 
            // labelChannel
            // 
            this.labelChannel.AutoSize = true;
            this.labelChannel.Location = new System.Drawing.Point(12, 108);
            this.labelChannel.Name = "labelChannel";
            this.labelChannel.Size = new System.Drawing.Size(110, 13);
            this.labelChannel.TabIndex = 54;
            this.labelChannel.Text = "Record from channel:";
            // 
            // wizardPageDeviceSelect
            // 
            this.wizardPageDeviceSelect.Controls.Add(this.labelCameraAdditionalInformation2);
            this.wizardPageDeviceSelect.Controls.Add(this.labelCameraAdditionalInformation1);
            this.wizardPageDeviceSelect.Controls.Add(this.labelCameraExample);
            this.wizardPageDeviceSelect.Controls.Add(this.labelCameraIntroduction);
            this.wizardPageDeviceSelect.Controls.Add(this.textBoxCameraPassword);
            this.wizardPageDeviceSelect.Controls.Add(this.textBoxCameraUsername);
            this.wizardPageDeviceSelect.Controls.Add(this.textBoxCameraAddress);
            this.wizardPageDeviceSelect.Controls.Add(this.labelCameraPassword);
            this.wizardPageDeviceSelect.Controls.Add(this.labelCameraUsername);
            this.wizardPageDeviceSelect.Controls.Add(this.labelCameraAddress);
            this.wizardPageDeviceSelect.Controls.Add(this.headerCamera);
            this.wizardPageDeviceSelect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardPageDeviceSelect.IsFinishPage = false;
            this.wizardPageDeviceSelect.Location = new System.Drawing.Point(0, 0);
            this.wizardPageDeviceSelect.Name = "wizardPageDeviceSelect";
            this.wizardPageDeviceSelect.Size = new System.Drawing.Size(477, 308);
            this.wizardPageDeviceSelect.TabIndex = 1;
            this.wizardPageDeviceSelect.CloseFromNext += new WizardLibrary.Wizard.PageEventHandler(this.wizardPageDeviceSelect_CloseFromNext);
            // 
            // labelCameraAdditionalInformation2
            // 
            this.labelCameraAdditionalInformation2.AutoSize = true;
            this.labelCameraAdditionalInformation2.Location = new System.Drawing.Point(12, 239);
            this.labelCameraAdditionalInformation2.Name = "labelCameraAdditionalInformation2";
            this.labelCameraAdditionalInformation2.Size = new System.Drawing.Size(317, 13);
            this.labelCameraAdditionalInformation2.TabIndex = 18;
            this.labelCameraAdditionalInformation2.Text = "the specified device. If this fails, you will not be able to proceed.";
            // 
            // labelCameraAdditionalInformation1
            // 
            this.labelCameraAdditionalInformation1.AutoSize = true;
            this.labelCameraAdditionalInformation1.Location = new System.Drawing.Point(12, 226);
            this.labelCameraAdditionalInformation1.Name = "labelCameraAdditionalInformation1";
            this.labelCameraAdditionalInformation1.Size = new System.Drawing.Size(343, 13);
            this.labelCameraAdditionalInformation1.TabIndex = 17;
            this.labelCameraAdditionalInformation1.Text = "When you press 'Next', Virtual Camera will attempt to connect to";
            // 
            // labelCameraExample
            // 
            this.labelCameraExample.AutoSize = true;
            this.labelCameraExample.Location = new System.Drawing.Point(12, 199);
            this.labelCameraExample.Name = "labelCameraExample";
            this.labelCameraExample.Size = new System.Drawing.Size(257, 13);
            this.labelCameraExample.TabIndex = 16;
            this.labelCameraExample.Text = "Address example: \"192.168.0.10\" or \"camera1:110\"";
            // 
            // labelCameraIntroduction
            // 
            this.labelCameraIntroduction.AutoSize = true;
            this.labelCameraIntroduction.Location = new System.Drawing.Point(12, 80);
            this.labelCameraIntroduction.Name = "labelCameraIntroduction";
            this.labelCameraIntroduction.Size = new System.Drawing.Size(299, 13);
            this.labelCameraIntroduction.TabIndex = 14;
            this.labelCameraIntroduction.Text = "The specified camera will be used for recording of this media.";
            // 
            // textBoxCameraPassword
            // 
            this.textBoxCameraPassword.Location = new System.Drawing.Point(102, 159);
            this.textBoxCameraPassword.Name = "textBoxCameraPassword";
            this.textBoxCameraPassword.Size = new System.Drawing.Size(170, 21);
            this.textBoxCameraPassword.TabIndex = 12;
            this.textBoxCameraPassword.UseSystemPasswordChar = true;
            // 
            // textBoxCameraUsername
            // 
            this.textBoxCameraUsername.Location = new System.Drawing.Point(102, 132);
            this.textBoxCameraUsername.Name = "textBoxCameraUsername";
            this.textBoxCameraUsername.Size = new System.Drawing.Size(170, 21);
            this.textBoxCameraUsername.TabIndex = 11;
            // 
            // textBoxCameraAddress
            // 
            this.textBoxCameraAddress.Location = new System.Drawing.Point(102, 105);
            this.textBoxCameraAddress.Name = "textBoxCameraAddress";
            this.textBoxCameraAddress.Size = new System.Drawing.Size(170, 21);
            this.textBoxCameraAddress.TabIndex = 10;
            // 
            // labelCameraPassword
            // 
            this.labelCameraPassword.AutoSize = true;
            this.labelCameraPassword.Location = new System.Drawing.Point(37, 162);
            this.labelCameraPassword.Name = "labelCameraPassword";
            this.labelCameraPassword.Size = new System.Drawing.Size(57, 13);
            this.labelCameraPassword.TabIndex = 12;
            this.labelCameraPassword.Text = "Password:";
            // 
            // labelCameraUsername
            // 
            this.labelCameraUsername.AutoSize = true;
            this.labelCameraUsername.Location = new System.Drawing.Point(37, 135);
            this.labelCameraUsername.Name = "labelCameraUsername";
            this.labelCameraUsername.Size = new System.Drawing.Size(59, 13);
            this.labelCameraUsername.TabIndex = 10;
            this.labelCameraUsername.Text = "Username:";
            // 
            // labelCameraAddress
            // 
            this.labelCameraAddress.AutoSize = true;
            this.labelCameraAddress.Location = new System.Drawing.Point(37, 108);
            this.labelCameraAddress.Name = "labelCameraAddress";
            this.labelCameraAddress.Size = new System.Drawing.Size(50, 13);
            this.labelCameraAddress.TabIndex = 8;
            this.labelCameraAddress.Text = "Address:";
            // 
            // headerCamera
            // 
            this.headerCamera.BackColor = System.Drawing.SystemColors.Control;
            this.headerCamera.CausesValidation = false;
            this.headerCamera.Description = "Specify the camera you wish to use as source for this recording. You will also need to specify the login information.";
            this.headerCamera.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerCamera.Image = global::VirtualCamera.Properties.Resources.Add_Record_Media_50px;
            this.headerCamera.Location = new System.Drawing.Point(0, 0);
            this.headerCamera.Name = "headerCamera";
            this.headerCamera.Size = new System.Drawing.Size(477, 64);
            this.headerCamera.TabIndex = 0;
            this.headerCamera.Title = "Camera";
            // 
            // wizardPageSummary
            // 
            this.wizardPageSummary.Controls.Add(this.labelSummaryDescription2);
            this.wizardPageSummary.Controls.Add(this.labelSummaryDescription1);
            this.wizardPageSummary.Controls.Add(this.textBoxSummary);
            this.wizardPageSummary.Controls.Add(this.headerSummary);
            this.wizardPageSummary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardPageSummary.IsFinishPage = false;
            this.wizardPageSummary.Location = new System.Drawing.Point(0, 0);
            this.wizardPageSummary.Name = "wizardPageSummary";
            this.wizardPageSummary.Size = new System.Drawing.Size(477, 308);
            this.wizardPageSummary.TabIndex = 6;
            this.wizardPageSummary.ShowFromNext += new System.EventHandler(this.wizardPageSummary_ShowFromNext);
            // 
            // labelSummaryDescription2
            // 
            this.labelSummaryDescription2.AutoSize = true;
            this.labelSummaryDescription2.Location = new System.Drawing.Point(12, 93);
            this.labelSummaryDescription2.Name = "labelSummaryDescription2";
            this.labelSummaryDescription2.Size = new System.Drawing.Size(276, 13);
            this.labelSummaryDescription2.TabIndex = 3;
            this.labelSummaryDescription2.Text = "Press Finish to confirm. Otherwise press Back or Cancel.";
            // 
            // labelSummaryDescription1
            // 
            this.labelSummaryDescription1.AutoSize = true;
            this.labelSummaryDescription1.Location = new System.Drawing.Point(12, 80);
            this.labelSummaryDescription1.Name = "labelSummaryDescription1";
            this.labelSummaryDescription1.Size = new System.Drawing.Size(316, 13);
            this.labelSummaryDescription1.TabIndex = 2;
            this.labelSummaryDescription1.Text = "You are about to create a recording using the following settings.";
            // 
            // textBoxSummary
            // 
            this.textBoxSummary.Location = new System.Drawing.Point(15, 127);
            this.textBoxSummary.Multiline = true;
            this.textBoxSummary.Name = "textBoxSummary";
            this.textBoxSummary.ReadOnly = true;
            this.textBoxSummary.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxSummary.Size = new System.Drawing.Size(357, 168);
            this.textBoxSummary.TabIndex = 1;
            this.textBoxSummary.TabStop = false;
            this.textBoxSummary.WordWrap = false;
            // 
            // headerSummary
            // 
            this.headerSummary.BackColor = System.Drawing.SystemColors.Control;
            this.headerSummary.CausesValidation = false;
            this.headerSummary.Description = "A summary of the recording that is being defined.";
            this.headerSummary.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerSummary.Image = global::VirtualCamera.Properties.Resources.Add_Record_Media_50px;
            this.headerSummary.Location = new System.Drawing.Point(0, 0);
            this.headerSummary.Name = "headerSummary";
            this.headerSummary.Size = new System.Drawing.Size(477, 64);
            this.headerSummary.TabIndex = 0;
            this.headerSummary.Title = "Summary";
            // 
            // wizardPageFilename
            // 
            this.wizardPageFilename.Controls.Add(this.label3labelFilenameDesc2);
            this.wizardPageFilename.Controls.Add(this.labelDescription2);
            this.wizardPageFilename.Controls.Add(this.labelDescription);
            this.wizardPageFilename.Controls.Add(this.textBoxDescription);
            this.wizardPageFilename.Controls.Add(this.labelFilename);
            this.wizardPageFilename.Controls.Add(this.buttonBrowseFilename);
            this.wizardPageFilename.Controls.Add(this.textBoxFilename);
            this.wizardPageFilename.Controls.Add(this.labelFilenameDesc1);
            this.wizardPageFilename.Controls.Add(this.headerFilename);
            this.wizardPageFilename.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardPageFilename.IsFinishPage = false;
            this.wizardPageFilename.Location = new System.Drawing.Point(0, 0);
            this.wizardPageFilename.Name = "wizardPageFilename";
            this.wizardPageFilename.Size = new System.Drawing.Size(477, 308);
            this.wizardPageFilename.TabIndex = 4;
            this.wizardPageFilename.CloseFromNext += new WizardLibrary.Wizard.PageEventHandler(this.wizardPageFilename_CloseFromNext);
            this.wizardPageFilename.CloseFromBack += new WizardLibrary.Wizard.PageEventHandler(this.wizardPageFilename_CloseFromBack);
            this.wizardPageFilename.ShowFromNext += new System.EventHandler(this.wizardPageFilename_ShowFromNext);
            // 
            // label3labelFilenameDesc2
            // 
            this.label3labelFilenameDesc2.AutoSize = true;
            this.label3labelFilenameDesc2.Location = new System.Drawing.Point(12, 93);
            this.label3labelFilenameDesc2.Name = "label3labelFilenameDesc2";
            this.label3labelFilenameDesc2.Size = new System.Drawing.Size(240, 13);
            this.label3labelFilenameDesc2.TabIndex = 63;
            this.label3labelFilenameDesc2.Text = "You may also assign an optional description to it.";
            // 
            // labelDescription2
            // 
            this.labelDescription2.AutoSize = true;
            this.labelDescription2.Location = new System.Drawing.Point(350, 147);
            this.labelDescription2.Name = "labelDescription2";
            this.labelDescription2.Size = new System.Drawing.Size(55, 13);
            this.labelDescription2.TabIndex = 8;
            this.labelDescription2.Text = "(Optional)";
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new System.Drawing.Point(17, 147);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(64, 13);
            this.labelDescription.TabIndex = 7;
            this.labelDescription.Text = "Description:";
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Location = new System.Drawing.Point(87, 144);
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.Size = new System.Drawing.Size(257, 21);
            this.textBoxDescription.TabIndex = 62;
            // 
            // labelFilename
            // 
            this.labelFilename.AutoSize = true;
            this.labelFilename.Location = new System.Drawing.Point(28, 121);
            this.labelFilename.Name = "labelFilename";
            this.labelFilename.Size = new System.Drawing.Size(53, 13);
            this.labelFilename.TabIndex = 5;
            this.labelFilename.Text = "Filename:";
            // 
            // buttonBrowseFilename
            // 
            this.buttonBrowseFilename.Location = new System.Drawing.Point(350, 117);
            this.buttonBrowseFilename.Name = "buttonBrowseFilename";
            this.buttonBrowseFilename.Size = new System.Drawing.Size(29, 21);
            this.buttonBrowseFilename.TabIndex = 3;
            this.buttonBrowseFilename.Text = "...";
            this.buttonBrowseFilename.UseVisualStyleBackColor = true;
            this.buttonBrowseFilename.Click += new System.EventHandler(this.buttonBrowseFilename_Click);
            // 
            // textBoxFilename
            // 
            this.textBoxFilename.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.textBoxFilename.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
            this.textBoxFilename.Location = new System.Drawing.Point(87, 117);
            this.textBoxFilename.Name = "textBoxFilename";
            this.textBoxFilename.Size = new System.Drawing.Size(257, 21);
            this.textBoxFilename.TabIndex = 61;
            // 
            // labelFilenameDesc1
            // 
            this.labelFilenameDesc1.AutoSize = true;
            this.labelFilenameDesc1.Location = new System.Drawing.Point(12, 80);
            this.labelFilenameDesc1.Name = "labelFilenameDesc1";
            this.labelFilenameDesc1.Size = new System.Drawing.Size(260, 13);
            this.labelFilenameDesc1.TabIndex = 1;
            this.labelFilenameDesc1.Text = "The following filename will be used for this recording.";
            // 
            // headerFilename
            // 
            this.headerFilename.BackColor = System.Drawing.SystemColors.Control;
            this.headerFilename.CausesValidation = false;
            this.headerFilename.Description = "Specify a filename to be used for this recording.";
            this.headerFilename.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerFilename.Image = global::VirtualCamera.Properties.Resources.Add_Record_Media_50px;
            this.headerFilename.Location = new System.Drawing.Point(0, 0);
            this.headerFilename.Name = "headerFilename";
            this.headerFilename.Size = new System.Drawing.Size(477, 64);
            this.headerFilename.TabIndex = 0;
            this.headerFilename.Title = "Filename";
            // 
            // wizardPageMPEG4Specific
            // 
            this.wizardPageMPEG4Specific.Controls.Add(this.labelTransportMethodLabel);
            this.wizardPageMPEG4Specific.Controls.Add(this.header4);
            this.wizardPageMPEG4Specific.Controls.Add(this.labelProtocol);
            this.wizardPageMPEG4Specific.Controls.Add(this.comboBoxTransportMethod);
            this.wizardPageMPEG4Specific.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardPageMPEG4Specific.IsFinishPage = false;
            this.wizardPageMPEG4Specific.Location = new System.Drawing.Point(0, 0);
            this.wizardPageMPEG4Specific.Name = "wizardPageMPEG4Specific";
            this.wizardPageMPEG4Specific.Size = new System.Drawing.Size(477, 308);
            this.wizardPageMPEG4Specific.TabIndex = 10;
            // 
            // labelTransportMethodLabel
            // 
            this.labelTransportMethodLabel.AutoSize = true;
            this.labelTransportMethodLabel.Location = new System.Drawing.Point(12, 80);
            this.labelTransportMethodLabel.Name = "labelTransportMethodLabel";
            this.labelTransportMethodLabel.Size = new System.Drawing.Size(239, 13);
            this.labelTransportMethodLabel.TabIndex = 52;
            this.labelTransportMethodLabel.Text = "Choose which transport method should be used.";
            // 
            // header4
            // 
            this.header4.BackColor = System.Drawing.SystemColors.Control;
            this.header4.CausesValidation = false;
            this.header4.Description = "These settings will only apply to this recording.";
            this.header4.Dock = System.Windows.Forms.DockStyle.Top;
            this.header4.Image = global::VirtualCamera.Properties.Resources.Add_Record_Media_50px;
            this.header4.Location = new System.Drawing.Point(0, 0);
            this.header4.Name = "header4";
            this.header4.Size = new System.Drawing.Size(477, 64);
            this.header4.TabIndex = 25;
            this.header4.Title = "Unique MPEG4 settings";
            // 
            // labelProtocol
            // 
            this.labelProtocol.AutoSize = true;
            this.labelProtocol.Location = new System.Drawing.Point(25, 108);
            this.labelProtocol.Name = "labelProtocol";
            this.labelProtocol.Size = new System.Drawing.Size(97, 13);
            this.labelProtocol.TabIndex = 24;
            this.labelProtocol.Text = "Transport method:";
            // 
            // comboBoxTransportMethod
            // 
            this.comboBoxTransportMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTransportMethod.FormattingEnabled = true;
            this.comboBoxTransportMethod.Location = new System.Drawing.Point(128, 105);
            this.comboBoxTransportMethod.Name = "comboBoxTransportMethod";
            this.comboBoxTransportMethod.Size = new System.Drawing.Size(173, 21);
            this.comboBoxTransportMethod.TabIndex = 51;
            // 
            // wizardPageMPEG4Global
            // 
            this.wizardPageMPEG4Global.Controls.Add(this.checkBoxMaxMPEG4FPS);
            this.wizardPageMPEG4Global.Controls.Add(this.labelGlobalMPEG4Label);
            this.wizardPageMPEG4Global.Controls.Add(this.groupBoxMPEG4);
            this.wizardPageMPEG4Global.Controls.Add(this.label6);
            this.wizardPageMPEG4Global.Controls.Add(this.numericUpDownFPSMPEG4);
            this.wizardPageMPEG4Global.Controls.Add(this.label8);
            this.wizardPageMPEG4Global.Controls.Add(this.comboBoxResolutionMPEG4);
            this.wizardPageMPEG4Global.Controls.Add(this.header3);
            this.wizardPageMPEG4Global.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardPageMPEG4Global.IsFinishPage = false;
            this.wizardPageMPEG4Global.Location = new System.Drawing.Point(0, 0);
            this.wizardPageMPEG4Global.Name = "wizardPageMPEG4Global";
            this.wizardPageMPEG4Global.Size = new System.Drawing.Size(477, 308);
            this.wizardPageMPEG4Global.TabIndex = 9;
            this.wizardPageMPEG4Global.CloseFromBack += new WizardLibrary.Wizard.PageEventHandler(this.wizardPageMPEG4Global_CloseFromBack);
            // 
            // checkBoxMaxMPEG4FPS
            // 
            this.checkBoxMaxMPEG4FPS.AutoSize = true;
            this.checkBoxMaxMPEG4FPS.Location = new System.Drawing.Point(213, 106);
            this.checkBoxMaxMPEG4FPS.Name = "checkBoxMaxMPEG4FPS";
            this.checkBoxMaxMPEG4FPS.Size = new System.Drawing.Size(46, 17);
            this.checkBoxMaxMPEG4FPS.TabIndex = 42;
            this.checkBoxMaxMPEG4FPS.Text = "Max";
            this.checkBoxMaxMPEG4FPS.UseVisualStyleBackColor = true;
            this.checkBoxMaxMPEG4FPS.CheckedChanged += new System.EventHandler(this.checkBoxMaxMPEG4FPS_CheckedChanged);
            // 
            // labelGlobalMPEG4Label
            // 
            this.labelGlobalMPEG4Label.AutoSize = true;
            this.labelGlobalMPEG4Label.Location = new System.Drawing.Point(12, 80);
            this.labelGlobalMPEG4Label.Name = "labelGlobalMPEG4Label";
            this.labelGlobalMPEG4Label.Size = new System.Drawing.Size(306, 13);
            this.labelGlobalMPEG4Label.TabIndex = 61;
            this.labelGlobalMPEG4Label.Text = "Specify a desired framerate, resolution and other parameters.";
            // 
            // groupBoxMPEG4
            // 
            this.groupBoxMPEG4.Controls.Add(this.labelVCHIRec);
            this.groupBoxMPEG4.Controls.Add(this.numericUpDownVCHIMPEG4);
            this.groupBoxMPEG4.Controls.Add(this.labelVCHI);
            this.groupBoxMPEG4.Controls.Add(this.labelGOVRec);
            this.groupBoxMPEG4.Controls.Add(this.numericUpDownGOVLengthMPEG4);
            this.groupBoxMPEG4.Controls.Add(this.labelCurrentHeader);
            this.groupBoxMPEG4.Controls.Add(this.labelGlobalMPEG4Explanation1);
            this.groupBoxMPEG4.Controls.Add(this.labelGlobalMPEG4Explanation2);
            this.groupBoxMPEG4.Location = new System.Drawing.Point(15, 173);
            this.groupBoxMPEG4.Name = "groupBoxMPEG4";
            this.groupBoxMPEG4.Size = new System.Drawing.Size(450, 121);
            this.groupBoxMPEG4.TabIndex = 45;
            this.groupBoxMPEG4.TabStop = false;
            this.groupBoxMPEG4.Text = "Advanced channel-wide settings";
            // 
            // labelVCHIRec
            // 
            this.labelVCHIRec.AutoSize = true;
            this.labelVCHIRec.Location = new System.Drawing.Point(164, 49);
            this.labelVCHIRec.Name = "labelVCHIRec";
            this.labelVCHIRec.Size = new System.Drawing.Size(98, 13);
            this.labelVCHIRec.TabIndex = 26;
            this.labelVCHIRec.Text = "(Recommended: 1)";
            // 
            // numericUpDownVCHIMPEG4
            // 
            this.numericUpDownVCHIMPEG4.Location = new System.Drawing.Point(113, 47);
            this.numericUpDownVCHIMPEG4.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.numericUpDownVCHIMPEG4.Name = "numericUpDownVCHIMPEG4";
            this.numericUpDownVCHIMPEG4.Size = new System.Drawing.Size(50, 21);
            this.numericUpDownVCHIMPEG4.TabIndex = 47;
            this.numericUpDownVCHIMPEG4.Value = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            // 
            // labelVCHI
            // 
            this.labelVCHI.AutoSize = true;
            this.labelVCHI.Location = new System.Drawing.Point(72, 49);
            this.labelVCHI.Name = "labelVCHI";
            this.labelVCHI.Size = new System.Drawing.Size(35, 13);
            this.labelVCHI.TabIndex = 24;
            this.labelVCHI.Text = "VCHI:";
            // 
            // labelGOVRec
            // 
            this.labelGOVRec.AutoSize = true;
            this.labelGOVRec.Location = new System.Drawing.Point(164, 22);
            this.labelGOVRec.Name = "labelGOVRec";
            this.labelGOVRec.Size = new System.Drawing.Size(98, 13);
            this.labelGOVRec.TabIndex = 23;
            this.labelGOVRec.Text = "(Recommended: 8)";
            // 
            // numericUpDownGOVLengthMPEG4
            // 
            this.numericUpDownGOVLengthMPEG4.Location = new System.Drawing.Point(113, 20);
            this.numericUpDownGOVLengthMPEG4.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.numericUpDownGOVLengthMPEG4.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.numericUpDownGOVLengthMPEG4.Name = "numericUpDownGOVLengthMPEG4";
            this.numericUpDownGOVLengthMPEG4.Size = new System.Drawing.Size(50, 21);
            this.numericUpDownGOVLengthMPEG4.TabIndex = 46;
            this.numericUpDownGOVLengthMPEG4.Value = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.numericUpDownGOVLengthMPEG4.ValueChanged += new System.EventHandler(this.numericUpDownGOVLengthMPEG4_ValueChanged);
            // 
            // labelCurrentHeader
            // 
            this.labelCurrentHeader.AutoSize = true;
            this.labelCurrentHeader.Location = new System.Drawing.Point(42, 22);
            this.labelCurrentHeader.Name = "labelCurrentHeader";
            this.labelCurrentHeader.Size = new System.Drawing.Size(65, 13);
            this.labelCurrentHeader.TabIndex = 21;
            this.labelCurrentHeader.Text = "GOV length:";
            // 
            // labelGlobalMPEG4Explanation1
            // 
            this.labelGlobalMPEG4Explanation1.AutoSize = true;
            this.labelGlobalMPEG4Explanation1.Location = new System.Drawing.Point(6, 80);
            this.labelGlobalMPEG4Explanation1.Name = "labelGlobalMPEG4Explanation1";
            this.labelGlobalMPEG4Explanation1.Size = new System.Drawing.Size(34, 13);
            this.labelGlobalMPEG4Explanation1.TabIndex = 12;
            this.labelGlobalMPEG4Explanation1.Text = "Note:";
            // 
            // labelGlobalMPEG4Explanation2
            // 
            this.labelGlobalMPEG4Explanation2.Location = new System.Drawing.Point(42, 80);
            this.labelGlobalMPEG4Explanation2.Name = "labelGlobalMPEG4Explanation2";
            this.labelGlobalMPEG4Explanation2.Size = new System.Drawing.Size(402, 38);
            this.labelGlobalMPEG4Explanation2.TabIndex = 21;
            this.labelGlobalMPEG4Explanation2.Text = "If you have alredy defined these parameters for the selected channel on this device, changing these settings will affect the other recordings as well.";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(61, 135);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(61, 13);
            this.label6.TabIndex = 59;
            this.label6.Text = "Resolution:";
            // 
            // numericUpDownFPSMPEG4
            // 
            this.numericUpDownFPSMPEG4.Location = new System.Drawing.Point(128, 105);
            this.numericUpDownFPSMPEG4.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numericUpDownFPSMPEG4.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownFPSMPEG4.Name = "numericUpDownFPSMPEG4";
            this.numericUpDownFPSMPEG4.Size = new System.Drawing.Size(79, 21);
            this.numericUpDownFPSMPEG4.TabIndex = 41;
            this.numericUpDownFPSMPEG4.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(61, 107);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(61, 13);
            this.label8.TabIndex = 56;
            this.label8.Text = "Framerate:";
            // 
            // comboBoxResolutionMPEG4
            // 
            this.comboBoxResolutionMPEG4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxResolutionMPEG4.FormattingEnabled = true;
            this.comboBoxResolutionMPEG4.Location = new System.Drawing.Point(128, 132);
            this.comboBoxResolutionMPEG4.Name = "comboBoxResolutionMPEG4";
            this.comboBoxResolutionMPEG4.Size = new System.Drawing.Size(79, 21);
            this.comboBoxResolutionMPEG4.TabIndex = 43;
            // 
            // header3
            // 
            this.header3.BackColor = System.Drawing.SystemColors.Control;
            this.header3.CausesValidation = false;
            this.header3.Description = "Specify the parameters needed for a MPEG-4/H.264 recording.";
            this.header3.Dock = System.Windows.Forms.DockStyle.Top;
            this.header3.Image = global::VirtualCamera.Properties.Resources.Add_Record_Media_50px;
            this.header3.Location = new System.Drawing.Point(0, 0);
            this.header3.Name = "header3";
            this.header3.Size = new System.Drawing.Size(477, 64);
            this.header3.TabIndex = 22;
            this.header3.Title = "MPEG-4/H.264 settings";
            // 
            // wizardPageMJPEG
            // 
            this.wizardPageMJPEG.Controls.Add(this.checkBoxMaxMJPEGFPS);
            this.wizardPageMJPEG.Controls.Add(this.label5);
            this.wizardPageMJPEG.Controls.Add(this.header1);
            this.wizardPageMJPEG.Controls.Add(this.label1);
            this.wizardPageMJPEG.Controls.Add(this.numericUpDownFPSMJPEG);
            this.wizardPageMJPEG.Controls.Add(this.label4);
            this.wizardPageMJPEG.Controls.Add(this.comboBoxResolutionMJPEG);
            this.wizardPageMJPEG.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardPageMJPEG.IsFinishPage = false;
            this.wizardPageMJPEG.Location = new System.Drawing.Point(0, 0);
            this.wizardPageMJPEG.Name = "wizardPageMJPEG";
            this.wizardPageMJPEG.Size = new System.Drawing.Size(477, 308);
            this.wizardPageMJPEG.TabIndex = 8;
            this.wizardPageMJPEG.CloseFromNext += new WizardLibrary.Wizard.PageEventHandler(this.wizardPageMJPEG_CloseFromNext);
            // 
            // checkBoxMaxMJPEGFPS
            // 
            this.checkBoxMaxMJPEGFPS.AutoSize = true;
            this.checkBoxMaxMJPEGFPS.Location = new System.Drawing.Point(213, 106);
            this.checkBoxMaxMJPEGFPS.Name = "checkBoxMaxMJPEGFPS";
            this.checkBoxMaxMJPEGFPS.Size = new System.Drawing.Size(46, 17);
            this.checkBoxMaxMJPEGFPS.TabIndex = 32;
            this.checkBoxMaxMJPEGFPS.Text = "Max";
            this.checkBoxMaxMJPEGFPS.UseVisualStyleBackColor = true;
            this.checkBoxMaxMJPEGFPS.CheckedChanged += new System.EventHandler(this.checkBoxMaxMJPEGFPS_CheckedChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 80);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(215, 13);
            this.label5.TabIndex = 56;
            this.label5.Text = "Specify a desired framerate and resolution.";
            // 
            // header1
            // 
            this.header1.BackColor = System.Drawing.SystemColors.Control;
            this.header1.CausesValidation = false;
            this.header1.Description = "Specify the parameters needed for a MJPEG recording.";
            this.header1.Dock = System.Windows.Forms.DockStyle.Top;
            this.header1.Image = global::VirtualCamera.Properties.Resources.Add_Record_Media_50px;
            this.header1.Location = new System.Drawing.Point(0, 0);
            this.header1.Name = "header1";
            this.header1.Size = new System.Drawing.Size(477, 64);
            this.header1.TabIndex = 55;
            this.header1.Title = "MJPEG Settings";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(61, 135);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 13);
            this.label1.TabIndex = 54;
            this.label1.Text = "Resolution:";
            // 
            // numericUpDownFPSMJPEG
            // 
            this.numericUpDownFPSMJPEG.Location = new System.Drawing.Point(128, 105);
            this.numericUpDownFPSMJPEG.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numericUpDownFPSMJPEG.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownFPSMJPEG.Name = "numericUpDownFPSMJPEG";
            this.numericUpDownFPSMJPEG.Size = new System.Drawing.Size(79, 21);
            this.numericUpDownFPSMJPEG.TabIndex = 31;
            this.numericUpDownFPSMJPEG.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(61, 107);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(61, 13);
            this.label4.TabIndex = 48;
            this.label4.Text = "Framerate:";
            // 
            // comboBoxResolutionMJPEG
            // 
            this.comboBoxResolutionMJPEG.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxResolutionMJPEG.FormattingEnabled = true;
            this.comboBoxResolutionMJPEG.Location = new System.Drawing.Point(128, 132);
            this.comboBoxResolutionMJPEG.Name = "comboBoxResolutionMJPEG";
            this.comboBoxResolutionMJPEG.Size = new System.Drawing.Size(79, 21);
            this.comboBoxResolutionMJPEG.TabIndex = 33;
            // 
            // RecordingSourceWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(477, 356);
            this.ControlBox = false;
            this.Controls.Add(this.wizard);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RecordingSourceWizard";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Recording";
            this.wizard.ResumeLayout(false);
            this.wizardPageChannelAndFormat.ResumeLayout(false);
            this.wizardPageChannelAndFormat.PerformLayout();
            this.wizardPageDeviceSelect.ResumeLayout(false);
            this.wizardPageDeviceSelect.PerformLayout();
            this.wizardPageSummary.ResumeLayout(false);
            this.wizardPageSummary.PerformLayout();
            this.wizardPageFilename.ResumeLayout(false);
            this.wizardPageFilename.PerformLayout();
            this.wizardPageMPEG4Specific.ResumeLayout(false);
            this.wizardPageMPEG4Specific.PerformLayout();
            this.wizardPageMPEG4Global.ResumeLayout(false);
            this.wizardPageMPEG4Global.PerformLayout();
            this.groupBoxMPEG4.ResumeLayout(false);
            this.groupBoxMPEG4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownVCHIMPEG4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGOVLengthMPEG4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFPSMPEG4)).EndInit();
            this.wizardPageMJPEG.ResumeLayout(false);
            this.wizardPageMJPEG.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFPSMJPEG)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private WizardLibrary.Wizard.Wizard wizard;
        private WizardLibrary.Wizard.WizardPage wizardPageDeviceSelect;
        private WizardLibrary.Wizard.WizardPage wizardPageFilename;
        private WizardLibrary.Wizard.WizardPage wizardPageSummary;
        private WizardLibrary.Wizard.Header headerCamera;
        private System.Windows.Forms.TextBox textBoxCameraPassword;
        private System.Windows.Forms.TextBox textBoxCameraUsername;
        private System.Windows.Forms.TextBox textBoxCameraAddress;
        private System.Windows.Forms.Label labelCameraPassword;
        private System.Windows.Forms.Label labelCameraUsername;
        private System.Windows.Forms.Label labelCameraAddress;
        private System.Windows.Forms.Label labelCameraIntroduction;
        private System.Windows.Forms.Label labelCameraExample;
        private System.Windows.Forms.Label labelCameraAdditionalInformation1;
        private System.Windows.Forms.Label labelCameraAdditionalInformation2;
        private System.Windows.Forms.Label labelFilenameDesc1;
        private WizardLibrary.Wizard.Header headerFilename;
        private System.Windows.Forms.TextBox textBoxFilename;
        private System.Windows.Forms.Button buttonBrowseFilename;
        private System.Windows.Forms.Label labelFilename;
        private System.Windows.Forms.TextBox textBoxDescription;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.Label labelDescription2;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private WizardLibrary.Wizard.Header headerSummary;
        private System.Windows.Forms.TextBox textBoxSummary;
        private System.Windows.Forms.Label labelSummaryDescription2;
        private System.Windows.Forms.Label labelSummaryDescription1;
        private WizardLibrary.Wizard.WizardPage wizardPageChannelAndFormat;
        private WizardLibrary.Wizard.WizardPage wizardPageMPEG4Specific;
        private WizardLibrary.Wizard.WizardPage wizardPageMPEG4Global;
        private WizardLibrary.Wizard.WizardPage wizardPageMJPEG;
        private WizardLibrary.Wizard.Header header2;
        private System.Windows.Forms.ComboBox comboBoxChannel;
        private System.Windows.Forms.Label labelFormat;
        private System.Windows.Forms.ComboBox comboBoxFormat;
        private System.Windows.Forms.Label labelChannel;
        private WizardLibrary.Wizard.Header header1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numericUpDownFPSMJPEG;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboBoxResolutionMJPEG;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;
        private WizardLibrary.Wizard.Header header3;
        private System.Windows.Forms.Label labelGlobalMPEG4Explanation2;
        private System.Windows.Forms.Label labelGlobalMPEG4Explanation1;
        private System.Windows.Forms.Label labelProtocol;
        private System.Windows.Forms.ComboBox comboBoxTransportMethod;
        private System.Windows.Forms.GroupBox groupBoxMPEG4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown numericUpDownFPSMPEG4;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox comboBoxResolutionMPEG4;
        private System.Windows.Forms.Label labelVCHIRec;
        private System.Windows.Forms.NumericUpDown numericUpDownVCHIMPEG4;
        private System.Windows.Forms.Label labelVCHI;
        private System.Windows.Forms.Label labelGOVRec;
        private System.Windows.Forms.NumericUpDown numericUpDownGOVLengthMPEG4;
        private System.Windows.Forms.Label labelCurrentHeader;
        private WizardLibrary.Wizard.Header header4;
        private System.Windows.Forms.Label labelTransportMethodLabel;
        private System.Windows.Forms.Label label3labelFilenameDesc2;
        private System.Windows.Forms.Label labelGlobalMPEG4Label;
        private System.Windows.Forms.CheckBox checkBoxMaxMJPEGFPS;
        private System.Windows.Forms.CheckBox checkBoxMaxMPEG4FPS;
        private System.Windows.Forms.Label labelFormatLimitations;
        private System.Windows.Forms.Label labelFormatLimitationsNote;
    }
}
