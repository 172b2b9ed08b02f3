namespace VirtualCamera.UI.Configuration
{
    partial class ImportParametersWizardForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportParametersWizardForm));
            this.wizard = new WizardLibrary.Wizard.Wizard();
            this.wizardPageParameterSelection = new WizardLibrary.Wizard.WizardPage();
            this.checkBoxSelectAll = new System.Windows.Forms.CheckBox();
            this.parameterTreeControl = new ParameterTreeControl();
            this.label1 = new System.Windows.Forms.Label();
            this.headerSelectParameters = new WizardLibrary.Wizard.Header();
            this.wizardPageRecordingSource = new WizardLibrary.Wizard.WizardPage();
            this.recordingFileBrowserControl = new RecordingFileBrowserControl();
            this.headerRecording = new WizardLibrary.Wizard.Header();
            this.wizardPageSourceRealCamera = new WizardLibrary.Wizard.WizardPage();
            this.labelRealCameraIntroduction = new System.Windows.Forms.Label();
            this.textBoxRealCameraPassword = new System.Windows.Forms.TextBox();
            this.textBoxRealCameraUsername = new System.Windows.Forms.TextBox();
            this.textBoxRealCameraAddress = new System.Windows.Forms.TextBox();
            this.labelRealCameraPassword = new System.Windows.Forms.Label();
            this.labelRealCameraUsername = new System.Windows.Forms.Label();
            this.labelRealCameraAddress = new System.Windows.Forms.Label();
            this.radioButtonCopyDefaultParameters = new System.Windows.Forms.RadioButton();
            this.radioButtonCopyAudioVideoParameters = new System.Windows.Forms.RadioButton();
            this.radioButtonCopyAllParameters = new System.Windows.Forms.RadioButton();
            this.labelRealCameraParameters = new System.Windows.Forms.Label();
            this.headerSourceRealCamera = new WizardLibrary.Wizard.Header();
            this.wizardPageSelectBlueprint = new WizardLibrary.Wizard.WizardPage();
            this.deviceControlSelectBlueprint = new DeviceControl();
            this.labelSelectBlueprint = new System.Windows.Forms.Label();
            this.headerSelectBlueprint = new WizardLibrary.Wizard.Header();
            this.wizardPageSelectSource = new WizardLibrary.Wizard.WizardPage();
            this.radioButtonSourceRecording = new System.Windows.Forms.RadioButton();
            this.radioButtonSourceRealCamera = new System.Windows.Forms.RadioButton();
            this.radioButtonSourceBlueprint = new System.Windows.Forms.RadioButton();
            this.labelSelectSource = new System.Windows.Forms.Label();
            this.headerSelectSource = new WizardLibrary.Wizard.Header();
            this.wizardPageSummary = new WizardLibrary.Wizard.WizardPage();
            this.textBoxSummary = new System.Windows.Forms.TextBox();
            this.labelSummary = new System.Windows.Forms.Label();
            this.headerSummary = new WizardLibrary.Wizard.Header();
            this.checkBoxIgnoreParameters = new System.Windows.Forms.CheckBox();
            this.wizard.SuspendLayout();
            this.wizardPageParameterSelection.SuspendLayout();
            this.wizardPageRecordingSource.SuspendLayout();
            this.wizardPageSourceRealCamera.SuspendLayout();
            this.wizardPageSelectBlueprint.SuspendLayout();
            this.wizardPageSelectSource.SuspendLayout();
            this.wizardPageSummary.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizard
            // 
            this.wizard.Controls.Add(this.wizardPageParameterSelection);
            this.wizard.Controls.Add(this.wizardPageRecordingSource);
            this.wizard.Controls.Add(this.wizardPageSourceRealCamera);
            this.wizard.Controls.Add(this.wizardPageSelectBlueprint);
            this.wizard.Controls.Add(this.wizardPageSelectSource);
            this.wizard.Controls.Add(this.wizardPageSummary);
            this.wizard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizard.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wizard.Location = new System.Drawing.Point(0, 0);
            this.wizard.Name = "wizard";
            this.wizard.Pages.AddRange(new WizardLibrary.Wizard.WizardPage[] {
            this.wizardPageSelectSource,
            this.wizardPageSelectBlueprint,
            this.wizardPageSourceRealCamera,
            this.wizardPageRecordingSource,
            this.wizardPageParameterSelection,
            this.wizardPageSummary});
            this.wizard.Size = new System.Drawing.Size(520, 374);
            this.wizard.TabIndex = 0;
            // 
            // wizardPageParameterSelection
            // 
            this.wizardPageParameterSelection.Controls.Add(this.checkBoxIgnoreParameters);
            this.wizardPageParameterSelection.Controls.Add(this.checkBoxSelectAll);
            this.wizardPageParameterSelection.Controls.Add(this.parameterTreeControl);
            this.wizardPageParameterSelection.Controls.Add(this.label1);
            this.wizardPageParameterSelection.Controls.Add(this.headerSelectParameters);
            this.wizardPageParameterSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardPageParameterSelection.IsFinishPage = false;
            this.wizardPageParameterSelection.Location = new System.Drawing.Point(0, 0);
            this.wizardPageParameterSelection.Name = "wizardPageParameterSelection";
            this.wizardPageParameterSelection.Size = new System.Drawing.Size(520, 326);
            this.wizardPageParameterSelection.TabIndex = 7;
            this.wizardPageParameterSelection.CloseFromNext += new WizardLibrary.Wizard.PageEventHandler(this.wizardPageParameterSelection_CloseFromNext);
            this.wizardPageParameterSelection.CloseFromBack += new WizardLibrary.Wizard.PageEventHandler(this.wizardPageParameterSelection_CloseFromBack);
            this.wizardPageParameterSelection.ShowFromNext += new System.EventHandler(this.wizardPageParameterSelection_ShowFromNext);
            // 
            // checkBoxSelectAll
            // 
            this.checkBoxSelectAll.AutoSize = true;
            this.checkBoxSelectAll.Location = new System.Drawing.Point(15, 306);
            this.checkBoxSelectAll.Name = "checkBoxSelectAll";
            this.checkBoxSelectAll.Size = new System.Drawing.Size(69, 17);
            this.checkBoxSelectAll.TabIndex = 3;
            this.checkBoxSelectAll.Text = "Select All";
            this.checkBoxSelectAll.UseVisualStyleBackColor = true;
            this.checkBoxSelectAll.CheckedChanged += new System.EventHandler(this.checkBoxSelectAll_CheckedChanged);
            // 
            // parameterTreeControl
            // 
            this.parameterTreeControl.Location = new System.Drawing.Point(12, 94);
            this.parameterTreeControl.Name = "parameterTreeControl";
            this.parameterTreeControl.Size = new System.Drawing.Size(496, 206);
            this.parameterTreeControl.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 78);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(98, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Select Parameters:";
            // 
            // headerSelectParameters
            // 
            this.headerSelectParameters.BackColor = System.Drawing.SystemColors.Control;
            this.headerSelectParameters.CausesValidation = false;
            this.headerSelectParameters.Description = "Specify the parameters to import into the Virtual Camera.";
            this.headerSelectParameters.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerSelectParameters.Image = ((System.Drawing.Image)(resources.GetObject("headerSelectParameters.Image")));
            this.headerSelectParameters.Location = new System.Drawing.Point(0, 0);
            this.headerSelectParameters.Name = "headerSelectParameters";
            this.headerSelectParameters.Size = new System.Drawing.Size(520, 64);
            this.headerSelectParameters.TabIndex = 0;
            this.headerSelectParameters.Title = "Parameters";
            // 
            // wizardPageRecordingSource
            // 
            this.wizardPageRecordingSource.Controls.Add(this.recordingFileBrowserControl);
            this.wizardPageRecordingSource.Controls.Add(this.headerRecording);
            this.wizardPageRecordingSource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardPageRecordingSource.IsFinishPage = false;
            this.wizardPageRecordingSource.Location = new System.Drawing.Point(0, 0);
            this.wizardPageRecordingSource.Name = "wizardPageRecordingSource";
            this.wizardPageRecordingSource.Size = new System.Drawing.Size(520, 326);
            this.wizardPageRecordingSource.TabIndex = 6;
            this.wizardPageRecordingSource.CloseFromNext += new WizardLibrary.Wizard.PageEventHandler(this.wizardPageRecordingSource_CloseFromNext);
            this.wizardPageRecordingSource.CloseFromBack += new WizardLibrary.Wizard.PageEventHandler(this.wizardPageRecordingSource_CloseFromBack);
            this.wizardPageRecordingSource.ShowFromNext += new System.EventHandler(this.wizardPageRecordingSource_ShowFromNext);
            // 
            // recordingFileBrowserControl
            // 
            this.recordingFileBrowserControl.CurrentPath = "";
            this.recordingFileBrowserControl.Location = new System.Drawing.Point(12, 78);
            this.recordingFileBrowserControl.MultiSelect = false;
            this.recordingFileBrowserControl.Name = "recordingFileBrowserControl";
            this.recordingFileBrowserControl.Size = new System.Drawing.Size(496, 245);
            this.recordingFileBrowserControl.TabIndex = 1;
            this.recordingFileBrowserControl.SelectionChanged += new System.EventHandler(this.recordingFileBrowserControl_SelectionChanged);
            // 
            // headerRecording
            // 
            this.headerRecording.BackColor = System.Drawing.SystemColors.Control;
            this.headerRecording.CausesValidation = false;
            this.headerRecording.Description = "Select the recording that contains the parameters to import.";
            this.headerRecording.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerRecording.Image = ((System.Drawing.Image)(resources.GetObject("headerRecording.Image")));
            this.headerRecording.Location = new System.Drawing.Point(0, 0);
            this.headerRecording.Name = "headerRecording";
            this.headerRecording.Size = new System.Drawing.Size(520, 64);
            this.headerRecording.TabIndex = 0;
            this.headerRecording.Title = "Recording";
            // 
            // wizardPageSourceRealCamera
            // 
            this.wizardPageSourceRealCamera.Controls.Add(this.labelRealCameraIntroduction);
            this.wizardPageSourceRealCamera.Controls.Add(this.textBoxRealCameraPassword);
            this.wizardPageSourceRealCamera.Controls.Add(this.textBoxRealCameraUsername);
            this.wizardPageSourceRealCamera.Controls.Add(this.textBoxRealCameraAddress);
            this.wizardPageSourceRealCamera.Controls.Add(this.labelRealCameraPassword);
            this.wizardPageSourceRealCamera.Controls.Add(this.labelRealCameraUsername);
            this.wizardPageSourceRealCamera.Controls.Add(this.labelRealCameraAddress);
            this.wizardPageSourceRealCamera.Controls.Add(this.radioButtonCopyDefaultParameters);
            this.wizardPageSourceRealCamera.Controls.Add(this.radioButtonCopyAudioVideoParameters);
            this.wizardPageSourceRealCamera.Controls.Add(this.radioButtonCopyAllParameters);
            this.wizardPageSourceRealCamera.Controls.Add(this.labelRealCameraParameters);
            this.wizardPageSourceRealCamera.Controls.Add(this.headerSourceRealCamera);
            this.wizardPageSourceRealCamera.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardPageSourceRealCamera.IsFinishPage = false;
            this.wizardPageSourceRealCamera.Location = new System.Drawing.Point(0, 0);
            this.wizardPageSourceRealCamera.Name = "wizardPageSourceRealCamera";
            this.wizardPageSourceRealCamera.Size = new System.Drawing.Size(520, 326);
            this.wizardPageSourceRealCamera.TabIndex = 3;
            this.wizardPageSourceRealCamera.CloseFromNext += new WizardLibrary.Wizard.PageEventHandler(this.wizardPageSourceRealCamera_CloseFromNext);
            this.wizardPageSourceRealCamera.CloseFromBack += new WizardLibrary.Wizard.PageEventHandler(this.wizardPageSourceRealCamera_CloseFromBack);
            // 
            // labelRealCameraIntroduction
            // 
            this.labelRealCameraIntroduction.AutoSize = true;
            this.labelRealCameraIntroduction.Location = new System.Drawing.Point(75, 82);
            this.labelRealCameraIntroduction.Name = "labelRealCameraIntroduction";
            this.labelRealCameraIntroduction.Size = new System.Drawing.Size(317, 13);
            this.labelRealCameraIntroduction.TabIndex = 1;
            this.labelRealCameraIntroduction.Text = "The specified camera will be used for importing parameters from.";
            // 
            // textBoxRealCameraPassword
            // 
            this.textBoxRealCameraPassword.Location = new System.Drawing.Point(165, 164);
            this.textBoxRealCameraPassword.Name = "textBoxRealCameraPassword";
            this.textBoxRealCameraPassword.Size = new System.Drawing.Size(170, 21);
            this.textBoxRealCameraPassword.TabIndex = 7;
            this.textBoxRealCameraPassword.UseSystemPasswordChar = true;
            // 
            // textBoxRealCameraUsername
            // 
            this.textBoxRealCameraUsername.Location = new System.Drawing.Point(165, 137);
            this.textBoxRealCameraUsername.Name = "textBoxRealCameraUsername";
            this.textBoxRealCameraUsername.Size = new System.Drawing.Size(170, 21);
            this.textBoxRealCameraUsername.TabIndex = 5;
            // 
            // textBoxRealCameraAddress
            // 
            this.textBoxRealCameraAddress.Location = new System.Drawing.Point(165, 110);
            this.textBoxRealCameraAddress.Name = "textBoxRealCameraAddress";
            this.textBoxRealCameraAddress.Size = new System.Drawing.Size(170, 21);
            this.textBoxRealCameraAddress.TabIndex = 3;
            // 
            // labelRealCameraPassword
            // 
            this.labelRealCameraPassword.AutoSize = true;
            this.labelRealCameraPassword.Location = new System.Drawing.Point(100, 167);
            this.labelRealCameraPassword.Name = "labelRealCameraPassword";
            this.labelRealCameraPassword.Size = new System.Drawing.Size(57, 13);
            this.labelRealCameraPassword.TabIndex = 6;
            this.labelRealCameraPassword.Text = "Password:";
            // 
            // labelRealCameraUsername
            // 
            this.labelRealCameraUsername.AutoSize = true;
            this.labelRealCameraUsername.Location = new System.Drawing.Point(100, 140);
            this.labelRealCameraUsername.Name = "labelRealCameraUsername";
            this.labelRealCameraUsername.Size = new System.Drawing.Size(59, 13);
            this.labelRealCameraUsername.TabIndex = 4;
            this.labelRealCameraUsername.Text = "Username:";
            // 
            // labelRealCameraAddress
            // 
            this.labelRealCameraAddress.AutoSize = true;
            this.labelRealCameraAddress.Location = new System.Drawing.Point(100, 113);
            this.labelRealCameraAddress.Name = "labelRealCameraAddress";
            this.labelRealCameraAddress.Size = new System.Drawing.Size(50, 13);
            this.labelRealCameraAddress.TabIndex = 2;
            this.labelRealCameraAddress.Text = "Address:";
            // 
            // radioButtonCopyDefaultParameters
            // 
            this.radioButtonCopyDefaultParameters.AutoSize = true;
            this.radioButtonCopyDefaultParameters.Location = new System.Drawing.Point(103, 275);
            this.radioButtonCopyDefaultParameters.Name = "radioButtonCopyDefaultParameters";
            this.radioButtonCopyDefaultParameters.Size = new System.Drawing.Size(65, 17);
            this.radioButtonCopyDefaultParameters.TabIndex = 11;
            this.radioButtonCopyDefaultParameters.Text = "Minimum";
            this.radioButtonCopyDefaultParameters.UseVisualStyleBackColor = true;
            // 
            // radioButtonCopyAudioVideoParameters
            // 
            this.radioButtonCopyAudioVideoParameters.AutoSize = true;
            this.radioButtonCopyAudioVideoParameters.Location = new System.Drawing.Point(103, 252);
            this.radioButtonCopyAudioVideoParameters.Name = "radioButtonCopyAudioVideoParameters";
            this.radioButtonCopyAudioVideoParameters.Size = new System.Drawing.Size(82, 17);
            this.radioButtonCopyAudioVideoParameters.TabIndex = 10;
            this.radioButtonCopyAudioVideoParameters.Text = "Audio/Video";
            this.radioButtonCopyAudioVideoParameters.UseVisualStyleBackColor = true;
            // 
            // radioButtonCopyAllParameters
            // 
            this.radioButtonCopyAllParameters.AutoSize = true;
            this.radioButtonCopyAllParameters.Checked = true;
            this.radioButtonCopyAllParameters.Location = new System.Drawing.Point(103, 229);
            this.radioButtonCopyAllParameters.Name = "radioButtonCopyAllParameters";
            this.radioButtonCopyAllParameters.Size = new System.Drawing.Size(36, 17);
            this.radioButtonCopyAllParameters.TabIndex = 9;
            this.radioButtonCopyAllParameters.TabStop = true;
            this.radioButtonCopyAllParameters.Text = "All";
            this.radioButtonCopyAllParameters.UseVisualStyleBackColor = true;
            // 
            // labelRealCameraParameters
            // 
            this.labelRealCameraParameters.AutoSize = true;
            this.labelRealCameraParameters.Location = new System.Drawing.Point(75, 203);
            this.labelRealCameraParameters.Name = "labelRealCameraParameters";
            this.labelRealCameraParameters.Size = new System.Drawing.Size(293, 13);
            this.labelRealCameraParameters.TabIndex = 8;
            this.labelRealCameraParameters.Text = "Some or all parameters can be copied from the real camera:";
            // 
            // headerSourceRealCamera
            // 
            this.headerSourceRealCamera.BackColor = System.Drawing.SystemColors.Control;
            this.headerSourceRealCamera.CausesValidation = false;
            this.headerSourceRealCamera.Description = "Enter the required information for accessing the real camera.";
            this.headerSourceRealCamera.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerSourceRealCamera.Image = ((System.Drawing.Image)(resources.GetObject("headerSourceRealCamera.Image")));
            this.headerSourceRealCamera.Location = new System.Drawing.Point(0, 0);
            this.headerSourceRealCamera.Name = "headerSourceRealCamera";
            this.headerSourceRealCamera.Size = new System.Drawing.Size(520, 64);
            this.headerSourceRealCamera.TabIndex = 0;
            this.headerSourceRealCamera.Title = "Real Camera";
            // 
            // wizardPageSelectBlueprint
            // 
            this.wizardPageSelectBlueprint.Controls.Add(this.deviceControlSelectBlueprint);
            this.wizardPageSelectBlueprint.Controls.Add(this.labelSelectBlueprint);
            this.wizardPageSelectBlueprint.Controls.Add(this.headerSelectBlueprint);
            this.wizardPageSelectBlueprint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardPageSelectBlueprint.IsFinishPage = false;
            this.wizardPageSelectBlueprint.Location = new System.Drawing.Point(0, 0);
            this.wizardPageSelectBlueprint.Name = "wizardPageSelectBlueprint";
            this.wizardPageSelectBlueprint.Size = new System.Drawing.Size(520, 326);
            this.wizardPageSelectBlueprint.TabIndex = 2;
            this.wizardPageSelectBlueprint.CloseFromNext += new WizardLibrary.Wizard.PageEventHandler(this.wizardPageSelectBlueprint_CloseFromNext);
            this.wizardPageSelectBlueprint.ShowFromNext += new System.EventHandler(this.wizardPageSelectBlueprint_ShowFromNext);
            // 
            // deviceControlSelectBlueprint
            // 
            this.deviceControlSelectBlueprint.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.deviceControlSelectBlueprint.Location = new System.Drawing.Point(12, 94);
            this.deviceControlSelectBlueprint.Name = "deviceControlSelectBlueprint";
            this.deviceControlSelectBlueprint.Size = new System.Drawing.Size(496, 215);
            this.deviceControlSelectBlueprint.TabIndex = 2;
            this.deviceControlSelectBlueprint.SelectionChanged += new System.EventHandler(this.deviceControlSelectBlueprint_SelectionChanged);
            // 
            // labelSelectBlueprint
            // 
            this.labelSelectBlueprint.AutoSize = true;
            this.labelSelectBlueprint.Location = new System.Drawing.Point(12, 78);
            this.labelSelectBlueprint.Name = "labelSelectBlueprint";
            this.labelSelectBlueprint.Size = new System.Drawing.Size(85, 13);
            this.labelSelectBlueprint.TabIndex = 1;
            this.labelSelectBlueprint.Text = "Select Template:";
            // 
            // headerSelectBlueprint
            // 
            this.headerSelectBlueprint.BackColor = System.Drawing.SystemColors.Control;
            this.headerSelectBlueprint.CausesValidation = false;
            this.headerSelectBlueprint.Description = "The blueprint to import parameters from.";
            this.headerSelectBlueprint.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerSelectBlueprint.Image = ((System.Drawing.Image)(resources.GetObject("headerSelectBlueprint.Image")));
            this.headerSelectBlueprint.Location = new System.Drawing.Point(0, 0);
            this.headerSelectBlueprint.Name = "headerSelectBlueprint";
            this.headerSelectBlueprint.Size = new System.Drawing.Size(520, 64);
            this.headerSelectBlueprint.TabIndex = 0;
            this.headerSelectBlueprint.Title = "Template";
            // 
            // wizardPageSelectSource
            // 
            this.wizardPageSelectSource.Controls.Add(this.radioButtonSourceRecording);
            this.wizardPageSelectSource.Controls.Add(this.radioButtonSourceRealCamera);
            this.wizardPageSelectSource.Controls.Add(this.radioButtonSourceBlueprint);
            this.wizardPageSelectSource.Controls.Add(this.labelSelectSource);
            this.wizardPageSelectSource.Controls.Add(this.headerSelectSource);
            this.wizardPageSelectSource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardPageSelectSource.IsFinishPage = false;
            this.wizardPageSelectSource.Location = new System.Drawing.Point(0, 0);
            this.wizardPageSelectSource.Name = "wizardPageSelectSource";
            this.wizardPageSelectSource.Size = new System.Drawing.Size(520, 326);
            this.wizardPageSelectSource.TabIndex = 1;
            this.wizardPageSelectSource.CloseFromNext += new WizardLibrary.Wizard.PageEventHandler(this.wizardPageSelectSource_CloseFromNext);
            // 
            // radioButtonSourceRecording
            // 
            this.radioButtonSourceRecording.AutoSize = true;
            this.radioButtonSourceRecording.Checked = true;
            this.radioButtonSourceRecording.Location = new System.Drawing.Point(100, 191);
            this.radioButtonSourceRecording.Name = "radioButtonSourceRecording";
            this.radioButtonSourceRecording.Size = new System.Drawing.Size(73, 17);
            this.radioButtonSourceRecording.TabIndex = 3;
            this.radioButtonSourceRecording.TabStop = true;
            this.radioButtonSourceRecording.Text = "Recording";
            this.radioButtonSourceRecording.UseVisualStyleBackColor = true;
            // 
            // radioButtonSourceRealCamera
            // 
            this.radioButtonSourceRealCamera.AutoSize = true;
            this.radioButtonSourceRealCamera.Location = new System.Drawing.Point(100, 168);
            this.radioButtonSourceRealCamera.Name = "radioButtonSourceRealCamera";
            this.radioButtonSourceRealCamera.Size = new System.Drawing.Size(86, 17);
            this.radioButtonSourceRealCamera.TabIndex = 3;
            this.radioButtonSourceRealCamera.Text = "Real Camera";
            this.radioButtonSourceRealCamera.UseVisualStyleBackColor = true;
            // 
            // radioButtonSourceBlueprint
            // 
            this.radioButtonSourceBlueprint.AutoSize = true;
            this.radioButtonSourceBlueprint.Location = new System.Drawing.Point(100, 145);
            this.radioButtonSourceBlueprint.Name = "radioButtonSourceBlueprint";
            this.radioButtonSourceBlueprint.Size = new System.Drawing.Size(67, 17);
            this.radioButtonSourceBlueprint.TabIndex = 2;
            this.radioButtonSourceBlueprint.Text = "Template";
            this.radioButtonSourceBlueprint.UseVisualStyleBackColor = true;
            // 
            // labelSelectSource
            // 
            this.labelSelectSource.AutoSize = true;
            this.labelSelectSource.Location = new System.Drawing.Point(75, 114);
            this.labelSelectSource.Name = "labelSelectSource";
            this.labelSelectSource.Size = new System.Drawing.Size(191, 13);
            this.labelSelectSource.TabIndex = 1;
            this.labelSelectSource.Text = "Add new virtual parameters based on:";
            // 
            // headerSelectSource
            // 
            this.headerSelectSource.BackColor = System.Drawing.SystemColors.Control;
            this.headerSelectSource.CausesValidation = false;
            this.headerSelectSource.Description = "Select a source to import the new parameters from.";
            this.headerSelectSource.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerSelectSource.Image = ((System.Drawing.Image)(resources.GetObject("headerSelectSource.Image")));
            this.headerSelectSource.Location = new System.Drawing.Point(0, 0);
            this.headerSelectSource.Name = "headerSelectSource";
            this.headerSelectSource.Size = new System.Drawing.Size(520, 64);
            this.headerSelectSource.TabIndex = 0;
            this.headerSelectSource.Title = "Parameter Source";
            // 
            // wizardPageSummary
            // 
            this.wizardPageSummary.Controls.Add(this.textBoxSummary);
            this.wizardPageSummary.Controls.Add(this.labelSummary);
            this.wizardPageSummary.Controls.Add(this.headerSummary);
            this.wizardPageSummary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardPageSummary.IsFinishPage = false;
            this.wizardPageSummary.Location = new System.Drawing.Point(0, 0);
            this.wizardPageSummary.Name = "wizardPageSummary";
            this.wizardPageSummary.Size = new System.Drawing.Size(520, 326);
            this.wizardPageSummary.TabIndex = 5;
            this.wizardPageSummary.CloseFromNext += new WizardLibrary.Wizard.PageEventHandler(this.wizardPageSummary_CloseFromNext);
            this.wizardPageSummary.ShowFromNext += new System.EventHandler(this.wizardPageSummary_ShowFromNext);
            // 
            // textBoxSummary
            // 
            this.textBoxSummary.Location = new System.Drawing.Point(78, 127);
            this.textBoxSummary.Multiline = true;
            this.textBoxSummary.Name = "textBoxSummary";
            this.textBoxSummary.ReadOnly = true;
            this.textBoxSummary.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxSummary.Size = new System.Drawing.Size(364, 180);
            this.textBoxSummary.TabIndex = 2;
            this.textBoxSummary.WordWrap = false;
            // 
            // labelSummary
            // 
            this.labelSummary.Location = new System.Drawing.Point(75, 82);
            this.labelSummary.Name = "labelSummary";
            this.labelSummary.Size = new System.Drawing.Size(367, 42);
            this.labelSummary.TabIndex = 1;
            this.labelSummary.Text = "Click Finish to create the new Virtual Camera(s), or click Back if you which to review or change any settings.";
            // 
            // headerSummary
            // 
            this.headerSummary.BackColor = System.Drawing.SystemColors.Control;
            this.headerSummary.CausesValidation = false;
            this.headerSummary.Description = "The application is now ready to create the new Virtual Camera(s).";
            this.headerSummary.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerSummary.Image = ((System.Drawing.Image)(resources.GetObject("headerSummary.Image")));
            this.headerSummary.Location = new System.Drawing.Point(0, 0);
            this.headerSummary.Name = "headerSummary";
            this.headerSummary.Size = new System.Drawing.Size(520, 64);
            this.headerSummary.TabIndex = 0;
            this.headerSummary.Title = "Summary";
            // 
            // checkBoxIgnoreParameters
            // 
            this.checkBoxIgnoreParameters.AutoSize = true;
            this.checkBoxIgnoreParameters.Location = new System.Drawing.Point(288, 306);
            this.checkBoxIgnoreParameters.Name = "checkBoxIgnoreParameters";
            this.checkBoxIgnoreParameters.Size = new System.Drawing.Size(220, 17);
            this.checkBoxIgnoreParameters.TabIndex = 4;
            this.checkBoxIgnoreParameters.Text = "Ignore Serial Number and Port Numbers.";
            this.checkBoxIgnoreParameters.UseVisualStyleBackColor = true;
            // 
            // ImportParametersWizardForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(520, 374);
            this.ControlBox = false;
            this.Controls.Add(this.wizard);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportParametersWizardForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import Parameters";
            this.wizard.ResumeLayout(false);
            this.wizardPageParameterSelection.ResumeLayout(false);
            this.wizardPageParameterSelection.PerformLayout();
            this.wizardPageRecordingSource.ResumeLayout(false);
            this.wizardPageSourceRealCamera.ResumeLayout(false);
            this.wizardPageSourceRealCamera.PerformLayout();
            this.wizardPageSelectBlueprint.ResumeLayout(false);
            this.wizardPageSelectBlueprint.PerformLayout();
            this.wizardPageSelectSource.ResumeLayout(false);
            this.wizardPageSelectSource.PerformLayout();
            this.wizardPageSummary.ResumeLayout(false);
            this.wizardPageSummary.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private WizardLibrary.Wizard.Wizard wizard;
        private WizardLibrary.Wizard.WizardPage wizardPageSelectSource;
        private WizardLibrary.Wizard.Header headerSelectSource;
        private System.Windows.Forms.RadioButton radioButtonSourceRecording;
        private System.Windows.Forms.RadioButton radioButtonSourceRealCamera;
        private System.Windows.Forms.RadioButton radioButtonSourceBlueprint;
        private System.Windows.Forms.Label labelSelectSource;
        private WizardLibrary.Wizard.WizardPage wizardPageSelectBlueprint;
        private DeviceControl deviceControlSelectBlueprint;
        private System.Windows.Forms.Label labelSelectBlueprint;
        private WizardLibrary.Wizard.Header headerSelectBlueprint;
        private WizardLibrary.Wizard.WizardPage wizardPageSourceRealCamera;
        private WizardLibrary.Wizard.Header headerSourceRealCamera;
        private System.Windows.Forms.RadioButton radioButtonCopyAudioVideoParameters;
        private System.Windows.Forms.RadioButton radioButtonCopyAllParameters;
        private System.Windows.Forms.Label labelRealCameraParameters;
        private System.Windows.Forms.TextBox textBoxRealCameraPassword;
        private System.Windows.Forms.TextBox textBoxRealCameraUsername;
        private System.Windows.Forms.TextBox textBoxRealCameraAddress;
        private System.Windows.Forms.Label labelRealCameraPassword;
        private System.Windows.Forms.Label labelRealCameraUsername;
        private System.Windows.Forms.Label labelRealCameraAddress;
        private System.Windows.Forms.RadioButton radioButtonCopyDefaultParameters;
        private System.Windows.Forms.Label labelRealCameraIntroduction;
        private WizardLibrary.Wizard.WizardPage wizardPageSummary;
        private WizardLibrary.Wizard.Header headerSummary;
        private System.Windows.Forms.TextBox textBoxSummary;
        private System.Windows.Forms.Label labelSummary;
        private WizardLibrary.Wizard.WizardPage wizardPageRecordingSource;
        private WizardLibrary.Wizard.WizardPage wizardPageParameterSelection;
        private WizardLibrary.Wizard.Header headerRecording;
        private RecordingFileBrowserControl recordingFileBrowserControl;
        private System.Windows.Forms.Label label1;
        private WizardLibrary.Wizard.Header headerSelectParameters;
        private ParameterTreeControl parameterTreeControl;
        private System.Windows.Forms.CheckBox checkBoxSelectAll;
        private System.Windows.Forms.CheckBox checkBoxIgnoreParameters;
    }
}
