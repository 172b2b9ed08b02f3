/*
 * A configuration page for an optional network device address, port and credentials. UpdateUI
 * fills the text boxes from a camera, the address box's Validating handler parses the typed text
 * into the two fields, and ConfigureCamera copies those fields and the credential boxes onto a
 * camera. The fields therefore hold the last validated address, not the raw box text. BeforeHide
 * returns false while the error provider holds an error.
 */
using System;
using System.Net;
using System.Windows.Forms;
using System.ComponentModel;
using VirtualCamera.Properties;
using VirtualCamera.Data;

namespace VirtualCamera.UI.Configuration
{
	public partial class RealCameraControl : UserControl, IConfigPage
	{
		/// <summary>
		/// Null means no address, and ConfigureCamera then writes a null DeviceAddress.
		/// </summary>
		private string myRealCameraAddress;
		private int myRealCameraPort;

		public RealCameraControl()
		{
			InitializeComponent();
		}

		#region IConfigPage Members
		
		void IConfigPage.UpdateUI(IGenericVirtualCamera theCamera)
		{
			if (theCamera.DeviceAddress != null)
			{
				// Port 80 is left out of the text because ParseRealCameraAddress defaults to 80.
				// For example, port 8080 shows as "host:8080".
				if (theCamera.DeviceHTTPPort != 80)
					textBoxRealAddress.Text = theCamera.DeviceAddress + ":" + theCamera.DeviceHTTPPort;
				else
					textBoxRealAddress.Text = theCamera.DeviceAddress;
				
				myRealCameraAddress = theCamera.DeviceAddress;
				myRealCameraPort = theCamera.DeviceHTTPPort;
			}
			if (theCamera.DeviceCredentials != null)
			{
				textBoxRealUsername.Text = theCamera.DeviceCredentials.UserName;
				textBoxRealPassword.Text = theCamera.DeviceCredentials.Password;
			}
		}
		
		void IConfigPage.ConfigureCamera(IGenericVirtualCamera theCamera)
		{
			if (myRealCameraAddress != null)
			{
				theCamera.DeviceAddress = myRealCameraAddress;
				theCamera.DeviceHTTPPort = myRealCameraPort;
			}
			else
				theCamera.DeviceAddress = null;

			// Credentials are stored only when both the user name and the password are non-empty.
			// Otherwise they are cleared.
			if (textBoxRealUsername.Text.Length > 0 && textBoxRealPassword.Text.Length > 0)
			{
				theCamera.DeviceCredentials = new System.Net.NetworkCredential(textBoxRealUsername.Text, textBoxRealPassword.Text);
			}
			else
				theCamera.DeviceCredentials = null;
		}
		
		bool IConfigPage.BeforeHide(DialogState theState)
		{
			return (!extendedErrorProvider.ContainsErrors);
		}
		
		void IConfigPage.BeforeShow(DialogState theState)
		{
			//nothing to do
		}

		void IConfigPage.GetState(DialogState theState)
		{
			//nothing to do
		}

		#endregion

		#region private implementation
		/// <summary>
		/// Event handler for when the Real Camera Address changes
		/// </summary>
		private void textBoxRealAddress_Validating(object sender, CancelEventArgs e)
		{
			// Both fields are overwritten on every validation, so a failed parse leaves them as
			// null and 0.
			if (!ParseRealCameraAddress(textBoxRealAddress.Text, out myRealCameraAddress, out myRealCameraPort))
				extendedErrorProvider.SetError((Control)sender, Resources.Network_InvalidAddressFailure);
			else
				extendedErrorProvider.SetError((Control)sender, "");
		}

		private bool ParseRealCameraAddress(string theTextAddress, out string theAddress, out int thePort)
		{
			// For example, "cam:8080" gives ("cam", 8080), "cam" gives ("cam", 80), and empty text
			// gives (null, 0) and still counts as valid.
			thePort = 80;
			if (theTextAddress.Length <= 0)
			{
				theAddress = null;
				thePort = 0;
			}
			else
			{
				IPAddress anAddress;
				string[] aParsedAddress = theTextAddress.Split(':');

				// A non-numeric port or a host name that does not resolve ends in the catch and
				// fails the parse. Any text after a second colon is ignored.
				try
				{
					//try to parse the Real Camera Port
					if (aParsedAddress.Length > 1)
						thePort = int.Parse(aParsedAddress[1]);
					//try to parse address
					if (!IPAddress.TryParse(aParsedAddress[0], out anAddress))
						anAddress = Dns.GetHostAddresses(aParsedAddress[0])[0];

					theAddress = aParsedAddress[0];
				}
				catch (Exception)
				{
					theAddress = null;
					thePort = 0;
					return false;
				}
			}
			return true;
		}
		#endregion

	}
}
