/*
 * Runs a wizard that collects a list of virtual parameters from one of three sources: a blueprint,
 * a live camera reached over the network, or a recorded file. Each source page's CloseFromNext
 * handler fills myAvailableParameters and sends the wizard on to the parameter selection page.
 * There the checked subset becomes mySelectedParameters, which the summary lists and callers read
 * through SelectedParameters. CloseFromNext and CloseFromBack handlers redirect navigation by
 * setting e.Page, and setting it to the current page keeps the user there after a failure. Static
 * fields carry the control values from one instance of the form to the next.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using VirtualCamera.Data;
using CameraEngine.Data;
using WizardLibrary.Wizard;
using System.Net;
using CameraEngine.Utility;
using CameraEngine.Config;
using System.Linq;
using CameraEngine.Config.MJPEG;

namespace VirtualCamera.UI.Configuration
{
    public partial class ImportParametersWizardForm : System.Windows.Forms.Form
    {
        #region Configuration Values

        /// <summary>
        /// These static fields outlive each form instance, so a later wizard opens with the choices
        /// of the last one that was completed. The initial values here override the designer's
        /// defaults, which check Recording and All.
        /// </summary>
        private static bool RadioButton_Source_Blueprint = true;
        private static bool RadioButton_Source_Camera = false;
        private static bool RadioButton_Source_Recording = false;
        
        private static string TextBox_Camera_Address = "";
        private static string TextBox_Camera_Username = "";
        private static string TextBox_Camera_Password = "";

        private static bool RadioButton_CopyAllParameters = false;
        private static bool RadioButton_CopyAudioVideoParameters = true;
        private static bool RadioButton_CopyDefaultParameters = false;

        /// <summary>
        /// Initially true, so serial number and port parameters are dropped from the import unless
        /// the user clears this box.
        /// </summary>
        private static bool CheckBox_IgnoreParameters = true;
        private static bool CheckBox_SelectAll = false;

        #endregion

        /// <summary>
        /// Filled by whichever source page was used last, and shown in the parameter tree when the
        /// selection page opens. It is set to null after a failed camera load.
        /// </summary>
        private List<VirtualParameter> myAvailableParameters;
        /// <summary>
        /// Set when the user leaves the parameter selection page, and read afterwards by the
        /// summary page and by callers of the form.
        /// </summary>
        private List<VirtualParameter> mySelectedParameters;

        /// <summary>
        /// Set by ParseCameraAddress. Null here means the address text was empty, could not be
        /// parsed, or could not be resolved.
        /// </summary>
        private System.Net.IPAddress myRealCameraAddress;
        private int myRealCameraPort;
        private System.Net.NetworkCredential myRealCameraCredentials;

        /// <summary>
        /// The form's result, read by the caller once the wizard has been completed.
        /// </summary>
        public List<VirtualParameter> SelectedParameters { get { return mySelectedParameters; } set { mySelectedParameters = value; } }

        public ImportParametersWizardForm()
        {
            InitializeComponent();

            // Must run after InitializeComponent because it writes into the controls created
            // there, replacing the designer's Checked states with the remembered ones.
            RestorePreviousValues();

            recordingFileBrowserControl.CurrentPath = Properties.Settings.Default.LastFolder_Recording;
        }

        #region Configuration

        /// <summary>
        /// Copies the static values into the controls. BackupCurrentValues is the reverse of this
        /// method.
        /// </summary>
        private void RestorePreviousValues()
        {
            radioButtonSourceRecording.Checked = RadioButton_Source_Recording;
            radioButtonSourceBlueprint.Checked = RadioButton_Source_Blueprint;
            radioButtonSourceRealCamera.Checked = RadioButton_Source_Camera;

            textBoxRealCameraAddress.Text = TextBox_Camera_Address;
            textBoxRealCameraPassword.Text = TextBox_Camera_Password;
            textBoxRealCameraUsername.Text = TextBox_Camera_Username;

            radioButtonCopyAllParameters.Checked = RadioButton_CopyAllParameters;
            radioButtonCopyAudioVideoParameters.Checked = RadioButton_CopyAudioVideoParameters;
            radioButtonCopyDefaultParameters.Checked = RadioButton_CopyDefaultParameters;

            checkBoxSelectAll.Checked = CheckBox_SelectAll;
            checkBoxIgnoreParameters.Checked = CheckBox_IgnoreParameters;
        }

        /// <summary>
        /// Called only from the summary page's CloseFromNext, so choices made in a wizard the user
        /// leaves before finishing are not remembered.
        /// </summary>
        private void BackupCurrentValues()
        {
            RadioButton_Source_Recording = radioButtonSourceRecording.Checked;
            RadioButton_Source_Blueprint = radioButtonSourceBlueprint.Checked;
            RadioButton_Source_Camera = radioButtonSourceRealCamera.Checked;

            TextBox_Camera_Address = textBoxRealCameraAddress.Text;
            TextBox_Camera_Password = textBoxRealCameraPassword.Text;
            TextBox_Camera_Username = textBoxRealCameraUsername.Text;

            RadioButton_CopyAllParameters = radioButtonCopyAllParameters.Checked;
            RadioButton_CopyAudioVideoParameters = radioButtonCopyAudioVideoParameters.Checked;
            RadioButton_CopyDefaultParameters = radioButtonCopyDefaultParameters.Checked;

            CheckBox_SelectAll = checkBoxSelectAll.Checked;
            CheckBox_IgnoreParameters = checkBoxIgnoreParameters.Checked;
        }

        #endregion

        #region wizardPageSelectSource - Source Selection

        /// <summary>
        /// Routes Next to the page for the chosen source radio button. If no button is checked,
        /// e.Page is left unchanged.
        /// </summary>
        private void wizardPageSelectSource_CloseFromNext(object sender, WizardLibrary.Wizard.PageEventArgs e)
        {
            if (radioButtonSourceRecording.Checked)
            {
                e.Page = wizardPageRecordingSource;
            }
            else if (radioButtonSourceBlueprint.Checked)
            {
                e.Page = wizardPageSelectBlueprint;
            }
            else if (radioButtonSourceRealCamera.Checked)
            {
                e.Page = wizardPageSourceRealCamera;
            }
        }

        #endregion

        #region wizardPageSourceRealCamera - Source Real Camera

        /// <summary>
        /// Skips the blueprint page, which comes before this page in the wizard's Pages list, and
        /// returns straight to source selection.
        /// </summary>
        private void wizardPageSourceRealCamera_CloseFromBack(object sender, WizardLibrary.Wizard.PageEventArgs e)
        {
            e.Page = wizardPageSelectSource;
        }

        #endregion

        #region wizardPageSelectBlueprint - Source Blueprint

        /// <summary>
        /// Copies the parameters of the single selected blueprint into myAvailableParameters. If
        /// the selection is not exactly one, the user stays on this page.
        /// </summary>
        private void wizardPageSelectBlueprint_CloseFromNext(object sender, WizardLibrary.Wizard.PageEventArgs e)
        {
            if (deviceControlSelectBlueprint.SelectionCount == 1)
            {
                // Safe only because the enclosing check guarantees exactly one selected entry.
                IGenericVirtualCamera aVirtualCamera = deviceControlSelectBlueprint.GetAllSelectedVirtualCameras().First.Value;

                myAvailableParameters = new List<VirtualParameter>();

                foreach (VirtualParameter aParameter in aVirtualCamera.Parameters.Parameters)
                {
                    // Builds a new VirtualParameter for each entry, so the available list holds
                    // its own objects, and keeps the blueprint's ReadOnly flag.
                    myAvailableParameters.Add(new VirtualParameter(
                        aParameter.Name,
                        aParameter.Value,
                        aParameter.ReadOnly));
                }

                e.Page = wizardPageParameterSelection;
            }
            else
            {
                e.Page = wizardPageSelectBlueprint;
            }
        }

        #endregion

        #region wizardPageRecordingSource - Source Recording

        /// <summary>
        /// Without this redirect, Back would go to the previous entry in the Pages list, which is
        /// the real camera page.
        /// </summary>
        private void wizardPageRecordingSource_CloseFromBack(object sender, WizardLibrary.Wizard.PageEventArgs e)
        {
            e.Page = wizardPageSelectSource;
        }

        #endregion

        #region wizardPageParameterSelection - Parameter Selection

        /// <summary>
        /// Back returns to the page of whichever source was chosen, not to the page just before
        /// this one in the Pages list.
        /// </summary>
        private void wizardPageParameterSelection_CloseFromBack(object sender, WizardLibrary.Wizard.PageEventArgs e)
        {
            if (radioButtonSourceRecording.Checked)
            {
                e.Page = wizardPageRecordingSource;
            }
            else if (radioButtonSourceBlueprint.Checked)
            {
                e.Page = wizardPageSelectBlueprint;
            }
            else if (radioButtonSourceRealCamera.Checked)
            {
                e.Page = wizardPageSourceRealCamera;
            }
        }

        #endregion   


        #region wizardPageSelectBlueprint - Template Selection

        /// <summary>
        /// Refreshes the blueprint list each time the page is entered from Next. Next stays
        /// disabled until SelectionChanged reports exactly one selection.
        /// </summary>
        private void wizardPageSelectBlueprint_ShowFromNext(object sender, EventArgs e)
        {
            deviceControlSelectBlueprint.DisplayBlueprints();
            wizard.NextEnabled = false;
        }

        private void deviceControlSelectBlueprint_SelectionChanged(object sender, EventArgs e)
        {
            wizard.NextEnabled = deviceControlSelectBlueprint.SelectionCount == 1;
        }


        #endregion
        #region wizardPageSourceRealCamera - Real Camera Source

        /// <summary>
        /// Resolves the address, builds credentials, loads the chosen subset of parameters from the
        /// camera, and converts them. Every failure path sets e.Page back to this page and shows a
        /// message.
        /// </summary>
        private void wizardPageSourceRealCamera_CloseFromNext(object sender, PageEventArgs e)
        {
            // The cursor will be a wait cursor to indicate to the user that this task might take a while.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // Move on to the parameter selection page unless something fails.
            e.Page = wizardPageParameterSelection;

            // Check that given address is valid.
            myRealCameraAddress = null;
            // ref is used because the caller has just set the field to null, and
            // ParseCameraAddress assigns it only on success, so null marks any failure.
            ParseCameraAddress(ref myRealCameraAddress, out myRealCameraPort);
            if (myRealCameraAddress == null)
            {
                // Invalid Address to Real Camera.
                System.Windows.Forms.MessageBox.Show(this,
                    Properties.Resources.Network_InvalidAddressFailure,
                    this.Text,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);

                e.Page = wizardPageSourceRealCamera;
                return;
            }

            // Parse the given credentials.
            if (textBoxRealCameraUsername.Text.Length > 0 && textBoxRealCameraPassword.Text.Length > 0)
            {
                // Credentials are built only when both username and password are non-empty.
                // Otherwise null is passed to the camera.
                myRealCameraCredentials = new System.Net.NetworkCredential(textBoxRealCameraUsername.Text, textBoxRealCameraPassword.Text);
            }
            else
            {
                myRealCameraCredentials = null;
            }

            // Find out which subset of parameters the user wants to import.
            VirtualCamera.Network.Camera.ParameterSubset aParameterSubset = VirtualCamera.Network.Camera.ParameterSubset.Default;
            // When neither All nor Audio/Video is checked (the Minimum button), the Default subset
            // set above is kept.
            if (radioButtonCopyAllParameters.Checked)
            {
                aParameterSubset = VirtualCamera.Network.Camera.ParameterSubset.All;
            }
            else if (radioButtonCopyAudioVideoParameters.Checked)
            {
                aParameterSubset = VirtualCamera.Network.Camera.ParameterSubset.AudioVideo;
            }

            // Connect to the camera and grab its parameters.
            try
            {
                // Any exception from construction, loading or conversion lands in the catch below,
                // which clears myAvailableParameters.
                VirtualCamera.Network.Camera aCamera = new VirtualCamera.Network.Camera(myRealCameraAddress, myRealCameraPort, myRealCameraCredentials);
                aCamera.Load(aParameterSubset);

                myAvailableParameters = ConvertParametersToVirtual(aCamera.Parameters);
            }
            catch (Exception ex)
            {
                myAvailableParameters = null;
                e.Page = wizardPageSourceRealCamera;

                // Connect failure.
                if (ex is System.Net.WebException)
                {
                    var aWebException = (System.Net.WebException)ex;
                    
                    // Only an HTTP 401 response gets the credentials message and returns early.
                    // Every other exception, including other HTTP status codes, falls through to
                    // the generic connection failure message.
                    if (aWebException.Response != null && aWebException.Response is System.Net.HttpWebResponse)
                    {
                        System.Net.HttpStatusCode aHttpWebResponseError = ((System.Net.HttpWebResponse)aWebException.Response).StatusCode;
                        if (aHttpWebResponseError == System.Net.HttpStatusCode.Unauthorized)
                        {
                            // Authorisation failed.
                            System.Windows.Forms.MessageBox.Show(this,
                                Properties.Resources.Network_CredentialsFailure,
                                this.Text,
                                System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Warning);

                            return;
                        }
                    }
                }

                // Connecting failed.
                System.Windows.Forms.MessageBox.Show(this,
                    Properties.Resources.Network_ConnectionFailure,
                    this.Text,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        #endregion

        #region wizardPageRecordingSource - Recording Source

        /// <summary>
        /// Sets the Next button from the current file selection when the page is entered, because
        /// the selection may survive from an earlier visit.
        /// </summary>
        private void wizardPageRecordingSource_ShowFromNext(object sender, EventArgs e)
        {
            wizard.NextEnabled = recordingFileBrowserControl.SelectionCount == 1;
        }

        private void recordingFileBrowserControl_SelectionChanged(object sender, EventArgs e)
        {
            wizard.NextEnabled = recordingFileBrowserControl.SelectionCount == 1;
        }

        /// <summary>
        /// Next is enabled only with exactly one selection, so index 0 exists. Only the MJPEG and
        /// MPEG4 description types are read; any other type leaves the list null.
        /// </summary>
        private void wizardPageRecordingSource_CloseFromNext(object sender, PageEventArgs e)
        {
            List<DeviceParameter> aParameterList = null;

            if(recordingFileBrowserControl.SelectedRecordings[0] is MJPEGFileSourceDescription)
            {
                MJPEGFileSourceDescription aDevice = (MJPEGFileSourceDescription)recordingFileBrowserControl.SelectedRecordings[0];
                aParameterList = MJPEGFileSourceDescription.GetRecordedParameters(aDevice.Filename);
            }
            else if (recordingFileBrowserControl.SelectedRecordings[0] is CameraEngine.Config.MPEG4.MPEG4FileDescription)
            {
                CameraEngine.Config.MPEG4.MPEG4FileDescription aDevice = (CameraEngine.Config.MPEG4.MPEG4FileDescription)recordingFileBrowserControl.SelectedRecordings[0];
                aParameterList = aDevice.GetRecordedParameters();
            }

            // Both a null list (unsupported type) and an empty list show the same message and keep
            // the user on this page.
            if(aParameterList == null || aParameterList.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show(this,
                    Properties.Resources.ImportParameters_NoRecordedParameters,
                    this.Text,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);

                e.Page = wizardPageRecordingSource;
            }
            else
            {
                // On success e.Page is left as it is. In the wizard's Pages list the parameter
                // selection page follows this one.
                myAvailableParameters = ConvertParametersToVirtual(aParameterList);
            }
        }


        #endregion

        #region wizardPageParameterSelection - Parameter Selection

        private void wizardPageParameterSelection_ShowFromNext(object sender, EventArgs e)
        {
            // Reloads the tree from the current source on every forward entry, then applies the
            // Select All box state to all nodes.
            parameterTreeControl.VirtualParameters = myAvailableParameters;
            parameterTreeControl.CheckAllNodes(checkBoxSelectAll.Checked);
        }

        private void wizardPageParameterSelection_CloseFromNext(object sender, PageEventArgs e)
        {
            // Removing ignored parameters afterwards means they are dropped even when the user
            // checked them in the tree.
            mySelectedParameters = parameterTreeControl.GetCheckedParameters();

            // Remove ignored parameters from the list.
            if (checkBoxIgnoreParameters.Checked)
            {
                RemoveIgnoredParameters(mySelectedParameters);
            }
        }


        #endregion

        #region wizardPageSummary - Summary

        /// <summary>
        /// Joins the selected names with CRLF, for example A and B give "A\r\nB\r\n". The joined
        /// text is inserted into the resource format string.
        /// </summary>
        private void wizardPageSummary_ShowFromNext(object sender, EventArgs e)
        {
            string aParameterList = "";
            foreach (var aParameter in mySelectedParameters)
            {
                aParameterList = aParameterList + aParameter.Name + "\r\n";
            }

            string aSummary = string.Format(Properties.Resources.ImportParameters_Summary, aParameterList);
            // The resource text holds literal backslash sequences, which are turned into a real
            // CRLF and a real tab here.
            textBoxSummary.Text = aSummary.Replace("\\r\\n", "\r\n").Replace("\\t", "\t");
        }

        private void wizardPageSummary_CloseFromNext(object sender, PageEventArgs e)
        {
            BackupCurrentValues();
        }

        #endregion


        #region Extra Helpers

        /// <summary>
        /// Modifies the passed list in place. Matching ignores case because both sides are
        /// lowercased, so "network.rtsp.port" is also removed.
        /// </summary>
        private void RemoveIgnoredParameters(List<VirtualParameter> theParameters)
        {
            List<VirtualParameter> aRemovedParameters = new List<VirtualParameter>();

            foreach (VirtualParameter aParameter in theParameters)
            {
                string aParameterLowercase = aParameter.Name.ToLower();
                if (aParameterLowercase == "Properties.System.SerialNumber".ToLower() ||
                    aParameterLowercase == "Network.RTSP.Port".ToLower() ||
                    aParameterLowercase == "System.BoaPort".ToLower())
                {
                    // Remove these parameters from the list of available parameters.  These paramters must always remain unique.
                    aRemovedParameters.Add(aParameter);
                }
            }

            // Removal happens in a second loop, because removing from a List while a foreach
            // enumerates it throws InvalidOperationException.
            foreach (VirtualParameter aParameter in aRemovedParameters)
            {
                theParameters.Remove(aParameter);
            }
        }

        /// <summary>
        /// Maps device parameters to virtual ones by name and value only, so the ReadOnly flag is
        /// not set here as it is for blueprints.
        /// </summary>
        private List<VirtualParameter> ConvertParametersToVirtual(List<DeviceParameter> aParameterList)
        {
            List<VirtualParameter> aVirtualParameters = new List<VirtualParameter>();

            foreach (DeviceParameter aParameter in aParameterList)
            {
                string aParameterName = aParameter.Name;
                // The check is case-insensitive. Substring(5) drops exactly the five characters of
                // the prefix, so "Root.System.BoaPort" becomes "System.BoaPort", which
                // RemoveIgnoredParameters can then match.
                if (aParameterName.ToLower().StartsWith("root.") == true)
                {
                    // Remove the "root" portion of the parameter name.
                    aParameterName = aParameterName.Substring(5);
                }

                aVirtualParameters.Add(new VirtualParameter(aParameterName, aParameter.Value));
            }

            return aVirtualParameters;
        }

        #endregion

        #region Real Camera Helpers

        /// <summary>
        /// Reads host[:port] from the address box, with the port defaulting to 80. For "name:8080"
        /// the port becomes 8080, and "name" is tried as a literal IP before a DNS lookup.
        /// </summary>
        private void ParseCameraAddress(ref System.Net.IPAddress theAddress, out int thePort)
        {
            thePort = 80;
            if (textBoxRealCameraAddress.Text.Length > 0)
            {
                string[] aParts = textBoxRealCameraAddress.Text.Split(new char[] { ':' });

                try
                {
                    if (aParts.Length > 1)
                    {
                        // A non-numeric port throws before the host is parsed, so the catch leaves
                        // theAddress as it was (null from the caller).
                        thePort = int.Parse(aParts[1]);
                    }

                    if (System.Net.IPAddress.TryParse(aParts[0], out theAddress) == false)
                    {
                        System.Net.IPAddress[] aAddressList = System.Net.Dns.GetHostAddresses(aParts[0]);
                        // Takes the first address DNS returns. An empty result throws
                        // IndexOutOfRangeException, which is caught below and leaves the address
                        // unset.
                        theAddress = aAddressList[0];
                    }
                }
                catch (Exception)
                {
                    // Leave address blank.
                }
            }
        }

        #endregion

        /// <summary>
        /// Applies immediately to the current tree. The same state is also applied whenever the
        /// selection page is entered from Next.
        /// </summary>
        private void checkBoxSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            // Loop through the TreeView and check or uncheck the parameters

            parameterTreeControl.CheckAllNodes(checkBoxSelectAll.Checked);
        }


    }
}
