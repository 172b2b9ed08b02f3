using System;
using System.Linq;
using System.Windows.Forms;
using CameraDevice;
using VirtualCamera.Data;
using VirtualCamera.Process;
using VirtualCamera.Properties;
using VirtualCamera.UI;
using WizardLibrary.Wizard;
using XPTable.Models;
using Xunit;

namespace VirtualCamera.Tests
{
    public class VirtualCameraJobTests : IDisposable
    {
        private readonly MainForm myForm;
        private readonly CameraServer myDevice;

        public VirtualCameraJobTests()
        {
            ServiceMgr.Instance.Engine.RemoveAllVirtualCameras();
            myDevice = new CameraServer(0, "root", "pass");
            myDevice.Start();
            myForm = new MainForm();
            myForm.Show();
        }

        public void Dispose()
        {
            ServiceMgr.Instance.Engine.RemoveAllVirtualCameras();
            myForm.Dispose();
            myDevice.Stop();
        }

        /// <summary>
        /// Runs the add wizard from the main window: the source page is set up by the caller,
        /// the configuration page gets the copies, first port and serial.
        /// </summary>
        private void AddCameras(Action<Form> theSourcePage, int theCopies, int thePort)
        {
            Ui.WithDialogs(() => Ui.Call(myForm, "toolStripButtonAddItem_Click", null, EventArgs.Empty),
                wizard =>
                {
                    theSourcePage(wizard);
                    Ui.Click(wizard, "Next");
                    Ui.Get<TextBox>(wizard, "textBoxNumberOfCopies").Text = theCopies.ToString();
                    Ui.Get<TextBox>(wizard, "textBoxFirstPortNumber").Text = thePort.ToString();
                    Ui.Get<TextBox>(wizard, "textBoxSerialNumber").Text = "FF408C140001";
                    Ui.Click(wizard, "Next");
                    Ui.Click(wizard, "Finish");
                });
        }

        private void RealCameraPage(Form theWizard, string theAddress, string thePassword)
        {
            Ui.Get<RadioButton>(theWizard, "radioButtonSourceRealCamera").Checked = true;
            Ui.Click(theWizard, "Next");
            Ui.Get<RadioButton>(theWizard, "radioButtonCopyAllParameters").Checked = true;
            Ui.Get<TextBox>(theWizard, "textBoxRealCameraAddress").Text = theAddress;
            Ui.Get<TextBox>(theWizard, "textBoxRealCameraUsername").Text = "root";
            Ui.Get<TextBox>(theWizard, "textBoxRealCameraPassword").Text = thePassword;
        }

        private static void SelectRows(DeviceControl theList, Func<IGenericVirtualCamera, bool> theWhich)
        {
            Table table = Ui.Get<Table>(theList, "tableDevices");
            table.TableModel.Selections.Clear();
            for (int i = 0; i < table.RowCount; i++)
            {
                if (theWhich((IGenericVirtualCamera)table.TableModel.Rows[i].Tag))
                    table.TableModel.Selections.AddCell(i, 0);
            }
        }

        private static VirtualCameraInstance[] Cameras()
        {
            return ServiceMgr.Instance.Engine.GetVirtualCameras().Cast<VirtualCameraInstance>().OrderBy(c => c.HTTPPort).ToArray();
        }

        [Fact]
        public void AddBlank_CreatesNumberedStartedCopies()
        {
            Ui.WithDialogs(() => Ui.Call(myForm, "toolStripButtonAddItem_Click", null, EventArgs.Empty),
                wizard =>
                {
                    Ui.Get<RadioButton>(wizard, "radioButtonSourceBlank").Checked = true;
                    Ui.Click(wizard, "Next");
                    Ui.Get<TextBox>(wizard, "textBoxNumberOfCopies").Text = "3";
                    Ui.Get<TextBox>(wizard, "textBoxFirstPortNumber").Text = "40001";
                    Ui.Get<TextBox>(wizard, "textBoxSerialNumber").Text = "FF408C140001";
                    Ui.Click(wizard, "Next");
                    Ui.Click(wizard, "Finish");
                });

            VirtualCameraInstance[] cameras = Cameras();
            Assert.Equal(new[] { 40001, 40002, 40003 }, cameras.Select(c => c.HTTPPort));
            Assert.Equal(new[] { "FF408C140001", "FF408C140002", "FF408C140003" }, cameras.Select(c => c.Parameters.LookupParameter("Properties.System.SerialNumber").Value));
            Assert.All(cameras, c => Assert.True(c.VirtualCamera.IsStarted));
            Assert.All(cameras, c => Assert.NotNull(c.Parameters.LookupParameter("Network.UPnP.FriendlyName")));
        }

