/*
 * Drives the virtual camera application's main window end to end. Each test adds cameras either
 * straight through the engine and factory or through the add wizard, works the window's toolbar
 * and menu handlers and the dialogs they open, then checks the engine's cameras, their parameters
 * and the window's texts. The constructor empties the shared engine, starts a local CameraServer
 * for the real-camera and live sources, and shows a MainForm; Dispose clears the engine and the
 * form's changed flag before closing the form and stopping the server. Private helpers share the
 * form and device fields: wizard pages, configuration pages, row selection and port-ordered camera
 * lists.
 */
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
    /// <summary>
    /// xUnit builds a new instance for every test, so the constructor and Dispose bracket each test
    /// with an empty engine, a fresh main window and a running device server.
    /// </summary>
    public class VirtualCameraJobTests : IDisposable
    {
        private readonly MainForm myForm;
        /// <summary>
        /// Constructed with port 0, so the tests never use a fixed number for it and read the port
        /// it listens on from Port; its user is root with password pass, which the wizard pages and
        /// credentials below must match.
        /// </summary>
        private readonly CameraServer myDevice;

        public VirtualCameraJobTests()
        {
            // ServiceMgr.Instance is shared by all tests, so cameras left by an earlier test are
            // removed before the window is built; otherwise Cameras() and the status bar counts
            // would include them.
            ServiceMgr.Instance.Engine.RemoveAllVirtualCameras();
            myDevice = new CameraServer(0, "root", "pass");
            myDevice.Start();
            myForm = new MainForm();
            myForm.Show();
            // The details panel needs the engine's first statistics before a selection.
            Ui.WaitFor(() => Ui.Get<object>(Ui.Get<CameraDetailControl>(myForm, "cameraDetailControl"), "myEngineInformation") != null, 5);
        }

        public void Dispose()
        {
            // The engine is emptied and the changed flag set to false before Close, so the form
            // closes on a project with no pending change and the next test starts from no cameras.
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
            // Two Next presses move past the source page and then the configuration page, and
            // Finish adds the cameras. Example: theCopies 3 with thePort 40001 give cameras on
            // ports 40001, 40002 and 40003, as the blank test asserts.
            Ui.WithDialogs(() => Ui.Call(myForm, "toolStripButtonAddItem_Click", null, EventArgs.Empty),
                wizard =>
                {
                    theSourcePage(wizard);
                    Ui.Click(wizard, "Next");
                    Ui.Get<TextBox>(wizard, "textBoxNumberOfCopies").Text = theCopies.ToString();
                    Ui.Get<TextBox>(wizard, "textBoxFirstPortNumber").Text = thePort.ToString();
                    // Every wizard run starts from this serial and the copies count up from it, so
                    // the serial asserts in the add tests depend on this value.
                    Ui.Get<TextBox>(wizard, "textBoxSerialNumber").Text = "FF408C140001";
                    Ui.Click(wizard, "Next");
                    Ui.Click(wizard, "Finish");
                });
        }

        /// <summary>
        /// Picks the real-camera source, moves to its page, chooses to copy all parameters and
        /// enters the address and credentials, but stops short of pressing Next there; callers
        /// press it themselves, which lets the refusal test try several bad inputs on the same
        /// page.
        /// </summary>
        private void RealCameraPage(Form theWizard, string theAddress, string thePassword)
        {
            Ui.Get<RadioButton>(theWizard, "radioButtonSourceRealCamera").Checked = true;
            Ui.Click(theWizard, "Next");
            Ui.Get<RadioButton>(theWizard, "radioButtonCopyAllParameters").Checked = true;
            Ui.Get<TextBox>(theWizard, "textBoxRealCameraAddress").Text = theAddress;
            Ui.Get<TextBox>(theWizard, "textBoxRealCameraUsername").Text = "root";
            Ui.Get<TextBox>(theWizard, "textBoxRealCameraPassword").Text = thePassword;
        }

        /// <summary>
        /// Adds one blank camera through the factory and engine without the wizard; CreateFromBlank
        /// returns a list, and with a count of 1 the only element is taken. Tests that need the
        /// camera running call Start on it themselves.
        /// </summary>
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
            // Only the given camera's row is selected before the edit handler runs, so the
            // configuration form that opens belongs to that camera.
            SelectRows(CameraList, c => c == theCamera);
            Ui.WithDialogs(() => Ui.Call(myForm, "toolStripButtonEditItem_Click", null, EventArgs.Empty), theHandlers);
        }

        /// <summary>
        /// Find searches the whole tree for the node name and [0] throws if no node has it.
        /// Selecting the node brings its page into panelPage, whose first control is returned cast
        /// to T, so T must match that page's type.
        /// </summary>
        private static T ShowPage<T>(Form theConfigureForm, string theNode) where T : Control
        {
            TreeView pages = Ui.Get<TreeView>(theConfigureForm, "treeViewPages");
            pages.SelectedNode = pages.Nodes.Find(theNode, true)[0];
            return (T)Ui.Get<Panel>(theConfigureForm, "panelPage").Controls[0];
        }

        /// <summary>
        /// The Enabled check comes first because PerformClick does nothing on a disabled button,
        /// which would let a test go on without the action having happened.
        /// </summary>
        private static void Press(object theOwner, string theButton)
        {
            Button button = Ui.Get<Button>(theOwner, theButton);
            Assert.True(button.Enabled, theButton + " is disabled");
            button.PerformClick();
        }

        /// <summary>
        /// Builds a handler that appends what Ui.Message returns for the box to theMessages and
        /// closes the box. Passing the same list to several handlers gathers the messages in the
        /// order the boxes appear, which the tests compare with resource strings.
        /// </summary>
        private static Action<Form> Answer(System.Collections.Generic.List<string> theMessages)
        {
            return box => { theMessages.Add(Ui.Message(box)); box.Close(); };
        }

        /// <summary>
        /// Clears the selection and then adds column 0 of each row whose Tag camera matches the
        /// predicate; predicates compare cameras by reference. A predicate that matches nothing
        /// leaves no selection, and one that returns true selects every row.
        /// </summary>
        private static void SelectRows(DeviceControl theList, Func<IGenericVirtualCamera, bool> theWhich)
        {
            Table table = Ui.Get<Table>(theList, "tableDevices");
            table.TableModel.Selections.Clear();
            for (int i = 0; i < table.RowCount; i++)
            {
                // Each row's Tag holds its camera; the cast throws if a row is tagged with
                // anything else.
                if (theWhich((IGenericVirtualCamera)table.TableModel.Rows[i].Tag))
                    table.TableModel.Selections.AddCell(i, 0);
            }
        }

        private static VirtualCameraInstance[] Cameras()
        {
            // Sorting by HTTP port makes the arrays line up with the ascending ports the copies
            // were given, so port and serial sequences can be compared element by element; the
            // Cast throws if the engine holds a camera of another type.
            return ServiceMgr.Instance.Engine.GetVirtualCameras().Cast<VirtualCameraInstance>().OrderBy(c => c.HTTPPort).ToArray();
        }

        /// <summary>
        /// Three blank copies from port 40001: ports and serials each count up by one per copy,
        /// every copy is started with a UPnP friendly name, and the status bar shows the item count
        /// 3.
        /// </summary>
        [Fact]
        public void AddBlank_CreatesNumberedStartedCopies()
        {
            AddCameras(wizard => Ui.Get<RadioButton>(wizard, "radioButtonSourceBlank").Checked = true, 3, 40001);

            VirtualCameraInstance[] cameras = Cameras();
            Assert.Equal(new[] { 40001, 40002, 40003 }, cameras.Select(c => c.HTTPPort));
            Assert.Equal(new[] { "FF408C140001", "FF408C140002", "FF408C140003" }, cameras.Select(c => c.Parameters.LookupParameter("Properties.System.SerialNumber").Value));
            Assert.All(cameras, c => Assert.True(c.VirtualCamera.IsStarted));
            Assert.All(cameras, c => Assert.NotNull(c.Parameters.LookupParameter("Network.UPnP.FriendlyName")));
            Assert.Equal(string.Format(Resources.MainForm_StatusBar_ItemCount, 3), Ui.Get<ToolStripItem>(myForm, "toolStripStatusLabelGenericDescription").Text);
        }

        [Fact]
        public void AddFromBlueprint_CopiesItsParametersAndChannels()
        {
            System.Net.NetworkCredential credentials = new System.Net.NetworkCredential("root", "pass");
            VirtualCamera.Network.Camera device = new VirtualCamera.Network.Camera("127.0.0.1", myDevice.Port, credentials);
            device.Load(VirtualCamera.Network.Camera.ParameterSubset.All);
            VirtualCameraConfig blueprint = ServiceMgr.Instance.VirtualCameraFactory.CreateFromRealCamera("127.0.0.1", myDevice.Port,
                credentials, device.Parameters, 1, 41000, "FF408C140001", false, System.Net.IPAddress.Any, false, "")[0];
            // The extra Test.Marker parameter exists only on the blueprint, so finding it on the
            // new cameras shows they were copied from the blueprint.
            blueprint.Parameters.Parameters.Add(new CameraEngine.Config.VirtualParameter("Test.Marker", "blueprint", false));
            // AddBlueprint returns whether the blueprint was added. The blueprint manager belongs
            // to the shared ServiceMgr, so the finally block removes the blueprint even when the
            // wizard fails.
            Assert.True(ServiceMgr.Instance.BlueprintManager.AddBlueprint(blueprint));
            try
            {
                AddCameras(wizard =>
                {
                    Ui.Get<RadioButton>(wizard, "radioButtonSourceBlueprint").Checked = true;
                    Ui.Click(wizard, "Next");
                    // The blueprint list is a DeviceControl as well, so the same SelectRows helper
                    // picks the blueprint row by reference before the shared configuration page is
                    // reached.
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
            // The channel count comes from the device's parameters held in the blueprint; the
            // real-camera test expects the same 2.
            Assert.All(cameras, c => Assert.Equal(2, c.Channels.Count));
        }

        [Fact]
        public void AddFromRealCamera_CopiesTheDevicesParametersAndChannels()
        {
            // The address field takes host and port joined by a colon, with the port read from the
            // running device server.
            AddCameras(wizard => RealCameraPage(wizard, "127.0.0.1:" + myDevice.Port, "pass"), 1, 42001);

            VirtualCameraInstance camera = Cameras().Single();
            Assert.Equal(42001, camera.HTTPPort);
            // The resolution and channel count are values served by the local CameraServer, so
            // these asserts show that the device's parameters reached the new camera.
            Assert.Equal("640x480", camera.Parameters.LookupParameter("Image.I0.Appearance.Resolution").Value);
            Assert.Equal(2, camera.Channels.Count);
            Assert.True(camera.VirtualCamera.IsStarted);

            // A host that does not resolve when the copies are made stays named in their MJPEG source.
            VirtualCameraConfig unresolved = ServiceMgr.Instance.VirtualCameraFactory.CreateFromRealCamera("camera.invalid", 80, null,
                new System.Collections.Generic.List<CameraEngine.Data.DeviceParameter>(), 1, 42002, "AB0001", false, System.Net.IPAddress.Any, false, "")[0];
            // The first channel's first MJPEG source is the live source that points at the device;
            // its Address keeps the host name exactly as given, with null credentials and an empty
            // parameter list still producing a config.
            Assert.Equal("camera.invalid", ((CameraEngine.Config.MJPEG.MJPEGLiveSourceDescription)unresolved.Channels[0].MJPEG[0]).Address);
        }

        [Fact]
        public void AddFromRealCamera_RefusesBadAddressPortAndPassword_AndStaysOnThePage()
        {
            System.Collections.Generic.List<string> messages = new System.Collections.Generic.List<string>();
            Form wizardForm = null;
            Ui.WithDialogs(() => Ui.Call(myForm, "toolStripButtonAddItem_Click", null, EventArgs.Empty),
                wizard =>
                {
                    wizardForm = wizard;
                    // Three bad inputs, each followed by Next: an empty address, a port that is
                    // not a number, then the right address with a wrong password. Each raises one
                    // message box, answered in turn by the three Answer handlers.
                    RealCameraPage(wizard, "", "pass");
                    Ui.Click(wizard, "Next");
                    Ui.Get<TextBox>(wizard, "textBoxRealCameraAddress").Text = "127.0.0.1:port";
                    Ui.Click(wizard, "Next");
                    Ui.Get<TextBox>(wizard, "textBoxRealCameraAddress").Text = "127.0.0.1:" + myDevice.Port;
                    Ui.Get<TextBox>(wizard, "textBoxRealCameraPassword").Text = "wrong";
                    Ui.Click(wizard, "Next");
                    // After the third refusal the real-camera source page is still showing, so a
                    // refused input keeps the wizard from moving on.
                    Assert.True(Ui.Get<WizardPage>(wizard, "wizardPageSourceRealCamera").Visible);
                    Ui.Click(wizard, "Cancel");
                },
                Answer(messages), Answer(messages), Answer(messages));

            // Both address errors share one resource string; the credentials message is raised for
            // the valid address with the wrong password. Cancel then leaves the engine with no
            // cameras.
            Assert.Equal(new[] { Resources.Network_InvalidAddressFailure, Resources.Network_InvalidAddressFailure, Resources.Network_CredentialsFailure }, messages);
            Assert.Empty(Cameras());
        }
    
        [Fact]
        public void Properties_ApplyTheirValues_RefuseABadPort_AndRestartARunningCamera()
        {
            VirtualCameraInstance camera = AddBlankCamera(43001);
            camera.VirtualCamera.Start();
            int startsAndStops = 0;
            // Counts changes of IsStarted. Editing a running camera is expected to stop it and
            // start it again, one change each, giving the 2 asserted below.
            camera.PropertyChanged += (theSender, theArgs) => startsAndStops += theArgs.PropertyName == "IsStarted" ? 1 : 0;
            System.Collections.Generic.List<string> messages = new System.Collections.Generic.List<string>();

            EditProperties(camera, form =>
            {
                Control rtp = ShowPage<Control>(form, "NodeAdvancedRTP");
                TextBox videoPort = Ui.Get<TextBox>(rtp, "textBoxVideoPort");
                // 12a is not a number, so the page's validation refuses it and the OK press that
                // follows raises the correct-errors message instead of closing the form.
                videoPort.Text = "12a";
                // Validating is raised by focus changes, which the test never makes, so the page's
                // handler is called directly with the text box as sender and a fresh
                // CancelEventArgs.
                Ui.Call(rtp, "textBoxPort_Validating", videoPort, new System.ComponentModel.CancelEventArgs());
                Press(form, "buttonOK");
                videoPort.Text = "5000";
                // Validating again with 5000 clears the error, so the second OK applies both the
                // RTP video port and the Description typed on the network page.
                Ui.Call(rtp, "textBoxPort_Validating", videoPort, new System.ComponentModel.CancelEventArgs());
                Ui.Get<TextBox>(ShowPage<Control>(form, "NodeBasicNetwork"), "textBoxDescription").Text = "Lobby";
                Press(form, "buttonOK");
            }, Answer(messages));

            Assert.Equal(new[] { Resources.Configuration_CorrectErrors }, messages);
            Assert.Equal("Lobby", camera.Description);
            Assert.Equal(5000, camera.RTPSettings.RTPMulticastVideoPort);
            Assert.True(camera.VirtualCamera.IsStarted);
            Assert.Equal(2, startsAndStops);

            // An address that is not one of this machine's interfaces is kept by OK.
            VirtualCameraInstance away = ServiceMgr.Instance.Engine.AddVirtualCamera(ServiceMgr.Instance.VirtualCameraFactory.CreateFromBlank(1, 43002, "FF408C140002", true,
                System.Net.IPAddress.Parse("192.0.2.1"), false, "")[0]);
            // The camera is added with an address from the documentation range; pressing OK with
            // no edits must keep it unchanged.
            EditProperties(away, form => Press(form, "buttonOK"));
            Assert.Equal("192.0.2.1", away.Address.ToString());
        }

        [Fact]
        public void Parameters_AreAddedEditedAndRemoved_AndAnEmptyNameIsRefused()
        {
            VirtualCameraInstance camera = AddBlankCamera(43002);
            System.Collections.Generic.List<string> messages = new System.Collections.Generic.List<string>();

            // The handlers follow the dialogs in the order they open: the add dialog, the message
            // box raised by its empty first OK, then the edit dialog.
            EditProperties(camera, form =>
            {
                Control page = ShowPage<Control>(form, "NodeBasicParameters");
                Table table = Ui.Get<Table>(page, "tableParameters");
                Press(page, "buttonAdd");
                // The added parameter is taken to be the last row, so that row alone is selected
                // before Edit; the edit handler asserts it opens on Test.Param.
                int added = table.RowCount - 1;
                table.TableModel.Selections.SelectCells(added, 0, added, 0);
                Press(page, "buttonEdit");
                // The MAC address row is found by the text of its name cell; afterwards Test.Param
                // is still found, so Remove is expected to take only the MAC address row.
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
                // The first OK has an empty name and is refused with the invalid-parameter-name
                // message; the name and value are filled in before the second OK.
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
            // The serial parameter is still present, so the removal did not take any other row.
            Assert.NotNull(camera.Parameters.LookupParameter("Properties.System.SerialNumber"));
        }

        [Fact]
        public void ImportParameters_FromTheDevice_CopiesOnlyTheTickedOnes()
        {
            VirtualCameraInstance camera = AddBlankCamera(43003);

            EditProperties(camera, form =>
            {
                // buttonImport opens a wizard that starts like the add wizard's real-camera path,
                // so RealCameraPage fills it; its handler comes second, after the configuration
                // form.
                Press(ShowPage<Control>(form, "NodeBasicParameters"), "buttonImport");
                Press(form, "buttonOK");
            },
            wizard =>
            {
                RealCameraPage(wizard, "127.0.0.1:" + myDevice.Port, "pass");
                Ui.Click(wizard, "Next");
                // Select all ticks every node first; the clicks below then take out the Brand
                // group and one Image child, so only those are left out of the import.
                Ui.Get<CheckBox>(wizard, "checkBoxSelectAll").Checked = true;
                TreeView tree = Ui.Get<TreeView>(Ui.Get<Control>(wizard, "parameterTreeControl"), "treeViewParameters");
                TreeNode image = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Image");
                TreeNode brand = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Brand");
                // A click on the plus/minus glyph expands Brand without changing its state image,
                // which stays at index 1.
                ClickNode(tree, brand, TreeViewHitTestLocations.PlusMinus);
                Assert.Equal(1, brand.StateImageIndex);
                // A click on the state image toggles Brand itself, which leaves the whole Brand
                // group out, as the Brand.ProdShortName assert shows.
                ClickNode(tree, brand, TreeViewHitTestLocations.StateImage);
                // Toggling the first Image child changes the parent's state index to 2 while its
                // other children stay selected; the asserts show that child holds the I0
                // parameters and I1 is still imported.
                Ui.Call(tree, "ToggleNode", image.Nodes[0]);
                Assert.Equal(2, image.StateImageIndex);
                Ui.Click(wizard, "Next");
                Ui.Click(wizard, "Finish");
            });

            Assert.Null(camera.Parameters.LookupParameter("Brand.ProdShortName"));
            Assert.Null(camera.Parameters.LookupParameter("Image.I0.Appearance.Resolution"));
            Assert.NotNull(camera.Parameters.LookupParameter("Image.I1.Appearance.Resolution"));
        }

        /// <summary>Clicks the node at the first point where the tree shows the given part of it.</summary>
        private static void ClickNode(TreeView theTree, TreeNode theNode, TreeViewHitTestLocations thePart)
        {
            // y is the node's vertical middle. x scans from 0 to the node's left edge for the
            // first column where TreeView.HitTest reports the wanted part, so the glyph and the
            // state image are found without fixed offsets; First throws if that part does not lie
            // left of the node.
            int y = theNode.Bounds.Top + theNode.Bounds.Height / 2;
            int x = Enumerable.Range(0, theNode.Bounds.Left).First(i => theTree.HitTest(i, y).Location == thePart);
            Ui.Call(theTree, "OnNodeMouseClick", new TreeNodeMouseClickEventArgs(theNode, MouseButtons.Left, 1, x, y));
        }

        /// <summary>
        /// Builds a handler for the add-live-source wizard: the device address and credentials,
        /// Next, then the format picked by its FormatTypes value and channel index 1. The playback
        /// test expects index 1 to be stored as Channel 2.
        /// </summary>
        private Action<Form> AddLiveSource(CameraEngine.Data.FormatTypes theFormat)
        {
            return wizard =>
            {
                Ui.Get<TextBox>(wizard, "textBoxRealCameraAddress").Text = "127.0.0.1:" + myDevice.Port;
                Ui.Get<TextBox>(wizard, "textBoxRealCameraUsername").Text = "root";
                Ui.Get<TextBox>(wizard, "textBoxRealCameraPassword").Text = "pass";
                Ui.Click(wizard, "Next");
                ComboBox formats = Ui.Get<ComboBox>(wizard, "comboBoxFormat");
                // Single throws unless exactly one entry in the format list has the wanted type.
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
                // Each press opens one add-live-source wizard; the handlers add an MJPEG source
                // first and an H264 source second.
                Press(page, "buttonAddLive");
                Press(page, "buttonAddLive");
                Table sources = Ui.Get<Table>(Ui.Get<Control>(page, "livePlaybackSourcesControl"), "tableSources");
                Assert.Equal(2, sources.RowCount);
                for (int i = 0; i < sources.RowCount; i++)
                {
                    // Rows are tagged with their source description, so the MJPEG source is found
                    // by its type and only its row is selected for removal.
                    if (sources.TableModel.Rows[i].Tag is CameraEngine.Config.MJPEG.MJPEGLiveSourceDescription)
                        sources.TableModel.Selections.SelectCells(i, 0, i, 0);
                }
                Press(page, "buttonRemoveLive");
                Press(form, "buttonOK");
            }, AddLiveSource(CameraEngine.Data.FormatTypes.MJPEG), AddLiveSource(CameraEngine.Data.FormatTypes.H264));

            // The H264 source that is left is stored in the first channel's MPEG4 list, and Single
            // fails unless it is the only one there, while the MJPEG list is empty.
            CameraEngine.Config.MPEG4.MPEG4LiveDescription live = (CameraEngine.Config.MPEG4.MPEG4LiveDescription)camera.Channels[0].MPEG4.Single();
            Assert.Equal(CameraEngine.Config.MPEGContentType.H264, live.ContentType);
            Assert.Equal(2, live.Channel);
            Assert.Empty(camera.Channels[0].MJPEG);
        }
    
        private string StatusText(IGenericVirtualCamera theCamera)
        {
            Table table = Ui.Get<Table>(CameraList, "tableDevices");
            // Reads column 1 of the row tagged with the camera; Single throws if the camera has no
            // row or more than one.
            return table.TableModel.Rows.Cast<Row>().Single(r => r.Tag == theCamera).Cells[1].Text;
        }

        private bool Enabled(string theItem)
        {
            return Ui.Get<ToolStripItem>(myForm, theItem).Enabled;
        }

        [Fact]
        public void StartAndStop_TheStatusColumnAndButtonsFollow_AndASharedPortShowsItsError()
        {
            VirtualCameraInstance first = AddBlankCamera(44001);
            // Both cameras take port 44001, so starting the second while the first runs ends in
            // the port-conflict status instead of OK.
            VirtualCameraInstance second = AddBlankCamera(44001);
            SelectRows(CameraList, c => c == first);
            Assert.True(Enabled("toolStripButtonStart"));
            Assert.False(Enabled("toolStripButtonStop"));

            // Start acts on the selection; with only the first camera selected and now running,
            // Start becomes disabled and Stop enabled.
            Ui.Call(myForm, "toolStripButtonStart_Click", null, EventArgs.Empty);
            Assert.True(first.VirtualCamera.IsStarted);
            Assert.Equal(Resources.Device_Status_OK, StatusText(first));
            Assert.False(Enabled("toolStripButtonStart"));
            Assert.True(Enabled("toolStripButtonStop"));

            SelectRows(CameraList, c => c == second);
            Ui.Call(myForm, "toolStripButtonStart_Click", null, EventArgs.Empty);
            Assert.Equal(Resources.Device_Status_PortConflict, StatusText(second));

            // Stop with every row selected stops both, and the camera that failed to start goes
            // back to Stopped as well, which enables Start again.
            SelectRows(CameraList, c => true);
            Ui.Call(myForm, "toolStripButtonStop_Click", null, EventArgs.Empty);
            Assert.False(first.VirtualCamera.IsStarted);
            Assert.Equal(Resources.Device_Status_Stopped, StatusText(first));
            Assert.Equal(Resources.Device_Status_Stopped, StatusText(second));
            Assert.True(Enabled("toolStripButtonStart"));
            Assert.False(Enabled("toolStripButtonStop"));
        }

        /// <summary>
        /// Mono's shell launch first tries the URL as a path under the current folder, so an
        /// executable at "http:/localhost:port" there takes the browser's place and records the launch.
        /// </summary>
        [Fact]
        public void Browse_OpensTheSingleRunningCameraOnLocalhost()
        {
            // Browse is disabled while the camera is stopped and enabled once it runs; the row is
            // selected again after Start before Enabled is read.
            VirtualCameraInstance camera = AddBlankCamera(44005);
            SelectRows(CameraList, c => c == camera);
            Assert.False(Enabled("toolStripButtonBrowse"));
            camera.VirtualCamera.Start();
            SelectRows(CameraList, c => c == camera);
            Assert.True(Enabled("toolStripButtonBrowse"));

            // A new folder under the temp path for each run keeps this test's script and record
            // file apart from other runs.
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Browse" + Guid.NewGuid().ToString("N"));
            // Combining folder, http: and localhost:44005 gives the path at which the URL for port
            // 44005 resolves when read as a relative path.
            string browser = System.IO.Path.Combine(folder, "http:", "localhost:44005");
            string opened = System.IO.Path.Combine(folder, "opened");
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(browser));
            // The script writes its own path, $0, and a newline into opened; waiting for the
            // trailing newline means the write has finished before the file is read.
            System.IO.File.WriteAllText(browser, "#!/bin/sh\necho \"$0\" > " + opened + "\n");
            // The script must be executable before it can be launched in the browser's place;
            // WaitForExit makes sure chmod has finished.
            System.Diagnostics.Process.Start("chmod", "+x " + browser).WaitForExit();
            string current = Environment.CurrentDirectory;
            // The current directory is process-wide, so it is switched only around the click and
            // restored in the finally block.
            Environment.CurrentDirectory = folder;
            try
            {
                Ui.Get<ToolStripItem>(myForm, "toolStripButtonBrowse").PerformClick();
                Ui.WaitFor(() => System.IO.File.Exists(opened) && System.IO.File.ReadAllText(opened).EndsWith("\n"), 10);
            }
            finally
            {
                Environment.CurrentDirectory = current;
            }
            // $0 is the path that was launched, the folder followed by the URL with its double
            // slash; Trim drops the newline the script wrote.
            Assert.Equal(folder + "/http://localhost:44005", System.IO.File.ReadAllText(opened).Trim());
            System.IO.Directory.Delete(folder, true);
        }

        [Fact]
        public void Remove_TakesTheSelectedCamerasAfterTheConfirmation()
        {
            VirtualCameraInstance kept = AddBlankCamera(44011);
            VirtualCameraInstance removed = AddBlankCamera(44012);
            removed.VirtualCamera.Start();
            SelectRows(CameraList, c => c == removed);

            // No on the confirmation leaves both cameras in place; Yes removes only the selected
            // camera, which is also no longer started, and the list drops to one row.
            Ui.WithDialogs(() => Ui.Call(myForm, "toolStripButtonRemove_Click", null, EventArgs.Empty), box => Ui.Click(box, "No"));
            Assert.Equal(2, Cameras().Length);

            Ui.WithDialogs(() => Ui.Call(myForm, "toolStripButtonRemove_Click", null, EventArgs.Empty), box => Ui.Click(box, "Yes"));
            Assert.Equal(new[] { kept }, Cameras());
            Assert.False(removed.VirtualCamera.IsStarted);
            Assert.Equal(1, CameraList.Count);
        }

        [Fact]
        public void Duplicate_AddsStoppedCopiesOnNewPortsAndSerials_AfterRefusingBadInput()
        {
            VirtualCameraInstance source = AddBlankCamera(44021);
            source.Parameters.Parameters.Add(new CameraEngine.Config.VirtualParameter("Test.Marker", "source", false));
            SelectRows(CameraList, c => c == source);
            System.Collections.Generic.List<string> messages = new System.Collections.Generic.List<string>();

            Ui.WithDialogs(() => Ui.Call(myForm, "toolStripMenuItemDuplicate_Click", null, EventArgs.Empty),
                form =>
                {
                    // The form proposes the port and serial after the source's: port 44021 gives
                    // 44022, and the serial ending 0001 gives the one ending 0002.
                    Assert.Equal("44022", Ui.Get<TextBox>(form, "textBoxFirstPortNumber").Text);
                    Assert.Equal("FF408C140002", Ui.Get<TextBox>(form, "textBoxSerialNumber").Text);
                    // x is refused as a copy count and the six-character serial as not 12 long;
                    // the third OK, with 2 copies and the serial ending 0005, is accepted.
                    Ui.Get<TextBox>(form, "textBoxNumberOfCopies").Text = "x";
                    Ui.Click(form, "OK");
                    Ui.Get<TextBox>(form, "textBoxNumberOfCopies").Text = "2";
                    Ui.Get<TextBox>(form, "textBoxSerialNumber").Text = "FF408C";
                    Ui.Click(form, "OK");
                    Ui.Get<TextBox>(form, "textBoxSerialNumber").Text = "FF408C140005";
                    Ui.Click(form, "OK");
                }, Answer(messages), Answer(messages));

            Assert.Equal(new[] { Resources.NumberOfCopies_Invalid, Resources.SerialNumber_LengthIsNot12 }, messages);
            VirtualCameraInstance[] copies = Cameras().Where(c => c != source).ToArray();
            // Copies count up from the given first port and serial, giving ports 44022 and 44023
            // and serials ending 0005 and 0006; they carry the source's extra parameter and are
            // not started.
            Assert.Equal(new[] { 44022, 44023 }, copies.Select(c => c.HTTPPort));
            Assert.Equal(new[] { "FF408C140005", "FF408C140006" }, copies.Select(c => c.Parameters.LookupParameter("Properties.System.SerialNumber").Value));
            Assert.All(copies, c => Assert.Equal("source", c.Parameters.LookupParameter("Test.Marker").Value));
            Assert.All(copies, c => Assert.False(c.VirtualCamera.IsStarted));
        }

        [Fact]
        public void Revert_RestoresTheLastSavedState_AfterTheConfirmation()
        {
            VirtualCameraInstance camera = AddBlankCamera(44031);
            camera.Description = "saved";
            // The backup records the state to go back to; the description and port changed after
            // it are undone when Revert is confirmed with Yes.
            ServiceMgr.Instance.Engine.BackupVirtualCameraConfig(camera);
            camera.Description = "changed";
            camera.HTTPPort = 44032;
            SelectRows(CameraList, c => c == camera);

            Ui.WithDialogs(() => Ui.Call(myForm, "toolStripMenuItemRevert_Click", null, EventArgs.Empty), box => Ui.Click(box, "Yes"));

            Assert.Equal("saved", camera.Description);
            Assert.Equal(44031, camera.HTTPPort);
        }
    
        [Fact]
        public void Announce_TheRunningCamerasOnTheChosenInterface_AfterListingTheStoppedOnes()
        {
            VirtualCameraInstance running = AddBlankCamera(44051);
            VirtualCameraInstance stopped = AddBlankCamera(44052);
            running.VirtualCamera.Start();
            SelectRows(CameraList, c => true);
            // A MemoryAppender gathers log events so the SSDP announcement can be read back;
            // ResetConfiguration at the end removes it again.
            log4net.Appender.MemoryAppender log = new log4net.Appender.MemoryAppender();
            log4net.Config.BasicConfigurator.Configure(log);
            System.Net.IPAddress chosen = null;

            // The handlers take, in turn, the list of selected cameras that are stopped, the
            // interface chooser, and a last box that is simply closed.
            Ui.WithDialogs(() => Ui.Call(myForm, "toolStripButtonAnnounce_Click", null, EventArgs.Empty),
                list =>
                {
                    ListView devices = Ui.Get<ListView>(list, "listViewDevices");
                    // Only the stopped camera is listed, so Single holds, and its second column
                    // shows the Stopped status.
                    Assert.Equal(Resources.Device_Status_Stopped, devices.Items.Cast<ListViewItem>().Single().SubItems[1].Text);
                    Ui.Click(list, "OK");
                },
                announce =>
                {
                    // The interface chosen in the combo box is kept so the log line can be checked
                    // against it.
                    chosen = (System.Net.IPAddress)Ui.Get<ComboBox>(announce, "comboBoxInterfaces").SelectedItem;
                    Ui.Click(announce, "OK");
                },
                done => done.Close());

            string[] announced = log.GetEvents().Select(e => e.RenderedMessage).Where(m => m.Contains("SSDP")).ToArray();
            // Exactly one SSDP message is logged, for the running camera's port 44051 on the
            // chosen interface; the stopped camera is not announced.
            Assert.Single(announced);
            Assert.Contains(":44051/ on interface " + chosen, announced[0]);
            log4net.LogManager.ResetConfiguration();
        }

        [Fact]
        public void StatusBar_CountsTheRunningCamerasSources_AboutOnceASecond()
        {
            VirtualCameraInstance camera = AddBlankCamera(44061);
            CameraEngine.Config.MJPEG.MJPEGLiveSourceDescription live = new CameraEngine.Config.MJPEG.MJPEGLiveSourceDescription() { Address = "127.0.0.1", Port = myDevice.Port, Channel = 1 };
            // One channel with no MPEG4 source and one MJPEG live source at the local device, so
            // the running camera has one live input to count.
            camera.Channels.Add(new CameraEngine.Config.Channel(new System.Collections.Generic.List<CameraEngine.Config.MPEG4.MPEG4Description>(), new CameraEngine.Data.MJPEG.SourceDescriptionList() { live }));
            ToolStripItem liveInputs = Ui.Get<ToolStripItem>(myForm, "toolStripStatusLabelLiveInputs");
            string none = liveInputs.Text;

            camera.VirtualCamera.Start();
            // The label's text before Start is kept, and the wait ends when the count first
            // changes.
            Ui.WaitFor(() => liveInputs.Text != none, 5);
            // Formatting the resource with an empty second argument and trimming the trailing
            // brackets and spaces leaves the fixed beginning of the text with count 1; the rest of
            // the label is not compared.
            Assert.StartsWith(string.Format(Resources.MainForm_StatusBar_LiveInputs, 1, "").TrimEnd(')', '(', ' '), liveInputs.Text);
            SelectRows(CameraList, c => c == camera);
            // With one row selected, the generic label shows the selection count instead of the
            // item count.
            Assert.Equal(string.Format(Resources.MainForm_StatusBar_SelectionCount, 1), Ui.Get<ToolStripItem>(myForm, "toolStripStatusLabelGenericDescription").Text);
        }

        [Fact]
        public void Options_AreSaved_RefuseABadPort_AndANewRtpRangeReachesEveryCamera()
        {
            VirtualCameraInstance camera = AddBlankCamera(44071);
            // Settings.Default is shared by the whole process; the values kept here are written
            // back and saved in finally so later tests and runs see them unchanged.
            Settings saved = Settings.Default;
            int port = saved.VirtualCamera_PortNumber, min = saved.RTP_Min_Port, max = saved.RTP_Max_Port;
            bool advanced = saved.VirtualCamera_UseAdvancedRecording, tray = saved.MainForm_MinimizeToTray;
            System.Collections.Generic.List<string> messages = new System.Collections.Generic.List<string>();
            try
            {
                Ui.WithDialogs(() => Ui.Call(myForm, "toolStripMenuItemOptions_Click", null, EventArgs.Empty),
                    options =>
                    {
                        // 80a is refused with the invalid-port message; the second OK then saves
                        // the new port, RTP range and both toggled options.
                        Ui.Get<TextBox>(options, "textBoxDefaultPort").Text = "80a";
                        Ui.Click(options, "OK");
                        Ui.Get<TextBox>(options, "textBoxDefaultPort").Text = "45000";
                        Ui.Get<TextBox>(options, "textBoxMinPort").Text = "52000";
                        Ui.Get<TextBox>(options, "textBoxMaxPort").Text = "52099";
                        Ui.Get<CheckBox>(options, "checkBoxEnabledAdvancedRecording").Checked = !advanced;
                        Ui.Get<CheckBox>(options, "checkBoxMinimizeToTray").Checked = !tray;
                        Ui.Click(options, "OK");
                    }, Answer(messages));

                Assert.Equal(new[] { Resources.PortNumber_Invalid }, messages);
                Assert.Equal(45000, saved.VirtualCamera_PortNumber);
                Assert.Equal(!advanced, saved.VirtualCamera_UseAdvancedRecording);
                // The tray option is checked through the notify icon's Visible, which follows the
                // new value.
                Assert.Equal(!tray, Ui.Get<NotifyIcon>(myForm, "notifyIconMainForm").Visible);
                // The camera was added before the options changed, so the new RTP range is also
                // applied to existing cameras.
                Assert.Equal(52000, camera.RTPSettings.RTPMinPort);
                Assert.Equal(52099, camera.RTPSettings.RTPMaxPort);
            }
            finally
            {
                saved.VirtualCamera_PortNumber = port;
                saved.RTP_Min_Port = min;
                saved.RTP_Max_Port = max;
                saved.VirtualCamera_UseAdvancedRecording = advanced;
                saved.MainForm_MinimizeToTray = tray;
                saved.Save();
            }
        }

        [Fact]
        public void Settings_KeepTheirDefaultsAndAChangedValue_AfterASaveAndANewStart()
        {
            // The test run's own settings file is removed before and after, so every setting
            // starts at its default.
            Action removeFiles = () =>
            {
                string folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                // Only user.config files whose path contains VirtualCamera.Tests are deleted,
                // leaving other programs' settings alone.
                foreach (string file in System.IO.Directory.GetFiles(folder, "user.config", System.IO.SearchOption.AllDirectories).Where(f => f.Contains("VirtualCamera.Tests")))
                    System.IO.File.Delete(file);
            };
            removeFiles();
            try
            {
                // A second Settings instance reloads from the file the first one saved, so the
                // changed port is read back while the serial, never set, keeps its default.
                Settings first = new Settings();
                first.VirtualCamera_PortNumber = 40500;
                first.Save();

                Settings next = new Settings();
                Assert.Equal(40500, next.VirtualCamera_PortNumber);
                Assert.Equal("FF408C140001", next.VirtualCamera_SerialNumber);
            }
            finally
            {
                removeFiles();
            }
        }

        [Fact]
        public void View_TogglesPanelsAndFolders_SelectAllSelectsEveryRow_AndAboutShowsTheVersion()
        {
            AddBlankCamera(44081);
            AddBlankCamera(44082);
            ToolStripMenuItem details = Ui.Get<ToolStripMenuItem>(myForm, "toolStripMenuItemViewDetails");
            // Checked is flipped before the click handler runs, and the handler reads it: the
            // details panel is collapsed when the item ends up unchecked.
            details.Checked = !details.Checked;
            Ui.Call(myForm, "toolStripMenuItemViewDetails_Click", null, EventArgs.Empty);
            Assert.Equal(!details.Checked, Ui.Get<SplitContainer>(myForm, "splitContainerDevicesDetails").Panel2Collapsed);
            ToolStripMenuItem folders = Ui.Get<ToolStripMenuItem>(myForm, "toolStripMenuItemViewItemBar");
            folders.Checked = !folders.Checked;
            Ui.Call(myForm, "toolStripMenuItemItemBar_Click", null, EventArgs.Empty);
            Assert.Equal(!folders.Checked, Ui.Get<SplitContainer>(myForm, "splitContainerFolderDevices").Panel1Collapsed);

            Label folder = Ui.Get<Label>(myForm, "labelCurrentFolder");
            // Each click on the folder label switches the shown folder, first from virtual cameras
            // to blueprints and then back.
            Ui.Call(myForm, "labelCurrentFolder_Click", null, EventArgs.Empty);
            Assert.Equal(Resources.MainForm_Folder_Blueprints, folder.Text);
            Ui.Call(myForm, "labelCurrentFolder_Click", null, EventArgs.Empty);
            Assert.Equal(Resources.MainForm_Folder_VirtualCameras, folder.Text);

            // Select all selects both stopped cameras, so Start is enabled.
            Ui.Call(myForm, "toolStripMenuItemSelectAll_Click", null, EventArgs.Empty);
            Assert.Equal(2, CameraList.SelectionCount);
            Assert.True(Enabled("toolStripButtonStart"));

            string about = null;
            // Every control's Text on the about form is joined with spaces, and
            // Version.ToString(3) keeps the major, minor and build numbers.
            Ui.WithDialogs(() => Ui.Call(myForm, "aboutToolStripMenuItem_Click", null, EventArgs.Empty),
                form => { about = string.Join(" ", Ui.All(form).Select(c => c.Text)); Ui.Click(form, "OK"); });
            // The version stands alone, with no source revision appended to it.
            Assert.Contains(" " + typeof(MainForm).Assembly.GetName().Version.ToString(3) + " ", about);
        }


        [Fact]
        public void ColumnWidth_DraggedAtTheHeaderBorder_IsKeptForTheNextWindow_AndAHeaderClickStillSorts()
        {
            Table table = Ui.Get<Table>(CameraList, "tableDevices");
            Column name = table.ColumnModel.Columns.Cast<Column>().First(c => c.Visible);
            int width = name.Width;
            SortOrder order = name.SortOrder;
            ColumnSettings[] saved = Settings.Default.DeviceView_VirtualCamera;
            try
            {
                // The press lands at x equal to the first visible column's width, its right border
                // when the column starts at the left edge. Dragging 60 pixels right widens it by
                // 60 without sorting; for example, a width of 100 becomes 160.
                Ui.Call(table, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, width, 5, 0));
                Ui.Call(table, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, width + 60, 5, 0));
                Ui.Call(table, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, width + 60, 5, 0));
                Assert.Equal(width + 60, name.Width);
                Assert.Equal(order, name.SortOrder);
                // A press at half the original width is inside the header rather than on a border,
                // so it counts as a header click and changes the sort order.
                Ui.Call(table, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, width / 2, 5, 0));
                Assert.NotEqual(order, name.SortOrder);

                // SaveUserSettings stores the column widths in the settings; a second MainForm
                // built afterwards reads them, so its column with the same text has the dragged
                // width.
                Ui.Call(myForm, "SaveUserSettings");
                using (MainForm next = new MainForm())
                {
                    next.Show();
                    Table nextTable = Ui.Get<Table>(Ui.Get<DeviceControl>(next, "deviceControl"), "tableDevices");
                    Assert.Equal(width + 60, nextTable.ColumnModel.Columns.Cast<Column>().Single(c => c.Text == name.Text).Width);
                    next.Close();
                }
            }
            finally
            {
                // Puts back the column settings read before the test, in memory only.
                Settings.Default.DeviceView_VirtualCamera = saved;
            }
        }

        [Fact]
        public void AnException_IsLoggedUnderTheEventSourceThatIsCheckedAndCreated()
        {
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "EventLog-" + Guid.NewGuid().ToString("N"));
            // Mono keeps this event log in a folder, with one subfolder per registered source.
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + folder);
            try
            {
                // LogException is called with a format of two placeholders and the Warning entry
                // type; the entry is expected under the ThreadException source in the Application
                // log.
                Ui.Call(typeof(ExceptionHandler), "LogException", new InvalidOperationException("lost"), "{0}: {1}", System.Diagnostics.EventLogEntryType.Warning);

                // The event log folder is new for this test, so the Application log holds only the
                // entry just written, and no source named after the product exists.
                System.Diagnostics.EventLogEntry entry = new System.Diagnostics.EventLog("Application").Entries.Cast<System.Diagnostics.EventLogEntry>().Single();
                Assert.Equal("ThreadException", entry.Source);
                Assert.Contains("lost", entry.Message);
                Assert.False(System.Diagnostics.EventLog.SourceExists(Application.ProductName));
            }
            finally
            {
                // Clearing the variable and deleting the folder send later event log use back to
                // the default store.
                Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", null);
                if (System.IO.Directory.Exists(folder))
                    System.IO.Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void AWindowStartedWithAnId_NamesItInItsTitle()
        {
            // InstanceId is set before Show, and the title is expected to end with id=7.
            using (MainForm form = new MainForm() { InstanceId = "7" })
            {
                form.Show();
                Assert.EndsWith("id=7", form.Text);
                form.Close();
            }
        }
    }
}
