/*
 * Collects one parameter's name, value and read-only flag through three controls. The public
 * properties read and write those controls directly, so a caller sets the properties before
 * showing the dialog and reads them after an OK result. The OK button has no preset DialogResult;
 * its click handler sets it only after the name passes the check, so a refused name leaves the
 * dialog open for correction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VirtualCamera.UI.Configuration
{
    /// <summary>
    /// Edits the name, value and read-only flag of one parameter. An empty name is refused.
    /// </summary>
    public class EditParameterForm : Form
    {
        private TextBox textBoxName;
        private TextBox textBoxValue;
        private CheckBox checkBoxReadOnly;

        public EditParameterForm()
        {
            textBoxName = new TextBox() { Location = new Point(80, 12), Width = 292 };
            textBoxValue = new TextBox() { Location = new Point(80, 40), Width = 292 };
            checkBoxReadOnly = new CheckBox() { Text = "Read only", Location = new Point(80, 68), AutoSize = true };
            Button buttonOK = new Button() { Text = "OK", Location = new Point(216, 100) };
            Button buttonCancel = new Button() { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(297, 100) };
            buttonOK.Click += buttonOK_Click;

            Controls.AddRange(new Control[] {
                new Label() { Text = "Name:", Location = new Point(12, 15), AutoSize = true },
                new Label() { Text = "Value:", Location = new Point(12, 43), AutoSize = true },
                textBoxName, textBoxValue, checkBoxReadOnly, buttonOK, buttonCancel });
            Text = "Parameter";
            ClientSize = new Size(384, 135);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = buttonOK;
            // Escape maps to Cancel, whose preset DialogResult closes the dialog without running
            // the name check.
            CancelButton = buttonCancel;
        }

        /// <summary>
        /// The text box is read and written as it stands, so the name returned is exactly what was
        /// typed, surrounding spaces included.
        /// </summary>
        public string ParameterName
        {
            get { return textBoxName.Text; }
            set { textBoxName.Text = value; }
        }

        public string ParameterValue
        {
            get { return textBoxValue.Text; }
            set { textBoxValue.Text = value; }
        }

        public bool ParameterReadOnly
        {
            get { return checkBoxReadOnly.Checked; }
            set { checkBoxReadOnly.Checked = value; }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Trim makes a name of only spaces count as empty: "   " is refused, while " a " is
            // accepted and returned untrimmed.
            if (textBoxName.Text.Trim().Length == 0)
            {
                MessageBox.Show(this, Properties.Resources.Configuration_Invalid_ParameterName, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
