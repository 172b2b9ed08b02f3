/*
 * Runs a modal dialog that starts recording when it is shown and follows the recording until the
 * recorder reports completion. On Shown it subscribes to the recorder's status and completion
 * events and to the status control's selection event, then starts recording; FormClosing removes
 * those subscriptions. Each status update is moved onto the UI thread, cached, passed to the
 * status control and used to refresh the detail panel for the selected recording. On completion
 * the final list is cached, a success or failure message is shown, and the dialog closes with OK.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using VirtualCamera.UI.Recording;
using CameraEngine.Config.Recording;
using CameraEngine.Statistics;
using System.Timers;

namespace VirtualCamera.UI
{
    public partial class MultiRecordingStatusDialog : Form
    {
        /// <summary>
        /// Compared against each entry's ID in UpdateDialog; null means no recording is selected.
        /// </summary>
        RecordingDescription mySelectedDescription = null;
        /// <summary>
        /// Kept in a field so the same delegate instance is subscribed, unsubscribed and re-posted
        /// through BeginInvoke.
        /// </summary>
        private RecordingInformationUpdateHandler myUpdateHandler;
        /// <summary>
        /// Static, so every instance of the dialog shares it; it holds whichever list arrived last,
        /// from a status update or from the completion event.
        /// </summary>
        private static RecordingInformationList myLatestList;

        public MultiRecordingStatusDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Blocks until DialogResult is set; recording itself starts in the Shown handler, not
        /// here.
        /// </summary>
        public void Start(IWin32Window theParent)
        {
            //start recording and show dialog
            ShowDialog(theParent);
        }

        private void Stop()
        {
            // Disabling the button blocks repeated stop requests; the dialog closes only once the
            // completion event arrives.
            buttonStopRecording.Enabled = false;
            VirtualCamera.Process.RecordingManager.StopRecording();
        }


        private void buttonStopRecording_Click(object sender, EventArgs e)
        {
            Stop();
        }

      
        private void OnRecordingStatusGroupUpdate(RecordingInformationList theStatusData)
        {

            //must be double checked for the first update....
            //we're getting the update in the forms thread when the form->beginInvoke has just been called
            if (InvokeRequired)
            {
                // Re-posts this call to the UI thread without blocking the raising thread, then
                // returns.
                BeginInvoke(myUpdateHandler, theStatusData);
                return;
            }

            myLatestList = theStatusData;
            UpdateDialog();
        }

        private void UpdateDialog()
        {
            recordingStatusControl1.UpdateStatusForRecordingGroup(myLatestList);


            // If nothing is selected or the selected ID is absent from this update, the detail
            // panel is left unchanged.
            foreach (RecordingInformation info in myLatestList)
            {
                if (info.ID == mySelectedDescription)
                {
                    UpdateDetails(info);
                    break;
                }
            }
        }


        private void OnSelectionChanged(RecordingDescription theSelectedDescription)
        {
            // Both detail controls are hidden until the next update containing the selected ID
            // shows the right one; until then the wait label is visible.
            mySelectedDescription = theSelectedDescription;
            mjpegRecordingDetailControl1.Visible = false;
            mpeg4RecordingDetailControl1.Visible = false;

            groupBoxDetails.Text = Properties.Resources.MultiRecordingStatusDialog_DetailsHeader;
            if (theSelectedDescription == null)
            {

                labelNoSelectionText.Visible = true;
                labelAccessingText.Visible = false;
                return;
            }

            labelNoSelectionText.Visible = false;
            labelAccessingText.Visible = true;
        }

        private void UpdateDetails(RecordingInformation theData)
        {
            // The header becomes the plain details header followed by " - " and the parsed format
            // name.
            groupBoxDetails.Text = Properties.Resources.MultiRecordingStatusDialog_DetailsHeader + " - " + Data.FormatTypeContainer.Parse(theData.Format).ToString();

            // MJPEG uses one detail control, while MPEG4 and H264 share the other; any other
            // format only changes the header.
            if (theData.Format == CameraEngine.Data.FormatTypes.MJPEG)
            {

                if (!mjpegRecordingDetailControl1.Visible)
                {
                    mjpegRecordingDetailControl1.Visible = true;
                }
                mjpegRecordingDetailControl1.Set(theData);

            }
            else if (theData.Format == CameraEngine.Data.FormatTypes.MPEG4 || theData.Format == CameraEngine.Data.FormatTypes.H264)
            {
                if (!mpeg4RecordingDetailControl1.Visible)
                {
                    mpeg4RecordingDetailControl1.Visible = true;
                }

                mpeg4RecordingDetailControl1.Set(theData);


            }

        }

        private void HandleRecordingHasStopped(object theSender, AsyncCompletedEventArgs theArgs)
        {
            if (InvokeRequired)
            {
                // Invoke is synchronous, so the raising thread waits until the dialog has handled
                // completion.
                Invoke(new AsyncCompletedEventHandler(HandleRecordingHasStopped), theSender, theArgs);
                return;
            }

            myLatestList = theArgs.UserState as RecordingInformationList;

            ShowFinishedDialog();

            // Setting DialogResult closes the modal dialog, which raises FormClosing and lets
            // ShowDialog in Start return.
            DialogResult = DialogResult.OK;
        }

        private void ShowFinishedDialog()
        {

            if (InvokeRequired)
            {
                // Message boxes owned by this form must be shown from its UI thread.
                throw new Exception("invoke required");
            }

            RecordingInformationList failedList = myLatestList.FilterByState(CameraEngine.RecordingState.Failed);

            if (failedList.Count == 0)
            {
                MessageBox.Show(this, Properties.Resources.Recording_RecordingOKMessage, Properties.Resources.Recording_RecordingDialogLabel);
            }
            else
            {

                // Each failed file name is prefixed with a newline, so the message lists one name
                // per line; the format string receives the names as {0} and a newline as {1}.
                String failedFileNames = "";

                foreach (RecordingInformation recordingInformation in failedList)
                {
                    failedFileNames += Environment.NewLine + recordingInformation.Filename;
                }

                String theMessage = String.Format(Properties.Resources.Recording_RecordingFailedMessage, failedFileNames, Environment.NewLine);

                MessageBox.Show(this, theMessage, Properties.Resources.Recording_RecordingDialogLabel, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        private void MultiRecordingDialog_FormClosing(object sender, FormClosingEventArgs e)
        {

            // Removal uses the same delegate instance added in the Shown handler.
            CameraEngine.Recorder.RecordingStatusUpdate -= myUpdateHandler;
            CameraEngine.Recorder.RecordingCompleted -= HandleRecordingHasStopped;


            recordingStatusControl1.SelectionChanged -= OnSelectionChanged;
        }

        private void MultiRecordingDialog_Shown(object sender, EventArgs e)
        {
            recordingStatusControl1.SelectionChanged += OnSelectionChanged;

            myUpdateHandler = OnRecordingStatusGroupUpdate;
            CameraEngine.Recorder.RecordingStatusUpdate += myUpdateHandler;
            CameraEngine.Recorder.RecordingCompleted += HandleRecordingHasStopped;
            // Recording starts only after all handlers are attached, so the first status and
            // completion events reach this dialog.
            VirtualCamera.Process.RecordingManager.StartRecording();
        }
    }
}
