/*
 * Hosts a RecordingDescriptionControl and drives it through the static RecordingManager, which the
 * constructor points at this control so that adds, replacements and removals made through the
 * manager show up in the list. Add and Edit open a RecordingSourceWizard and pass its source and
 * description to the manager. Remove and the Delete key remove the selected rows through the
 * manager. Record checks the file names through the manager, then hands over to a
 * MultiRecordingStatusDialog. Button states follow the control's selection and row-count events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CameraEngine.Config.Recording;
using VirtualCamera.Process;
using VirtualCamera.Properties;

namespace VirtualCamera.UI
{
    /// <summary>
    /// The advanced recording form: a list of recording descriptions that are added, edited and
    /// removed with the recording wizard, then recorded together.
    /// </summary>
    public class MultiRecordForm : Form
    {
        private RecordingDescriptionControl recordingDescriptionControl;
        private Button buttonEdit;
        private Button buttonRemove;
        private Button buttonRecord;

        public MultiRecordForm()
        {
            recordingDescriptionControl = new RecordingDescriptionControl()
            {
                Location = new Point(12, 12), Size = new Size(600, 260),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            };
            Button buttonAdd = new Button() { Text = "Add...", Location = new Point(12, 284), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            buttonEdit = new Button() { Text = "Edit...", Location = new Point(93, 284), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            buttonRemove = new Button() { Text = "Remove", Location = new Point(174, 284), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            buttonRecord = new Button() { Text = Resources.RecordForm_RecordButton_Record, Location = new Point(456, 284), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Enabled = false };
            Button buttonClose = new Button() { Text = "Close", DialogResult = DialogResult.Cancel, Location = new Point(537, 284), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            buttonAdd.Click += buttonAdd_Click;
            // Edit reads the first selected description; UpdateButtonStates enables this button
            // only when exactly one row is selected.
            buttonEdit.Click += delegate { EditDescription(recordingDescriptionControl.SelectedDescriptions[0]); };
            buttonRemove.Click += delegate { RecordingManager.RemoveSelectedDescriptions(); };
            buttonRecord.Click += buttonRecord_Click;

            recordingDescriptionControl.SelectionChanged += delegate { UpdateButtonStates(); };
            // Record depends on the row count, not on the selection, so it stays enabled while any
            // description exists.
            recordingDescriptionControl.NumDescriptionsChanged += delegate(int theCount)
            {
                buttonRecord.Enabled = theCount > 0;
                UpdateButtonStates();
            };
            recordingDescriptionControl.EditDescription += EditDescription;
            recordingDescriptionControl.DeletePressed += RecordingManager.RemoveSelectedDescriptions;

            ClientSize = new Size(624, 319);
            Controls.AddRange(new Control[] { recordingDescriptionControl, buttonAdd, buttonEdit, buttonRemove, buttonRecord, buttonClose });
            Text = Resources.Recording_RecordingDialogLabel;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            CancelButton = buttonClose;

            // The recording manager keeps its descriptions in this control, on the simple
            // wizard's path too.
            RecordingManager.RecordingControl = recordingDescriptionControl;
            // Called once here so that Edit and Remove start disabled before any selection event
            // arrives.
            UpdateButtonStates();
        }

        public void Open(IWin32Window theOwner)
        {
            // Open is modal: it returns only when the form is closed.
            ShowDialog(theOwner);
        }

        private void UpdateButtonStates()
        {
            int selected = recordingDescriptionControl.SelectedDescriptions.Length;
            buttonEdit.Enabled = selected == 1;
            buttonRemove.Enabled = selected > 0;
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            using (RecordingSourceWizard wizard = new RecordingSourceWizard() { Mode = WizardMode.Add })
            {
                if (wizard.OpenDialog(this) == DialogResult.OK)
                {
                    RecordingDescription description = wizard.ExtractDescription();
                    // The source parameters are set before the description is added. FillRow in
                    // RecordingDescriptionControl reads a non-MJPEG row's resolution and fps from
                    // RecordingManager.LookupSource when the row is filled.
                    RecordingManager.SetSourceParameters(wizard.ExtractRecordingSource());
                    RecordingManager.AddNewDescription(description);
                    wizard.Remember(description);
                }
            }
        }

        private void EditDescription(RecordingDescription theDescription)
        {
            using (RecordingSourceWizard wizard = new RecordingSourceWizard())
            {
                if (wizard.OpenDialog(theDescription, this) == DialogResult.OK)
                {
                    RecordingManager.SetSourceParameters(wizard.ExtractRecordingSource());
                    // The control's ReplaceDescription matches rows by reference to the old
                    // description, so the same instance given to the wizard is passed here.
                    RecordingManager.ReplaceDescription(theDescription, wizard.ExtractDescription());
                }
            }
        }

        /// <summary>
        /// Duplicate file names stop the recording; files that exist already are overwritten only
        /// when the user agrees.
        /// </summary>
        private void buttonRecord_Click(object sender, EventArgs e)
        {
            // Duplicates are checked before existing files, so a clash among the descriptions is
            // reported even when the user would have agreed to overwrite.
            List<string> duplicates = RecordingManager.GetDuplicateFilenames();
            if (duplicates.Count > 0)
            {
                MessageBox.Show(this, string.Format(Resources.RecordForm_DuplicateFilename_Text, JoinLines(duplicates)),
                    Resources.RecordForm_DuplicateFilename_Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            List<string> existing = RecordingManager.GetExistingFilenames();
            // Any answer but Yes to the overwrite warning cancels the recording.
            if (existing.Count > 0 && MessageBox.Show(this, string.Format(Resources.RecordForm_MultiExistingFilesWarning_Text, JoinLines(existing)),
                    Resources.RecordForm_MultiExistingFilesWarning_Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
            {
                return;
            }

            // The status dialog is disposed when Start returns.
            using (MultiRecordingStatusDialog statusForm = new MultiRecordingStatusDialog())
            {
                statusForm.Start(this);
            }
        }

        private static string JoinLines(List<string> theLines)
        {
            // The leading newline puts the first name on its own line; for example, "a" and "b"
            // yield a newline, a, a newline, b.
            return Environment.NewLine + string.Join(Environment.NewLine, theLines.ToArray());
        }
    }
}
