using System;
using System.Linq;
using System.Windows.Forms;
using VirtualCamera.Data;
using VirtualCamera.Process;
using VirtualCamera.UI;
using Xunit;

namespace VirtualCamera.Tests
{
    public class VirtualCameraJobTests : IDisposable
    {
        private readonly MainForm myForm;

        public VirtualCameraJobTests()
        {
            ServiceMgr.Instance.Engine.RemoveAllVirtualCameras();
            myForm = new MainForm();
            myForm.Show();
        }

        public void Dispose()
        {
            ServiceMgr.Instance.Engine.RemoveAllVirtualCameras();
            myForm.Dispose();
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
    }
}
