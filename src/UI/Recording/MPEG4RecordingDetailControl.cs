/*
 * Fills a panel of labels with the source and capture details of one MPEG-4 or H.264 recording.
 * Set only overwrites label text, so it can be called again to refresh the same control.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using VirtualCamera.Network;
using CameraEngine.Statistics;
using CameraEngine.Control;
using CameraEngine.Data;

namespace VirtualCamera.UI.Recording
{
    public partial class MPEG4RecordingDetailControl : UserControl
    {
        public MPEG4RecordingDetailControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only MPEG-4 and H.264 recordings are accepted; any other format throws.
        /// </summary>
        public void Set(RecordingInformation theStatus)
        {
            if (theStatus.Format != FormatTypes.MPEG4 && theStatus.Format != FormatTypes.H264)
                throw new Exception("Unexpected type");
            // The address and the VAPIX port are joined with a colon, matching the <address:port>
            // placeholder text set in the designer.
            labelAddressValue.Text = theStatus.SourceAddress + ":" + theStatus.SourceVapixPort;
            labelChannelValue.Text = theStatus.SourceChannel.ToString();
            labelRTSPPortValue.Text = theStatus.OtherPort.ToString();
            labelDataValue.Text = VirtualCamera.Process.DataToStringHelper.FileSizeToString(theStatus.FileSize);
            labelTimeValue.Text = VirtualCamera.Process.DataToStringHelper.ElapsedTimeToString(theStatus.ElapsedTime);
        }
    }
}
