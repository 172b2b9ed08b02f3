/*
 * Edits the video and audio multicast addresses and ports in the camera's RTPSettings. Each text
 * box's Validating handler sets or clears a message on the ExtendedErrorProvider. BeforeHide
 * refuses to leave the page while any message remains. ConfigureCamera parses the text directly,
 * so it depends on that check having passed.
 */
using System.ComponentModel;
using System.Net;
using System.Windows.Forms;
using VirtualCamera.Data;
using VirtualCamera.Properties;

namespace VirtualCamera.UI.Configuration
{
    /// <summary>
    /// RTP Settings Page
    /// </summary>
    public partial class AdvancedRTPControl : UserControl, IConfigPage
    {
        public AdvancedRTPControl()
        {
            InitializeComponent();
        }

        #region IConfigPage Members

        void IConfigPage.UpdateUI(IGenericVirtualCamera theCamera)
        {
            // IPAddress.ToString gives text in the same form that IPAddress.TryParse accepts in
            // the address validator.
            textBoxVideoAddress.Text = theCamera.RTPSettings.VideoMulticastAddress.ToString();
            textBoxVideoPort.Text = theCamera.RTPSettings.RTPMulticastVideoPort.ToString();
            textBoxAudioAddress.Text = theCamera.RTPSettings.AudioMulticastAddress.ToString();
            textBoxAudioPort.Text = theCamera.RTPSettings.RTPMulticastAudioPort.ToString();
        }

        void IConfigPage.ConfigureCamera(IGenericVirtualCamera theCamera)
        {
            // Parse throws FormatException on text that does not parse, so this runs only after
            // BeforeHide has found no errors.
            theCamera.RTPSettings.VideoMulticastAddress = IPAddress.Parse(textBoxVideoAddress.Text);
            theCamera.RTPSettings.AudioMulticastAddress = IPAddress.Parse(textBoxAudioAddress.Text);
            theCamera.RTPSettings.RTPMulticastVideoPort = int.Parse(textBoxVideoPort.Text);
            theCamera.RTPSettings.RTPMulticastAudioPort = int.Parse(textBoxAudioPort.Text);
        }

        bool IConfigPage.BeforeHide(DialogState theState)
        {
            // Validation does not set e.Cancel, so focus can leave a bad field; this check is the
            // point where errors block navigation.
            return !extendedErrorProvider.ContainsErrors;
        }

        void IConfigPage.BeforeShow(DialogState theState)
        {
        }

        void IConfigPage.GetState(DialogState theState)
        {
        }

        #endregion

        private void textBoxAddress_Validating(object sender, CancelEventArgs e)
        {
            IPAddress address;
            if (!IPAddress.TryParse(((TextBox)sender).Text, out address))
            {
                extendedErrorProvider.SetError((TextBox)sender, Resources.Configuration_RTP_MulticastAddress);
            }
            else
            {
                // Setting an empty message clears that box's error, so ContainsErrors can become
                // false again.
                extendedErrorProvider.SetError((TextBox)sender, "");
            }
        }

        private void textBoxPort_Validating(object sender, CancelEventArgs e)
        {
            int port;
            if (!int.TryParse(((TextBox) sender).Text, out port))
            {
                extendedErrorProvider.SetError((TextBox) sender, Resources.Configuration_RTP_MulticastPort);
                return;
            }
            // A port must be even and either 0 or between 1024 and 65534. For example 0 and 5004
            // pass, 5005 fails as odd, 1022 fails as below the range, and 65535 fails as odd.
            if (port % 2 != 0 || (port != 0 && (port < 1024 || port > 65534)) )
            {
                extendedErrorProvider.SetError((TextBox)sender, Resources.Configuration_RTP_MulticastPort);
            }
            else
            {
                extendedErrorProvider.SetError((TextBox)sender, "");
            }
        }
    }
}
