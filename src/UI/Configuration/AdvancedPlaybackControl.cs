/*
 * Shows three playback options for a virtual camera as check boxes and writes them back:
 * multi-channel mode, shared playback of the MJPEG and MPEG4 source descriptions in every channel,
 * and audio on or off. UpdateUI fills the boxes from the camera and ConfigureCamera applies them.
 * When the page is hidden, the multi-channel flag is copied into the dialog's shared DialogState,
 * where other pages can read it.
 */
using System.Windows.Forms;
using CameraEngine.Config;
using CameraEngine.Config.MJPEG;
using CameraEngine.Config.MPEG4;
using VirtualCamera.Data;
using VirtualCamera.Process;
using VirtualCamera.UI.Configuration;


namespace VirtualCamera.UI.Configuration
{
    /// <summary>
    /// Advanced Playback Settings page
    /// </summary>
    public partial class AdvancedPlaybackControl : UserControl, IConfigPage
    {
        public AdvancedPlaybackControl()
        {
            InitializeComponent();
        }

        #region IConfigPage Members

        void IConfigPage.UpdateUI(IGenericVirtualCamera theCamera)
        {
            // Two or more channels count as video server mode; zero or one channel leaves the box
            // unchecked.
            checkBoxVideoServer.Checked = theCamera.Channels.Count > 1;
            checkBoxSharePlayback.Checked = IsShared(theCamera);
            checkBoxDisableAudio.Checked = !theCamera.EnableAudio;
        }

        private bool IsShared(IGenericVirtualCamera theCamera)
        {
            // A camera with no channels counts as shared, so the box starts checked.
            if (theCamera.Channels.Count == 0) return true;
            // Returns true at the first channel that has no descriptions at all, or that has any
            // sharable MJPEG or MPEG4 description. It returns false only if every channel has
            // descriptions and none is sharable. Example: channels {MJPEG: [not sharable]} and
            // {MJPEG: [], MPEG4: []} give true, from the empty second channel.
            foreach(Channel channel in theCamera.Channels)
            {
                if (channel.MJPEG.Count == 0 && channel.MPEG4.Count == 0) return true;
                if (channel.MJPEG.Exists(delegate(MJPEGBaseSourceDescription description)
                                      {
                                          return description.Sharable;
                                      })) return true;
                if (channel.MPEG4.Exists(delegate(MPEG4Description description)
                                      {
                                          return description.IsSharable;
                                      })) return true;
            }
            return false;
        }

        void IConfigPage.ConfigureCamera(IGenericVirtualCamera theCamera)
        {
            // Sharing is applied before the channel list is trimmed, so channels that are about to
            // be removed are also updated.
            SetShared(theCamera, checkBoxSharePlayback.Checked);
            CheckVideoServer(theCamera);
            theCamera.EnableAudio = !checkBoxDisableAudio.Checked;
        }

        private void CheckVideoServer(IGenericVirtualCamera theCamera)
        {
            // Turning the box on never adds channels. Turning it off keeps only channel 0, for
            // example 3 channels leads to RemoveRange(1, 2).
            if (!checkBoxVideoServer.Checked && theCamera.Channels.Count > 1)
            {
                theCamera.Channels.RemoveRange(1, theCamera.Channels.Count-1);
            }
        }

        private void SetShared(IGenericVirtualCamera theCamera, bool theShared)
        {
            foreach (Channel channel in theCamera.Channels)
            {
                foreach (MJPEGBaseSourceDescription description in channel.MJPEG)
                {
                    description.Sharable = theShared;
                }
                foreach (MPEG4Description description in channel.MPEG4)
                {
                    description.IsSharable = theShared;
                }
            }
        }

        bool IConfigPage.BeforeHide(DialogState theState)
        {
            ((IConfigPage)this).GetState(theState);
            return true;
        }

        void IConfigPage.BeforeShow(DialogState theState)
        {
            
        }

        void IConfigPage.GetState(DialogState theState)
        {
            theState.IsVideoServer = checkBoxVideoServer.Checked;
        }

        #endregion
    }
}
