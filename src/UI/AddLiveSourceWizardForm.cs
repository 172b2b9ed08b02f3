/*
 * A two-page wizard dialog collects a camera address and credentials, then queries that camera for
 * its channel count, supported formats, RTSP port and HTTP API version. On the second page the
 * user picks a channel, format and transport, and the result is exposed through
 * ConfiguredLiveSource as either an MJPEGLiveSourceDescription or an MPEG4LiveDescription. Static
 * fields carry the last entered values between instances: the constructor restores them, and
 * closing the stream page with Next saves them. The camera page's CloseFromNext must run before
 * the stream page is shown, because ShowFromNext and the Create methods read the fields it fills.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Windows.Forms;
using CameraEngine.Config;
using CameraEngine.Config.MJPEG;
using CameraEngine.Config.MPEG4;
using CameraEngine.Data;
using VirtualCamera.Data;
using VirtualCamera.Network;
using WizardLibrary.Wizard;
using VirtualCamera.Properties;
using TransportMethods = CameraEngine.Data.TransportMethods;

namespace VirtualCamera.UI
{
	// User interface form for adding live sources.
	public class AddLiveSourceWizardForm : Form
	{
		public AddLiveSourceWizardForm()
		{
			InitializeComponent();

			// The order of these items matters: RestorePreviousValues falls back to index 1, which
			// is RTPoverRTSP.
			comboBoxProtocol.Items.Clear();
			comboBoxProtocol.Items.Add(TransportMethodContainer.UnicastRTP);
			comboBoxProtocol.Items.Add(TransportMethodContainer.RTPoverRTSP);
			comboBoxProtocol.Items.Add(TransportMethodContainer.RTPoverRTSPoverHTTP);
			comboBoxProtocol.Items.Add(TransportMethodContainer.MulticastRTP);

			RestorePreviousValues();
		}

		/// <summary>
		/// Stays null until the stream page is closed with Next; callers must test which
		/// description type it holds.
		/// </summary>
		public object ConfiguredLiveSource
		{
			get { return myConfiguredLiveSource; }
		}

		/// <summary>
		/// Only the text boxes and protocol are applied here; the saved channel and format are
		/// applied in wizardPageStream_ShowFromNext, because those lists are empty until the camera
		/// has been queried.
		/// </summary>
		private void RestorePreviousValues()
		{
			textBoxRealCameraAddress.Text = TextBox_Camera_Address;
			textBoxRealCameraPassword.Text = TextBox_Camera_Password;
			textBoxRealCameraUsername.Text = TextBox_Camera_Username;
			if (ComboBox_Protocol != null)
				comboBoxProtocol.SelectedItem = ComboBox_Protocol;
			else
				comboBoxProtocol.SelectedIndex = 1;
		}

		/// <summary>
		/// The address is saved as the raw text, including any ":port" suffix, so it round-trips
		/// through ParseCameraAddress.
		/// </summary>
		private void BackupCurrentValues()
		{
			TextBox_Camera_Address = textBoxRealCameraAddress.Text;
			TextBox_Camera_Password = textBoxRealCameraPassword.Text;
			TextBox_Camera_Username = textBoxRealCameraUsername.Text;

			ComboBox_Channel = comboBoxChannel.SelectedIndex;
			ComboBox_Format = comboBoxFormat.SelectedItem as FormatTypeContainer;
			ComboBox_Protocol = comboBoxProtocol.SelectedItem as TransportMethodContainer;
		}

		// Show a modal dialog for editing a previously specified live source.
		public DialogResult ShowDialog(IWin32Window theOwner, object theLiveDescription)
		{
			// This overload is the edit path; the plain ShowDialog keeps the designer title "Add
			// Live Source".
			this.Text = Resources.AddLiveSourceWizard_EditTitle;

			// Any description that is not MJPEG is cast to MPEG4LiveDescription, so passing
			// another type throws InvalidCastException.
			if (theLiveDescription is MJPEGLiveSourceDescription)
				DisplayMJPEGLiveDescription((MJPEGLiveSourceDescription)theLiveDescription);
			else
				DisplayMPEG4LiveDescription((MPEG4LiveDescription)theLiveDescription);

			// A live source can be only one format type, so disable the choice
			// to be consistent with when adding a source.
			comboBoxFormat.Enabled = false;

			return base.ShowDialog(theOwner);
		}

		// Display a previously configured MJPEG live source for editing.
		private void DisplayMJPEGLiveDescription(MJPEGLiveSourceDescription theDescription)
		{
			// Joined as "address:port" so that ParseCameraAddress splits it back into the same
			// address and port.
			textBoxRealCameraAddress.Text = theDescription.Address + ":" + theDescription.Port;
			if (theDescription.Credentials != null)
			{
				textBoxRealCameraUsername.Text = theDescription.Credentials.UserName;
				textBoxRealCameraPassword.Text = theDescription.Credentials.Password;
			}
			else
			{
				textBoxRealCameraUsername.Text = "";
				textBoxRealCameraPassword.Text = "";
			}
			// Descriptions hold 1-based channels while the combo uses 0-based indexes, so channel
			// 2 is stored as index 1. These go into the static fields rather than the combos, and
			// they also become the defaults for later instances.
			ComboBox_Channel = theDescription.Channel - 1;
			ComboBox_Format = FormatTypeContainer.MJPEG;
		}

		// Display a previously configured MPEG4 live source for editing.
		private void DisplayMPEG4LiveDescription(MPEG4LiveDescription theDescription)
		{
			// No port is appended here, so unless the user types one, re-parsing uses port 80.
			textBoxRealCameraAddress.Text = theDescription.Address.ToString();
			if (theDescription.Credentials != null)
			{
				textBoxRealCameraUsername.Text = theDescription.Credentials.UserName;
				textBoxRealCameraPassword.Text = theDescription.Credentials.Password;
			}
			else
			{
				textBoxRealCameraUsername.Text = "";
				textBoxRealCameraPassword.Text = "";
			}

			comboBoxProtocol.SelectedItem = TransportMethodContainer.Parse(theDescription.TransportMethod);
			ComboBox_Channel = theDescription.Channel - 1;
			// Every content type other than MPEG4 is shown as H264.
			ComboBox_Format = theDescription.ContentType == MPEGContentType.MPEG4 ? FormatTypeContainer.MPEG4 : FormatTypeContainer.H264;
			checkBoxAllowMultiple.Checked = theDescription.AllowMultipleSourceStreams;
		}

		// Handle the closed event and connect to the real camera to get more information.
		private void wizardPageSourceRealCamera_CloseFromNext(object sender, PageEventArgs e)
		{
			// Connecting to the real camera could take a while.
			Cursor.Current = Cursors.WaitCursor;

			// Parse the address, defaulting the port if not specified.
			myRealCameraAddress = null;
			// The address is reset to null just before this call, so a null result reliably means
			// parsing or DNS lookup failed.
			ParseCameraAddress(ref myRealCameraAddress, out myRealCameraPort);
			if (myRealCameraAddress == null)
			{
				MessageBox.Show(this, Resources.Network_InvalidAddressFailure, this.Text,
				                MessageBoxButtons.OK, MessageBoxIcon.Error);
				e.Page = wizardPageSourceRealCamera;
				return;
			}

			// Credentials are built only when both fields are filled; a username with an empty
			// password sends none.
			if (textBoxRealCameraUsername.Text.Length > 0 && textBoxRealCameraPassword.Text.Length > 0)
				myRealCameraCredentials = new NetworkCredential(textBoxRealCameraUsername.Text, textBoxRealCameraPassword.Text);
			else
				myRealCameraCredentials = null;

			// These values feed the stream page's channel and format lists, the MPEG4 port choice
			// and the allow-multiple rule.
			try
			{
				// Load the real camera's audio and video parameters.
				Camera camera = new Camera(myRealCameraAddress, myRealCameraPort, myRealCameraCredentials);
				camera.Load(Camera.ParameterSubset.AudioVideo);
				myRealNumberOfChannels = camera.NumChannels;
				myRealSupportedFormats = camera.SupportedFormats;
				myRTSPPort = camera.RTSPPort;
				myApiVersion = camera.HttpApiVersion;
			}
			catch (Exception ex)
			{
				// Setting e.Page back to this page keeps the user on the camera page for every
				// failure.
				e.Page = wizardPageSourceRealCamera;
				// Only an HTTP 401 response gets the credentials message; any other failure,
				// including timeouts and non-HTTP errors, gets the generic connection message.
				if (ex is WebException)
				{
					WebException we = (WebException)ex;
					if (we.Response != null && we.Response is HttpWebResponse)
					{
						HttpStatusCode code = ((HttpWebResponse)we.Response).StatusCode;
						if (code == HttpStatusCode.Unauthorized)
						{
							MessageBox.Show(this, Resources.Network_CredentialsFailure, this.Text,
							                MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return;
						}
					}
				}
				MessageBox.Show(this, Resources.Network_ConnectionFailure, this.Text,
				                MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		// Parse the user entered IP address or hostname and optional port number.
		private void ParseCameraAddress(ref IPAddress theAddress, out int thePort)
		{
			// Port 80 applies when no port is given, and also when the port text fails int.Parse;
			// in that case the address is never assigned and stays null.
			thePort = 80;
			if (textBoxRealCameraAddress.Text.Length > 0)
			{
				string[] addressAndPort = textBoxRealCameraAddress.Text.Split(':');
				try
				{
					if (addressAndPort.Length > 1)
						thePort = int.Parse(addressAndPort[1]);
					if (!IPAddress.TryParse(addressAndPort[0], out theAddress))
					{
						IPAddress[] hostAddresses = Dns.GetHostAddresses(addressAndPort[0]);
						theAddress = hostAddresses[0];
					}
				}
				catch (Exception)
				{
				}
			}
		}

		// Show the dialog page on how to select a specific channel and video format.
		private void wizardPageStream_ShowFromNext(object sender, EventArgs e)
		{
			// Populate the list with the names of the channels.
			comboBoxChannel.Items.Clear();
			// The displayed channel names are 1-based, so 4 channels appear as "1" through "4".
			for (int i = 0; i < myRealNumberOfChannels; i++)
				comboBoxChannel.Items.Add((i + 1).ToString());
			// A saved index beyond this camera's channel count falls back to the first channel.
			if (ComboBox_Channel < myRealNumberOfChannels)
				comboBoxChannel.SelectedIndex = ComboBox_Channel;
			else
				comboBoxChannel.SelectedIndex = 0;

			// Populate the list with the names of the supported video formats.
			comboBoxFormat.Items.Clear();
			comboBoxFormat.Items.AddRange(myRealSupportedFormats);
			// Formats are matched by Type rather than by reference, since the saved container may
			// come from an earlier camera or from FormatTypeContainer.MJPEG. Each selection change
			// raises comboBoxFormat_SelectedIndexChanged.
			if (ComboBox_Format != null) 
			{
				foreach (FormatTypeContainer fmt in comboBoxFormat.Items)
				{
					if (fmt.Type == ComboBox_Format.Type) 
					{
						comboBoxFormat.SelectedItem = fmt;
						break;
					}
				}
			}
			// If there's no previously selected item, or the one that was selected is not supported by
			// this server, then select the first one as a default.
			if (comboBoxFormat.SelectedItem == null)
				comboBoxFormat.SelectedIndex = 0;
		}

		// Handle the closed event of the page and add the live source.
		private void wizardPageStream_CloseFromNext(object sender, PageEventArgs e)
		{
			// Saving happens only on Next from this page, so cancelling leaves the previous static
			// values in place.
			BackupCurrentValues();

			// Check which video format they selected and set up the correct type of live camera.
			if (((FormatTypeContainer)comboBoxFormat.SelectedItem).Type == FormatTypes.MPEG4)
				CreateMPEG4LiveSource(MPEGContentType.MPEG4);
			else if (((FormatTypeContainer)comboBoxFormat.SelectedItem).Type == FormatTypes.H264)
				CreateMPEG4LiveSource(MPEGContentType.H264);
			else
				CreateMJPEGLiveSource();
		}

		// Create an MJPEG live source from the user entered information.
		private void CreateMJPEGLiveSource()
		{
			MJPEGLiveSourceDescription liveSource = new MJPEGLiveSourceDescription();
			// MJPEG stores the address as a string and connects on the camera's HTTP port.
			liveSource.Address = myRealCameraAddress.ToString();
			liveSource.Port = myRealCameraPort;
			liveSource.Credentials = myRealCameraCredentials;
			// The 0-based combo index is converted back to a 1-based channel.
			liveSource.Channel = comboBoxChannel.SelectedIndex + 1;
			myConfiguredLiveSource = liveSource;
		}

		// Create an MPEG4 live source from the user entered information.
		private void CreateMPEG4LiveSource(MPEGContentType contentType)
		{
			MPEG4LiveDescription liveSource = new MPEG4LiveDescription();
			liveSource.ContentType = contentType;
			// Unlike MJPEG, the IPAddress object itself is stored here.
			liveSource.Address = myRealCameraAddress;
			liveSource.Credentials = myRealCameraCredentials;
			// This reads the protocol combo even when it is disabled, so the saved or default
			// protocol is used.
			liveSource.TransportMethod = ((TransportMethodContainer)comboBoxProtocol.SelectedItem).Method;
			liveSource.Channel = comboBoxChannel.SelectedIndex + 1;
			liveSource.FPS = null;
			liveSource.Resolution = null;
			liveSource.IsDefault = true;
			liveSource.AllowMultipleSourceStreams = checkBoxAllowMultiple.Checked;
			// Remember what port should be used to connect to the stream; only RTP-over-RTSP-over-HTTP uses the camera's HTTP port.
			if (liveSource.TransportMethod == TransportMethods.RTPoverRTSPoverHTTP)
				liveSource.Port = myRealCameraPort;
			else
				liveSource.Port = myRTSPPort;
			myConfiguredLiveSource = liveSource;
		}

		/// <summary>
		/// Nothing is saved when going back, so the channel and format chosen on this page are
		/// rebuilt from the static values on the next ShowFromNext.
		/// </summary>
		private void wizardPageStream_CloseFromBack(object sender, PageEventArgs e)
		{
		}

		private void comboBoxFormat_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Only MJPEG disables the protocol choice; MPEG4 and H264 both enable it.
			bool protocolEnabled = !(((FormatTypeContainer)comboBoxFormat.SelectedItem).Type == FormatTypes.MJPEG);

			comboBoxProtocol.Enabled = protocolEnabled;
			// The checkbox is user-editable only for MPEG formats on API version 3. For MPEG on
			// other versions it is forced unchecked, and for MJPEG it is forced checked. With
			// version 3 and MPEG, the user's current choice is left as it is. In edit mode this
			// overrides the value shown from the description when the rule forces it.
			checkBoxAllowMultiple.Enabled = myApiVersion == 3 && protocolEnabled;
			if (protocolEnabled)
			{
				if (!checkBoxAllowMultiple.Enabled)
					checkBoxAllowMultiple.Checked = myApiVersion == 3;
			}
			else
				checkBoxAllowMultiple.Checked = true;
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Filled by the camera page's CloseFromNext and then read by the stream page; they
		/// describe the camera from the most recent successful query.
		/// </summary>
		private System.Net.IPAddress myRealCameraAddress;
		private int myRealCameraPort;
		private NetworkCredential myRealCameraCredentials;
		private int myRealNumberOfChannels;
		private FormatTypeContainer[] myRealSupportedFormats;
		private object myConfiguredLiveSource;
		/// <summary>
		/// Nullable because it is copied directly from camera.RTSPPort; it is used as the port for
		/// every MPEG transport except RTP-over-RTSP-over-HTTP.
		/// </summary>
		private int? myRTSPPort;
		/// <summary>
		/// Only the value 3 changes behavior, in comboBoxFormat_SelectedIndexChanged.
		/// </summary>
		private int myApiVersion;

		/// <summary>
		/// These statics are shared by every instance for the life of the process, so the next
		/// wizard opens with the last completed or edited values.
		/// </summary>
		private static string TextBox_Camera_Address = "";
		private static string TextBox_Camera_Username = "";
		private static string TextBox_Camera_Password = "";
		/// <summary>
		/// Compared only by its Type when restoring, so it may hold a container that is not in the
		/// current list.
		/// </summary>
		private static FormatTypeContainer ComboBox_Format = null;
		private static TransportMethodContainer ComboBox_Protocol = null;
		/// <summary>
		/// A 0-based combo index, not a channel number.
		/// </summary>
		private static int ComboBox_Channel = 0;

		// Cleanup any resources being used.
		protected override void Dispose(bool disposing)
		{
			// Only managed designer components are released, and only on an explicit Dispose.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Nested Page Objects.

		/// <summary>
		/// Private variable used by the Visual Studio Designer...
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The primary wizard user interface object...
		/// </summary>
		private WizardLibrary.Wizard.Wizard wizard;

		/// <summary>
		/// Contains the Real Camera source description.
		/// </summary>
		private WizardLibrary.Wizard.WizardPage wizardPageSourceRealCamera;

		/// <summary>
		/// The Real Camera Header Object...
		/// </summary>
		private WizardLibrary.Wizard.Header headerSourceRealCamera;

		/// <summary>
		/// Textbox controls for managing the changes to the Camera..
		/// </summary>
		private System.Windows.Forms.TextBox textBoxRealCameraPassword;
		/// <summary>
		/// Textbox controls for managing the changes to the Camera..
		/// </summary>
		private System.Windows.Forms.TextBox textBoxRealCameraUsername;
		/// <summary>
		/// Textbox controls for managing the changes to the Camera..
		/// </summary>
		private System.Windows.Forms.TextBox textBoxRealCameraAddress;

		/// <summary>
		/// Label controls for creating the required text..
		/// </summary>
		private System.Windows.Forms.Label labelRealCameraPassword;
		/// <summary>
		/// Label controls for creating the required text..
		/// </summary>
		private System.Windows.Forms.Label labelRealCameraUsername;
		/// <summary>
		/// Label controls for creating the required text..
		/// </summary>
		private System.Windows.Forms.Label labelRealCameraAddress;
		/// <summary>
		/// Label controls for creating the required text..
		/// </summary>
		private System.Windows.Forms.Label labelRealCameraIntroduction;

		/// <summary>
		/// Contains the New Camera Stream options..
		/// </summary>
		private WizardLibrary.Wizard.WizardPage wizardPageStream;

		/// <summary>
		/// The New Camera Stream Header Object...
		/// </summary>
		private WizardLibrary.Wizard.Header headerStream;

		/// <summary>
		/// Drop Down combo box controls.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxFormat;
		/// <summary>
		/// Drop Down combo box controls.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxChannel;

		/// <summary>
		/// Label controls for creating the required text..
		/// </summary>
		private System.Windows.Forms.Label labelFormat;
		/// <summary>
		/// Label controls for creating the required text..
		/// </summary>
		private System.Windows.Forms.Label labelChannel;
		/// <summary>
		/// Label controls for creating the required text..
		/// </summary>
		private System.Windows.Forms.Label labelSourceDescription;
		/// <summary>
		/// Label controls for creating the required text..
		/// </summary>
		private System.Windows.Forms.Label labelLiveSourceNote;
		/// <summary>
		/// These stream-page controls are enabled and disabled by
		/// comboBoxFormat_SelectedIndexChanged, and both are read when building an MPEG4
		/// description.
		/// </summary>
		private System.Windows.Forms.Label labelProtocol;
		private System.Windows.Forms.ComboBox comboBoxProtocol;
		private System.Windows.Forms.CheckBox checkBoxAllowMultiple;

		#endregion

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.wizard = new WizardLibrary.Wizard.Wizard();
			this.wizardPageStream = new WizardLibrary.Wizard.WizardPage();
			this.labelProtocol = new System.Windows.Forms.Label();
			this.labelLiveSourceNote = new System.Windows.Forms.Label();
			this.labelSourceDescription = new System.Windows.Forms.Label();
			this.comboBoxProtocol = new System.Windows.Forms.ComboBox();
			this.comboBoxFormat = new System.Windows.Forms.ComboBox();
			this.comboBoxChannel = new System.Windows.Forms.ComboBox();
			this.labelFormat = new System.Windows.Forms.Label();
			this.labelChannel = new System.Windows.Forms.Label();
			this.headerStream = new WizardLibrary.Wizard.Header();
			this.wizardPageSourceRealCamera = new WizardLibrary.Wizard.WizardPage();
			this.labelRealCameraIntroduction = new System.Windows.Forms.Label();
			this.textBoxRealCameraPassword = new System.Windows.Forms.TextBox();
			this.textBoxRealCameraUsername = new System.Windows.Forms.TextBox();
			this.textBoxRealCameraAddress = new System.Windows.Forms.TextBox();
			this.labelRealCameraPassword = new System.Windows.Forms.Label();
			this.labelRealCameraUsername = new System.Windows.Forms.Label();
			this.labelRealCameraAddress = new System.Windows.Forms.Label();
			this.headerSourceRealCamera = new WizardLibrary.Wizard.Header();
			this.checkBoxAllowMultiple = new System.Windows.Forms.CheckBox();
			this.wizard.SuspendLayout();
			this.wizardPageStream.SuspendLayout();
			this.wizardPageSourceRealCamera.SuspendLayout();
			this.SuspendLayout();
			// 
			// wizard
			// 
			this.wizard.Controls.Add(this.wizardPageStream);
			this.wizard.Controls.Add(this.wizardPageSourceRealCamera);
			this.wizard.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wizard.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.wizard.Location = new System.Drawing.Point(0, 0);
			this.wizard.Name = "wizard";
			this.wizard.Pages.AddRange(new WizardLibrary.Wizard.WizardPage[] {
            this.wizardPageSourceRealCamera,
            this.wizardPageStream});
			this.wizard.Size = new System.Drawing.Size(520, 374);
			this.wizard.TabIndex = 0;
			// 
			// wizardPageStream
			// 
			this.wizardPageStream.Controls.Add(this.checkBoxAllowMultiple);
			this.wizardPageStream.Controls.Add(this.labelProtocol);
			this.wizardPageStream.Controls.Add(this.labelLiveSourceNote);
			this.wizardPageStream.Controls.Add(this.labelSourceDescription);
			this.wizardPageStream.Controls.Add(this.comboBoxProtocol);
			this.wizardPageStream.Controls.Add(this.comboBoxFormat);
			this.wizardPageStream.Controls.Add(this.comboBoxChannel);
			this.wizardPageStream.Controls.Add(this.labelFormat);
			this.wizardPageStream.Controls.Add(this.labelChannel);
			this.wizardPageStream.Controls.Add(this.headerStream);
			this.wizardPageStream.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wizardPageStream.IsFinishPage = false;
			this.wizardPageStream.Location = new System.Drawing.Point(0, 0);
			this.wizardPageStream.Name = "wizardPageStream";
			this.wizardPageStream.Size = new System.Drawing.Size(520, 326);
			this.wizardPageStream.TabIndex = 4;
			this.wizardPageStream.CloseFromNext += new WizardLibrary.Wizard.PageEventHandler(this.wizardPageStream_CloseFromNext);
			this.wizardPageStream.CloseFromBack += new WizardLibrary.Wizard.PageEventHandler(this.wizardPageStream_CloseFromBack);
			this.wizardPageStream.ShowFromNext += new System.EventHandler(this.wizardPageStream_ShowFromNext);
			// 
			// labelProtocol
			// 
			this.labelProtocol.AutoSize = true;
			this.labelProtocol.Location = new System.Drawing.Point(100, 167);
			this.labelProtocol.Name = "labelProtocol";
			this.labelProtocol.Size = new System.Drawing.Size(50, 13);
			this.labelProtocol.TabIndex = 7;
			this.labelProtocol.Text = "Protocol:";
			// 
			// labelLiveSourceNote
			// 
			this.labelLiveSourceNote.Location = new System.Drawing.Point(75, 280);
			this.labelLiveSourceNote.Name = "labelLiveSourceNote";
			this.labelLiveSourceNote.Size = new System.Drawing.Size(370, 35);
			this.labelLiveSourceNote.TabIndex = 6;
			this.labelLiveSourceNote.Text = "Note: Only one live source for each format can be assigned to the same virtual ca" +
    "mera channel.";
			// 
			// labelSourceDescription
			// 
			this.labelSourceDescription.AutoSize = true;
			this.labelSourceDescription.Location = new System.Drawing.Point(75, 82);
			this.labelSourceDescription.Name = "labelSourceDescription";
			this.labelSourceDescription.Size = new System.Drawing.Size(370, 13);
			this.labelSourceDescription.TabIndex = 5;
			this.labelSourceDescription.Text = "The specified channel and format will be used as a source for the live video.";
			// 
			// comboBoxProtocol
			// 
			this.comboBoxProtocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxProtocol.FormattingEnabled = true;
			this.comboBoxProtocol.Location = new System.Drawing.Point(156, 164);
			this.comboBoxProtocol.Name = "comboBoxProtocol";
			this.comboBoxProtocol.Size = new System.Drawing.Size(125, 21);
			this.comboBoxProtocol.TabIndex = 4;
			// 
			// comboBoxFormat
			// 
			this.comboBoxFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFormat.FormattingEnabled = true;
			this.comboBoxFormat.Location = new System.Drawing.Point(156, 137);
			this.comboBoxFormat.Name = "comboBoxFormat";
			this.comboBoxFormat.Size = new System.Drawing.Size(125, 21);
			this.comboBoxFormat.TabIndex = 4;
			this.comboBoxFormat.SelectedIndexChanged += new System.EventHandler(this.comboBoxFormat_SelectedIndexChanged);
			// 
			// comboBoxChannel
			// 
			this.comboBoxChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxChannel.FormattingEnabled = true;
			this.comboBoxChannel.Location = new System.Drawing.Point(156, 110);
			this.comboBoxChannel.Name = "comboBoxChannel";
			this.comboBoxChannel.Size = new System.Drawing.Size(125, 21);
			this.comboBoxChannel.TabIndex = 3;
			// 
			// labelFormat
			// 
			this.labelFormat.AutoSize = true;
			this.labelFormat.Location = new System.Drawing.Point(100, 140);
			this.labelFormat.Name = "labelFormat";
			this.labelFormat.Size = new System.Drawing.Size(45, 13);
			this.labelFormat.TabIndex = 2;
			this.labelFormat.Text = "Format:";
			// 
			// labelChannel
			// 
			this.labelChannel.AutoSize = true;
			this.labelChannel.Location = new System.Drawing.Point(100, 113);
			this.labelChannel.Name = "labelChannel";
			this.labelChannel.Size = new System.Drawing.Size(50, 13);
			this.labelChannel.TabIndex = 1;
			this.labelChannel.Text = "Channel:";
			// 
			// headerStream
			// 
			this.headerStream.BackColor = System.Drawing.SystemColors.Control;
			this.headerStream.CausesValidation = false;
			this.headerStream.Description = "Select the channel and video format to use.";
			this.headerStream.Dock = System.Windows.Forms.DockStyle.Top;
			this.headerStream.Image = global::VirtualCamera.Properties.Resources.Add_Live_Source_50px;
			this.headerStream.Location = new System.Drawing.Point(0, 0);
			this.headerStream.Name = "headerStream";
			this.headerStream.Size = new System.Drawing.Size(520, 64);
			this.headerStream.TabIndex = 0;
			this.headerStream.Title = "Source";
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
			this.wizardPageSourceRealCamera.Controls.Add(this.headerSourceRealCamera);
			this.wizardPageSourceRealCamera.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wizardPageSourceRealCamera.IsFinishPage = false;
			this.wizardPageSourceRealCamera.Location = new System.Drawing.Point(0, 0);
			this.wizardPageSourceRealCamera.Name = "wizardPageSourceRealCamera";
			this.wizardPageSourceRealCamera.Size = new System.Drawing.Size(520, 326);
			this.wizardPageSourceRealCamera.TabIndex = 3;
			this.wizardPageSourceRealCamera.CloseFromNext += new WizardLibrary.Wizard.PageEventHandler(this.wizardPageSourceRealCamera_CloseFromNext);
			// 
			// labelRealCameraIntroduction
			// 
			this.labelRealCameraIntroduction.AutoSize = true;
			this.labelRealCameraIntroduction.Location = new System.Drawing.Point(75, 82);
			this.labelRealCameraIntroduction.Name = "labelRealCameraIntroduction";
			this.labelRealCameraIntroduction.Size = new System.Drawing.Size(276, 13);
			this.labelRealCameraIntroduction.TabIndex = 1;
			this.labelRealCameraIntroduction.Text = "The specified camera will be used for live video streams.";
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
			// headerSourceRealCamera
			// 
			this.headerSourceRealCamera.BackColor = System.Drawing.SystemColors.Control;
			this.headerSourceRealCamera.CausesValidation = false;
			this.headerSourceRealCamera.Description = "Enter the required information for accessing the real camera.";
			this.headerSourceRealCamera.Dock = System.Windows.Forms.DockStyle.Top;
			this.headerSourceRealCamera.Image = global::VirtualCamera.Properties.Resources.Add_Live_Source_50px;
			this.headerSourceRealCamera.Location = new System.Drawing.Point(0, 0);
			this.headerSourceRealCamera.Name = "headerSourceRealCamera";
			this.headerSourceRealCamera.Size = new System.Drawing.Size(520, 64);
			this.headerSourceRealCamera.TabIndex = 0;
			this.headerSourceRealCamera.Title = "Real Camera";
			// 
			// checkBoxAllowMultiple
			// 
			this.checkBoxAllowMultiple.AutoSize = true;
			this.checkBoxAllowMultiple.Location = new System.Drawing.Point(156, 191);
			this.checkBoxAllowMultiple.Name = "checkBoxAllowMultiple";
			this.checkBoxAllowMultiple.Size = new System.Drawing.Size(170, 17);
			this.checkBoxAllowMultiple.TabIndex = 8;
			this.checkBoxAllowMultiple.Text = "Allow multiple source streams.";
			this.checkBoxAllowMultiple.UseVisualStyleBackColor = true;
			// 
			// AddLiveSourceWizardForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(520, 374);
			this.ControlBox = false;
			this.Controls.Add(this.wizard);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddLiveSourceWizardForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Add Live Source";
			this.wizard.ResumeLayout(false);
			this.wizardPageStream.ResumeLayout(false);
			this.wizardPageStream.PerformLayout();
			this.wizardPageSourceRealCamera.ResumeLayout(false);
			this.wizardPageSourceRealCamera.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
