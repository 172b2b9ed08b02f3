/*
 * Runs a multi-page dialog that collects a camera connection, a channel, a format, per-format
 * stream settings and an output file, and turns them into a recording description and, for
 * MPEG-4/H.264, a channel-wide recording source. OpenDialog pre-fills the pages from a reference
 * description before showing the form. That reference is either the one being edited or the one
 * last passed to Remember, and both are held in static fields shared by every instance. Pressing
 * Next on the camera page connects to the device and fills the channel, format, resolution and
 * transport lists, which the later pages read, so the pages depend on being passed in order. Page
 * events redirect navigation so that MJPEG skips the MPEG-4 pages and MPEG-4/H.264 skips the MJPEG
 * page. ExtractDescription and ExtractRecordingSource build their results by re-reading the
 * controls on each call.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Collections.Generic;

using CameraEngine.Config;
using CameraEngine.Config.Recording;
using CameraEngine.Data;
using VirtualCamera.Network;
using VirtualCamera.Data;
using VirtualCamera.Properties;
using WizardLibrary.Wizard;
using log4net;
using VirtualCamera.Process;

namespace VirtualCamera.UI
{
    internal partial class RecordingSourceWizard : Form
    {
        /// <summary>
        /// Static, so the value survives between wizard instances: Remember stores the last created
        /// description here, and the parameterless OpenDialog uses it as the template for the next
        /// one.
        /// </summary>
        private static RecordingDescription myPreviousDescription = null;
        /// <summary>
        /// Template that the Setup methods read to pre-fill controls. It is static as well, so each
        /// OpenDialog call replaces it before LoadSettings runs; null means nothing is pre-filled.
        /// </summary>
        private static RecordingDescription myReferenceDescription = null;

        private WizardMode myMode;

        private static readonly ILog log = LogManager.GetLogger("RecordingSourceWizard");

        /// <summary>
        /// RTSP port reported by the camera on the last successful connect. While it is null, the
        /// MPEG-4 description falls back to MPEG4RecordingDescription.DEFAULTRTSPPORT and the
        /// summary prints the default text.
        /// </summary>
        private int? myRTSPPort;
        
        /// <summary>
        /// Read by SetupWizardValues and SetupFileValues. OpenDialog with a description forces
        /// Edit, while the parameterless overload keeps whatever the caller set, so the mode must
        /// be set before that call.
        /// </summary>
        public WizardMode Mode
        {
            get { return myMode; }
            set { myMode = value; }
        }

        /// <summary>
        /// HTTP API version reported by the connected camera
        /// </summary>
        private int myHttpApiVersion;

        public RecordingSourceWizard()
        {

            InitializeComponent();
        }

        #region Helpers - GUI data to properties

        /// <summary>
        /// Requires a selected format: with no selection the cast yields null and reading Type
        /// throws.
        /// </summary>
        private FormatTypes FormatType
        {
            get { return (comboBoxFormat.SelectedItem as FormatTypeContainer).Type; }
        }

        /// <summary>
        /// Host part of the address box: "camera1:110" gives "camera1", and text with more than one
        /// colon throws.
        /// </summary>
        private string Address
        {
            get { return ParseAddress(textBoxCameraAddress.Text); }
        }

        /// <summary>
        /// Port after the colon, or the default VAPIX port when the text has no colon.
        /// "camera1:110" gives 110, while "camera1:" throws because the empty port fails to parse.
        /// </summary>
        private int VAPIXPort
        {
            get
            {
                int? vapixPort = ParseVAPIXPort(textBoxCameraAddress.Text);
                if (vapixPort.HasValue)
                    return vapixPort.Value;
                else
                    return RecordingDescription.DEFAULTVAPIXPORT;
            }
        }

        private string Username
        {
            get { return textBoxCameraUsername.Text; }
        }

        private string Password
        {
            get { return textBoxCameraPassword.Text; }
        }

        /// <summary>
        /// Builds a new credential from the two text boxes on every read, so it reflects edits made
        /// after connecting.
        /// </summary>
        private NetworkCredential Credentials
        {
            get { return new NetworkCredential(Username, Password); }
        }

        /// <summary>
        /// The items are the boxed 1-based channel numbers added after connecting, so this unboxes
        /// directly; it requires a selection.
        /// </summary>
        private int Channel
        {
            get { return (int)comboBoxChannel.SelectedItem; }
        }

        private string MJPEGResolution
        {
            get { return (string)comboBoxResolutionMJPEG.SelectedItem; }
        }

        /// <summary>
        /// Returns 0 to stand for the maximum framerate when the Max box is ticked. Otherwise it
        /// returns the spin box value, which the designer limits to 1 to 200.
        /// </summary>
        private int MJPEGFPS
        {
            get
            {
                if (checkBoxMaxMJPEGFPS.Checked)
                    return 0;
                else
                    return (int)numericUpDownFPSMJPEG.Value;
            }
        }

        private TransportMethods MPEG4TransportMethod
        {
            get { return (comboBoxTransportMethod.SelectedItem as TransportMethodContainer).Method; }
        }

        private string MPEG4Resolution
        {
            get { return (string)comboBoxResolutionMPEG4.SelectedItem; }
        }

        /// <summary>
        /// Same rule as MJPEGFPS: 0 means maximum, otherwise the 1 to 200 value from the MPEG-4
        /// control.
        /// </summary>
        private int MPEG4FPS
        {
            get
            {
                if (checkBoxMaxMPEG4FPS.Checked)
                    return 0;
                else
                    return (int)numericUpDownFPSMPEG4.Value;
            }
        }

        /// <summary>
        /// The control holds whole numbers, so this is its value as an int, including the -1 that
        /// SetupGlobalMPEG4Values checks for.
        /// </summary>
        private int MPEG4GOVLength
        {
            get { return Decimal.ToInt32(numericUpDownGOVLengthMPEG4.Value); }
        }

        private int MPEG4VCHI
        {
            get { return Decimal.ToInt32(numericUpDownVCHIMPEG4.Value); }
        }

        private string Filename
        {
            get { return textBoxFilename.Text; }
        }

        private string TextDescription
        {
            get { return textBoxDescription.Text; }
        }

        #endregion

        /// <summary>
        /// Edit path: the given description becomes the template, and the pages are filled from it
        /// before the modal dialog is shown.
        /// </summary>
        public DialogResult OpenDialog(RecordingDescription theDescription, IWin32Window theOwner) 
        {
            Mode = WizardMode.Edit;
            myReferenceDescription = theDescription;
            LoadSettings();

            return ShowDialog(theOwner);
        }

        /// <summary>
        /// Add path: the last remembered description, possibly null, becomes the template, so a new
        /// recording starts with the previous camera, credentials and settings.
        /// </summary>
        public DialogResult OpenDialog(IWin32Window theOwner) 
        {
            myReferenceDescription = myPreviousDescription;
            LoadSettings();

            return ShowDialog(theOwner);
        }

        /// <summary>
        /// Keeps the description for the next parameterless OpenDialog and stores its folder as the
        /// default for new filenames; a filename of "C:\rec\a.x" stores "C:\rec".
        /// </summary>
        public void Remember(RecordingDescription theDescription)
        {
            myPreviousDescription = theDescription;
            Settings.Default.LastFolder_Recording = Path.GetDirectoryName(theDescription.Filename);
        }
    
        /// <summary>
        /// Fills only the title, the camera page and the file fields here. Channel, format and
        /// stream settings depend on the lists read from the device, so they are filled when those
        /// pages are reached.
        /// </summary>
        private void LoadSettings()
        {
            SetupWizardValues();
            SetupCameraPageValues();
            SetupFileValues();
        }

        /// <summary>
        /// The title depends first on the advanced-recording setting and only then on Mode; in
        /// simple mode Add and Edit share one title.
        /// </summary>
        private void SetupWizardValues()
        {
            if (Settings.Default.VirtualCamera_UseAdvancedRecording)
            {
                switch (Mode)
                {
                    case WizardMode.Add:
                        Text = Resources.RecordSourceWizard_Title_Add;
                        break;
                    case WizardMode.Edit:
                        Text = Resources.RecordSourceWizard_Title_Edit;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                Text = Resources.RecordSourceWizard_Title_Simple;
            }
        }
        
        /// <summary>
        /// In Add mode the folder is offered only when the box is empty, so a name typed during an
        /// earlier run of this instance is kept. The description is copied from the template even
        /// when adding.
        /// </summary>
        private void SetupFileValues()
        {
            switch (Mode)
            {
                case WizardMode.Add:
                    {
                        if (textBoxFilename.Text == "")
                        {
                            string lastFolder = "";

                            // The stored folder is used only if it still exists; otherwise the
                            // current directory is used. Either way a trailing backslash is
                            // appended, so the user only has to type the file name.
                            string lastFolderStored = Settings.Default.LastFolder_Recording;
                            if (lastFolderStored.Length != 0 && Directory.Exists(lastFolderStored))
                                lastFolder = lastFolderStored + @"\";

                            if (lastFolder.Length == 0)
                                lastFolder = Environment.CurrentDirectory + @"\";

                            textBoxFilename.Text = lastFolder;
                            // Places the caret after the folder, so typing appends the file name
                            // instead of replacing the path.
                            textBoxFilename.SelectionStart = lastFolder.Length;
                            textBoxFilename.SelectionLength = 0;
                        }

                        if (myReferenceDescription != null)
                            textBoxDescription.Text = myReferenceDescription.TextDescription;
                        else
                            textBoxDescription.Text = "";
                        break;
                    }
                case WizardMode.Edit:
                    {
                        // Edit mode dereferences the template without a null check; the Edit
                        // overload of OpenDialog always supplies one.
                        textBoxFilename.Text = myReferenceDescription.Filename;
                        textBoxDescription.Text = myReferenceDescription.TextDescription;
                        break;
                    }
            }
        }

        /// <summary>
        /// Dispatches on the selected format. MPEG-4 and H.264 share one description type and
        /// differ only in ContentType; any other format throws.
        /// </summary>
        public RecordingDescription ExtractDescription()
        {
            RecordingDescription theDescription;

            switch (FormatType)
            {
                case FormatTypes.MJPEG:
                    theDescription = GenerateMJPEGDescription();
                    break;
                case FormatTypes.MPEG4:
                    theDescription = GenerateMPEG4Description(MPEGContentType.MPEG4);
                    break;
                case FormatTypes.H264:
                    theDescription = GenerateMPEG4Description(MPEGContentType.H264);
                    break;
                default:
                    throw new Exception("Unexpected state");
            }

            return theDescription;
        }

        /// <summary>
        /// Returns null for MJPEG. For the MPEG-4 formats it packages the settings from the global
        /// MPEG-4 page, keyed by address, VAPIX port and channel, the same key
        /// SetupGlobalMPEG4Values looks sources up by.
        /// </summary>
        public RecordingSource ExtractRecordingSource()
        {
            RecordingSource theSource = null;

            if (FormatType == FormatTypes.MPEG4 || FormatType == FormatTypes.H264)
            {
                theSource = new RecordingSource(Address, VAPIXPort, Credentials, Channel);

                MPEG4ChannelSettings theMPEG4Settings = new MPEG4ChannelSettings();
                theMPEG4Settings.FPS = MPEG4FPS;
                theMPEG4Settings.Resolution = MPEG4Resolution;
                theMPEG4Settings.GOVLength = MPEG4GOVLength;
                theMPEG4Settings.VCHI = MPEG4VCHI;
                // True for cameras reporting an HTTP API version below 3, the same condition that
                // shows the format-limitation note on the channel page. Before any connection the
                // version is 0, so the flag is set.
                theMPEG4Settings.IsExclusive = (myHttpApiVersion < 3);

                theSource.MPEG4Settings = theMPEG4Settings;
            }

            return theSource;
        }

        /// <summary>
        /// Fills the common fields first, then the MJPEG-only framerate and resolution.
        /// </summary>
        public MJPEGRecordingDescription GenerateMJPEGDescription()
        {
            MJPEGRecordingDescription theDescription = new MJPEGRecordingDescription();
            FillCommonData(theDescription);
            theDescription.FPS = MJPEGFPS;
            theDescription.Resolution = MJPEGResolution;
            
            return theDescription;
        }

        private MPEG4RecordingDescription GenerateMPEG4Description(MPEGContentType contentType)
        {
            MPEG4RecordingDescription theDescription = new MPEG4RecordingDescription();
            FillCommonData(theDescription);

            // When RTP is tunnelled over RTSP over HTTP, the VAPIX port doubles as the RTSP port,
            // so for "cam:8080" the RTSP port is 8080. Other methods use the camera's reported
            // RTSP port or the default.
            if (MPEG4TransportMethod == TransportMethods.RTPoverRTSPoverHTTP)
            {
                theDescription.RTSPPort = VAPIXPort;
            }
            else
                theDescription.RTSPPort = myRTSPPort ?? MPEG4RecordingDescription.DEFAULTRTSPPORT;

            theDescription.FPS = MPEG4FPS;
            theDescription.Resolution = MPEG4Resolution;
            theDescription.IsExclusive = (myHttpApiVersion < 3);
            theDescription.TransportMethod = MPEG4TransportMethod;
            theDescription.ContentType = contentType;

            return theDescription;
        }

        /// <summary>
        /// Shared by both description builders. The credential is rebuilt from the current box
        /// texts, the same way as the Credentials property.
        /// </summary>
        private void FillCommonData(RecordingDescription theDescription)
        {
            theDescription.Address = Address;
            theDescription.VAPIXPort = VAPIXPort;
            theDescription.Credentials = new NetworkCredential(Username, Password);
            theDescription.Channel = Channel;
            theDescription.Filename = Filename;
            theDescription.TextDescription = TextDescription;
        }

        /// <summary>
        /// Splits on colons: "" and "camera1" are returned unchanged, "camera1:110" yields
        /// "camera1", and three or more parts throw.
        /// </summary>
        private static string ParseAddress(string theString)
        {
            if (theString.Length == 0)
                return "";

            string[] hostSpecification = theString.Split(new char[] { ':' });
            if (hostSpecification.Length == 1)
            {
                return theString;
            }
            else if (hostSpecification.Length == 2)
            {
                return hostSpecification[0];
            }
            else
                throw new Exception("Unexpected format");
        }

        /// <summary>
        /// Returns null when there is no colon, so that VAPIXPort can substitute the default.
        /// "camera1:110" gives 110. A non-numeric, empty or overflowing port, or a second colon,
        /// throws a generic exception, which the camera page handler catches.
        /// </summary>
        private static int? ParseVAPIXPort(string theString)
        {
            if (theString.Contains(":"))
            {
                string[] hostSpecification = theString.Split(new char[] { ':' });
                if (hostSpecification.Length == 1)
                {
                    return null;
                }
                else if (hostSpecification.Length == 2)
                {
                    try
                    {
                        return Int32.Parse(hostSpecification[1]);
                    }
                    catch (Exception)
                    {
                        throw new Exception("Unexpected format");
                    }
                }
                else
                    throw new Exception("Unexpected format");
            }
            else
                return null;
        }

        /// <summary>
        /// Passed as the work delegate to ConnectingToCameraForm.ShowWhile by the camera page
        /// handler, which then reads dlg.Result to decide whether to proceed.
        /// </summary>
        private void ConnectToDevice(Camera theCamera)
        {
            theCamera.Load(Camera.ParameterSubset.AudioVideo);
        }

        /// <summary>
        /// Called each time the summary page is entered with Next, so the text reflects any edits
        /// made after going Back.
        /// </summary>
        private void SetupSummaryValues(FormatTypes theType)
        {
            if (Settings.Default.VirtualCamera_UseAdvancedRecording)
            {
                labelSummaryDescription2.Text = Resources.RecordSourceWizard_SummaryText_DescriptionLine2_Advanced;
            }
            else
            {
                labelSummaryDescription2.Text = Resources.RecordSourceWizard_SummaryText_DescriptionLine2_Simple;
            }

            string summaryText = "";
            
            switch (theType)
            {
                case FormatTypes.MJPEG:
                    summaryText = GenerateSummaryTextMJPEG();
                    break;
                case FormatTypes.MPEG4:
                    summaryText = GenerateSummaryTextMPEG4(FormatTypes.MPEG4);
                    break;
                case FormatTypes.H264:
                    summaryText = GenerateSummaryTextMPEG4(FormatTypes.H264);
                    break;
                default:
                    throw new Exception("unexpected state");
            }
            textBoxSummary.Text = summaryText;
        }

        /// <summary>
        /// Default ports are shown as the localized "default" text instead of a number, and an
        /// empty description as the "no description" text.
        /// </summary>
        private string GenerateSummaryTextMJPEG()
        {
            string port;
            if (VAPIXPort != RecordingDescription.DEFAULTVAPIXPORT)
                port = VAPIXPort.ToString();
            else
                port = "(" + Resources.RecordSourceWizard_SummaryText_Default + ")";

            string description;
            if (TextDescription == "")
                description = "(" + Resources.RecordSourceWizard_SummaryText_NoDescription + ")";
            else
                description = TextDescription;

            string summaryText = "";
            summaryText += String.Format(Resources.RecordSourceWizard_SummaryText_Address, Address) + Environment.NewLine;
            summaryText += String.Format(Resources.RecordSourceWizard_SummaryText_Port, port) + Environment.NewLine;
            summaryText += String.Format(Resources.RecordSourceWizard_SummaryText_Channel, Channel.ToString()) + Environment.NewLine;
            summaryText += String.Format(Resources.RecordSourceWizard_SummaryText_Resolution, MJPEGResolution) + Environment.NewLine;
            summaryText += String.Format(Resources.RecordSourceWizard_SummaryText_FPS, DataToStringHelper.FPSToString(MJPEGFPS)) + Environment.NewLine;
            summaryText += String.Format(Resources.RecordSourceWizard_SummaryText_Description, description) + Environment.NewLine;
            // Literal "\t" sequences from the resources become tabs, and only then is Filename
            // inserted into the filename line. Inserting the path after the Replace keeps a path
            // such as "C:\temp" from gaining a tab, and formatting that line alone keeps braces
            // in the user's text from being read as placeholders.
            summaryText = summaryText.Replace(@"\t", "\t");
            summaryText += String.Format(Resources.RecordSourceWizard_SummaryText_Filename.Replace(@"\t", "\t"), Filename);

            return summaryText;
        }

      
        /// <summary>
        /// The RTSP line is added only for transports other than RTP over RTSP over HTTP, because
        /// in that case the RTSP port is the VAPIX port already listed. An unknown or default RTSP
        /// port prints as the default text.
        /// </summary>
        private string GenerateSummaryTextMPEG4(FormatTypes formatType)
        {
            string rtspport = null;
            if (MPEG4TransportMethod != TransportMethods.RTPoverRTSPoverHTTP)
            {
                if (myRTSPPort.HasValue && myRTSPPort != MPEG4RecordingDescription.DEFAULTRTSPPORT)
                    rtspport = myRTSPPort.ToString();
                else
                    rtspport = "(" + Resources.RecordSourceWizard_SummaryText_Default + ")";
            }

            string vapixPort;
            if (VAPIXPort != RecordingDescription.DEFAULTVAPIXPORT)
                vapixPort = VAPIXPort.ToString();
            else
                vapixPort = "(" + Resources.RecordSourceWizard_SummaryText_Default + ")";

            string description;
            if (TextDescription == "")
                description = "(" + Resources.RecordSourceWizard_SummaryText_NoDescription + ")";
            else
                description = TextDescription;

            string summaryText = "";
            summaryText += String.Format(Resources.RecordSourceWizard_SummaryText_Address, Address) + Environment.NewLine;
            summaryText += String.Format(Resources.RecordSourceWizard_SummaryText_Port, vapixPort) + Environment.NewLine;
            summaryText += String.Format(Resources.RecordSourceWizard_SummaryText_Channel, Channel.ToString()) + Environment.NewLine;
            summaryText += String.Format(Resources.RecordSourceWizard_SummaryText_Resolution, MPEG4Resolution) + Environment.NewLine;
            summaryText += String.Format(Resources.RecordSourceWizard_SummaryText_FPS, DataToStringHelper.FPSToString(MPEG4FPS)) + Environment.NewLine;
            summaryText += String.Format(Resources.RecordSourceWizard_SummaryText_GOV, MPEG4GOVLength.ToString()) + Environment.NewLine;
            summaryText += String.Format(Resources.RecordSourceWizard_SummaryText_VCHI, MPEG4VCHI.ToString()) + Environment.NewLine;
            summaryText += String.Format(Resources.RecordSourceWizard_SummaryText_TransportMethod, TransportMethodContainer.Parse(MPEG4TransportMethod).ToString()) + Environment.NewLine;
            if (rtspport != null)
                summaryText += String.Format(Resources.RecordSourceWizard_SummaryText_RTSP, rtspport) + Environment.NewLine;
            summaryText += String.Format(Resources.RecordSourceWizard_SummaryText_Description, description) + Environment.NewLine;
            // Same order as the MJPEG summary: expand "\t" first, then insert Filename into its
            // own line, so backslash sequences in the path and braces in the text stay intact.
            summaryText = summaryText.Replace(@"\t", "\t");
            summaryText += String.Format(Resources.RecordSourceWizard_SummaryText_Filename.Replace(@"\t", "\t"), Filename);

            return summaryText;
        }

        /// <summary>
        /// Seeds the dialog from whatever has been typed. A path with invalid characters makes Path
        /// throw ArgumentException, which is logged and leaves that dialog field unset. Only an OK
        /// result replaces the text box.
        /// </summary>
        private void buttonBrowseFilename_Click(object sender, EventArgs e)
        {
            saveFileDialog1.AddExtension = true;
            saveFileDialog1.CheckFileExists = false;
            saveFileDialog1.CheckPathExists = true;
            saveFileDialog1.CreatePrompt = false;
            saveFileDialog1.OverwritePrompt = true;
            saveFileDialog1.ValidateNames = true;
            saveFileDialog1.Filter = Resources.RecordSourceWizard_SaveDialogFileTypeDescription;
            saveFileDialog1.Title = Resources.RecordSourceWizard_SaveDialogTitle;
            try
            {
                saveFileDialog1.FileName = Path.GetFileName(textBoxFilename.Text);
            }
            catch (ArgumentException)
            {
                log.WarnFormat("buttonBrowseFilename_Click - Incorrect filename");
            }

            try
            {
                saveFileDialog1.InitialDirectory = Path.GetDirectoryName(textBoxFilename.Text);
            }
            catch (ArgumentException)
            {
                log.WarnFormat("buttonBrowseFilename_Click - Incorrect directory name");
            }

            if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                textBoxFilename.Text = saveFileDialog1.FileName;
            }
        }

        private void headerFilename_Load(object sender, EventArgs e)
        {

        }

        private void wizard_Load(object sender, EventArgs e)
        {
        }

        private void labelFinishConfirmation_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Called when leaving the channel page, because the source lookup needs the selected
        /// channel and all three setups need the lists filled by the connect step.
        /// </summary>
        private void SetupValuesForDevice()
        {
            SetupGlobalMPEG4Values();
            SetupSpecificMPEG4Values();
            SetupMJPEGValues();
        }

        /// <summary>
        /// Appends ":port" only for a non-default port, so ParseAddress and ParseVAPIXPort read
        /// back the same host and port that were stored.
        /// </summary>
        private void SetupCameraPageValues()
        {
            if (myReferenceDescription != null)
            {
                textBoxCameraAddress.Text = myReferenceDescription.Address;
                if (myReferenceDescription.VAPIXPort != RecordingDescription.DEFAULTVAPIXPORT)
                    textBoxCameraAddress.Text += ":" + myReferenceDescription.VAPIXPort.ToString();
                textBoxCameraUsername.Text = myReferenceDescription.Credentials.UserName;
                textBoxCameraPassword.Text = myReferenceDescription.Credentials.Password;
            }
        }

        /// <summary>
        /// Runs when the channel page is shown from Next, after the connect step refilled the
        /// lists. Any combo still at index -1 afterwards falls back to its first item.
        /// </summary>
        private void SetupChannelAndFormatValues()
        {
            if (myReferenceDescription != null)
            {
                comboBoxChannel.SelectedItem = myReferenceDescription.Channel;
                // An MPEG-4 description can hold either content type, so the format entry is
                // chosen from ContentType; other descriptions are mapped from their Type.
                if (myReferenceDescription is MPEG4RecordingDescription)
                    comboBoxFormat.SelectedItem = (((MPEG4RecordingDescription)myReferenceDescription).ContentType == MPEGContentType.MPEG4 ? FormatTypeContainer.MPEG4 : FormatTypeContainer.H264);
                else
                    comboBoxFormat.SelectedItem = FormatTypeContainer.Parse(myReferenceDescription.Type);
            }
            if (comboBoxChannel.SelectedIndex == -1)
                comboBoxChannel.SelectedIndex = 0;

            if (comboBoxFormat.SelectedIndex == -1)
                comboBoxFormat.SelectedIndex = 0;
        }

        /// <summary>
        /// Only an MJPEG template restores the resolution and framerate. An FPS of 0 ticks Max and
        /// leaves the spin box at its previous value.
        /// </summary>
        private void SetupMJPEGValues()
        {
            if (myReferenceDescription != null && myReferenceDescription is MJPEGRecordingDescription)
            {
                MJPEGRecordingDescription theMJPEGDescription = myReferenceDescription as MJPEGRecordingDescription;
                comboBoxResolutionMJPEG.SelectedItem = theMJPEGDescription.Resolution;
                if (theMJPEGDescription.FPS == 0)
                {
                    checkBoxMaxMJPEGFPS.Checked = true;
                }
                else
                {
                    checkBoxMaxMJPEGFPS.Checked = false;
                    numericUpDownFPSMJPEG.Value = theMJPEGDescription.FPS;
                }
            }
            if (comboBoxResolutionMJPEG.SelectedIndex == -1)
                comboBoxResolutionMJPEG.SelectedIndex = 0;

            // Applies the checkbox state to the spin box directly, because setting Checked to its
            // current value raises no CheckedChanged event.
            UpdateMJPEGFPSState();
        }

        /// <summary>
        /// Channel-wide values come from an existing source registered for the same address, port
        /// and channel, not from the template. A second recording on a channel therefore starts
        /// with the settings already in use there.
        /// </summary>
        private void SetupGlobalMPEG4Values()
        {
            RecordingSource theSource = RecordingManager.LookupSource(Address, VAPIXPort, Channel);

            if (theSource != null && theSource.MPEG4Settings != null)
            {
                if (theSource.MPEG4Settings.FPS == 0)
                {
                    checkBoxMaxMPEG4FPS.Checked = true;
                }
                else
                {
                    checkBoxMaxMPEG4FPS.Checked = false;
                    numericUpDownFPSMPEG4.Value = theSource.MPEG4Settings.FPS;
                }

                comboBoxResolutionMPEG4.SelectedItem = theSource.MPEG4Settings.Resolution;
                numericUpDownGOVLengthMPEG4.Value = theSource.MPEG4Settings.GOVLength;
                numericUpDownVCHIMPEG4.Value = theSource.MPEG4Settings.VCHI;
            }
            if (comboBoxResolutionMPEG4.SelectedIndex == -1)
                comboBoxResolutionMPEG4.SelectedIndex = 0;

            // The designer starts GOV length and VCHI at -1 with a minimum of -1. With no stored
            // source they are still -1 here and take the recommended 8 and 1 shown beside the
            // controls.
            if (MPEG4GOVLength == -1)
                numericUpDownGOVLengthMPEG4.Value = 8;

            if (MPEG4VCHI == -1)
                numericUpDownVCHIMPEG4.Value = 1;

            // The minimum is raised only after the -1 checks, so the sentinel is still visible to
            // them; from here on the user cannot pick a value below 1.
            numericUpDownGOVLengthMPEG4.Minimum = 1;
            numericUpDownVCHIMPEG4.Minimum = 1;

            // The note that these changes affect other recordings on the channel is shown only in
            // advanced mode.
            labelGlobalMPEG4Explanation1.Visible = Settings.Default.VirtualCamera_UseAdvancedRecording;
            labelGlobalMPEG4Explanation2.Visible = Settings.Default.VirtualCamera_UseAdvancedRecording;

            UpdateMPEG4FPSState();
        }

        /// <summary>
        /// Only an MPEG-4 template restores the transport method; otherwise the first listed
        /// method, RTP over RTSP, is selected.
        /// </summary>
        private void SetupSpecificMPEG4Values()
        {
            if (myReferenceDescription != null && myReferenceDescription is MPEG4RecordingDescription)
            {
                MPEG4RecordingDescription theMPEG4Description = myReferenceDescription as MPEG4RecordingDescription;
                comboBoxTransportMethod.SelectedItem = TransportMethodContainer.Parse(theMPEG4Description.TransportMethod);
            }
            if (comboBoxTransportMethod.SelectedIndex == -1)
                comboBoxTransportMethod.SelectedIndex = 0;
        }

        /// <summary>
        /// Validates and normalizes the typed name, then writes the absolute form back to the text
        /// box. The existence check, the summary and ExtractDescription all read the box
        /// afterwards, so they see the same path. Returns false after showing an error.
        /// </summary>
        private bool CheckAndModifyFilename()
        {
            string filename = textBoxFilename.Text;
            if (filename.Length == 0)
            {
                MessageBox.Show(this, Resources.RecordSourceWizard_FilenameIncorrect, Resources.RecordSourceWizard_ErrorDialogCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // A trailing backslash names a folder, such as the folder pre-filled by
            // SetupFileValues with nothing typed after it.
            if (filename[filename.Length - 1] == '\\')
            {
                MessageBox.Show(this, Resources.RecordSourceWizard_FilenameIncorrect, Resources.RecordSourceWizard_ErrorDialogCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Compares the text after the last dot, case-sensitively, with the capture extension.
            // "C:\rec\cam1" gets the extension appended, and so does "C:\rec\cam1.old", which
            // becomes "cam1.old." followed by the extension.
            string[] filenameParts = filename.Split(new char[] { '.' });
            if (filenameParts[filenameParts.Length - 1] != Resources.CaptureFileExtension)
                filename = filename + "." + Resources.CaptureFileExtension;

            string absoluteFilename = null;

            try
            {
                // Relative names resolve against the current directory; illegal characters or an
                // unsupported path form end up in the catch.
                absoluteFilename = Path.GetFullPath(filename);
            }
            catch (Exception)
            {
                MessageBox.Show(this, Resources.RecordSourceWizard_FilenameIncorrect, Resources.RecordSourceWizard_ErrorDialogCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            try
            {
                // Only the folder has to exist; the file itself may be new.
                if (!Directory.Exists(Path.GetDirectoryName(absoluteFilename)))
                {
                    MessageBox.Show(this, Resources.RecordSourceWizard_DirectoryIncorrect, Resources.RecordSourceWizard_ErrorDialogCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            catch (ArgumentException)
            {
                MessageBox.Show(this, Resources.RecordSourceWizard_FilenameIncorrect, Resources.RecordSourceWizard_ErrorDialogCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            textBoxFilename.Text = absoluteFilename;
            return true;
        }

        private void UpdateMJPEGFPSState()
        {
            numericUpDownFPSMJPEG.Enabled = !checkBoxMaxMJPEGFPS.Checked;
        }

        private void UpdateMPEG4FPSState()
        {
            numericUpDownFPSMPEG4.Enabled = !checkBoxMaxMPEG4FPS.Checked;
        }

        /// <summary>
        /// Puts the cursor in the address box when the wizard loads.
        /// </summary>
        private void wizard_Load_1(object sender, EventArgs e)
        {
            textBoxCameraAddress.Select();
        }

        /// <summary>
        /// Tries the connection while ConnectingToCameraForm is shown. Every failure sets e.Page to
        /// this page, so the user cannot move on without a working connection, as the page text
        /// says.
        /// </summary>
        private void wizardPageDeviceSelect_CloseFromNext(object sender, PageEventArgs e)
        {
            using (ConnectingToCameraForm dlg = new ConnectingToCameraForm())
            {
                Camera theCamera;
                try
                {
                    theCamera = new Camera(Address, VAPIXPort, Credentials);
                }
                catch (Exception)
                {
                    // An empty or non-numeric port, or more than one colon, is reported here.
                    MessageBox.Show(this, Resources.Network_InvalidAddressFailure, Resources.RecordSourceWizard_ErrorDialogCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Page = wizardPageDeviceSelect;
                    return;
                }
                dlg.ShowWhile(this, new CameraDelegate(ConnectToDevice), theCamera);
                if (dlg.Result == CameraResult.OK)
                {
                    // Stored for the description builders, the format note and the summary, all of
                    // which run on later pages.
                    myRTSPPort = theCamera.RTSPPort;
                    myHttpApiVersion = theCamera.HttpApiVersion;
                    
                    // Every successful connect clears and refills all lists, which drops any
                    // selections made for an earlier device; the Setup methods select entries
                    // again later. Channels are listed 1-based, so a camera with 4 channels yields
                    // 1 to 4.
                    comboBoxChannel.Items.Clear();
                    for (int i = 0; i < theCamera.NumChannels; i++)
                    {
                        comboBoxChannel.Items.Add(i + 1);
                    }

                    comboBoxFormat.Items.Clear();
                    comboBoxFormat.Items.AddRange(theCamera.SupportedFormats);

                    comboBoxResolutionMJPEG.Items.Clear();
                    comboBoxResolutionMJPEG.Items.AddRange(theCamera.SupportedResolutions);

                    // Both format pages offer the same resolution list reported by the device.
                    comboBoxResolutionMPEG4.Items.Clear();
                    comboBoxResolutionMPEG4.Items.AddRange(theCamera.SupportedResolutions);

                    // The transport list is fixed, not read from the device; its first entry
                    // becomes the default in SetupSpecificMPEG4Values.
                    comboBoxTransportMethod.Items.Clear();
                    comboBoxTransportMethod.Items.Add(TransportMethodContainer.RTPoverRTSP);
                    comboBoxTransportMethod.Items.Add(TransportMethodContainer.RTPoverRTSPoverHTTP);
                    comboBoxTransportMethod.Items.Add(TransportMethodContainer.UnicastRTP);
                    comboBoxTransportMethod.Items.Add(TransportMethodContainer.MulticastRTP);
                }                    
                else
                {
                    switch (dlg.Result)
                    {
                        case CameraResult.TimeOut:
                            MessageBox.Show(this, Resources.Network_ConnectionFailure, Resources.RecordSourceWizard_ErrorDialogCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case CameraResult.AuthorizationFailure:
                            MessageBox.Show(this, Resources.Network_CredentialsFailure, Resources.RecordSourceWizard_ErrorDialogCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case CameraResult.LookupFailure:
                            MessageBox.Show(this, Resources.Network_InvalidAddressFailure, Resources.RecordSourceWizard_ErrorDialogCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        case CameraResult.Unknown: 
                            MessageBox.Show(this, Resources.Network_ConnectionFailure, Resources.RecordSourceWizard_ErrorDialogCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        default:
                            break;
                    }
                    // Reached for every non-OK result, including results that show no message box.
                    e.Page = wizardPageDeviceSelect;
                }
            }
        }

        private void wizardPageChannelAndFormat_ShowFromNext(object sender, EventArgs e)
        {
            SetupChannelAndFormatValues();
        }

        /// <summary>
        /// MPEG-4 and H.264 jump past the MJPEG page to the global MPEG-4 page; for MJPEG, e.Page
        /// is left unchanged.
        /// </summary>
        private void wizardPageChannelAndFormat_CloseFromNext(object sender, PageEventArgs e)
        {
            SetupValuesForDevice();
            
            if (FormatType == FormatTypes.MPEG4 || FormatType == FormatTypes.H264)
            {
                e.Page = wizardPageMPEG4Global;
            }
        }

        /// <summary>
        /// Shows the one-recording-per-channel note only for MPEG-4 or H.264 on a device whose HTTP
        /// API version is below 3.
        /// </summary>
        private void comboBoxFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool mpeg4Selected = FormatType == FormatTypes.MPEG4 || FormatType == FormatTypes.H264;
            labelFormatLimitations.Visible = mpeg4Selected && myHttpApiVersion < 3;
            labelFormatLimitationsNote.Visible = mpeg4Selected && myHttpApiVersion < 3;
        }

        /// <summary>
        /// Going back from the global MPEG-4 page skips the MJPEG page that comes before it in the
        /// page order.
        /// </summary>
        private void wizardPageMPEG4Global_CloseFromBack(object sender, PageEventArgs e)
        {
            e.Page = wizardPageChannelAndFormat;
        }

        private void checkBoxMaxMPEG4FPS_CheckedChanged(object sender, EventArgs e)
        {
            UpdateMPEG4FPSState();
        }

        private void numericUpDownGOVLengthMPEG4_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// MJPEG skips both MPEG-4 pages and goes straight to the filename page.
        /// </summary>
        private void wizardPageMJPEG_CloseFromNext(object sender, PageEventArgs e)
        {
            e.Page = wizardPageFilename;
        }

        private void checkBoxMaxMJPEGFPS_CheckedChanged(object sender, EventArgs e)
        {
            UpdateMJPEGFPSState();
        }

        private void wizardPageFilename_ShowFromNext(object sender, EventArgs e)
        {
            textBoxFilename.Focus();
        }

        /// <summary>
        /// Going back from the filename page returns to the last settings page of the chosen
        /// format; any other format throws.
        /// </summary>
        private void wizardPageFilename_CloseFromBack(object sender, PageEventArgs e)
        {
            switch (FormatType)
            {
                case FormatTypes.MPEG4: // Intentional fall-through
                case FormatTypes.H264: e.Page = wizardPageMPEG4Specific; break;
                case FormatTypes.MJPEG: e.Page = wizardPageMJPEG; break;
                default: throw new Exception("Unexpected");
            }            
        }

        /// <summary>
        /// Keeps the user on this page when the name is invalid, or when the file exists and the
        /// user answers No; No is the default button in that prompt.
        /// </summary>
        private void wizardPageFilename_CloseFromNext(object sender, PageEventArgs e)
        {
            bool deny = false;
            if (!CheckAndModifyFilename())
            {
                deny = true;
            }
            else 
            {
                // Checks the normalized path written back by CheckAndModifyFilename, so a file
                // matching the appended extension triggers the prompt.
                if (File.Exists(textBoxFilename.Text))
                {
                    string warningMessage = String.Format(Resources.RecordForm_SingleExistingFileWarning_Text, Environment.NewLine, textBoxFilename.Text);
                    if (MessageBox.Show(this, warningMessage, Resources.RecordForm_SingleExistingFileWarning_Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        deny = true;
                }    
            }

            if (deny)
                e.Page = wizardPageFilename;
        }

        private void wizardPageSummary_ShowFromNext(object sender, EventArgs e)
        {
            SetupSummaryValues(FormatType);
        }

    }
}
