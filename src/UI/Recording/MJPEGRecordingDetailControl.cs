/*
 * Shows one MJPEG recording's status as five caption-and-value label pairs, which the constructor
 * places in two columns. Each call to Set overwrites all five value labels from a
 * RecordingInformation.
 */
using System.Drawing;
using System.Windows.Forms;
using CameraEngine.Data;
using CameraEngine.Statistics;
using VirtualCamera.Process;

namespace VirtualCamera.UI.Recording
{
    /// <summary>
    /// The MJPEG sibling of MPEG4RecordingDetailControl: file, source, size and elapsed time of
    /// an MJPEG recording.
    /// </summary>
    public class MJPEGRecordingDetailControl : UserControl
    {
        private Label labelFileValue;
        private Label labelAddressValue;
        private Label labelChannelValue;
        private Label labelTimeValue;
        private Label labelDataValue;

        public MJPEGRecordingDetailControl()
        {
            labelFileValue = AddLabelPair("File:", 73, 0);
            labelAddressValue = AddLabelPair("Address:", 73, 13);
            labelChannelValue = AddLabelPair("Channel:", 73, 26);
            labelTimeValue = AddLabelPair("Duration:", 270, 13);
            labelDataValue = AddLabelPair("Data:", 270, 26);
            Size = new Size(396, 68);
        }

        private Label AddLabelPair(string theText, int theX, int theY)
        {
            // Each caption is right-aligned in a 58-pixel box ending 2 pixels left of its value: a
            // value at x 73 gets its caption from x 13 to 71.
            Label value = new Label() { Location = new Point(theX, theY), AutoSize = true };
            Controls.Add(new Label() { Text = theText, Location = new Point(theX - 60, theY), Size = new Size(58, 13), TextAlign = ContentAlignment.TopRight });
            Controls.Add(value);
            return value;
        }

        /// <summary>
        /// Only MJPEG recordings are accepted; any other format throws.
        /// </summary>
        public void Set(RecordingInformation theStatus)
        {
            if (theStatus.Format != FormatTypes.MJPEG)
                throw new System.Exception("Unexpected type");
            // Only the file name is shown, without its folder.
            labelFileValue.Text = System.IO.Path.GetFileName(theStatus.Filename);
            labelAddressValue.Text = theStatus.SourceAddress + ":" + theStatus.SourceVapixPort;
            labelChannelValue.Text = theStatus.SourceChannel.ToString();
            // Size and elapsed time are formatted by DataToStringHelper, the same helper the
            // description list uses for fps.
            labelDataValue.Text = DataToStringHelper.FileSizeToString(theStatus.FileSize);
            labelTimeValue.Text = DataToStringHelper.ElapsedTimeToString(theStatus.ElapsedTime);
        }
    }
}
