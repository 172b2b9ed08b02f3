/*
 * A modal picker that fills a DeviceControl with the blueprints when the form loads and enables OK
 * only while exactly one row is selected. A double-click on a row takes the same path as clicking
 * OK. After the dialog returns OK, the caller reads Blueprint for the chosen camera.
 */
using System.Drawing;
using System.Windows.Forms;
using VirtualCamera.Data;

namespace VirtualCamera.UI
{
    /// <summary>
    /// Lists the blueprints of the library; OK returns the one chosen as Blueprint.
    /// </summary>
    public class SelectBlueprintsForm : Form
    {
        private DeviceControl deviceControlBlueprints;
        private Button buttonOK;

        public SelectBlueprintsForm()
        {
            deviceControlBlueprints = new DeviceControl()
            {
                Location = new Point(12, 12), Size = new Size(560, 280), MultiSelect = false,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            };
            // OK starts disabled because no row is selected until the SelectionChanged handler
            // below first runs.
            buttonOK = new Button() { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(416, 306), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Enabled = false };
            Button buttonCancel = new Button() { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(497, 306), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            // OK is enabled only when SelectionCount is exactly 1, so a dialog that returns OK
            // always had one row selected when OK was clicked.
            deviceControlBlueprints.SelectionChanged += delegate { buttonOK.Enabled = deviceControlBlueprints.SelectionCount == 1; };
            // The double-click is accepted only while OK is enabled, so it cannot close the dialog
            // with no row selected.
            deviceControlBlueprints.RowDoubleClicked += delegate { if (buttonOK.Enabled) buttonOK.PerformClick(); };

            ClientSize = new Size(584, 341);
            Controls.AddRange(new Control[] { deviceControlBlueprints, buttonOK, buttonCancel });
            Text = Properties.Resources.MainForm_Folder_Blueprints;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            Load += delegate { deviceControlBlueprints.DisplayBlueprints(); };
        }

        public IGenericVirtualCamera Blueprint
        {
            // This is meant to be read after ShowDialog returns OK; the first selected camera is
            // the one the user chose.
            get { return deviceControlBlueprints.GetAllSelectedVirtualCameras().First.Value; }
        }
    }
}
