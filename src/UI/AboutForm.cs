/*
 * Builds a small fixed-size About dialog in code. Two labels read the product name and version
 * from the Application object, and a single OK button closes it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace VirtualCamera.UI
{
    /// <summary>
    /// Shows the product name and the version of the program.
    /// </summary>
    public class AboutForm : Form
    {
        public AboutForm()
        {
            Label labelProduct = new Label() { Text = Application.ProductName, AutoSize = true, Location = new Point(12, 12) };
            // The bold font is derived from the form's own Font, so it keeps the form's typeface
            // and size.
            labelProduct.Font = new Font(Font, FontStyle.Bold);
            Label labelVersion = new Label() { Text = Application.ProductVersion, AutoSize = true, Location = new Point(12, 36) };
            Button buttonOK = new Button() { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(197, 64) };

            Controls.AddRange(new Control[] { labelProduct, labelVersion, buttonOK });
            Text = Application.ProductName;
            ClientSize = new Size(284, 99);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            // OK is both the accept and the cancel button, so Enter and Escape each close the
            // dialog with DialogResult.OK.
            AcceptButton = buttonOK;
            CancelButton = buttonOK;
        }
    }
}
