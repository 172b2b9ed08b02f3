/*
 * Runs a multi-page wizard that gathers the settings for creating one or more Virtual Cameras, and
 * exposes the results through properties for the caller to read afterwards. The first page picks a
 * source: blank, a template (blueprint), or a real camera. Each page's close handlers set e.Page
 * to route the user forward or back, and setting the current page again keeps the user there after
 * a failed check. Leaving the real-camera page connects to the camera and loads its parameters,
 * while leaving the configuration page parses copies, first port, serial number, bind address and
 * ST client settings into fields that the summary page formats. The static fields carry the user's
 * inputs between wizard instances: the constructor restores them and the summary page's Next saves
 * them.
 */
using System;
using System.Net;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using VirtualCamera.Data;
using VirtualCamera.Properties;
using CameraEngine.Data;
using VirtualCamera.Network;
using CameraEngine.Config;
using CameraEngine.Network;

namespace VirtualCamera.UI
{
    /// <summary>
    /// Wizard for managing the addition of Virtual Cameras.
    /// </summary>
    public class AddVirtualCameraWizardForm : System.Windows.Forms.Form
    {
        // Keep record of user setting.
        static private Boolean RadioButton_Source_Blueprint = false;
        /// <summary>
        /// These statics are shared by every instance for the life of the process, so a reopened
        /// wizard shows the last confirmed choices; the first time, it defaults to the real-camera
        /// source and the audio/video subset.
        /// </summary>
        static private Boolean RadioButton_Source_Camera = true;
        static private Boolean RadioButton_Source_Blank = false;
        /// <summary>
        /// Address, username and password are kept exactly as typed and written back into the
        /// real-camera text boxes on restore.
        /// </summary>
        static private String TextBox_Camera_Address = "";
        static private String TextBox_Camera_Username = "";
        static private String TextBox_Camera_Password = "";
        static private Boolean RadioButton_CopyAllParameters = false;
        static private Boolean RadioButton_CopyAudioVideoParameters = true;
        static private Boolean RadioButton_CopyDefaultParameters = false;
        /// <summary>
        /// Kept as raw text, not a number; it is parsed and range-checked only when the
        /// configuration page closes.
        /// </summary>
        static private String TextBox_NumberOfCopies = "1";
        /// <summary>
        /// Index into the bind-address combo box; it can point past the end if the host's interface
        /// list has shrunk, which RestorePreviousValues handles.
        /// </summary>
        static private int ComboBox_VirtualAddress = 0;

        #region Members

        /// <summary>
        /// Filled when the real-camera page closes successfully; reset to null whenever loading
        /// fails or the camera reports an incompatible setting.
        /// </summary>
        private List<DeviceParameter> myRealCameraParameters;

        /// <summary>
        /// Host part of the typed address, kept as the original string (IP or DNS name) rather than
        /// the resolved IP.
        /// </summary>
        private string myRealCameraAddress;
        /// <summary>
        /// Defaults to 80 when the typed address has no ":port" part.
        /// </summary>
        private int myRealCameraPort;
        /// <summary>
        /// Null unless both username and password were non-empty.
        /// </summary>
        private NetworkCredential myRealCameraCredentials;

        /// <summary>
        /// These five are written by the configuration page's validation and read later by the
        /// summary page and the public properties.
        /// </summary>
        private int myFirstPortNumber;
        private string myFirstSerialNumber;
        private int myNumberOfCopies;
        private Boolean mySetFriendlyName;
        /// <summary>
        /// Set from the combo selection; the "any" entry and a missing selection both become
        /// IPAddress.Any.
        /// </summary>
        private IPAddress myVirtualAddress;

        /// <summary>
        /// Cleared each time the template page is shown from Next and set only when that page
        /// closes with exactly one selection, so it is non-null whenever the template route reaches
        /// the summary.
        /// </summary>
        private IGenericVirtualCamera myBlueprint;

        /// <summary>
        /// Mirrors the ST checkbox and address text, captured when the configuration page closes
        /// even if ST is off.
        /// </summary>
        private Boolean myStClientEnabled;
        private string myStServerSocketAddress;

        #endregion

        #region Properties

        /// <summary>
        /// Get the selected blueprint Virtual Camera.
        /// </summary>
        internal IGenericVirtualCamera Blueprint
        {
            // Null unless the template route was taken and a template selected.
            get { return this.myBlueprint; }
        }

        /// <summary>
        /// Gets the real camera parameters.
        /// </summary>
        /// <value>The real camera parameters.</value>
        public List<DeviceParameter> RealCameraParameters
        {
            get { return myRealCameraParameters; }
        }

        /// <summary>
        /// Gets the real camera address.
        /// </summary>
        /// <value>The real camera address.</value>
        public string RealCameraAddress
        {
            get { return myRealCameraAddress; }
        }

        /// <summary>
        /// Gets the real camera port.
        /// </summary>
        /// <value>The real camera port.</value>
        public int RealCameraPort
        {
            get { return myRealCameraPort; }
        }

        /// <summary>
        /// Gets the real camera credentials.
        /// </summary>
        /// <value>The real camera credentials.</value>
        public NetworkCredential RealCameraCredentials
        {
            get { return myRealCameraCredentials; }
        }

        /// <summary>
        /// Gets the virtual address to bind all virtual cameras to.
        /// </summary>
        /// <value>The virtual address to bind all virtual cameras to.</value>
        public IPAddress VirtualAddress
        {
            get { return myVirtualAddress; }
        }

        /// <summary>
        /// Gets the number of copies to create.
        /// </summary>
        /// <value>The number of copies to create.</value>
        public int NumberOfCopies
        {
            get { return myNumberOfCopies; }
        }

        /// <summary>
        /// Gets a value indicating whether to set the Friendly Name parameter.
        /// </summary>
        /// <value>True if the parameter is to be set; otherwise, false.</value>
        public Boolean SetFriendlyName
        {
            get { return mySetFriendlyName; }
        }

        /// <summary>
        /// Gets a value indicating whether to configure as blueprint.
        /// </summary>
        /// <value>True if configure as blueprint, otherwise false.</value>
        public Boolean IsBlueprint
        {
            // Reads the radio button live rather than a stored snapshot, so it reflects the
            // control's current state.
            get { return this.radioButtonSourceBlueprint.Checked; }
        }

        /// <summary>
        /// Gets a value indicating whether to configure parameters to match a real camera.
        /// </summary>
        /// <value>True if configure to copy a real camera, otherwise false.</value>
        public Boolean IsRealCamera
        {
            get { return this.radioButtonSourceRealCamera.Checked; }
        }

        /// <summary>
        /// Gets a value indicating whether to configure a blank Virtual Camera.
        /// </summary>
        /// <value>True if blank default, otherwise false.</value>
        public Boolean IsBlank
        {
            get { return this.radioButtonSourceBlank.Checked; }
        }

