/*
 * Wraps a RecordingFileBrowserControl in a resizable dialog. CurrentPath is passed through to the
 * control before showing, and SelectedRecordings is read from it afterwards. OK starts disabled
 * and is enabled only while the control reports at least one selected recording.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace VirtualCamera.UI.Configuration
{
    /// <summary>
    /// Browses the recordings under CurrentPath and returns the chosen ones.
    /// </summary>
    public class SelectRecordedFileForm : Form
    {
        private RecordingFileBrowserControl recordingFileBrowserControl;
        private Button buttonOK;

        public SelectRecordedFileForm()
        {
            // Anchoring on all four sides lets the browser grow with the form, while the buttons
            // stay pinned to the bottom right corner.
            recordingFileBrowserControl = new RecordingFileBrowserControl()
            {
                Location = new Point(12, 12), Size = new Size(560, 300),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            };
            // OK carries DialogResult.OK, so clicking it closes the dialog with no further check.
            buttonOK = new Button() { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(416, 326), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Enabled = false };
            Button buttonCancel = new Button() { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(497, 326), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            recordingFileBrowserControl.SelectionChanged += delegate { buttonOK.Enabled = recordingFileBrowserControl.SelectionCount > 0; };
            // A double-clicked row confirms the dialog only when OK is enabled, so a double-click
            // with nothing selected does nothing.
            recordingFileBrowserControl.DoubleClickRow += delegate { if (buttonOK.Enabled) buttonOK.PerformClick(); };

            ClientSize = new Size(584, 361);
            Controls.AddRange(new Control[] { recordingFileBrowserControl, buttonOK, buttonCancel });
            Text = "Select Recorded File";
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
        }

        public string CurrentPath
        {
            get { return recordingFileBrowserControl.CurrentPath; }
            set { recordingFileBrowserControl.CurrentPath = value; }
        }

        public ArrayList SelectedRecordings
        {
            get { return recordingFileBrowserControl.SelectedRecordings; }
        }
    }
}
