/*
 * Collects the settings for duplicating a camera: number of copies, first HTTP port, first serial
 * number, friendly-name flag, virtual address and remote-service client address. The caller seeds
 * FirstPortNumber, FirstSerialNumber and the client settings before showing the dialog. Some
 * properties read their controls live, while NumberOfCopies, FirstPortNumber and VirtualAddress
 * come from fields that the OK handler fills as it parses the input. The dialog closes with OK
 * only when every check passes. SourceCamera is held for the caller and is not read by the form
 * itself.
 */
using System;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using CameraEngine.Network;
using VirtualCamera.Data;
using VirtualCamera.Properties;

namespace VirtualCamera.UI
{
    /// <summary>
    /// Asks how many copies of a camera to make, and their first HTTP port, first serial number,
    /// friendly name, virtual address and remote-service client settings. The input is checked as
    /// on the configuration page of AddVirtualCameraWizardForm.
    /// </summary>
    public class DuplicateVirtualCameraWizardForm : Form
    {
        private TextBox textBoxNumberOfCopies;
        private TextBox textBoxFirstPortNumber;
        private TextBox textBoxSerialNumber;
        private CheckBox checkBoxFriendlyName;
        private ComboBox comboBoxVirtualAddress;
        private CheckBox checkBoxStClient;
        private TextBox textBoxStServerSocketAddress;

        private int myNumberOfCopies;
        private int myFirstPortNumber;
        private IPAddress myVirtualAddress;

        public DuplicateVirtualCameraWizardForm()
        {
            // AddField adds each label and text box to Controls as it goes, so only the remaining
            // controls appear in the AddRange below.
            textBoxNumberOfCopies = AddField("Number of copies:", 12, "1");
            textBoxFirstPortNumber = AddField("First HTTP port:", 40, "");
            textBoxSerialNumber = AddField("First serial number:", 68, "");
            textBoxSerialNumber.MaxLength = 12;
            checkBoxFriendlyName = new CheckBox() { Text = "Set friendly name", Checked = true, Location = new Point(140, 96), AutoSize = true };
            comboBoxVirtualAddress = new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(140, 122), Width = 232 };
            comboBoxVirtualAddress.Items.Add(Resources.IPAddress_Any);
            // Items after the first are the IPAddress objects of the local host name, so the list
            // holds one text entry followed by address objects.
            comboBoxVirtualAddress.Items.AddRange(Dns.GetHostAddresses(Dns.GetHostName()));
            comboBoxVirtualAddress.SelectedIndex = 0;
            checkBoxStClient = new CheckBox() { Text = "Remote service client", Location = new Point(140, 150), AutoSize = true };
            textBoxStServerSocketAddress = AddField("Server address:", 176, "");
            // The server address box is editable only while the client box is checked, and it is
            // validated only then.
            textBoxStServerSocketAddress.Enabled = false;
            checkBoxStClient.CheckedChanged += delegate { textBoxStServerSocketAddress.Enabled = checkBoxStClient.Checked; };
            Button buttonOK = new Button() { Text = "OK", Location = new Point(216, 212) };
            Button buttonCancel = new Button() { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(297, 212) };
            buttonOK.Click += buttonOK_Click;

            Controls.AddRange(new Control[] { checkBoxFriendlyName, new Label() { Text = "Virtual address:", Location = new Point(12, 125), AutoSize = true },
                comboBoxVirtualAddress, checkBoxStClient, buttonOK, buttonCancel });
            Text = "Duplicate Virtual Camera";
            ClientSize = new Size(384, 247);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
        }

        private TextBox AddField(string theLabel, int theY, string theText)
        {
            TextBox textBox = new TextBox() { Text = theText, Location = new Point(140, theY), Width = 232 };
            Controls.Add(new Label() { Text = theLabel, Location = new Point(12, theY + 3), AutoSize = true });
            Controls.Add(textBox);
            return textBox;
        }

        public IGenericVirtualCamera SourceCamera { get; set; }

        public int NumberOfCopies
        {
            get { return myNumberOfCopies; }
        }

        public int FirstPortNumber
        {
            get { return myFirstPortNumber; }
            set
            {
                myFirstPortNumber = value;
                // Setting the port also fills the text box, so the caller's value is shown and is
                // parsed again on OK.
                textBoxFirstPortNumber.Text = value.ToString();
            }
        }

        public string FirstSerialNumber
        {
            get { return textBoxSerialNumber.Text; }
            set { textBoxSerialNumber.Text = value; }
        }

        public bool SetFriendlyName
        {
            get { return checkBoxFriendlyName.Checked; }
        }

        public IPAddress VirtualAddress
        {
            get { return myVirtualAddress; }
        }

        public bool StClientEnabled
        {
            get { return checkBoxStClient.Checked; }
            set { checkBoxStClient.Checked = value; }
        }

        public string StServerSocketAddress
        {
            get { return textBoxStServerSocketAddress.Text; }
            set { textBoxStServerSocketAddress.Text = value; }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string error = null;
            long serial;
            string host;
            int port;
            // Checks run in order and the first failure wins; the count (1 to 4999) is parsed
            // first because the port range depends on it. The last copy's port must stay below
            // 65536: with 10 copies the first port may be at most 65525, since 65526 >= 65536 - 10
            // is refused. The serial must be exactly 12 characters that parse as hexadecimal; 12
            // hex digits fit in a long, so that parse cannot overflow, and FirstSerialNumber still
            // returns the text.
            if (!int.TryParse(textBoxNumberOfCopies.Text, out myNumberOfCopies) || myNumberOfCopies <= 0 || myNumberOfCopies >= 5000)
                error = Resources.NumberOfCopies_Invalid;
            else if (!int.TryParse(textBoxFirstPortNumber.Text, out myFirstPortNumber) || myFirstPortNumber <= 0 || myFirstPortNumber >= 65536 - myNumberOfCopies)
                error = Resources.PortNumber_Invalid;
            else if (textBoxSerialNumber.TextLength != 12)
                error = Resources.SerialNumber_LengthIsNot12;
            else if (!long.TryParse(textBoxSerialNumber.Text, System.Globalization.NumberStyles.HexNumber, null, out serial))
                error = Resources.SerialNumber_Invalid;
            else if (checkBoxStClient.Checked && !Utils.ExtractSocketParts(textBoxStServerSocketAddress.Text, out host, out port))
                error = Resources.StServerSocketAddress_Invalid;

            if (error != null)
            {
                MessageBox.Show(this, error, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The first entry is the "Any" text, not an address.
            myVirtualAddress = comboBoxVirtualAddress.SelectedItem as IPAddress ?? IPAddress.Any;
            // DialogResult is set only here, after every check and the address choice, because OK
            // has no preset result.
            DialogResult = DialogResult.OK;
        }
    }
}