        /// <summary>
        /// Gets or sets the first port number.
        /// </summary>
        /// <value>The first port number.</value>
        public int FirstPortNumber
        {
            get 
            { 
                return myFirstPortNumber; 
            }
            set
            {
                // Writes through to the text box only on a change, so that the configuration page,
                // which re-parses the text box when closing, starts from the value the caller
                // supplied.
                if (myFirstPortNumber != value)
                {
                    myFirstPortNumber = value;
                    this.textBoxFirstPortNumber.Text = value.ToString();
                }
            }
        }

        /// <summary>
        /// Gets or sets the first serial number.
        /// </summary>
        /// <value>The first serial number as a hexadecimal string.</value>
        public string FirstSerialNumber
        {
            get
            {
                return myFirstSerialNumber;
            }
            set
            {
                if (myFirstSerialNumber != value)
                {
                    myFirstSerialNumber = value;
                    // The configuration page later accepts this only if the text is exactly 12
                    // characters and parses as hexadecimal.
                    this.textBoxSerialNumber.Text = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the ST client is enabled.
        /// </summary>
        /// <value>True if ST client is enabled, otherwise false.</value>
        public Boolean StClientEnabled
        {
            get 
            {
                return myStClientEnabled;
            }
            set
            {
                if (myStClientEnabled != value)
                {
                    myStClientEnabled = value;
                    // Changing Checked raises CheckedChanged, which also enables or disables the
                    // ST address group box.
                    this.checkBoxStClient.Checked = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the ST server socket address.
        /// </summary>
        /// <value>The ST server socket address.</value>
        public string StServerSocketAddress
        {
            get 
            {
                return myStServerSocketAddress;
            }
            set
            {
                if (myStServerSocketAddress != value)
                {
                    myStServerSocketAddress = value;
                    this.textBoxStServerSocketAddress.Text = value;
                }
            }
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="AddVirtualCameraWizardForm"/> class.
        /// </summary>
        public AddVirtualCameraWizardForm()
        {
            // Order matters: controls must exist before the combo box is filled, and the combo
            // must be filled before RestorePreviousValues selects an index in it.
            InitializeComponent();
            UpdateInterfaceList();   
        
            RestorePreviousValues();
        }

        /// <summary>
        /// Updates the interface list.
        /// </summary>
        private void UpdateInterfaceList()
        {
            // Item 0 is always the "any" resource string, a plain string rather than an IPAddress;
            // the configuration page relies on that to map it to IPAddress.Any.
            this.comboBoxVirtualAddress.Items.Clear();

            // Add IP addresses to the list.

            // Using the "Any" IP address means that the service is available to 
            // anyone that has access, that is all addresses of the local hostname
            // if any remote clients knows the name + port. This includes using "localhost" 
            // or possible external DDNS service if NAT or static port forwarding is in use.
            this.comboBoxVirtualAddress.Items.Add(Resources.IPAddress_Any);

            // Enumerate all local IP addresses that we should bind to (loopback, external, etc)
            IPAddress[] ipAddresses = Dns.GetHostAddresses(Dns.GetHostName());
            // Each local address is added as an IPAddress object, so SelectedItem can be cast back
            // to IPAddress later; the combo displays it through ToString.
            foreach (IPAddress ipAddress in ipAddresses)
            {
                // All versions of IP can theoretically be used, but the loopback (127.0.0.1)
                // address has to be removed if the user wants remote access.
                this.comboBoxVirtualAddress.Items.Add(ipAddress);
            }
        }

        /// <summary>
        /// Restores the previous values.
        /// </summary>
        private void RestorePreviousValues()
        {
            // These three overwrite the designer's initial choice (Blank checked) with the saved
            // one, which defaults to Real Camera.
            this.radioButtonSourceBlank.Checked         = RadioButton_Source_Blank;
            this.radioButtonSourceBlueprint.Checked     = RadioButton_Source_Blueprint;
            this.radioButtonSourceRealCamera.Checked    = RadioButton_Source_Camera;

            this.textBoxRealCameraAddress.Text = TextBox_Camera_Address;
            this.textBoxRealCameraPassword.Text = TextBox_Camera_Password;
            this.textBoxRealCameraUsername.Text = TextBox_Camera_Username;

            this.radioButtonCopyAllParameters.Checked = RadioButton_CopyAllParameters;
            this.radioButtonCopyAudioVideoParameters.Checked = RadioButton_CopyAudioVideoParameters;
            this.radioButtonCopyDefaultParameters.Checked = RadioButton_CopyDefaultParameters;

            this.textBoxNumberOfCopies.Text = TextBox_NumberOfCopies;

            // Example: a saved index of 3 with only 2 items now listed fails the check and falls
            // back to index 0, the "any" entry.
            if (ComboBox_VirtualAddress < this.comboBoxVirtualAddress.Items.Count)
            {
                this.comboBoxVirtualAddress.SelectedIndex = ComboBox_VirtualAddress;
            }
            else
            {
                this.comboBoxVirtualAddress.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Backups the current values.
        /// </summary>
        private void BackupCurrentValues()
        {
            // Called only from the summary page's Next, so values from a wizard that was cancelled
            // earlier are not kept.
            RadioButton_Source_Blank = this.radioButtonSourceBlank.Checked;
            RadioButton_Source_Blueprint = this.radioButtonSourceBlueprint.Checked;
            RadioButton_Source_Camera = this.radioButtonSourceRealCamera.Checked;

            TextBox_Camera_Address = this.textBoxRealCameraAddress.Text;
            TextBox_Camera_Password = this.textBoxRealCameraPassword.Text;
            TextBox_Camera_Username = this.textBoxRealCameraUsername.Text;

            RadioButton_CopyAllParameters = this.radioButtonCopyAllParameters.Checked;
            RadioButton_CopyAudioVideoParameters = this.radioButtonCopyAudioVideoParameters.Checked;
            RadioButton_CopyDefaultParameters = this.radioButtonCopyDefaultParameters.Checked;

            TextBox_NumberOfCopies = this.textBoxNumberOfCopies.Text;
            // Stores the position, not the address, so a reordered interface list can restore a
            // different address.
            ComboBox_VirtualAddress = this.comboBoxVirtualAddress.SelectedIndex;
        }

        /// <summary>
        /// Handles page change.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="WizardLibrary.Wizard.PageEventArgs"/> instance containing the event data.</param>
        private void wizardPageSelectSource_CloseFromNext(object sender, WizardLibrary.Wizard.PageEventArgs e)
        {
            // User selected blank.
            if (this.radioButtonSourceBlank.Checked)
            {
                // Jump to next destination.
                e.Page = this.wizardPageConfig;
            }
            // User selected blueprint.
            else if (this.radioButtonSourceBlueprint.Checked)
            {
                // Jump to next destination.
                e.Page = this.wizardPageSelectBlueprint;
            }
            // User selected camera.
            else if (this.radioButtonSourceRealCamera.Checked)
            {
                // Jump to next destination.
                e.Page = this.wizardPageSourceRealCamera;
            }
        }

        /// <summary>
        /// Handles page change.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="WizardLibrary.Wizard.PageEventArgs"/> instance containing the event data.</param>
        private void wizardPageSourceRealCamera_CloseFromBack(object sender, WizardLibrary.Wizard.PageEventArgs e)
        {
            // Jump to next destination.
            e.Page = this.wizardPageSelectSource;
        }

        /// <summary>
        /// Handles page change.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="WizardLibrary.Wizard.PageEventArgs"/> instance containing the event data.</param>
        private void wizardPageConfig_CloseFromBack(object sender, WizardLibrary.Wizard.PageEventArgs e)
        {
            // User selected blank.
            if (this.radioButtonSourceBlank.Checked)
            {
                // Jump to previous destination.
                e.Page = this.wizardPageSelectSource;
            }
            // User selected blueprint.
            else if (this.radioButtonSourceBlueprint.Checked)
            {
                // Jump to next destination.
                e.Page = this.wizardPageSelectBlueprint;
            }
            // User selected camera.
            else if (this.radioButtonSourceRealCamera.Checked)
            {
                // Jump to next destination.
                e.Page = this.wizardPageSourceRealCamera;
            }
        }

        /// <summary>
        /// Handles page change.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="WizardLibrary.Wizard.PageEventArgs"/> instance containing the event data.</param>
        private void wizardPageSelectBlueprint_CloseFromNext(object sender, WizardLibrary.Wizard.PageEventArgs e)
        {
            // Proceed if only one blueprint is selected.
            if ( this.deviceControlSelectBlueprint.SelectionCount == 1 )
            {
                // This is the blueprint to clone.
                this.myBlueprint = this.deviceControlSelectBlueprint.GetAllSelectedVirtualCameras().First.Value;

                // Show next page.
                e.Page = this.wizardPageConfig;
            }
            else
            {
                // Stay on current page.
                e.Page = this.wizardPageSelectBlueprint;
            }
        }

        /// <summary>
        /// Update Virtual Camera product list when page appears.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Event data.</param>
        private void wizardPageSelectBlueprint_ShowFromNext(object sender, EventArgs e)
        {
            // Update blueprint product list.
            this.deviceControlSelectBlueprint.DisplayBlueprints();
            // Disable next button.
            this.wizard.NextEnabled = false;
            // Clear blueprint selection.
            this.myBlueprint = null;
        }

        /// <summary>
        /// Update Next button on device/product selection change.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Event data.</param>
        private void deviceControlSelectBlueprint_SelectionChanged(object sender, EventArgs e)
        {
            // Only enable Next when exactly one device was selected.
            this.wizard.NextEnabled = (this.deviceControlSelectBlueprint.SelectionCount == 1);
        }

        /// <summary>
        /// Handles page change.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="WizardLibrary.Wizard.PageEventArgs"/> instance containing the event data.</param>
        private void wizardPageSourceRealCamera_CloseFromNext(object sender, WizardLibrary.Wizard.PageEventArgs e)
        {
            // Set busy cursor.
            Cursor.Current = Cursors.WaitCursor;

            // Reset before parsing for potential retries.
            this.myRealCameraAddress = null;

            // Parse input for address and port.
            ParseCameraAddress(ref this.myRealCameraAddress, out this.myRealCameraPort);

            // Validate parsing.
            if (this.myRealCameraAddress == null)
            {
                // ParseCameraAddress leaves the address null on empty text, a non-numeric port or
                // a failed DNS lookup, so all three end here.
                MessageBox.Show(this, Resources.Network_InvalidAddressFailure, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Re-selecting the current page keeps the user on it; returning skips the
                // connection attempt.
                e.Page = this.wizardPageSourceRealCamera;
                return;
            }

            // Do we have authentication credentials to use?
            if ((this.textBoxRealCameraUsername.Text.Length > 0)
                && (this.textBoxRealCameraPassword.Text.Length > 0))
            {
                // Credentials are built only when both fields are filled; a username alone or a
                // password alone connects without credentials.
                this.myRealCameraCredentials = new NetworkCredential(this.textBoxRealCameraUsername.Text,
                                                                     this.textBoxRealCameraPassword.Text);
            }
            else
            {
                // Cleared explicitly so a retry without credentials does not reuse ones from an
                // earlier attempt.
                this.myRealCameraCredentials = null;
            }

            // Parameter to get from camera.
            Camera.ParameterSubset subset = Camera.ParameterSubset.Default;
            // Subset selection: All or AudioVideo when those radios are checked, otherwise the
            // Default subset set above (the "Minimum" radio, or no radio checked).
            if (this.radioButtonCopyAllParameters.Checked)
            {
                subset = Camera.ParameterSubset.All;
            }
            else if (this.radioButtonCopyAudioVideoParameters.Checked)
            {
                subset = Camera.ParameterSubset.AudioVideo;
            }

            // Get parameters from camera.
            Camera camera;
            try
            {
                // The camera is contacted synchronously on the UI thread under the wait cursor;
                // any exception from construction or loading goes to the catch below.
                camera = new Camera(myRealCameraAddress, myRealCameraPort, myRealCameraCredentials);
                camera.Load(subset);

                // The list is stored before it is checked, so each rejection below sets it back to
                // null to avoid handing out parameters from an incompatible camera.
                myRealCameraParameters = camera.Parameters;

                // The two authentication names are matched case-insensitively, the remote server
                // name exactly. All three checks skip parameters that report IsError.
                foreach (DeviceParameter param in myRealCameraParameters)
                {
                    // Check for unsupported Digest authentication
                    if (param.Name.ToLower() == ("Network.HTTP.AuthenticationPolicy".ToLower()) 
                        && param.IsError == false 
                        && param.Value.ToLower().Contains("basic") == false)
                    {
                        // Unsupported Digest authentication 
                        myRealCameraParameters = null;
                        // Rejected when the authentication policy value lacks the substring
                        // "basic" in any case, for example "digest"; the user stays on the page to
                        // pick another camera.
                        e.Page = this.wizardPageSourceRealCamera;
                        MessageBox.Show(this, Resources.AddVirtualCamera_Incompatible_Digest, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // Check for unsupported HTTP authentication for RTSP
                    if (param.Name.ToLower() == ("Network.RTSP.AuthenticateOverHTTP".ToLower()) 
                        && param.IsError == false 
                        && param.Value.ToLower() == "yes")
                    {
                        // Unsupported HTTP authentication for RTSP
                        myRealCameraParameters = null;
                        // Rejected only when the RTSP-over-HTTP setting is exactly "yes", compared
                        // case-insensitively.
                        e.Page = this.wizardPageSourceRealCamera;
                        MessageBox.Show(this, Resources.AddVirtualCamera_Incompatible_AuthenticateHttp, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // Returning stops the loop, so parameters after the rejected one are not
                        // examined.
                        return;
                    }

                    // Get remote service URL if available
                    if (param.Name == "RemoteService.RemoteServerURL" 
                        && param.IsError == false)
                    {
                        // Have URL
                        if (param.Value == null || param.Value.Contains("http://"))
                        {
                            // Non-HTTP url not allowed
                            this.textBoxStServerSocketAddress.Text = "";
                        }
                        else
                        {
                            this.textBoxStServerSocketAddress.Text = param.Value;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // Jump back to input page.
                this.myRealCameraParameters = null;
                // Any failure, including DNS or network errors, drops the loaded parameters and
                // keeps the user on the real-camera page.
                e.Page = this.wizardPageSourceRealCamera;

                // Only an HTTP 401 from the camera gets the credentials message; every other
                // exception, including other HTTP statuses, falls through to the generic
                // connection message.
                if (err is System.Net.WebException)
                {
                    System.Net.WebException webErr = (System.Net.WebException)err;
                    if (webErr.Response != null && webErr.Response is System.Net.HttpWebResponse)
                    {
                        System.Net.HttpStatusCode errStatus = ((System.Net.HttpWebResponse)webErr.Response).StatusCode;

                        if (errStatus == System.Net.HttpStatusCode.Unauthorized)
                        {
                            MessageBox.Show(this, Resources.Network_CredentialsFailure, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
                // Reached for every exception except a 401 response.
                MessageBox.Show(this, Resources.Network_ConnectionFailure, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Handles page change.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="WizardLibrary.Wizard.PageEventArgs"/> instance containing the event data.</param>
        private void wizardPageConfig_CloseFromNext(object sender, WizardLibrary.Wizard.PageEventArgs e)
        {
            // Validate some parameters.

            // Number of copies.
            if (!(Int32.TryParse(this.textBoxNumberOfCopies.Text, out myNumberOfCopies)) 
                || (myNumberOfCopies <= 0) || (myNumberOfCopies >= 5000))
            {
                // Accepts 1 to 4999 copies; non-numeric text, 0, negatives and 5000 or more are
                // rejected. TryParse sets the field to 0 on failure, so the field changes even
                // when the input is rejected.
                MessageBox.Show(this, Resources.NumberOfCopies_Invalid, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Each failed check re-selects this page and returns, so later fields are not
                // parsed until earlier ones pass.
                e.Page = this.wizardPageConfig;
                return;
            }

            // Start of port range.
            if (!(Int32.TryParse(this.textBoxFirstPortNumber.Text, out myFirstPortNumber)) 
                || (myFirstPortNumber <= 0) || (myFirstPortNumber >= 65536 - myNumberOfCopies))
            {
                // The upper bound depends on the copy count, so copies must be validated first.
                // Example: with 10 copies, 65526 or more is rejected, the largest accepted first
                // port is 65525, and 65525 + 10 = 65535.
                MessageBox.Show(this, Resources.PortNumber_Invalid, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Page = this.wizardPageConfig;
                return;
            }

            // Start of serial number range.
            if (this.textBoxSerialNumber.TextLength != 12)
            {
                // Length is checked on the raw text; the designer also caps input at 12
                // characters, so this mainly rejects shorter values.
                MessageBox.Show(this, Resources.SerialNumber_LengthIsNot12, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Page = this.wizardPageConfig;
                return;
            }
            // Twelve hexadecimal digits hold at most 48 bits, so any valid serial fits in Int64
            // and the parsed number is needed only as a check.
            long number; 
            // Verify that the value is possible to convert from hexadecimal string to value
            if (!Int64.TryParse(this.textBoxSerialNumber.Text, System.Globalization.NumberStyles.HexNumber, null, out number))
            {
                // Reached when the text contains characters that do not parse as hexadecimal.
                MessageBox.Show(this, Resources.SerialNumber_Invalid, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Page = this.wizardPageConfig;
                return;
            }
            // Stored as the original text, not the parsed number, so leading zeros and letter case
            // are kept.
            this.myFirstSerialNumber = this.textBoxSerialNumber.Text;

            // Indicate to set Friendly Name.
            this.mySetFriendlyName = true;
   
            //
            // IP Address bind
            //
            myVirtualAddress = this.comboBoxVirtualAddress.SelectedItem as IPAddress;
            // The "any" entry is a string, so the "as" cast gives null and the address falls back
            // to IPAddress.Any.
            if (myVirtualAddress == null)
            {
                myVirtualAddress = IPAddress.Any;
            }
            // Captured before the ST check, so these fields hold the text and checkbox state even
            // when the ST client is off or the address is later rejected.
            myStServerSocketAddress = this.textBoxStServerSocketAddress.Text;
            myStClientEnabled = this.checkBoxStClient.Checked;
            // ST not used -> skip
            if (this.checkBoxStClient.Checked)
            {
                string host;
                int port;
                // Only success matters; the extracted host and port are discarded. The address is
                // validated only when the ST client is enabled.
                if (!Utils.ExtractSocketParts(this.textBoxStServerSocketAddress.Text, out host, out port))
                {

                    // The user stays on the configuration page; the fields set above keep the
                    // values already parsed.
                    MessageBox.Show(this, Resources.StServerSocketAddress_Invalid, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Page = this.wizardPageConfig;
                    return;
                }
            }
        }

        /// <summary>
        /// Update summary custom text when page appears.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Event data.</param>
        private void wizardPageSummary_ShowFromNext(object sender, EventArgs e)
        {
            // Uses the fields set when the configuration page closed. Each resource format string
            // must have as many placeholders as arguments are passed (eight, seven or six), or
            // string.Format throws. Literal "\r\n" and "\t" sequences in the resource text are
            // turned into real line breaks and tabs before display.
            string summary = "";

            // Textual best IP address.
            string address = (this.myVirtualAddress == IPAddress.Any) ? Resources.IPAddress_Any : myVirtualAddress.ToString();

            // ST client enabled
            string stClient = this.checkBoxStClient.Checked ? "enabled" : "disabled";

            // Real camera mode.
            if ( this.radioButtonSourceRealCamera.Checked )
            {
                // What parameters to apply.
                string options = this.radioButtonCopyAllParameters.Text;
                // Starts from the "All" label and replaces it when another subset radio is
                // checked, so the label matches the subset loaded from the camera.
                if (this.radioButtonCopyAudioVideoParameters.Checked)
                {
                    options = this.radioButtonCopyAudioVideoParameters.Text;
                }
                else if (this.radioButtonCopyDefaultParameters.Checked)
                {
                    options = this.radioButtonCopyDefaultParameters.Text;
                }

                // Create summary with embedded parameters.
                summary = string.Format(Resources.AddVirtualCamera_Summary_RealCamera, 
                    myNumberOfCopies, this.textBoxRealCameraAddress.Text, options,
                    myFirstPortNumber, myFirstSerialNumber, address, stClient, myStServerSocketAddress);
            }
            // Clone Virtual Camera mode.
            else if (this.radioButtonSourceBlueprint.Checked)
            {
                // Get information parameters.
                VirtualParameter friendlyNameParameter = myBlueprint.Parameters.LookupParameter("Network.UPnP.FriendlyName");
                // The friendly name is shown in quotes and becomes "" when the template lacks that
                // parameter; myBlueprint is non-null here because the template page advances only
                // with exactly one selection.
                string name = "\"" + (((friendlyNameParameter != null) ? friendlyNameParameter.Value : "") + "\"");

                // Create summary with embedded parameters.
                summary = string.Format(Resources.AddVirtualCamera_Summary_Blueprint,
                    myNumberOfCopies, name,
                    myFirstPortNumber, myFirstSerialNumber, address, stClient, myStServerSocketAddress);
            }
            // Default Virtual Camera mode.
            else
            {
                // Create summary with embedded parameters.
                summary = string.Format(Resources.AddVirtualCamera_Summary_Blank,
                    myNumberOfCopies,
                    myFirstPortNumber, myFirstSerialNumber, address, stClient, myStServerSocketAddress);
            }

            // Update summary.
            this.textBoxSummary.Text = summary.Replace("\\r\\n", "\r\n").Replace("\\t", "\t");
        }

        /// <summary>
        /// Handles page change.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="WizardLibrary.Wizard.PageEventArgs"/> instance containing the event data.</param>
        private void wizardPageSummary_CloseFromNext(object sender, WizardLibrary.Wizard.PageEventArgs e)
        {
            // Backup current selection.
            BackupCurrentValues();
        }

        /// <summary>
        /// Parses the camera address.
        /// </summary>
        /// <param name="theAddress">The parsed address, otherwise null.</param>
        /// <param name="thePort">The parsed port, otherwise default (80).</param>
        private void ParseCameraAddress(ref string theAddress, out int thePort)
        {
            // Default values
            thePort = 80;
            // Reset even though it is passed by ref, so a null result always means invalid input.
            theAddress = null;

            // Empty text returns with a null address, which the caller reports as an invalid
            // address.
            if (this.textBoxRealCameraAddress.Text.Length <= 0)
            {
                return;
            }

            // Input syntax should be IP-Address, and optionally IP-Port. Example: "192.168.1.2:8080"
            string[] addressParts = this.textBoxRealCameraAddress.Text.Split(new char[] { ':' });

            try
            {
                // Do we have any defined port?
                if (addressParts.Length > 1)
                {
                    // Int32.Parse throws on non-numeric or empty text; the catch turns that into a
                    // null address.
                    thePort = Int32.Parse(addressParts[1]);
                }

                // Is the hostname an IP or DNS-name? For example: 192.168.1.2 or camera-hostname.local
                IPAddress ip;
                // A name that resolves to no addresses makes indexing the empty array throw, which
                // is also caught and leaves the address null. The resolved IP only proves the name
                // resolves and is not returned.
                if (!IPAddress.TryParse(addressParts[0], out ip))
                {
                    // It is not an IP, and might be DNS-name that has to be resolved.
                    IPAddress[] hostEntries = System.Net.Dns.GetHostAddresses(addressParts[0]);

                    // Just pick the first one, should be OK for most scenarios.
                    ip = hostEntries[0];

                    // We want to use _original_ string as we later might want to use the string 
                    // anywhere, for example from when subscribing to metadata from camera we need 
                    // the camera string that was originally supplied.
                }
                // return original string after checking it is OK.
                theAddress = addressParts[0];
            }
            catch (Exception)
            {
                // Failed to parse port or resolve host, treat as invalid input.
            }
        }

        /// <summary>
        /// Enabling or disabling of user input stuff
        /// when ST client UI option changes
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event data</param>
        private void checkBoxStClient_CheckedChanged(object sender, EventArgs e)
        {
            // Enable server address box when ST client is checked
            this.groupBoxStClient.Enabled = this.checkBoxStClient.Checked;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on explicit disposal, not from the finalizer
            // path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs whether or not disposing is true so the base form always completes its own
            // cleanup.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.wizard = new WizardLibrary.Wizard.Wizard();
            this.wizardPageConfig = new WizardLibrary.Wizard.WizardPage();
            this.checkBoxStClient = new System.Windows.Forms.CheckBox();
            this.groupBoxStClient = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxStServerSocketAddress = new System.Windows.Forms.TextBox();
            this.labelStServerSocketAddress = new System.Windows.Forms.Label();
            this.comboBoxVirtualAddress = new System.Windows.Forms.ComboBox();
            this.labelAddress = new System.Windows.Forms.Label();
            this.labelConfiguration = new System.Windows.Forms.Label();
            this.textBoxSerialNumber = new System.Windows.Forms.TextBox();
            this.textBoxFirstPortNumber = new System.Windows.Forms.TextBox();
            this.textBoxNumberOfCopies = new System.Windows.Forms.TextBox();
            this.labelFirstSerialNumber = new System.Windows.Forms.Label();
            this.labelFirstPortNumber = new System.Windows.Forms.Label();
            this.labelNumberOfCopies = new System.Windows.Forms.Label();
            this.headerConfig = new WizardLibrary.Wizard.Header();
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
            this.radioButtonSourceBlank = new System.Windows.Forms.RadioButton();
            this.radioButtonSourceRealCamera = new System.Windows.Forms.RadioButton();
            this.radioButtonSourceBlueprint = new System.Windows.Forms.RadioButton();
            this.labelSelectSource = new System.Windows.Forms.Label();
            this.headerSelectSource = new WizardLibrary.Wizard.Header();
            this.wizardPageSummary = new WizardLibrary.Wizard.WizardPage();
            this.textBoxSummary = new System.Windows.Forms.TextBox();
            this.labelSummary = new System.Windows.Forms.Label();
            this.headerSummary = new WizardLibrary.Wizard.Header();
            this.wizard.SuspendLayout();
            this.wizardPageConfig.SuspendLayout();
            this.groupBoxStClient.SuspendLayout();
            this.wizardPageSourceRealCamera.SuspendLayout();
            this.wizardPageSelectBlueprint.SuspendLayout();
            this.wizardPageSelectSource.SuspendLayout();
            this.wizardPageSummary.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizard
            // 
            this.wizard.Controls.Add(this.wizardPageConfig);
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
            this.wizardPageConfig,
            this.wizardPageSummary});
            this.wizard.Size = new System.Drawing.Size(520, 374);
            this.wizard.TabIndex = 0;
            // 
            // wizardPageConfig
            // 
            this.wizardPageConfig.Controls.Add(this.checkBoxStClient);
            this.wizardPageConfig.Controls.Add(this.groupBoxStClient);
            this.wizardPageConfig.Controls.Add(this.comboBoxVirtualAddress);
            this.wizardPageConfig.Controls.Add(this.labelAddress);
            this.wizardPageConfig.Controls.Add(this.labelConfiguration);
            this.wizardPageConfig.Controls.Add(this.textBoxSerialNumber);
            this.wizardPageConfig.Controls.Add(this.textBoxFirstPortNumber);
            this.wizardPageConfig.Controls.Add(this.textBoxNumberOfCopies);
            this.wizardPageConfig.Controls.Add(this.labelFirstSerialNumber);
            this.wizardPageConfig.Controls.Add(this.labelFirstPortNumber);
            this.wizardPageConfig.Controls.Add(this.labelNumberOfCopies);
            this.wizardPageConfig.Controls.Add(this.headerConfig);
            this.wizardPageConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardPageConfig.IsFinishPage = false;
            this.wizardPageConfig.Location = new System.Drawing.Point(0, 0);
            this.wizardPageConfig.Name = "wizardPageConfig";
            this.wizardPageConfig.Size = new System.Drawing.Size(520, 326);
            this.wizardPageConfig.TabIndex = 4;
            this.wizardPageConfig.CloseFromBack += new WizardLibrary.Wizard.PageEventHandler(this.wizardPageConfig_CloseFromBack);
            this.wizardPageConfig.CloseFromNext += new WizardLibrary.Wizard.PageEventHandler(this.wizardPageConfig_CloseFromNext);
            // 
            // checkBoxStClient
            // 
            this.checkBoxStClient.AutoSize = true;
            this.checkBoxStClient.Location = new System.Drawing.Point(64, 246);
            this.checkBoxStClient.Name = "checkBoxStClient";
            this.checkBoxStClient.Size = new System.Drawing.Size(66, 17);
            this.checkBoxStClient.TabIndex = 16;
            this.checkBoxStClient.Text = "ST client";
            this.checkBoxStClient.UseVisualStyleBackColor = true;
            this.checkBoxStClient.CheckedChanged += new System.EventHandler(this.checkBoxStClient_CheckedChanged);
            // 
            // groupBoxStClient
            // 
            this.groupBoxStClient.Controls.Add(this.label1);
            this.groupBoxStClient.Controls.Add(this.textBoxStServerSocketAddress);
            this.groupBoxStClient.Controls.Add(this.labelStServerSocketAddress);
            this.groupBoxStClient.Enabled = false;
            this.groupBoxStClient.Location = new System.Drawing.Point(54, 247);
            this.groupBoxStClient.Name = "groupBoxStClient";
            this.groupBoxStClient.Size = new System.Drawing.Size(415, 50);
            this.groupBoxStClient.TabIndex = 17;
            this.groupBoxStClient.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(315, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 13);
            this.label1.TabIndex = 18;
            this.label1.Text = "address : port";
            // 
            // textBoxStServerSocketAddress
            // 
            this.textBoxStServerSocketAddress.Location = new System.Drawing.Point(145, 20);
            this.textBoxStServerSocketAddress.MaxLength = 21;
            this.textBoxStServerSocketAddress.Name = "textBoxStServerSocketAddress";
            this.textBoxStServerSocketAddress.Size = new System.Drawing.Size(151, 21);
            this.textBoxStServerSocketAddress.TabIndex = 19;
            // 
            // labelStServerSocketAddress
            // 
            this.labelStServerSocketAddress.AutoSize = true;
            this.labelStServerSocketAddress.Location = new System.Drawing.Point(7, 23);
            this.labelStServerSocketAddress.Name = "labelStServerSocketAddress";
            this.labelStServerSocketAddress.Size = new System.Drawing.Size(132, 13);
            this.labelStServerSocketAddress.TabIndex = 18;
            this.labelStServerSocketAddress.Text = "ST server socket address:";
            // 
            // comboBoxVirtualAddress
            // 
            this.comboBoxVirtualAddress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVirtualAddress.FormattingEnabled = true;
            this.comboBoxVirtualAddress.Location = new System.Drawing.Point(199, 147);
            this.comboBoxVirtualAddress.Name = "comboBoxVirtualAddress";
            this.comboBoxVirtualAddress.Size = new System.Drawing.Size(151, 21);
            this.comboBoxVirtualAddress.TabIndex = 5;
            // 
            // labelAddress
            // 
            this.labelAddress.AutoSize = true;
            this.labelAddress.Location = new System.Drawing.Point(61, 150);
            this.labelAddress.Name = "labelAddress";
            this.labelAddress.Size = new System.Drawing.Size(50, 13);
            this.labelAddress.TabIndex = 11;
            this.labelAddress.Text = "Address:";
            // 
            // labelConfiguration
            // 
            this.labelConfiguration.AutoSize = true;
            this.labelConfiguration.Location = new System.Drawing.Point(36, 92);
            this.labelConfiguration.Name = "labelConfiguration";
            this.labelConfiguration.Size = new System.Drawing.Size(349, 13);
            this.labelConfiguration.TabIndex = 1;
            this.labelConfiguration.Text = "The entered information will be used for creating the Virtual Camera(s):";
            // 
            // textBoxSerialNumber
            // 
            this.textBoxSerialNumber.Location = new System.Drawing.Point(199, 201);
            this.textBoxSerialNumber.MaxLength = 12;
            this.textBoxSerialNumber.Name = "textBoxSerialNumber";
            this.textBoxSerialNumber.Size = new System.Drawing.Size(151, 21);
            this.textBoxSerialNumber.TabIndex = 9;
            // 
            // textBoxFirstPortNumber
            // 
            this.textBoxFirstPortNumber.Location = new System.Drawing.Point(199, 174);
            this.textBoxFirstPortNumber.Name = "textBoxFirstPortNumber";
            this.textBoxFirstPortNumber.Size = new System.Drawing.Size(151, 21);
            this.textBoxFirstPortNumber.TabIndex = 7;
            // 
            // textBoxNumberOfCopies
            // 
            this.textBoxNumberOfCopies.Location = new System.Drawing.Point(199, 120);
            this.textBoxNumberOfCopies.Name = "textBoxNumberOfCopies";
            this.textBoxNumberOfCopies.Size = new System.Drawing.Size(151, 21);
            this.textBoxNumberOfCopies.TabIndex = 3;
            // 
            // labelFirstSerialNumber
            // 
            this.labelFirstSerialNumber.AutoSize = true;
            this.labelFirstSerialNumber.Location = new System.Drawing.Point(61, 204);
            this.labelFirstSerialNumber.Name = "labelFirstSerialNumber";
            this.labelFirstSerialNumber.Size = new System.Drawing.Size(99, 13);
            this.labelFirstSerialNumber.TabIndex = 6;
            this.labelFirstSerialNumber.Text = "First serial number:";
            // 
            // labelFirstPortNumber
            // 
            this.labelFirstPortNumber.AutoSize = true;
            this.labelFirstPortNumber.Location = new System.Drawing.Point(61, 177);
            this.labelFirstPortNumber.Name = "labelFirstPortNumber";
            this.labelFirstPortNumber.Size = new System.Drawing.Size(94, 13);
            this.labelFirstPortNumber.TabIndex = 4;
            this.labelFirstPortNumber.Text = "First port number:";
            // 
            // labelNumberOfCopies
            // 
            this.labelNumberOfCopies.AutoSize = true;
            this.labelNumberOfCopies.Location = new System.Drawing.Point(61, 123);
            this.labelNumberOfCopies.Name = "labelNumberOfCopies";
            this.labelNumberOfCopies.Size = new System.Drawing.Size(94, 13);
            this.labelNumberOfCopies.TabIndex = 2;
            this.labelNumberOfCopies.Text = "Number of copies:";
            // 
            // headerConfig
            // 
            this.headerConfig.BackColor = System.Drawing.SystemColors.Control;
            this.headerConfig.CausesValidation = false;
            this.headerConfig.Description = "Basic information for configuring the new Virtual Camera(s).";
            this.headerConfig.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerConfig.Image = Resources.Add_Virtual_Camera_50px;
            this.headerConfig.Location = new System.Drawing.Point(0, 0);
            this.headerConfig.Name = "headerConfig";
            this.headerConfig.Size = new System.Drawing.Size(520, 64);
            this.headerConfig.TabIndex = 0;
            this.headerConfig.Title = "Configuration";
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
            this.wizardPageSourceRealCamera.CloseFromBack += new WizardLibrary.Wizard.PageEventHandler(this.wizardPageSourceRealCamera_CloseFromBack);
            this.wizardPageSourceRealCamera.CloseFromNext += new WizardLibrary.Wizard.PageEventHandler(this.wizardPageSourceRealCamera_CloseFromNext);
            // 
            // labelRealCameraIntroduction
            // 
            this.labelRealCameraIntroduction.AutoSize = true;
            this.labelRealCameraIntroduction.Location = new System.Drawing.Point(75, 82);
            this.labelRealCameraIntroduction.Name = "labelRealCameraIntroduction";
            this.labelRealCameraIntroduction.Size = new System.Drawing.Size(357, 13);
            this.labelRealCameraIntroduction.TabIndex = 1;
            this.labelRealCameraIntroduction.Text = "The specified camera will be used for creating the new Virtual Camera(s).";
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
            this.radioButtonCopyAudioVideoParameters.Checked = true;
            this.radioButtonCopyAudioVideoParameters.Location = new System.Drawing.Point(103, 229);
            this.radioButtonCopyAudioVideoParameters.Name = "radioButtonCopyAudioVideoParameters";
            this.radioButtonCopyAudioVideoParameters.Size = new System.Drawing.Size(82, 17);
            this.radioButtonCopyAudioVideoParameters.TabIndex = 10;
            this.radioButtonCopyAudioVideoParameters.TabStop = true;
            this.radioButtonCopyAudioVideoParameters.Text = "Audio/Video";
            this.radioButtonCopyAudioVideoParameters.UseVisualStyleBackColor = true;
            // 
            // radioButtonCopyAllParameters
            // 
            this.radioButtonCopyAllParameters.AutoSize = true;
            this.radioButtonCopyAllParameters.Location = new System.Drawing.Point(103, 252);
            this.radioButtonCopyAllParameters.Name = "radioButtonCopyAllParameters";
            this.radioButtonCopyAllParameters.Size = new System.Drawing.Size(36, 17);
            this.radioButtonCopyAllParameters.TabIndex = 9;
            this.radioButtonCopyAllParameters.Text = "All";
            this.radioButtonCopyAllParameters.UseVisualStyleBackColor = true;
            // 
            // labelRealCameraParameters
            // 
            this.labelRealCameraParameters.AutoSize = true;
            this.labelRealCameraParameters.Location = new System.Drawing.Point(75, 203);
            this.labelRealCameraParameters.Name = "labelRealCameraParameters";
            this.labelRealCameraParameters.Size = new System.Drawing.Size(331, 13);
            this.labelRealCameraParameters.TabIndex = 8;
            this.labelRealCameraParameters.Text = "Some or all parameters can be copied to the new Virtual Camera(s):";
            // 
            // headerSourceRealCamera
            // 
            this.headerSourceRealCamera.BackColor = System.Drawing.SystemColors.Control;
            this.headerSourceRealCamera.CausesValidation = false;
            this.headerSourceRealCamera.Description = "Enter the required information for accessing the real camera.";
            this.headerSourceRealCamera.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerSourceRealCamera.Image = Resources.Add_Virtual_Camera_50px;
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
            this.deviceControlSelectBlueprint.MultiSelect = false;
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
            this.labelSelectBlueprint.Size = new System.Drawing.Size(87, 13);
            this.labelSelectBlueprint.TabIndex = 1;
            this.labelSelectBlueprint.Text = "Select Template:";
            // 
            // headerSelectBlueprint
            // 
            this.headerSelectBlueprint.BackColor = System.Drawing.SystemColors.Control;
            this.headerSelectBlueprint.CausesValidation = false;
            this.headerSelectBlueprint.Description = "The template to base the Virtual Camera(s) on.";
            this.headerSelectBlueprint.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerSelectBlueprint.Image = Resources.Add_Virtual_Camera_50px;
            this.headerSelectBlueprint.Location = new System.Drawing.Point(0, 0);
            this.headerSelectBlueprint.Name = "headerSelectBlueprint";
            this.headerSelectBlueprint.Size = new System.Drawing.Size(520, 64);
            this.headerSelectBlueprint.TabIndex = 0;
            this.headerSelectBlueprint.Title = "Template";
            // 
            // wizardPageSelectSource
            // 
            this.wizardPageSelectSource.Controls.Add(this.radioButtonSourceBlank);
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
            // radioButtonSourceBlank
            // 
            this.radioButtonSourceBlank.AutoSize = true;
            this.radioButtonSourceBlank.Checked = true;
            this.radioButtonSourceBlank.Location = new System.Drawing.Point(100, 191);
            this.radioButtonSourceBlank.Name = "radioButtonSourceBlank";
            this.radioButtonSourceBlank.Size = new System.Drawing.Size(87, 17);
            this.radioButtonSourceBlank.TabIndex = 3;
            this.radioButtonSourceBlank.TabStop = true;
            this.radioButtonSourceBlank.Text = "Blank default";
            this.radioButtonSourceBlank.UseVisualStyleBackColor = true;
            // 
            // radioButtonSourceRealCamera
            // 
            this.radioButtonSourceRealCamera.AutoSize = true;
            this.radioButtonSourceRealCamera.Location = new System.Drawing.Point(100, 145);
            this.radioButtonSourceRealCamera.Name = "radioButtonSourceRealCamera";
            this.radioButtonSourceRealCamera.Size = new System.Drawing.Size(86, 17);
            this.radioButtonSourceRealCamera.TabIndex = 3;
            this.radioButtonSourceRealCamera.Text = "Real Camera";
            this.radioButtonSourceRealCamera.UseVisualStyleBackColor = true;
            // 
            // radioButtonSourceBlueprint
            // 
            this.radioButtonSourceBlueprint.AutoSize = true;
            this.radioButtonSourceBlueprint.Location = new System.Drawing.Point(100, 168);
            this.radioButtonSourceBlueprint.Name = "radioButtonSourceBlueprint";
            this.radioButtonSourceBlueprint.Size = new System.Drawing.Size(69, 17);
            this.radioButtonSourceBlueprint.TabIndex = 2;
            this.radioButtonSourceBlueprint.Text = "Template";
            this.radioButtonSourceBlueprint.UseVisualStyleBackColor = true;
            // 
            // labelSelectSource
            // 
            this.labelSelectSource.AutoSize = true;
            this.labelSelectSource.Location = new System.Drawing.Point(75, 114);
            this.labelSelectSource.Name = "labelSelectSource";
            this.labelSelectSource.Size = new System.Drawing.Size(186, 13);
            this.labelSelectSource.TabIndex = 1;
            this.labelSelectSource.Text = "Add new Virtual Camera(s) based on:";
            // 
            // headerSelectSource
            // 
            this.headerSelectSource.BackColor = System.Drawing.SystemColors.Control;
            this.headerSelectSource.CausesValidation = false;
            this.headerSelectSource.Description = "Select a source to base the new Virtual Camera(s) on.";
            this.headerSelectSource.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerSelectSource.Image = Resources.Add_Virtual_Camera_50px;
            this.headerSelectSource.Location = new System.Drawing.Point(0, 0);
            this.headerSelectSource.Name = "headerSelectSource";
            this.headerSelectSource.Size = new System.Drawing.Size(520, 64);
            this.headerSelectSource.TabIndex = 0;
            this.headerSelectSource.Title = "Virtual Camera";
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
            this.headerSummary.Image = Resources.Add_Virtual_Camera_50px;
            this.headerSummary.Location = new System.Drawing.Point(0, 0);
            this.headerSummary.Name = "headerSummary";
            this.headerSummary.Size = new System.Drawing.Size(520, 64);
            this.headerSummary.TabIndex = 0;
            this.headerSummary.Title = "Summary";
            // 
            // AddVirtualCameraWizardForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(520, 374);
            this.ControlBox = false;
            this.Controls.Add(this.wizard);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddVirtualCameraWizardForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Virtual Camera";
            this.wizard.ResumeLayout(false);
            this.wizardPageConfig.ResumeLayout(false);
            this.wizardPageConfig.PerformLayout();
            this.groupBoxStClient.ResumeLayout(false);
            this.groupBoxStClient.PerformLayout();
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

        /// <summary>
        /// Designer container for non-control components, used by Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Hosts the five pages in the order select source, template, real camera, configuration,
        /// summary; the close handlers skip pages that the chosen source does not use.
        /// </summary>
        private WizardLibrary.Wizard.Wizard wizard;
        private WizardLibrary.Wizard.WizardPage wizardPageSelectSource;
        private WizardLibrary.Wizard.Header headerSelectSource;
        /// <summary>
        /// The designer checks this radio, but RestorePreviousValues replaces it with the saved
        /// source, Real Camera by default.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButtonSourceBlank;
        private System.Windows.Forms.RadioButton radioButtonSourceRealCamera;
        private System.Windows.Forms.RadioButton radioButtonSourceBlueprint;
        private System.Windows.Forms.Label labelSelectSource;
        private WizardLibrary.Wizard.WizardPage wizardPageSelectBlueprint;
        /// <summary>
        /// Configured with MultiSelect off; its SelectionChanged event enables Next only when
        /// exactly one template is selected.
        /// </summary>
        private DeviceControl deviceControlSelectBlueprint;
        private System.Windows.Forms.Label labelSelectBlueprint;
        private WizardLibrary.Wizard.Header headerSelectBlueprint;
        private WizardLibrary.Wizard.WizardPage wizardPageSourceRealCamera;
        private WizardLibrary.Wizard.Header headerSourceRealCamera;
        /// <summary>
        /// The designer checks this radio, matching the static default that RestorePreviousValues
        /// applies.
        /// </summary>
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
        private WizardLibrary.Wizard.WizardPage wizardPageConfig;
        private WizardLibrary.Wizard.Header headerConfig;
        private System.Windows.Forms.Label labelNumberOfCopies;
        /// <summary>
        /// MaxLength 12 limits typing to the length that the configuration page requires.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxSerialNumber;
        private System.Windows.Forms.TextBox textBoxFirstPortNumber;
        private System.Windows.Forms.TextBox textBoxNumberOfCopies;
        private System.Windows.Forms.Label labelFirstSerialNumber;
        private System.Windows.Forms.Label labelFirstPortNumber;
        private System.Windows.Forms.Label labelConfiguration;
        private WizardLibrary.Wizard.WizardPage wizardPageSummary;
        private WizardLibrary.Wizard.Header headerSummary;
        private System.Windows.Forms.TextBox textBoxSummary;
        private System.Windows.Forms.Label labelSummary;
        /// <summary>
        /// DropDownList style lets the user pick only listed entries, so SelectedItem is either the
        /// "any" string or an IPAddress.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxVirtualAddress;
        private System.Windows.Forms.Label labelAddress;
        /// <summary>
        /// Disabled in the designer and toggled by the ST checkbox's CheckedChanged handler.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxStClient;
        /// <summary>
        /// MaxLength 21 limits what the user can type; the real-camera page can also fill this box
        /// from the camera's remote server URL.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxStServerSocketAddress;
        private System.Windows.Forms.Label labelStServerSocketAddress;
        private System.Windows.Forms.CheckBox checkBoxStClient;
        /// <summary>
        /// Shows the "address : port" hint beside the ST server address box.
        /// </summary>
        private System.Windows.Forms.Label label1;
    }
}
