/*
 * Drives MainForm's project and blueprint handling end to end against the shared ServiceMgr engine
 * and blueprint library, by clicking menu items and answering the dialogs they open through
 * Ui.WithDialogs. Each test gets a new window, an empty engine and its own temporary folder.
 * Dispose closes the window, empties the engine, removes the blueprints carrying this run's name
 * prefix, and restores the two settings the tests change. Saved files are checked by deserializing
 * ProjectXml directly or by comparing Describe text before and after. Two tests set Program's
 * private static fields through reflection, call its handlers, and reset those fields afterwards.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using CameraEngine.Config;
using CameraEngine.Config.MJPEG;
using CameraEngine.Config.MPEG4;
using CameraEngine.Data;
using CameraEngine.Data.MJPEG;
using CameraEngine.Statistics;
using VirtualCamera.Data;
using VirtualCamera.Process;
using VirtualCamera.Properties;
using VirtualCamera.UI;
using VirtualCamera.UI.Configuration;
using XPTable.Models;
using Xunit;

namespace VirtualCamera.Tests
{
    /// <summary>
    /// Project files and the blueprint library, driven through MainForm's handlers.
    /// </summary>
    public class ProjectJobTests : IDisposable
    {
        /// <summary>
        /// Not readonly, because Restart replaces the window; Dispose closes whichever window is
        /// current.
        /// </summary>
        private MainForm myForm;
        private readonly string myFolder;
        private readonly string myName;
        /// <summary>
        /// The tests change these two settings; Dispose writes the values taken here back.
        /// </summary>
        private readonly string myLastFolder;
        private readonly bool myStartOnLoad;

        public ProjectJobTests()
        {
            // The engine is shared, so cameras left by an earlier test would otherwise show up in
            // Cameras() and in the device list.
            ServiceMgr.Instance.Engine.RemoveAllVirtualCameras();
            myFolder = Path.Combine(Path.GetTempPath(), "ProjectJobTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(myFolder);
            // Blueprints are named after the test run, so the shared library's other files are left alone.
            myName = "PJT " + Guid.NewGuid().ToString("N").Substring(0, 8);
            myLastFolder = Settings.Default.LastFolder_Projects;
            // The file dialogs open here; otherwise Mono's dialog goes to the folder it last
            // showed, which a previous run may have deleted.
            Settings.Default.LastFolder_Projects = myFolder;
            myStartOnLoad = Settings.Default.VirtualCamera_StartOnLoad;
            myForm = new MainForm();
            Show(myForm);
        }

        public void Dispose()
        {
            // Cleanup of the library, the settings and the folder sits in finally, so it runs even
            // if closing the window or removing the cameras throws.
            try
            {
                Close(myForm);
                ServiceMgr.Instance.Engine.RemoveAllVirtualCameras();
            }
            finally
            {
                BlueprintMgr library = ServiceMgr.Instance.BlueprintManager;
                // ToList collects the matches before any is removed, so the removals don't run
                // while the query is still being enumerated.
                foreach (VirtualCameraConfig blueprint in library.GetAllBlueprints().Cast<VirtualCameraConfig>().Where(b => Name(b).StartsWith(myName)).ToList())
                    library.RemoveBlueprint(blueprint);
                Settings.Default.LastFolder_Projects = myLastFolder;
                Settings.Default.VirtualCamera_StartOnLoad = myStartOnLoad;
                // Deleted recursively, together with every project file the tests wrote there.
                Directory.Delete(myFolder, true);
            }
        }

        #region Jobs

        [Fact]
        public void SaveAs_WritesEveryCameraAsProjectXml_AndTheTitleFollowsFileAndChanges()
        {
            // Three cameras: a full one that is started, a stopped blank one, and a third that is
            // added and then removed through the menu. Only that removal marks the project
            // changed, which the * in the title shows.
            AddCamera(FullCamera(47101, "AB0001"), true);
            VirtualCameraInstance blank = AddCamera(Blank(47102, "AB0002"), false);
            RemoveCamera(AddCamera(Blank(47103, "AB0003"), false));
            Assert.Equal("Untitled* - Virtual Camera ", myForm.Text);

            string file = Path.Combine(myFolder, "lab.avc");
            // The file dialog gets the target path typed in and its Save button pressed.
            Ui.WithDialogs(() => ClickMenu("saveAsToolStripMenuItem"), dialog => FillFileDialog(dialog, file, "Save"));

            // The title takes the file name without its extension and drops the *.
            Assert.Equal("lab - Virtual Camera ", myForm.Text);
            ProjectXml project = ReadProject(file);
            // Port 47103, removed before the save, is not in the file; the ports are sorted so the
            // order inside the file doesn't matter.
            Assert.Equal(new[] { 47101, 47102 }, project.VirtualCameras.Select(c => c.HTTPPort).OrderBy(p => p));
            VirtualCameraConfigXml xml = project.VirtualCameras.Single(c => c.HTTPPort == 47101);
            // All scalar fields that FullCamera set are compared as one array, so a failure shows
            // every field; the address is the loopback address Blank gives.
            Assert.Equal(new object[] { "127.0.0.1", "127.0.0.1", 8081, true, false, false, true, true, "/tmp/web", 30, "lab camera" },
                new object[] { xml.Address, xml.DeviceAddress, xml.DeviceHTTPPort, xml.IsEnabled, xml.EnableAudio, xml.MPEG4Enabled, xml.MJPEGEnabled, xml.StClientEnabled, xml.LocalWebRootPath, xml.CacheTime, xml.Description });
            // Credentials are stored as Base64 of user:password with each part URL-encoded, so
            // op:1 and p w become op%3a1:p+w; root:pass needs no encoding.
            Assert.Equal("op%3a1:p+w", Encoding.ASCII.GetString(Convert.FromBase64String(xml.Credentials)));
            Assert.Equal("root:pass", Encoding.ASCII.GetString(Convert.FromBase64String(xml.DeviceCredentials)));
            Assert.Equal(new object[] { "239.1.2.3", 5004, "239.1.2.4", 5006 },
                new object[] { xml.RTPSettings.VideoMulticastAddress, xml.RTPSettings.RTPMulticastVideoPort, xml.RTPSettings.AudioMulticastAddress, xml.RTPSettings.RTPMulticastAudioPort });
            Assert.True(xml.ParameterSettings.DisableVirtualParameters && xml.ParameterSettings.VirtualParametersReadOnly);
            Assert.Contains(xml.ParameterSettings.Parameters, p => p.Name == "Image.Text" && p.Value == "hello" && p.ReadOnly);
            // Channel 0 holds the two MPEG-4 sources and channel 1 the two MJPEG sources, in the
            // order FullCamera added them.
            MPEG4LiveDescriptionXml mpeg4 = xml.Channels[0].MPEG4Sources.OfType<MPEG4LiveDescriptionXml>().Single();
            Assert.Equal(new object[] { TransportMethodsXml.RTPoverRTSPoverHTTP, MPEGContentTypeXml.H264, 554, 2 }, new object[] { mpeg4.TransportMethod, mpeg4.ContentType, mpeg4.Port, mpeg4.Channel });
            Assert.Equal("/tmp/rec.mp4", xml.Channels[0].MPEG4Sources.OfType<MPEG4FileDescriptionXml>().Single().FileName);
            Assert.Equal("door", xml.Channels[1].MJPEGSources.OfType<MJPEGLiveDescriptionXml>().Single().TextDescription);
            Assert.Equal("/tmp/rec.mjpg", xml.Channels[1].MJPEGSources.OfType<MJPEGFileDescriptionXml>().Single().FileName);

            // After a change, Save writes the same file without asking, and the "*" goes.
            RemoveCamera(blank);
            Assert.Equal("lab* - Virtual Camera ", myForm.Text);
            Assert.Empty(Ui.WithDialogs(() => ClickMenu("saveToolStripMenuItem")));
            Assert.Equal("lab - Virtual Camera ", myForm.Text);
            // Only the full camera remains in the rewritten file.
            Assert.Equal(new[] { 47101 }, ReadProject(file).VirtualCameras.Select(c => c.HTTPPort));
        }

        [Fact]
        public void OpenOnCommandLine_AfterRestart_GivesTheSavedCamerasFieldForField_AndStartsTheEnabledOnes()
        {
            AddCamera(FullCamera(47201, "AB0011"), true);
            AddCamera(Blank(47202, "AB0012"), false);
            string file = Path.Combine(myFolder, "site.avc");
            // Saved straight from the engine's cameras through ProjectConverter, so this test is
            // only about opening the file.
            Assert.True(new ProjectConverter().SaveProject(file, ServiceMgr.Instance.Engine.GetVirtualCameras()));
            // The Describe text of each camera before the restart, in port order, to compare field
            // for field after reopening.
            string[] saved = Cameras().Select(Describe).ToArray();

            // Start-on-load is on, and the new window gets the file as its project file name.
            Restart(file, true);

            VirtualCameraInstance[] opened = Cameras();
            Assert.Equal(saved, opened.Select(Describe));
            // Cameras() sorts by port, so 47201, which was running when the project was saved, is
            // started again, and 47202 stays stopped.
            Assert.Equal(new[] { true, false }, opened.Select(c => c.VirtualCamera.IsStarted));
            Assert.Equal(2, DeviceList().Count);
            Assert.Equal("site - Virtual Camera ", myForm.Text);
        }

        [Fact]
        public void OpenFromMenu_FileThatIsNotAProject_ShowsOpenFailed_AndKeepsTheCameras()
        {
            AddCamera(Blank(47301, "AB0021"), false);
            string file = Path.Combine(myFolder, "notes.avc");
            // Plain text: the file exists, but it cannot be read as a project.
            File.WriteAllText(file, "not a project");
            string message = null;

            // Three handlers: the open dialog gets the path, then the failure message is kept
            // before OK closes its box.
            Ui.WithDialogs(() => ClickMenu("openToolStripMenuItem"),
                dialog => FillFileDialog(dialog, file, "Open"),
                box => { message = Ui.Message(box); Ui.Click(box, "OK"); });

            Assert.Equal(string.Format(Resources.MainForm_OpenProjectFailed, file), message);
            // Adding a camera straight through the engine does not mark the project changed, so
            // after the failed open the camera is still there and the title has no *.
            Assert.Equal(new[] { 47301 }, Cameras().Select(c => c.HTTPPort));
            Assert.Equal("Untitled - Virtual Camera ", myForm.Text);
        }

        [Fact]
        public void UnsavedChanges_NewOpenAndClose_AskToSaveFirst_AndCancelKeepsEverything()
        {
            AddCamera(Blank(47401, "AB0031"), true);
            // The removal through the menu marks the project changed, which is why each of the
            // three actions below asks first.
            RemoveCamera(AddCamera(Blank(47402, "AB0032"), false));
            List<string> questions = new List<string>();
            Action<Form> cancel = box => { questions.Add(Ui.Message(box)); Ui.Click(box, "Cancel"); };

            Ui.WithDialogs(() => ClickMenu("newToolStripMenuItem"), cancel);
            Ui.WithDialogs(() => ClickMenu("openToolStripMenuItem"), cancel);
            // Closing the form asks the same question; Cancel must keep the window open and not
            // disposed.
            Ui.WithDialogs(() => myForm.Close(), cancel);

            // Exactly three questions in total, all with the unsaved-project text.
            Assert.Equal(Enumerable.Repeat(Resources.MainForm_UnsavedProject, 3), questions);
            Assert.False(myForm.IsDisposed);
            Assert.True(myForm.Visible);
            Assert.Equal(new[] { 47401 }, Cameras().Select(c => c.HTTPPort));
            // Cancel also leaves the started camera running.
            Assert.True(Cameras()[0].VirtualCamera.IsStarted);
            Assert.Equal("Untitled* - Virtual Camera ", myForm.Text);
        }

        [Fact]
        public void New_EmptiesTheListAndTheTitle()
        {
            string file = Path.Combine(myFolder, "old.avc");
            Assert.True(new ProjectConverter().SaveProject(file, new LinkedList<IGenericVirtualCamera>(new[] { Blank(47501, "AB0041") })));
            // Called directly rather than through the Open menu, so no file dialog is involved.
            myForm.OpenProjectCheckSave(file);
            Assert.Equal("old - Virtual Camera ", myForm.Text);
            Assert.Single(Cameras());

            // No dialog opens, since the project that was just opened is unchanged.
            Assert.Empty(Ui.WithDialogs(() => ClickMenu("newToolStripMenuItem")));

            Assert.Empty(Cameras());
            Assert.Equal(0, DeviceList().Count);
            Assert.Equal("Untitled - Virtual Camera ", myForm.Text);
        }

        /// <summary>
        /// Goes through Program's static handler, with Program's myMainForm and Instance set to this
        /// window and a single instance application.
        /// </summary>
        [Fact]
        public void SecondLaunch_WithAProjectPath_OpensItInTheRunningWindow()
        {
            AddCamera(Blank(47601, "AB0051"), false);
            string file = Path.Combine(myFolder, "second.avc");
            Assert.True(new ProjectConverter().SaveProject(file, new LinkedList<IGenericVirtualCamera>(new[] { Blank(47602, "AB0052") })));
            // Program's private statics are pointed at this window, and its single instance
            // application is created from its type name, so the handler acts on the test's window.
            FieldInfo mainForm = typeof(Program).GetField("myMainForm", BindingFlags.Static | BindingFlags.NonPublic);
            FieldInfo instance = typeof(Program).GetField("Instance", BindingFlags.Static | BindingFlags.NonPublic);
            mainForm.SetValue(null, myForm);
            instance.SetValue(null, Activator.CreateInstance(typeof(Program).Assembly.GetType("VirtualCamera.Process.SingleInstanceApplication")));
            try
            {
                string[] commandLine = { file };
                // The Visual Basic startup arguments are built by reflection with a command line
                // holding only the project path; true is the bring-to-foreground default.
                object launch = Activator.CreateInstance(Type.GetType("Microsoft.VisualBasic.ApplicationServices.StartupNextInstanceEventArgs, Microsoft.VisualBasic"),
                    new ReadOnlyCollection<string>(commandLine), true);
                // No dialog may open, because the current project has not been changed.
                Assert.Empty(Ui.WithDialogs(() => Ui.Call(typeof(Program), "Instance_StartupNextInstance", null, launch)));
            }
            finally
            {
                // Cleared even on failure, so no later test sees this window through Program.
                mainForm.SetValue(null, null);
                instance.SetValue(null, null);
            }

            // The opened project replaced the earlier camera 47601 with its own 47602.
            Assert.Equal(new[] { 47602 }, Cameras().Select(c => c.HTTPPort));
            Assert.Equal("second - Virtual Camera ", myForm.Text);
        }

        [Fact]
        public void SharedWindow_StartedWhileAnotherHoldsTheInstallerMutex_ShutsDownAndSavesTheSettings()
        {
            FieldInfo mainForm = typeof(Program).GetField("myMainForm", BindingFlags.Static | BindingFlags.NonPublic);
            FieldInfo instance = typeof(Program).GetField("Instance", BindingFlags.Static | BindingFlags.NonPublic);
            FieldInfo log = typeof(Program).GetField("log", BindingFlags.Static | BindingFlags.NonPublic);
            FieldInfo mutex = typeof(Program).GetField("myInstallerMutex", BindingFlags.Static | BindingFlags.NonPublic);
            mainForm.SetValue(null, myForm);
            instance.SetValue(null, Activator.CreateInstance(typeof(Program).Assembly.GetType("VirtualCamera.Process.SingleInstanceApplication")));
            // Program's log field gets a logger before its handlers are called.
            log.SetValue(null, log4net.LogManager.GetLogger("Program"));
            // Another holder keeps the installer mutex from before the start until after the shutdown.
            var held = new System.Threading.ManualResetEvent(false);
            var release = new System.Threading.ManualResetEvent(false);
            // A mutex is owned per thread, so it is taken on another thread; otherwise this
            // thread's own startup would find the mutex its own. held makes the test wait until
            // the mutex is owned, and release keeps it owned until the finally.
            var holder = new System.Threading.Thread(() =>
            {
                using (var other = new System.Threading.Mutex(true, "CDFC1D17-A595-4E1A-93FD-56DEA692CE97"))
                {
                    held.Set();
                    release.WaitOne();
                    // Released on the thread that owns it, before the using block disposes it.
                    other.ReleaseMutex();
                }
            });
            holder.Start();
            held.WaitOne();
            try
            {
                // Startup with an empty command line while the other thread holds the mutex.
                Ui.Call(typeof(Program), "Instance_Startup", null, Activator.CreateInstance(Type.GetType("Microsoft.VisualBasic.ApplicationServices.StartupEventArgs, Microsoft.VisualBasic"), new ReadOnlyCollection<string>(new string[0])));
                // Changed only after startup, so the assert below can pass only if shutdown saved
                // the settings.
                Settings.Default.LastFolder_Projects = Path.Combine(myFolder, "saved");
                Ui.Call(typeof(Program), "Instance_Shutdown", null, EventArgs.Empty);
                // A new Settings instance loads the stored values rather than Settings.Default's
                // values in memory, so this shows that shutdown saved them.
                Assert.Equal(Path.Combine(myFolder, "saved"), new Settings().LastFolder_Projects);
            }
            finally
            {
                // Released before Join; otherwise the holder thread would wait forever.
                release.Set();
                holder.Join();
                mainForm.SetValue(null, null);
                instance.SetValue(null, null);
                // myInstallerMutex goes back to null along with the window and the instance.
                mutex.SetValue(null, null);
            }
        }

        [Fact]
        public void CreateBlueprint_WritesEachSelectedCameraToTheLibrary_ListedAndStillThereAfterRestart()
        {
            // The slash in the name is not kept in the file name: the blueprint is written as "
            // a_1.xml".
            VirtualCameraInstance first = AddCamera(Named(FullCamera(47701, "AB0061"), myName + " a/1"), true);
            VirtualCameraInstance second = AddCamera(Named(Blank(47702, "AB0062"), myName + " b"), false);
            DeviceControl list = DeviceList();
            // Both cameras are selected, so the menu item creates one blueprint for each.
            list.SelectAllRows();
            string message = null;

            Ui.WithDialogs(() => ClickMenu("toolStripMenuItemCreateBlueprint"),
                box => { message = Ui.Message(box); Ui.Click(box, "OK"); });

            Assert.Equal(Resources.MainForm_Blueprint_Create_OK, message);
            Assert.True(File.Exists(Path.Combine(LibraryPath(), myName + " a_1.xml")));
            Assert.True(File.Exists(Path.Combine(LibraryPath(), myName + " b.xml")));
            // Showing the blueprints folder fills the list from the library.
            ShowFolder("nodeBlueprints");
            // Filtered by this run's prefix, because the shared library may hold other blueprints.
            Assert.Equal(new[] { myName + " a/1", myName + " b" }, Rows(list).Select(Name).Where(n => n.StartsWith(myName)).OrderBy(n => n));
            string unreadable = Path.Combine(LibraryPath(), myName + " broken.xml");
            // A file that is not a valid blueprint is added to the library; the reload must still
            // give exactly the two blueprints.
            File.WriteAllText(unreadable, "<Configuration><Address>nowhere</Address></Configuration>");
            try
            {
                // A new BlueprintMgr reads the folder again, as after a restart; sorting by name
                // puts " a/1" before " b", matching first and second.
                IGenericVirtualCamera[] reloaded = new BlueprintMgr(ServiceMgr.Instance).GetAllBlueprints().Where(b => Name(b).StartsWith(myName)).OrderBy(Name).ToArray();
                Assert.Equal(new[] { first, second }.Select(DescribeSettings), reloaded.Select(DescribeSettings));
            }
            finally
            {
                File.Delete(unreadable);
            }
        }

        [Fact]
        public void CreateBlueprint_ThatCannotBeWritten_IsListedInSelectedDevicesForm()
        {
            // A name over 300 characters long, too long for the blueprint's file to be written.
            string tooLong = myName + new string('x', 300);
            AddCamera(Named(Blank(47801, "AB0071"), tooLong), false);
            AddCamera(Named(Blank(47802, "AB0072"), myName + " ok"), false);
            DeviceList().SelectAllRows();
            string[] listed = null;

            // The blueprint that failed is listed in SelectedDevicesForm; OK closes the form.
            Ui.WithDialogs(() => ClickMenu("toolStripMenuItemCreateBlueprint"),
                form =>
                {
                    Assert.IsType<SelectedDevicesForm>(form);
                    listed = Ui.Get<ListView>(form, "listViewDevices").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                    Ui.Click(form, "OK");
                });

            Assert.Equal(new[] { tooLong }, listed);
            // The writable blueprint was still added to the library.
            Assert.Equal(new[] { myName + " ok" }, ServiceMgr.Instance.BlueprintManager.GetAllBlueprints().Select(Name).Where(n => n.StartsWith(myName)));
        }

        [Fact]
        public void BlueprintsFolder_DuplicatePropertiesAndRemove_WorkOnTheLibraryFiles()
        {
            VirtualCameraConfig blueprint = Named(FullCamera(47901, "AB0081"), myName);
            // The Properties page offers only this machine's addresses; any address is one of them.
            blueprint.Address = IPAddress.Any;
            // Added straight to the library; the list shows it once the blueprints folder is
            // selected.
            Assert.True(ServiceMgr.Instance.BlueprintManager.AddBlueprint(blueprint));
            ShowFolder("nodeBlueprints");
            DeviceControl list = DeviceList();

            SelectRows(list, blueprint);
            // Duplicate writes a copy under the same name, and its file gets a 2 added: the name
            // plus "2.xml".
            ClickMenu("toolStripMenuItemDuplicate");
            VirtualCameraConfig copy = Rows(list).OfType<VirtualCameraConfig>().Single(b => Name(b) == myName && b != blueprint);
            Assert.Equal(Path.Combine(LibraryPath(), myName + "2.xml"), copy.FileName);
            // The copy, read back from its file, has all of the original's settings.
            Assert.Equal(DescribeSettings(blueprint), DescribeSettings(new ProjectConverter().OpenVirtualCamera(copy.FileName)));

            // Taken before editing, to compare with the file after Properties is confirmed.
            string unedited = DescribeSettings(blueprint);
            SelectRows(list, blueprint);
            Ui.WithDialogs(() => ClickMenu("toolStripMenuItemProperties"),
                form =>
                {
                    // The dialog's config pages are reached through its private field; only the
                    // description on the Network page is changed.
                    NetworkControl network = Ui.Get<List<IConfigPage>>(form, "myConfigPages").OfType<NetworkControl>().Single();
                    Ui.Get<TextBox>(network, "textBoxDescription").Text = "edited";
                    Ui.Click(form, "OK");
                });
            // Only the description line differs, so OK wrote the edited blueprint back to its own
            // file.
            Assert.Equal(unedited.Replace("description=lab camera", "description=edited"), DescribeSettings(new ProjectConverter().OpenVirtualCamera(blueprint.FileName)));

            SelectRows(list, copy);
            Ui.WithDialogs(() => ClickMenu("toolStripMenuItemRemoveItem"), box => Ui.Click(box, "Yes"));
            Assert.False(File.Exists(copy.FileName));
            Assert.True(File.Exists(blueprint.FileName));
            Assert.DoesNotContain(copy, Rows(list));
            // Removing a blueprint, unlike removing a camera, leaves the title without the *.
            Assert.Equal("Untitled - Virtual Camera ", myForm.Text);
        }

        [Fact]
        public void UpdateWithBlueprint_CopiesItOntoTheSelectedCameras_WhichKeepSerialBoaPortAndHttpPort()
        {
            // The blueprint's port and serial differ from both cameras', so the checks can tell
            // the values each camera kept from those copied.
            VirtualCameraConfig blueprint = Named(FullCamera(47999, "AB0099"), myName);
            Assert.True(ServiceMgr.Instance.BlueprintManager.AddBlueprint(blueprint));
            VirtualCameraInstance running = AddCamera(Blank(48001, "AB0091"), true);
            VirtualCameraInstance stopped = AddCamera(Blank(48002, "AB0092"), false);
            DeviceList().SelectAllRows();

            // Two dialogs: first the blueprint picker, where this run's blueprint is selected,
            // then a confirmation that is answered Yes.
            Ui.WithDialogs(() => ClickMenu("toolStripMenuItemContextUpdateWithBlueprint"),
                select =>
                {
                    DeviceControl blueprints = Ui.Get<DeviceControl>(select, "deviceControlBlueprints");
                    SelectRows(blueprints, Rows(blueprints).First(b => Name(b) == myName));
                    Ui.Click(select, "OK");
                },
                confirm => Ui.Click(confirm, "Yes"));

            // Lines naming SerialNumber or BoaPort are left out, as each camera keeps its own;
            // sorting makes the comparison ignore the order of lines.
            Func<IGenericVirtualCamera, IEnumerable<string>> copied = c => DescribeSettings(c).Split('\n').Where(l => !l.Contains("SerialNumber") && !l.Contains("BoaPort")).OrderBy(l => l);
            foreach (var (camera, port, serial) in new[] { (running, 48001, "AB0091"), (stopped, 48002, "AB0092") })
            {
                Assert.Equal(copied(blueprint), copied(camera));
                Assert.Equal(port, camera.HTTPPort);
                Assert.Equal(serial, camera.Parameters.LookupParameter("Properties.System.SerialNumber").Value);
                // BoaPort stays equal to the camera's own HTTP port, for example "48001" for the
                // running camera.
                Assert.Equal(port.ToString(), camera.Parameters.LookupParameter("System.BoaPort").Value);
            }
            // The update does not change whether a camera runs.
            Assert.True(running.VirtualCamera.IsStarted);
            Assert.False(stopped.VirtualCamera.IsStarted);
            // Unlike the blueprint changes in the other tests, updating cameras marks the project
            // changed.
            Assert.Equal("Untitled* - Virtual Camera ", myForm.Text);
        }

        #endregion

        #region Rules

        [Fact]
        public void Converter_Credentials_AreBase64OfUrlEncodedUserAndPassword_AndNullStaysNull()
        {
            ProjectConverter converter = new ProjectConverter();

            // The private conversion methods are reached through Ui.Call;
            // NetworkCredential("op:1", "p w") encodes to Base64 of op%3a1:p+w and decodes back.
            string encoded = (string)Ui.Call(converter, "ConvertCredentialsToBase64", new NetworkCredential("op:1", "p w"));
            NetworkCredential decoded = (NetworkCredential)Ui.Call(converter, "ConvertBase64ToCredentials", encoded);

            Assert.Equal("op%3a1:p+w", Encoding.ASCII.GetString(Convert.FromBase64String(encoded)));
            Assert.Equal(new[] { "op:1", "p w" }, new[] { decoded.UserName, decoded.Password });
            // The null is wrapped in an array, so it reaches the method as its one argument.
            Assert.Null(Ui.Call(converter, "ConvertCredentialsToBase64", new object[] { null }));
            Assert.Null(Ui.Call(converter, "ConvertBase64ToCredentials", new object[] { null }));
        }

        [Fact]
        public void Converter_OpenProject_IsNull_WhenAnyCameraFailsToConvert()
        {
            string file = Path.Combine(myFolder, "half.avc");
            ProjectXml project = new ProjectConverter().ConvertToXmlProject(new LinkedList<IGenericVirtualCamera>(new[] { Blank(48101, "AB00A1"), Blank(48102, "AB00A2") }));
            // Only the second camera gets an address that cannot be parsed, and the file is
            // written by hand, so opening must reject the whole project and not just that camera.
            project.VirtualCameras[1].Address = "not an address";
            using (FileStream stream = File.Create(file))
                new XmlSerializer(typeof(ProjectXml)).Serialize(stream, project);

            Assert.Null(new ProjectConverter().OpenProject(file));
        }

        #endregion

        #region Helpers

        private static VirtualCameraConfig Blank(int thePort, string theSerial)
        {
            // Single throws unless the factory returns exactly one camera.
            return ServiceMgr.Instance.VirtualCameraFactory.CreateFromBlank(1, thePort, theSerial, true, IPAddress.Loopback, false, "").Single();
        }

        /// <summary>
        /// A camera with every field the project keeps set away from its default.
        /// </summary>
        private static VirtualCameraConfig FullCamera(int thePort, string theSerial)
        {
            VirtualCameraConfig camera = Blank(thePort, theSerial);
            camera.Credentials = new NetworkCredential("op:1", "p w");
            camera.DeviceAddress = "127.0.0.1";
            camera.DeviceHTTPPort = 8081;
            camera.DeviceCredentials = new NetworkCredential("root", "pass");
            camera.EnableAudio = false;
            camera.MPEG4Enabled = false;
            camera.MJPEGEnabled = true;
            camera.StClientEnabled = true;
            camera.LocalWebRootPath = "/tmp/web";
            camera.CacheTime = 30;
            camera.Description = "lab camera";
            camera.RTPSettings.VideoMulticastAddress = IPAddress.Parse("239.1.2.3");
            camera.RTPSettings.RTPMulticastVideoPort = 5004;
            camera.RTPSettings.AudioMulticastAddress = IPAddress.Parse("239.1.2.4");
            camera.RTPSettings.RTPMulticastAudioPort = 5006;
            camera.Parameters.DisableVirtualParameters = true;
            camera.Parameters.VirtualParametersReadOnly = true;
            // Read back in the save test as Image.Text with the value hello and ReadOnly true.
            camera.Parameters.Parameters.Add(new VirtualParameter("Image.Text", "hello", true));
            MPEG4LiveDescription mpeg4Live = new MPEG4LiveDescription()
            {
                Address = IPAddress.Parse("127.0.0.1"), Port = 554, Channel = 2, Credentials = new NetworkCredential("root", "pass"),
                TransportMethod = TransportMethods.RTPoverRTSPoverHTTP, ContentType = MPEGContentType.H264, IsSharable = false, AllowMultipleSourceStreams = true
            };
            MPEG4FileDescription mpeg4File = new MPEG4FileDescription() { File = "/tmp/rec.mp4", IsSharable = false };
            camera.Channels.Add(new Channel(new List<MPEG4Description> { mpeg4Live, mpeg4File }, null));
            SourceDescriptionList mjpeg = new SourceDescriptionList();
            mjpeg.Add(new MJPEGLiveSourceDescription() { Address = "camera.local", Port = null, Channel = 3, Credentials = new NetworkCredential("view", "x"), Sharable = false, TextDescription = "door" });
            // The MJPEG file source is built from its path; Sharable is then set away from the
            // default like the other sources'.
            MJPEGFileSourceDescription mjpegFile = MJPEGFileSourceDescription.Parse("/tmp/rec.mjpg");
            mjpegFile.Sharable = false;
            mjpeg.Add(mjpegFile);
            camera.Channels.Add(new Channel(null, mjpeg));
            return camera;
        }

        private static VirtualCameraConfig Named(VirtualCameraConfig theCamera, string theName)
        {
            // The name is stored in the UPnP friendly name parameter, which is what the Name
            // filters in these tests match on.
            theCamera.Parameters.LookupParameter("Network.UPnP.FriendlyName").Value = theName;
            return theCamera;
        }

        private static VirtualCameraInstance AddCamera(VirtualCameraConfig theConfig, bool theStart)
        {
            VirtualCameraInstance camera = ServiceMgr.Instance.Engine.AddVirtualCamera(theConfig);
            if (theStart)
                camera.VirtualCamera.Start();
            return camera;
        }

        private static VirtualCameraInstance[] Cameras()
        {
            // Sorted by HTTP port, so tests compare in a fixed order whatever order the engine
            // keeps.
            return ServiceMgr.Instance.Engine.GetVirtualCameras().Cast<VirtualCameraInstance>().OrderBy(c => c.HTTPPort).ToArray();
        }

        private static string Name(IGenericVirtualCamera theCamera)
        {
            return MiscTools.GetVirtualCameraName(theCamera);
        }

        private static string LibraryPath()
        {
            // The library folder sits one level above Application.UserAppDataPath, under the name
            // Library.
            return Path.Combine(Path.GetDirectoryName(Application.UserAppDataPath), "Library");
        }

        private static ProjectXml ReadProject(string theFile)
        {
            using (FileStream stream = File.OpenRead(theFile))
                return (ProjectXml)new XmlSerializer(typeof(ProjectXml)).Deserialize(stream);
        }

        /// <summary>
        /// Closes the window and opens a new one with the project on its command line.
        /// </summary>
        private void Restart(string theProjectFile, bool theStartOnLoad)
        {
            Close(myForm);
            // The engine is emptied first, so only the cameras from the opened project are present
            // afterwards.
            ServiceMgr.Instance.Engine.RemoveAllVirtualCameras();
            // Read when the new window loads the project, which decides whether the cameras start.
            Settings.Default.VirtualCamera_StartOnLoad = theStartOnLoad;
            myForm = new MainForm() { ProjectFileName = theProjectFile };
            Show(myForm);
        }

        /// <summary>
        /// Shows the window and hands it the engine's status once, as the engine does every second:
        /// the details panel needs a status before a row can be selected.
        /// </summary>
        private static void Show(MainForm theForm)
        {
            theForm.Show();
            // DoEvents lets the window finish loading before the status is sent.
            Application.DoEvents();
            // The result of Collect is passed straight to the window's status handler.
            Ui.Call(theForm, "Info_CameraEngineStatus", Ui.Call(typeof(CameraEngineInformation), "Collect"));
        }

        /// <summary>
        /// As closing does, the window stops following the engine's status; the list of a disposed
        /// window still follows the engine's cameras, so its selection is cleared first.
        /// </summary>
        private static void Close(MainForm theForm)
        {
            // A delegate made for the same form and method compares equal, so -= removes the
            // handler the window added.
            CameraEngine.Statistics.Information.CameraEngineStatus2 -=
                (CameraEngineStatusUpdateHandler)Delegate.CreateDelegate(typeof(CameraEngineStatusUpdateHandler), theForm, "Info_CameraEngineStatus");
            Ui.Get<Table>(Ui.Get<DeviceControl>(theForm, "deviceControl"), "tableDevices").TableModel.Selections.Clear();
            theForm.Dispose();
        }

        /// <summary>
        /// Clicks a menu item of the window, which must be enabled.
        /// </summary>
        private void ClickMenu(string theItem)
        {
            ToolStripItem item = Ui.Get<ToolStripItem>(myForm, theItem);
            Assert.True(item.Enabled, theItem + " is disabled");
            // PerformClick runs the item's click handlers before it returns.
            item.PerformClick();
        }

        /// <summary>
        /// Removes a camera as the user does, which leaves the project changed.
        /// </summary>
        private void RemoveCamera(IGenericVirtualCamera theCamera)
        {
            SelectRows(DeviceList(), theCamera);
            Ui.WithDialogs(() => ClickMenu("toolStripMenuItemRemoveItem"), box => Ui.Click(box, "Yes"));
        }

        private DeviceControl DeviceList()
        {
            return Ui.Get<DeviceControl>(myForm, "deviceControl");
        }

        private void ShowFolder(string theNode)
        {
            TreeView folders = Ui.Get<TreeView>(myForm, "treeViewFolders");
            // Selecting the node is enough to switch the device list to that folder.
            folders.SelectedNode = folders.Nodes[theNode];
        }

        private static IGenericVirtualCamera[] Rows(DeviceControl theList)
        {
            // Each row's Tag is the camera or blueprint it shows.
            return Ui.Get<Table>(theList, "tableDevices").TableModel.Rows.Cast<Row>().Select(r => (IGenericVirtualCamera)r.Tag).ToArray();
        }

        private static void SelectRows(DeviceControl theList, params IGenericVirtualCamera[] theCameras)
        {
            TableModel model = Ui.Get<Table>(theList, "tableDevices").TableModel;
            model.Selections.Clear();
            // Rows are matched by Tag and selected through cell (i, 0), which selects the whole
            // row.
            for (int i = 0; i < model.Rows.Count; i++)
                if (theCameras.Contains(model.Rows[i].Tag))
                    model.Selections.AddCell(i, 0);
        }

        /// <summary>
        /// Types the path into a file dialog and presses its button.
        /// </summary>
        private static void FillFileDialog(Form theDialog, string thePath, string theButton)
        {
            // The exact type check leaves out controls derived from ComboBox; the editable
            // drop-down box takes the typed path.
            Ui.All(theDialog).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = thePath;
            Ui.Click(theDialog, theButton);
        }

        /// <summary>
        /// Every field a project keeps, one line each.
        /// </summary>
        private static string Describe(IGenericVirtualCamera theCamera)
        {
            // Adds the camera's own address, port and enabled flag in front of the settings text.
            return string.Format("{0}:{1} enabled={2}\n", theCamera.Address, theCamera.HTTPPort, theCamera.IsEnabled) + DescribeSettings(theCamera);
        }

        /// <summary>
        /// Every field a project keeps but the own address, port and enabled flag.
        /// </summary>
        private static string DescribeSettings(IGenericVirtualCamera theCamera)
        {
            StringBuilder text = new StringBuilder();
            text.AppendFormat("device={0}:{1} {2} credentials={3}\n", theCamera.DeviceAddress, theCamera.DeviceHTTPPort, Describe(theCamera.DeviceCredentials), Describe(theCamera.Credentials));
            text.AppendFormat("audio={0} mpeg4={1} mjpeg={2} stclient={3} web={4} cache={5} description={6}\n",
                theCamera.EnableAudio, theCamera.MPEG4Enabled, theCamera.MJPEGEnabled, theCamera.StClientEnabled, theCamera.LocalWebRootPath, theCamera.CacheTime, theCamera.Description);
            RTPSettings rtp = theCamera.RTPSettings;
            text.AppendFormat("rtp video={0}:{1} audio={2}:{3}\n", rtp.VideoMulticastAddress, rtp.RTPMulticastVideoPort, rtp.AudioMulticastAddress, rtp.RTPMulticastAudioPort);
            ParameterSettings parameters = theCamera.Parameters;
            text.AppendFormat("parameters autoadd={0} devicero={1} disable={2} virtualro={3}\n",
                parameters.AutoAddVirtualParameters, parameters.DeviceParametersReadOnly, parameters.DisableVirtualParameters, parameters.VirtualParametersReadOnly);
            foreach (VirtualParameter parameter in parameters.Parameters)
                text.AppendFormat("parameter {0}={1} ro={2}\n", parameter.Name, parameter.Value, parameter.ReadOnly);
            foreach (Channel channel in theCamera.Channels)
            {
                text.Append("channel\n");
                // Any MPEG-4 source that is not live is cast as a file source.
                foreach (MPEG4Description source in channel.MPEG4)
                {
                    MPEG4LiveDescription live = source as MPEG4LiveDescription;
                    if (live != null)
                        text.AppendFormat("mpeg4 live {0}:{1} channel={2} {3} {4} {5} sharable={6} multiple={7}\n", live.Address, live.Port, live.Channel,
                            Describe(live.Credentials), live.TransportMethod, live.ContentType, live.IsSharable, live.AllowMultipleSourceStreams);
                    else
                        text.AppendFormat("mpeg4 file {0} sharable={1}\n", ((MPEG4FileDescription)source).File, source.IsSharable);
                }
                // The same split for MJPEG: live sources in detail, anything else as a file name.
                foreach (MJPEGBaseSourceDescription source in channel.MJPEG)
                {
                    MJPEGLiveSourceDescription live = source as MJPEGLiveSourceDescription;
                    if (live != null)
                        text.AppendFormat("mjpeg live {0}:{1} channel={2} {3} sharable={4} text={5}\n", live.Address, live.Port, live.Channel,
                            Describe(live.Credentials), live.Sharable, live.TextDescription);
                    else
                        text.AppendFormat("mjpeg file {0} sharable={1}\n", ((MJPEGFileSourceDescription)source).Filename, source.Sharable);
                }
            }
            return text.ToString();
        }

        private static string Describe(NetworkCredential theCredentials)
        {
            // Shows credentials as user/password, or "none" when there are none.
            return theCredentials == null ? "none" : theCredentials.UserName + "/" + theCredentials.Password;
        }

        #endregion
    }
}
