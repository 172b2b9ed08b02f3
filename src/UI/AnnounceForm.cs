/*
 * Dialog that lists the host's IP addresses in a drop-down so the user can pick the interface to
 * announce from. The caller reads SelectedInterface after the dialog closes with OK. A static
 * field keeps the address last confirmed with OK and shares it across every instance.
 */
using System;
using System.Net;
using System.Windows.Forms;

namespace VirtualCamera.UI
{
    public partial class AnnounceForm : Form
    {
        // The last choosen interface
        private static IPAddress IPAddress_LastInterface;

        public AnnounceForm()
        {
            InitializeComponent();
            
            // Enter triggers OK and Escape triggers Cancel, both through the same click handlers.
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
        }
        
        public IPAddress SelectedInterface
        {
            get { return (IPAddress)comboBoxInterfaces.SelectedItem; }
        }

        private void AnnounceForm_Load(object sender, System.EventArgs e)
        {
            var IPs = Dns.GetHostAddresses(Dns.GetHostName());
            
            foreach (var i in IPs)
            {
                comboBoxInterfaces.Items.Add(i);
            }

            // The remembered address is static, so every later dialog in this process reopens on
            // the interface last confirmed with OK, while the host still has it.
            if(IPAddress_LastInterface != null)
            {
                // If the remembered address is no longer among the items, the selection stays at
                // index -1 and the fallback below picks the first address.
                comboBoxInterfaces.SelectedItem = IPAddress_LastInterface;
            }
            if(comboBoxInterfaces.SelectedIndex == -1)
            {
                comboBoxInterfaces.SelectedIndex = 0;
            }
        }

        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            // Only OK updates the remembered address, so cancelling leaves the previous choice in
            // place.
            IPAddress_LastInterface = (IPAddress)comboBoxInterfaces.SelectedItem;
            DialogResult = DialogResult.OK;
        }


        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