        [Fact]
        public void AddFromBlueprint_CopiesItsParametersAndChannels()
        {
            System.Net.NetworkCredential credentials = new System.Net.NetworkCredential("root", "pass");
            VirtualCamera.Network.Camera device = new VirtualCamera.Network.Camera("127.0.0.1", myDevice.Port, credentials);
            device.Load(VirtualCamera.Network.Camera.ParameterSubset.All);
            VirtualCameraConfig blueprint = ServiceMgr.Instance.VirtualCameraFactory.CreateFromRealCamera("127.0.0.1", myDevice.Port,
                credentials, device.Parameters, 1, 41000, "FF408C140001", false, System.Net.IPAddress.Any, false, "")[0];
            blueprint.Parameters.Parameters.Add(new CameraEngine.Config.VirtualParameter("Test.Marker", "blueprint", false));
            Assert.True(ServiceMgr.Instance.BlueprintManager.AddBlueprint(blueprint));
            try
            {
                AddCameras(wizard =>
                {
                    Ui.Get<RadioButton>(wizard, "radioButtonSourceBlueprint").Checked = true;
                    Ui.Click(wizard, "Next");
                    SelectRows(Ui.Get<DeviceControl>(wizard, "deviceControlSelectBlueprint"), c => c == blueprint);
                }, 2, 41001);
            }
            finally
            {
                ServiceMgr.Instance.BlueprintManager.RemoveBlueprint(blueprint);
            }

            VirtualCameraInstance[] cameras = Cameras();
            Assert.Equal(new[] { 41001, 41002 }, cameras.Select(c => c.HTTPPort));
            Assert.All(cameras, c => Assert.Equal("blueprint", c.Parameters.LookupParameter("Test.Marker").Value));
            Assert.All(cameras, c => Assert.Equal(2, c.Channels.Count));
        }

        [Fact]
        public void AddFromRealCamera_CopiesTheDevicesParametersAndChannels()
        {
            AddCameras(wizard => RealCameraPage(wizard, "127.0.0.1:" + myDevice.Port, "pass"), 1, 42001);

            VirtualCameraInstance camera = Cameras().Single();
            Assert.Equal(42001, camera.HTTPPort);
            Assert.Equal("640x480", camera.Parameters.LookupParameter("Image.I0.Appearance.Resolution").Value);
            Assert.Equal(2, camera.Channels.Count);
            Assert.True(camera.VirtualCamera.IsStarted);
        }

        [Fact]
        public void AddFromRealCamera_RefusesBadAddressPortAndPassword_AndStaysOnThePage()
        {
            string[] messages = new string[3];
            Action<Form> answer(int theIndex)
            {
                return box => { messages[theIndex] = Ui.Message(box); box.Close(); };
            }
            Form wizardForm = null;
            Ui.WithDialogs(() => Ui.Call(myForm, "toolStripButtonAddItem_Click", null, EventArgs.Empty),
                wizard =>
                {
                    wizardForm = wizard;
                    RealCameraPage(wizard, "", "pass");
                    Ui.Click(wizard, "Next");
                    Ui.Get<TextBox>(wizard, "textBoxRealCameraAddress").Text = "127.0.0.1:port";
                    Ui.Click(wizard, "Next");
                    Ui.Get<TextBox>(wizard, "textBoxRealCameraAddress").Text = "127.0.0.1:" + myDevice.Port;
                    Ui.Get<TextBox>(wizard, "textBoxRealCameraPassword").Text = "wrong";
                    Ui.Click(wizard, "Next");
                    Assert.True(Ui.Get<WizardPage>(wizard, "wizardPageSourceRealCamera").Visible);
                    Ui.Click(wizard, "Cancel");
                },
                answer(0), answer(1), answer(2));

            Assert.Equal(new[] { Resources.Network_InvalidAddressFailure, Resources.Network_InvalidAddressFailure, Resources.Network_CredentialsFailure }, messages);
            Assert.Empty(Cameras());
        }
    }
}
