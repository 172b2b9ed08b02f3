/*
 * A modal list that shows one name and one status text per camera under a description line.
 * Callers set Description, call AddVirtualCamera once for each camera, and then show the form.
 * ShowDialog gives the user OK and Cancel to confirm or back out. ShowOkDialog turns the form into
 * a notice that only OK can close.
 */
using System.Drawing;
using System.Windows.Forms;
using VirtualCamera.Data;
using VirtualCamera.Process;

namespace VirtualCamera.UI
{
    /// <summary>
    /// Lists cameras, each with a status text, under a description. ShowDialog offers OK and
    /// Cancel; ShowOkDialog offers OK alone.
    /// </summary>
    public class SelectedDevicesForm : Form
    {
        private Label labelDescription;
        private ListView listViewDevices;
        private Button buttonOK;
        private Button buttonCancel;

        public SelectedDevicesForm()
        {
            labelDescription = new Label() { Location = new Point(12, 9), Size = new Size(400, 40) };
            listViewDevices = new ListView()
            {
                Location = new Point(12, 52), Size = new Size(400, 160), View = View.Details, FullRowSelect = true,
                HeaderStyle = ColumnHeaderStyle.Nonclickable, Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            };
            // The two columns follow the order of the texts built in AddVirtualCamera, with the
            // name first and the status second.
            listViewDevices.Columns.Add("Name", 250);
            listViewDevices.Columns.Add("Status", 140);
            buttonOK = new Button() { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(256, 224), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            buttonCancel = new Button() { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(337, 224), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };

            ClientSize = new Size(424, 259);
            Controls.AddRange(new Control[] { labelDescription, listViewDevices, buttonOK, buttonCancel });
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
        }

        /// <summary>
        /// This property can only be set; the form never reads the text back.
        /// </summary>
        public string Description
        {
            set { labelDescription.Text = value; }
        }

        public void AddVirtualCamera(IGenericVirtualCamera theCamera, string theStatus)
        {
            // Rows appear in the order of the calls, and the same camera added twice appears
            // twice.
            listViewDevices.Items.Add(new ListViewItem(new string[] { MiscTools.GetVirtualCameraName(theCamera), theStatus }));
        }

        /// <summary>
        /// Shows the list with OK alone, for a list that only informs.
        /// </summary>
        public DialogResult ShowOkDialog(IWin32Window theOwner)
        {
            // Cancel's spot at the bottom right is free once Cancel is hidden, so OK moves there
            // and the layout keeps no gap. These changes stay on the instance, so a later
            // ShowDialog on the same form still shows OK alone.
            buttonCancel.Visible = false;
            buttonOK.Location = buttonCancel.Location;
            // With OK as the CancelButton, pressing Escape also clicks OK. Enter and Escape
            // therefore both return DialogResult.OK.
            CancelButton = buttonOK;
            return ShowDialog(theOwner);
        }
    }
}
