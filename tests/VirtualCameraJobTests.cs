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
            // The details panel needs the engine's first statistics before a selection.
            Pump(() => Ui.Get<object>(Ui.Get<CameraDetailControl>(myForm, "cameraDetailControl"), "myEngineInformation") != null);
        }

        private static void Pump(Func<bool> theDone)
        {
            DateTime end = DateTime.Now.AddSeconds(5);
            while (!theDone())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        public void Dispose()
        {
            ServiceMgr.Instance.Engine.RemoveAllVirtualCameras();
            Ui.Set(myForm, "myProjectIsChanged", false);
            myForm.Close();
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

        private VirtualCameraInstance AddBlankCamera(int thePort)
        {
            VirtualCameraConfig config = ServiceMgr.Instance.VirtualCameraFactory.CreateFromBlank(1, thePort, "FF408C140001", true,
                System.Net.IPAddress.Any, false, "")[0];
            return ServiceMgr.Instance.Engine.AddVirtualCamera(config);
        }

        private DeviceControl CameraList
        {
            get { return Ui.Get<DeviceControl>(myForm, "deviceControl"); }
        }

        /// <summary>
        /// Opens Properties on the camera from the main window; the first handler gets the
        /// configuration form, the others the dialogs that it opens.
        /// </summary>
        private void EditProperties(IGenericVirtualCamera theCamera, params Action<Form>[] theHandlers)
        {
            SelectRows(CameraList, c => c == theCamera);
            Ui.WithDialogs(() => Ui.Call(myForm, "toolStripButtonEditItem_Click", null, EventArgs.Empty), theHandlers);
        }

        private static T ShowPage<T>(Form theConfigureForm, string theNode) where T : Control
        {
            TreeView pages = Ui.Get<TreeView>(theConfigureForm, "treeViewPages");
            pages.SelectedNode = pages.Nodes.Find(theNode, true)[0];
            return (T)Ui.Get<Panel>(theConfigureForm, "panelPage").Controls[0];
        }

        private static void Press(object theOwner, string theButton)
        {
            Button button = Ui.Get<Button>(theOwner, theButton);
            Assert.True(button.Enabled, theButton + " is disabled");
            button.PerformClick();
        }

        private static Action<Form> Answer(System.Collections.Generic.List<string> theMessages)
        {
            return box => { theMessages.Add(Ui.Message(box)); box.Close(); };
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
    
        [Fact]
        public void Properties_ApplyTheirValues_RefuseABadPort_AndRestartARunningCamera()
        {
            VirtualCameraInstance camera = AddBlankCamera(43001);
            camera.VirtualCamera.Start();
            int startsAndStops = 0;
            camera.PropertyChanged += (theSender, theArgs) => startsAndStops += theArgs.PropertyName == "IsStarted" ? 1 : 0;
            System.Collections.Generic.List<string> messages = new System.Collections.Generic.List<string>();

            EditProperties(camera, form =>
            {
                Control rtp = ShowPage<Control>(form, "NodeAdvancedRTP");
                TextBox videoPort = Ui.Get<TextBox>(rtp, "textBoxVideoPort");
                videoPort.Text = "12a";
                Ui.Call(rtp, "textBoxPort_Validating", videoPort, new System.ComponentModel.CancelEventArgs());
                Press(form, "buttonOK");
                videoPort.Text = "5000";
                Ui.Call(rtp, "textBoxPort_Validating", videoPort, new System.ComponentModel.CancelEventArgs());
                Ui.Get<TextBox>(ShowPage<Control>(form, "NodeBasicNetwork"), "textBoxDescription").Text = "Lobby";
                Press(form, "buttonOK");
            }, Answer(messages));

            Assert.Equal(new[] { Resources.Configuration_CorrectErrors }, messages);
            Assert.Equal("Lobby", camera.Description);
            Assert.Equal(5000, camera.RTPSettings.RTPMulticastVideoPort);
            Assert.True(camera.VirtualCamera.IsStarted);
            Assert.Equal(2, startsAndStops);
        }

        [Fact]
        public void Parameters_AreAddedEditedAndRemoved_AndAnEmptyNameIsRefused()
        {
            VirtualCameraInstance camera = AddBlankCamera(43002);
            System.Collections.Generic.List<string> messages = new System.Collections.Generic.List<string>();

            EditProperties(camera, form =>
            {
                Control page = ShowPage<Control>(form, "NodeBasicParameters");
                Table table = Ui.Get<Table>(page, "tableParameters");
                Press(page, "buttonAdd");
                int added = table.RowCount - 1;
                table.TableModel.Selections.SelectCells(added, 0, added, 0);
                Press(page, "buttonEdit");
                for (int i = 0; i < table.RowCount; i++)
                {
                    if (table.TableModel.Rows[i].Cells[0].Text == "Network.eth0.MACAddress")
                        table.TableModel.Selections.SelectCells(i, 0, i, 0);
                }
                Press(page, "buttonRemove");
                Press(form, "buttonOK");
            },
            add =>
            {
                Ui.Click(add, "OK");
                Ui.Get<TextBox>(add, "textBoxName").Text = "Test.Param";
                Ui.Get<TextBox>(add, "textBoxValue").Text = "1";
                Ui.Click(add, "OK");
            },
            Answer(messages),
            edit =>
            {
                Assert.Equal("Test.Param", Ui.Get<TextBox>(edit, "textBoxName").Text);
                Ui.Get<TextBox>(edit, "textBoxValue").Text = "2";
                Ui.Get<CheckBox>(edit, "checkBoxReadOnly").Checked = true;
                Ui.Click(edit, "OK");
            });

            Assert.Equal(new[] { Resources.Configuration_Invalid_ParameterName }, messages);
            CameraEngine.Config.VirtualParameter parameter = camera.Parameters.LookupParameter("Test.Param");
            Assert.Equal("2", parameter.Value);
            Assert.True(parameter.ReadOnly);
            Assert.Null(camera.Parameters.LookupParameter("Network.eth0.MACAddress"));
            Assert.NotNull(camera.Parameters.LookupParameter("Properties.System.SerialNumber"));
        }

        [Fact]
        public void ImportParameters_FromTheDevice_CopiesOnlyTheTickedOnes()
        {
            VirtualCameraInstance camera = AddBlankCamera(43003);

            EditProperties(camera, form =>
            {
                Press(ShowPage<Control>(form, "NodeBasicParameters"), "buttonImport");
                Press(form, "buttonOK");
            },
            wizard =>
            {
                Ui.Get<RadioButton>(wizard, "radioButtonSourceRealCamera").Checked = true;
                Ui.Click(wizard, "Next");
                Ui.Get<RadioButton>(wizard, "radioButtonCopyAllParameters").Checked = true;
                Ui.Get<TextBox>(wizard, "textBoxRealCameraAddress").Text = "127.0.0.1:" + myDevice.Port;
                Ui.Get<TextBox>(wizard, "textBoxRealCameraUsername").Text = "root";
                Ui.Get<TextBox>(wizard, "textBoxRealCameraPassword").Text = "pass";
                Ui.Click(wizard, "Next");
                Ui.Get<CheckBox>(wizard, "checkBoxSelectAll").Checked = true;
                TreeView tree = Ui.Get<TreeView>(Ui.Get<Control>(wizard, "parameterTreeControl"), "treeViewParameters");
                TreeNode image = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Image");
                Ui.Call(tree, "ToggleNode", tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Brand"));
                Ui.Call(tree, "ToggleNode", image.Nodes[0]);
                Assert.Equal(2, image.StateImageIndex);
                Ui.Click(wizard, "Next");
                Ui.Click(wizard, "Finish");
            });

            Assert.Null(camera.Parameters.LookupParameter("Brand.ProdShortName"));
            Assert.Null(camera.Parameters.LookupParameter("Image.I0.Appearance.Resolution"));
            Assert.NotNull(camera.Parameters.LookupParameter("Image.I1.Appearance.Resolution"));
        }

        private Action<Form> AddLiveSource(CameraEngine.Data.FormatTypes theFormat)
        {
            return wizard =>
            {
                Ui.Get<TextBox>(wizard, "textBoxRealCameraAddress").Text = "127.0.0.1:" + myDevice.Port;
                Ui.Get<TextBox>(wizard, "textBoxRealCameraUsername").Text = "root";
                Ui.Get<TextBox>(wizard, "textBoxRealCameraPassword").Text = "pass";
                Ui.Click(wizard, "Next");
                ComboBox formats = Ui.Get<ComboBox>(wizard, "comboBoxFormat");
                formats.SelectedItem = formats.Items.Cast<FormatTypeContainer>().Single(f => f.Type == theFormat);
                Ui.Get<ComboBox>(wizard, "comboBoxChannel").SelectedIndex = 1;
                Ui.Click(wizard, "Finish");
            };
        }

        [Fact]
        public void Playback_AddsLiveSourcesFromTheDevice_AndRemovesOne()
        {
            VirtualCameraInstance camera = AddBlankCamera(43004);

            EditProperties(camera, form =>
            {
                Control page = ShowPage<Control>(form, "NodeBasicPlayback");
                Press(page, "buttonAddLive");
                Press(page, "buttonAddLive");
                Table sources = Ui.Get<Table>(Ui.Get<Control>(page, "livePlaybackSourcesControl"), "tableSources");
                Assert.Equal(2, sources.RowCount);
                for (int i = 0; i < sources.RowCount; i++)
                {
                    if (sources.TableModel.Rows[i].Tag is CameraEngine.Config.MJPEG.MJPEGLiveSourceDescription)
                        sources.TableModel.Selections.SelectCells(i, 0, i, 0);
                }
                Press(page, "buttonRemoveLive");
                Press(form, "buttonOK");
            }, AddLiveSource(CameraEngine.Data.FormatTypes.MJPEG), AddLiveSource(CameraEngine.Data.FormatTypes.H264));

            CameraEngine.Config.MPEG4.MPEG4LiveDescription live = (CameraEngine.Config.MPEG4.MPEG4LiveDescription)camera.Channels[0].MPEG4.Single();
            Assert.Equal(CameraEngine.Config.MPEGContentType.H264, live.ContentType);
            Assert.Equal(2, live.Channel);
            Assert.Empty(camera.Channels[0].MJPEG);
        }
    }
}
