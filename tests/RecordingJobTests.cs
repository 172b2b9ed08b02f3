/*
 * Tests that drive recording through the program's own forms, reaching private handlers and
 * controls through the Ui helpers: simple recording via the wizard, advanced recording of several
 * descriptions, duplicate file names, playing recordings back and importing recorded parameters.
 * The constructor starts a local CameraServer, creates a unique temporary folder, saves three user
 * settings, points the recording folder at the temporary folder, removes all virtual cameras and
 * shows MainForm; Dispose undoes each of these. Settings.Default and RecordingManager are
 * process-wide, so each test sets the recording mode it needs and the manager's descriptions are
 * cleared first. CompleteWizard, StopAfter and Sample drive and read the dialogs, while RecordFile
 * produces a short recording without any UI.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CameraEngine.Config;
using CameraEngine.Config.MJPEG;
using CameraEngine.Config.MPEG4;
using CameraEngine.Config.Recording;
using VirtualCamera.Data;
using VirtualCamera.Process;
using VirtualCamera.Properties;
using VirtualCamera.UI;
using VirtualCamera.UI.Configuration;
using VirtualCamera.UI.Recording;
using XPTable.Models;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace VirtualCamera.Tests
{
    /// <summary>
    /// Recording from a camera (simple and advanced), playing a recording back and
    /// importing the parameters recorded with it, driven through the program's forms against the
    /// stand-in camera device.
    /// </summary>
    public class RecordingJobTests : IDisposable
    {
        /// <summary>
        /// The same credentials are given to the CameraServer and typed into wizards and
        /// descriptions, so they must match for a connection to succeed; the wrong-password case
        /// relies on any other value being refused.
        /// </summary>
        private const string User = "root";
        private const string Password = "pass";

        /// <summary>
        /// Camera server the tests record from; its port is read from Port whenever an address is
        /// built rather than being fixed here.
        /// </summary>
        private readonly CameraDevice.CameraServer myDevice;
        private readonly string myFolder;
        private readonly string mySavedFolder;
        /// <summary>
        /// Saved values of settings that tests change; Dispose writes them back so later tests and
        /// runs see the user's own values.
        /// </summary>
        private readonly bool mySavedAdvanced;
        private readonly bool mySavedStartOnLoad;
        private readonly MainForm myForm;

        public RecordingJobTests()
        {
            myDevice = new CameraDevice.CameraServer(0, User, Password);
            myDevice.Start();
            // The "N" format gives 32 hex digits without hyphens, so each test instance gets its
            // own folder and file checks never see another run's files.
            myFolder = Path.Combine(Path.GetTempPath(), "vc-recording-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(myFolder);

            mySavedFolder = Settings.Default.LastFolder_Recording;
            mySavedAdvanced = Settings.Default.VirtualCamera_UseAdvancedRecording;
            mySavedStartOnLoad = Settings.Default.VirtualCamera_StartOnLoad;
            // The wizard proposes this folder for new files; the simple test asserts that the
            // proposal is exactly this folder plus a trailing backslash.
            Settings.Default.LastFolder_Recording = myFolder;

            // Cameras are removed before the window is built so it starts with none listed, which
            // the later Cameras().Single() checks need.
            ServiceMgr.Instance.Engine.RemoveAllVirtualCameras();
            myForm = new MainForm();
            myForm.Show();
            // The recording manager is process-wide; start every test with no descriptions.
            Ui.Call(typeof(RecordingManager), "ClearRecordingData");
        }

        public void Dispose()
        {
            // Ends a recording that a failed test left running (does nothing otherwise).
            RecordingManager.StopRecording();
            ServiceMgr.Instance.Engine.RemoveAllVirtualCameras();
            // Disposing does not close the main window, so it would stay subscribed to the
            // engine status.
            CameraEngine.Statistics.Information.CameraEngineStatus2 -= (CameraEngine.Statistics.CameraEngineStatusUpdateHandler)
                Delegate.CreateDelegate(typeof(CameraEngine.Statistics.CameraEngineStatusUpdateHandler), myForm, "Info_CameraEngineStatus");
            myForm.Dispose();
            myDevice.Stop();
            Settings.Default.LastFolder_Recording = mySavedFolder;
            Settings.Default.VirtualCamera_UseAdvancedRecording = mySavedAdvanced;
            Settings.Default.VirtualCamera_StartOnLoad = mySavedStartOnLoad;
            // Recursive delete of everything the test wrote; an IOException, such as a file still
            // held open, is ignored so cleanup cannot fail a test, while other exceptions
            // propagate.
            try
            {
                Directory.Delete(myFolder, true);
            }
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// Address in the "host:port" form the wizard's address box takes and the descriptions
        /// table shows in its source column.
        /// </summary>
        private string Address
        {
            get { return "127.0.0.1:" + myDevice.Port; }
        }

        #region Simple record

        [Fact]
        public void SimpleRecord_WizardOffersTheDevice_StatusRisesUntilStop_FileIsWritten()
        {
            // With advanced recording off, the Record button opens the wizard directly instead of
            // the multi-recording form, so the first dialog handled below is the wizard.
            Settings.Default.VirtualCamera_UseAdvancedRecording = false;
            List<string> wizardMessages = new List<string>();
            // Values are captured inside the dialog handlers and asserted only after WithDialogs
            // returns.
            object[] channels = null, formats = null, resolutions = null;
            string proposed = null;
            List<Dictionary<string, string>> samples = new List<Dictionary<string, string>>();
            Dictionary<string, string> final = null;
            string doneMessage = null;

            // The handlers after the action receive, in order, the wizard, the recording status
            // dialog and the closing message box.
            Ui.WithDialogs(() => Ui.Call(myForm, "toolStripButtonRecord_Click", null, EventArgs.Empty),
                wizard =>
                {
                    // An empty port, a port past 65535, an unreachable camera, then a wrong
                    // password: each is reported and the wizard stays on the camera page.
                    Action<Form> okMessage = box => { wizardMessages.Add(Ui.Message(box)); Ui.Click(box, "OK"); };
                    EnterCamera(wizard, "127.0.0.1:", Password);
                    Ui.WithDialogs(() => Ui.Click(wizard, "Next"), okMessage);
                    EnterCamera(wizard, "127.0.0.1:70000", Password);
                    Ui.WithDialogs(() => Ui.Click(wizard, "Next"), okMessage);
                    // ClosedPort returns a port that was just freed, so the connection attempt is
                    // refused rather than answered.
                    EnterCamera(wizard, "127.0.0.1:" + ClosedPort(), Password);
                    Ui.WithDialogs(() => Ui.Click(wizard, "Next"), okMessage);
                    EnterCamera(wizard, Address, "wrong");
                    Ui.WithDialogs(() => Ui.Click(wizard, "Next"), okMessage);
                    Assert.True(Ui.Get<TextBox>(wizard, "textBoxCameraAddress").Visible);

                    // Channel 2, MJPEG, 320x240 at 10 fps, named "simple"; the returned folder
                    // proposal is checked after the dialogs close.
                    proposed = CompleteWizard(wizard, 2, FormatTypeContainer.MJPEG, "320x240", 10, "simple");
                    // The combo boxes are read after Finish; the wizard object still holds its
                    // items, which record what the device offered.
                    channels = Items(wizard, "comboBoxChannel");
                    formats = Items(wizard, "comboBoxFormat");
                    resolutions = Items(wizard, "comboBoxResolutionMJPEG");
                },
                status => StopAfter(status, TimeSpan.FromSeconds(4.5), delegate { samples.Add(Sample(status, "simple.vcc")); }),
                done =>
                {
                    // The done handler receives the message box, so the status dialog is looked up
                    // among the open forms; this final sample shows the Stopped state and the last
                    // size.
                    final = Sample(OpenDialog<MultiRecordingStatusDialog>(), "simple.vcc");
                    doneMessage = Ui.Message(done);
                    Ui.Click(done, "OK");
                });

            // Only the empty port is reported as an invalid address; the port past 65535 gets the
            // same connection failure as the closed port.
            Assert.Equal(new[] { Resources.Network_InvalidAddressFailure, Resources.Network_ConnectionFailure, Resources.Network_ConnectionFailure, Resources.Network_CredentialsFailure }, wizardMessages);
            Assert.Equal(new object[] { 1, 2 }, channels);
            Assert.Equal(new object[] { FormatTypeContainer.MJPEG, FormatTypeContainer.MPEG4, FormatTypeContainer.H264 }, formats);
            Assert.Equal(new object[] { "640x480", "320x240", "160x120" }, resolutions);
            Assert.Equal(myFolder + @"\", proposed);

            // State, size and elapsed time while recording: the time moves on about once a
            // second and the size never shrinks.
            Dictionary<string, string>[] recording = samples.Where(s => s["State"] == "Recording" && s.ContainsKey("labelTimeValue")).ToArray();
            Assert.All(recording, s => Assert.Equal("MJPEGRecordingDetailControl", s["Panel"]));
            Assert.All(recording, s => Assert.Equal("simple.vcc", s["labelFileValue"]));
            Assert.All(recording, s => Assert.Equal("simple.vcc", s["Selected"]));
            Assert.All(recording, s => Assert.Equal("2", s["labelChannelValue"]));
            // About 45 samples over 4.5 s collapse to a few distinct times; gaps of 0.7 to 1.6 s
            // allow for timer jitter, for example 1.0, 2.0 and 3.0 give gaps of 1.0.
            double[] seconds = recording.Select(s => Number(s["labelTimeValue"])).Distinct().ToArray();
            Assert.True(seconds.Length >= 3, "elapsed times seen: " + string.Join(", ", seconds));
            for (int i = 1; i < seconds.Length; i++)
                Assert.InRange(seconds[i] - seconds[i - 1], 0.7, 1.6);
            // The stopped sample is appended so the final size joins the sequence; it must never
            // shrink and must end larger than it began, showing data was written.
            double[] sizes = recording.Concat(new[] { final }).Select(s => Number(s["Size"])).ToArray();
            for (int i = 1; i < sizes.Length; i++)
                Assert.True(sizes[i] >= sizes[i - 1], "sizes: " + string.Join(", ", sizes));
            Assert.True(sizes.Last() > sizes.First(), "sizes: " + string.Join(", ", sizes));
            Assert.Equal("Stopped", final["State"]);
            Assert.Equal(Resources.Recording_RecordingOKMessage, doneMessage);

            // The written file is parsed back to confirm that it carries the resolution and frame
            // rate chosen in the wizard.
            MJPEGFileSourceDescription recorded = MJPEGFileSourceDescription.Parse(Path.Combine(myFolder, "simple.vcc"));
            Assert.True(recorded.IsValid);
            Assert.Equal("320x240", recorded.MediaDescription.ResolutionString);
            Assert.Equal(10, recorded.MediaDescription.FPS);
        }

        #endregion

        #region Advanced record

        [Fact]
        public void AdvancedRecord_AddEditRemoveAddBack_RecordsBothWithTheirDetailPanels()
        {
            // Advanced mode makes the Record button open the form with Add, Edit, Remove and
            // Record buttons, which the first handler drives.
            Settings.Default.VirtualCamera_UseAdvancedRecording = true;
            // Full paths, because the descriptions table shows the whole file name while the
            // status dialog is matched on the name alone.
            string motion = Path.Combine(myFolder, "motion.vcc"), stream = Path.Combine(myFolder, "stream.vcc");
            string[][] added = null, edited = null, removed = null, addedBack = null;
            string editResolution = null, editFile = null, doneMessage = null;
            List<Dictionary<string, string>> samples = new List<Dictionary<string, string>>();

            Ui.WithDialogs(() => Ui.Call(myForm, "toolStripButtonRecord_Click", null, EventArgs.Empty),
                form =>
                {
                    Table table = Ui.Get<Table>(Ui.Get<RecordingDescriptionControl>(form, "recordingDescriptionControl"), "tableDescriptions");
                    Ui.WithDialogs(() => Ui.Click(form, "Add"), wizard => CompleteWizard(wizard, 1, FormatTypeContainer.MJPEG, "320x240", 10, "motion"));
                    Ui.WithDialogs(() => Ui.Click(form, "Add"), wizard => CompleteWizard(wizard, 1, FormatTypeContainer.MPEG4, "640x480", 15, "stream"));
                    // Rows appear in the order they were added: motion, then stream.
                    added = Rows(table);

                    // Edit the MPEG-4 one: the wizard comes filled in; change its resolution.
                    table.TableModel.Selections.SelectCells(1, 0, 1, 0);
                    // Two Nexts pass the camera and the channel and format pages; the resolution
                    // box then shows the stored 640x480. The MPEG-4 path has one more page before
                    // the file name, as in CompleteWizard.
                    Ui.WithDialogs(() => Ui.Click(form, "Edit"), wizard =>
                    {
                        Ui.Click(wizard, "Next");
                        Ui.Click(wizard, "Next");
                        ComboBox resolution = Ui.Get<ComboBox>(wizard, "comboBoxResolutionMPEG4");
                        editResolution = (string)resolution.SelectedItem;
                        resolution.SelectedItem = "320x240";
                        Ui.Click(wizard, "Next");
                        Ui.Click(wizard, "Next");
                        editFile = Ui.Get<TextBox>(wizard, "textBoxFilename").Text;
                        Ui.Click(wizard, "Next");
                        Ui.Click(wizard, "Finish");
                    });
                    // Only the stream row's resolution should change; the edit keeps it in second
                    // place.
                    edited = Rows(table);

                    // Remove the MJPEG one, then add it back.
                    table.TableModel.Selections.SelectCells(0, 0, 0, 0);
                    // Removes the selected first row, the motion description, leaving the stream
                    // row alone.
                    Ui.Click(form, "Remove");
                    removed = Rows(table);
                    // Adding back appends at the end, so the order becomes stream then motion.
                    Ui.WithDialogs(() => Ui.Click(form, "Add"), wizard => CompleteWizard(wizard, 1, FormatTypeContainer.MJPEG, "320x240", 10, "motion"));
                    addedBack = Rows(table);

                    // Times the recording so the sampler can switch targets partway through.
                    Stopwatch watch = Stopwatch.StartNew();
                    Ui.WithDialogs(() => Ui.Click(form, "Record"),
                        status => StopAfter(status, TimeSpan.FromSeconds(4.5), delegate
                        {
                            // For the first 2.5 s the motion row is sampled, afterwards the stream
                            // row; Sample selects the row it reads, so both detail panels get
                            // shown.
                            samples.Add(Sample(status, watch.Elapsed.TotalSeconds < 2.5 ? "motion.vcc" : "stream.vcc"));
                        }),
                        done => { doneMessage = Ui.Message(done); Ui.Click(done, "OK"); });
                    // Closes the multi-recording form after the done message so WithDialogs can
                    // return.
                    Ui.Click(form, "Close");
                });

            string source = Address;
            // Column order of the descriptions table: file, source address, channel, format,
            // resolution, frames per second.
            string[] motionRow = { motion, source, "1", FormatTypeContainer.MJPEG.ToString(), "320x240", "10" };
            Assert.Equal(new[] { motionRow, new[] { stream, source, "1", FormatTypeContainer.MPEG4.ToString(), "640x480", "15" } }, added);
            Assert.Equal("640x480", editResolution);
            Assert.Equal(stream, editFile);
            string[] editedStreamRow = { stream, source, "1", FormatTypeContainer.MPEG4.ToString(), "320x240", "15" };
            Assert.Equal(new[] { motionRow, editedStreamRow }, edited);
            Assert.Equal(new[] { editedStreamRow }, removed);
            Assert.Equal(new[] { editedStreamRow, motionRow }, addedBack);

            // While recording, each recording has its own detail panel.
            Dictionary<string, string> mjpeg = samples.Last(s => s["Target"] == motion && s.ContainsKey("labelTimeValue"));
            Assert.Equal("MJPEGRecordingDetailControl", mjpeg["Panel"]);
            Assert.Equal("motion.vcc", mjpeg["labelFileValue"]);
            Assert.Equal(source, mjpeg["labelAddressValue"]);
            Dictionary<string, string> mpeg4 = samples.Last(s => s["Target"] == stream && s.ContainsKey("labelTimeValue"));
            Assert.Equal("MPEG4RecordingDetailControl", mpeg4["Panel"]);
            Assert.Equal(source, mpeg4["labelAddressValue"]);
            // 554 is the standard RTSP port, shown only by the MPEG-4 panel.
            Assert.Equal("554", mpeg4["labelRTSPPortValue"]);
            Assert.Equal(Resources.Recording_RecordingOKMessage, doneMessage);

            MJPEGFileSourceDescription motionFile = MJPEGFileSourceDescription.Parse(motion);
            Assert.True(motionFile.IsValid);
            Assert.Equal("320x240", motionFile.MediaDescription.ResolutionString);
            // The MPEG-4 file is read back through its File property; the edit changed it to
            // 320x240, and 15 fps is kept from the first Add.
            MPEG4FileDescription streamFile = new MPEG4FileDescription() { File = stream };
            Assert.True(streamFile.IsValid);
            Assert.Equal(MPEGContentType.MPEG4, streamFile.ContentType);
            Assert.Equal("320x240", streamFile.Resolution);
            Assert.Equal(15, streamFile.FPS);
        }

        [Fact]
        public void AdvancedRecord_SameFileNameTwice_IsReportedBeforeAnyRecordingStarts()
        {
            // Advanced mode is needed because the Record button in this form checks file names
            // before starting.
            Settings.Default.VirtualCamera_UseAdvancedRecording = true;
            string twice = Path.Combine(myFolder, "twice.vcc");
            List<Form> seen = null;
            string message = null;

            Ui.WithDialogs(() => Ui.Call(myForm, "toolStripButtonRecord_Click", null, EventArgs.Empty),
                form =>
                {
                    // Descriptions are added straight to the manager with one shared path,
                    // skipping the wizard.
                    RecordingManager.AddNewDescription(Description(new MJPEGRecordingDescription(), twice));
                    RecordingManager.AddNewDescription(Description(new MPEG4RecordingDescription(), twice));
                    seen = Ui.WithDialogs(() => Ui.Click(form, "Record"), box => { message = Ui.Message(box); Ui.Click(box, "OK"); });
                    Ui.Click(form, "Close");
                });

            // Exactly one dialog opened, the message box; the status dialog never appeared, so no
            // recording started.
            Assert.IsNotType<MultiRecordingStatusDialog>(seen.Single());
            // The message lists the repeated path on a new line after its text.
            Assert.Equal(string.Format(Resources.RecordForm_DuplicateFilename_Text, Environment.NewLine + twice), message);
            // Nothing was recorded, so the file does not exist.
            Assert.False(File.Exists(twice));
        }

        [Fact]
        public void RecordingManager_ReportsEachRepeatOfAFileName_AndTheFilesThatExist()
        {
            // File a is added three times, b once and c once; only b is created on disk.
            string a = Path.Combine(myFolder, "a.vcc"), b = Path.Combine(myFolder, "b.vcc"), c = Path.Combine(myFolder, "c.vcc");
            File.WriteAllText(b, "");
            foreach (string file in new[] { a, b, a, c, a })
                RecordingManager.AddNewDescription(Description(new MJPEGRecordingDescription(), file));

            // Each repeat after the first use counts, so a's three uses give two entries.
            Assert.Equal(new[] { a, a }, RecordingManager.GetDuplicateFilenames());
            // Only b exists; a and c were never written.
            Assert.Equal(new[] { b }, RecordingManager.GetExistingFilenames());
        }

        #endregion

        #region Play a recording back

        [Fact]
        public void Playback_RecordedFilesAddedInProperties_ShowWithResolutionAndFps_AndSurviveSaveAndReopen()
        {
            // Both files are recorded at once and stopped, holding a header and the device's
            // parameters.
            string motion = RecordFile(new MJPEGRecordingDescription() { Resolution = "320x240", FPS = 10 }, "motion");
            string stream = RecordFile(new MPEG4RecordingDescription() { Resolution = "640x480", FPS = 15 }, "stream");
            // The camera must be selected so that the edit button opens its properties.
            AddCamera();
            string[][] offered = null, shown = null;

            Ui.WithDialogs(() => Ui.Call(myForm, "toolStripButtonEditItem_Click", null, EventArgs.Empty),
                configure =>
                {
                    PlaybackControl page = ShowPage<PlaybackControl>(configure, "NodeBasicPlayback");
                    Ui.WithDialogs(() => Ui.Get<Button>(page, "buttonAddRecording").PerformClick(),
                        select =>
                        {
                            Table files = Ui.Get<Table>(Ui.Get<PlaybackSourcesControl>(Ui.Get<RecordingFileBrowserControl>(select, "recordingFileBrowserControl"), "playbackSourcesControl"), "tableSources");
                            // The file list fills asynchronously, so the test waits for both files
                            // before reading it.
                            Ui.WaitFor(() => files.RowCount == 2, 10);
                            offered = Rows(files);
                            // Selects rows 0 through 1, so both files are added.
                            files.TableModel.Selections.SelectCells(0, 0, 1, 0);
                            Ui.Click(select, "OK");
                        });
                    shown = Rows(Ui.Get<Table>(Ui.Get<PlaybackSourcesControl>(page, "playbackSourcesControl"), "tableSources"));
                    Ui.Click(configure, "OK");
                });

            string[][] expected =
            {
                new[] { "motion", "320x240", "10", FormatTypeContainer.MJPEG.ToString(), "motion.vcc" },
                new[] { "stream", "640x480", "15", FormatTypeContainer.MPEG4.ToString(), "stream.vcc" },
            };
            // Both tables are sorted by their first column, so the order they list files in does
            // not matter.
            Assert.Equal(expected, offered.OrderBy(r => r[0]));
            Assert.Equal(expected, shown.OrderBy(r => r[0]));
            AssertPlays(Cameras().Single(), motion, stream);

            string project = Path.Combine(myFolder, "project.avc");
            // Saving and reopening checks that the sources survive the project file.
            Assert.True(new ProjectConverter().SaveProject(project, ServiceMgr.Instance.Engine.GetVirtualCameras()));
            // Start-on-load makes the reopened camera start by itself, which the next assertions
            // require.
            Settings.Default.VirtualCamera_StartOnLoad = true;
            Ui.Call(myForm, "OpenProject", project);

            // Opening the project leaves exactly one camera, the reopened one.
            VirtualCameraInstance reopened = Cameras().Single();
            Assert.True(reopened.VirtualCamera.IsStarted);
            AssertPlays(reopened, motion, stream);
            // The main window's status bar counts both files as inputs of the started camera.
            ToolStripStatusLabel fileInputs = Ui.Get<ToolStripStatusLabel>(myForm, "toolStripStatusLabelFileInputs");
            // Two file inputs at zero bytes per second, formatted as the status bar formats them.
            Ui.WaitFor(() => fileInputs.Text == string.Format(Resources.MainForm_StatusBar_FileInputs, 2, DataToStringHelper.BytesPerSecondToString(0)), 10);
        }

        private static void AssertPlays(VirtualCameraInstance theCamera, string theMJPEGFile, string theMPEG4File)
        {
            // The camera has one channel holding one MJPEG source and one MPEG-4 source, each
            // pointing at the given file and readable.
            Channel channel = theCamera.Channels.Single();
            MJPEGFileSourceDescription mjpeg = Assert.IsType<MJPEGFileSourceDescription>(channel.MJPEG.Single());
            Assert.Equal(theMJPEGFile, mjpeg.Filename);
            Assert.True(mjpeg.IsValid);
            Assert.Equal("320x240", mjpeg.MediaDescription.ResolutionString);
            MPEG4FileDescription mpeg4 = Assert.IsType<MPEG4FileDescription>(channel.MPEG4.Single());
            Assert.Equal(theMPEG4File, mpeg4.File);
            Assert.True(mpeg4.IsValid);
            Assert.Equal(15, mpeg4.FPS);
        }

        #endregion

        #region Import parameters from a recording

        [Fact]
        public void ImportParameters_FromARecording_OffersTheRecordedOnes_AndCopiesOnlyTheTicked()
        {
            // One recorded file at 640x480 and 30 fps supplies the parameters to import.
            RecordFile(new MJPEGRecordingDescription() { Resolution = "640x480", FPS = 30 }, "motion");
            VirtualCameraInstance camera = AddCamera();
            string[] offered = null, before = null;
            Dictionary<string, string> after = null;

            Ui.WithDialogs(() => Ui.Call(myForm, "toolStripButtonEditItem_Click", null, EventArgs.Empty),
                configure =>
                {
                    ParametersControl page = ShowPage<ParametersControl>(configure, "NodeBasicParameters");
                    Table parameters = Ui.Get<Table>(page, "tableParameters");
                    // Names of the camera's parameters before the import, taken from the first
                    // column.
                    before = Rows(parameters).Select(r => r[0]).ToArray();
                    Ui.WithDialogs(() => Ui.Get<Button>(page, "buttonImport").PerformClick(),
                        wizard =>
                        {
                            // Recording as the source, with Select all cleared, so that nothing is
                            // ticked until Tick runs.
                            Ui.Get<RadioButton>(wizard, "radioButtonSourceRecording").Checked = true;
                            Ui.Get<CheckBox>(wizard, "checkBoxSelectAll").Checked = false;
                            Ui.Click(wizard, "Next");
                            Table files = Ui.Get<Table>(Ui.Get<PlaybackSourcesControl>(Ui.Get<RecordingFileBrowserControl>(wizard, "recordingFileBrowserControl"), "playbackSourcesControl"), "tableSources");
                            // The file list fills asynchronously; the single recorded file is
                            // waited for and selected.
                            Ui.WaitFor(() => files.RowCount == 1, 10);
                            files.TableModel.Selections.SelectCells(0, 0, 0, 0);
                            Ui.Click(wizard, "Next");

                            ThreeStateTreeView tree = Ui.Get<ThreeStateTreeView>(Ui.Get<ParameterTreeControl>(wizard, "parameterTreeControl"), "treeViewParameters");
                            // The tree offers every parameter stored in the recording as a dotted
                            // path.
                            offered = Leaves(tree.Nodes).ToArray();
                            // Ticking the top Brand node ticks its whole subtree, so every Brand
                            // parameter is copied.
                            Tick(tree, "Brand");
                            Tick(tree, "Image.I1.Stream.FPS");
                            Ui.Click(wizard, "Next");
                            Ui.Click(wizard, "Finish");
                        });
                    // The table after the wizard, mapping name to value.
                    after = Rows(parameters).ToDictionary(r => r[0], r => r[1]);
                    Ui.Click(configure, "OK");
                });

            // Device parameters are read from parameters.txt: lines starting "root." lose that
            // five-character prefix and split at the first '=' only, so "root.A.B=x=y" gives name
            // "A.B" and value "x=y".
            Dictionary<string, string> device = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "parameters.txt"))
                .Where(l => l.StartsWith("root.")).Select(l => l.Substring(5).Split(new[] { '=' }, 2)).ToDictionary(p => p[0], p => p[1]);
            // What the tree offered must match the device's parameter names exactly.
            Assert.Equal(device.Keys.OrderBy(n => n), offered.OrderBy(n => n));
            string[] ticked = device.Keys.Where(n => n.StartsWith("Brand.")).Concat(new[] { "Image.I1.Stream.FPS" }).ToArray();
            // Only the ticked names are added to what was already there; nothing unticked is
            // copied.
            Assert.Equal(before.Union(ticked).OrderBy(n => n), after.Keys.OrderBy(n => n));
            Assert.All(ticked, n => Assert.Equal(device[n], after[n]));
            // After OK the camera's own parameters carry the imported values.
            Assert.All(ticked, n => Assert.Equal(device[n], camera.Parameters.LookupParameter(n).Value));
        }

        /// <summary>
        /// Depth-first walk that yields each node with no children as its dotted path, so a node
        /// FPS under Stream, I1 and Image yields "Image.I1.Stream.FPS".
        /// </summary>
        private static IEnumerable<string> Leaves(TreeNodeCollection theNodes)
        {
            foreach (TreeNode node in theNodes)
            {
                // A childless node is a leaf; inner nodes are only walked into.
                if (node.Nodes.Count == 0)
                    yield return string.Join(".", NodePath(node).Reverse());
                foreach (string leaf in Leaves(node.Nodes))
                    yield return leaf;
            }
        }

        /// <summary>
        /// Walks from the node up to its root, so the caller reverses the order to get the path
        /// from the top down.
        /// </summary>
        private static IEnumerable<string> NodePath(TreeNode theNode)
        {
            for (TreeNode node = theNode; node != null; node = node.Parent)
                yield return node.Text;
        }

        /// <summary>Ticks the node with the given dotted path by selecting it and pressing Space.</summary>
        private static void Tick(ThreeStateTreeView theTree, string thePath)
        {
            // Each part of the path must match exactly one child's text; Single throws if a part
            // is missing or repeated.
            TreeNodeCollection nodes = theTree.Nodes;
            TreeNode node = null;
            foreach (string part in thePath.Split('.'))
            {
                node = nodes.Cast<TreeNode>().Single(n => n.Text == part);
                nodes = node.Nodes;
            }
            theTree.SelectedNode = node;
            // The tree toggles the selected node on a key press, so its protected OnKeyDown is
            // called with Space.
            Ui.Call(theTree, "OnKeyDown", new KeyEventArgs(Keys.Space));
        }

        #endregion

        #region Helpers

        private static T OpenDialog<T>() where T : Form
        {
            // Throws unless exactly one form of the type is open.
            return Application.OpenForms.OfType<T>().Single();
        }

        /// <summary>
        /// Lets the status dialog run, calling theSample every 100 ms, and clicks Stop after the
        /// given time.
        /// </summary>
        private static void StopAfter(Form theStatus, TimeSpan theTime, Action theSample)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // A Windows Forms timer ticks on the UI thread, so sampling and clicking Stop run on
            // the thread that owns the dialog.
            Timer timer = new Timer() { Interval = 100 };
            timer.Tick += delegate
            {
                // Sampling happens before the time check, so the last sample is taken just before
                // Stop.
                theSample();
                if (watch.Elapsed > theTime)
                {
                    timer.Dispose();
                    Ui.Click(theStatus, "Stop");
                }
            };
            // Also stops the timer if the dialog closes some other way, so no tick reaches a
            // closed form.
            theStatus.FormClosed += delegate { timer.Dispose(); };
            timer.Start();
        }

        /// <summary>
        /// Selects the status dialog's row of the recording into theFile and reads it: State,
        /// Target and Size from the row, then the visible detail panel's type (Panel) and its
        /// value labels by field name.
        /// </summary>
        private static Dictionary<string, string> Sample(Form theStatus, string theFile)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            RecordingStatusControl control = Ui.Get<RecordingStatusControl>(theStatus, "recordingStatusControl1");
            Table table = Ui.Get<Table>(control, "tableRecordings");
            // Rows are matched on the file name in column 1, so a bare name like "simple.vcc"
            // finds a full path.
            Row row = table.TableModel.Rows.Cast<Row>().FirstOrDefault(r => Path.GetFileName(r.Cells[1].Text) == theFile);
            if (row == null)
            {
                // A missing row yields just a null State, which callers filter out.
                result["State"] = null;
                return result;
            }
            // Selects the row only when it is not already the sole selection, so repeated samples
            // do not reselect it on every tick.
            if (!table.SelectedItems.SequenceEqual(new[] { row }))
            {
                int index = table.TableModel.Rows.Cast<Row>().ToList().IndexOf(row);
                table.TableModel.Selections.SelectCells(index, 0, index, 0);
            }
            result["State"] = row.Cells[0].Text;
            result["Target"] = row.Cells[1].Text;
            result["Size"] = row.Cells[2].Text;
            // The status control's own selected recording, to check it follows the table
            // selection.
            result["Selected"] = control.SelectedRecording == null ? null : Path.GetFileName(control.SelectedRecording.Filename);
            // Only the visible one of the two detail panels is read.
            foreach (UserControl detail in new[] { "mjpegRecordingDetailControl1", "mpeg4RecordingDetailControl1" }.Select(n => Ui.Get<UserControl>(theStatus, n)).Where(d => d.Visible))
            {
                result["Panel"] = detail.GetType().Name;
                // Private Label fields whose names end in "Value" are read by field name, such as
                // labelTimeValue or labelRTSPPortValue.
                foreach (FieldInfo field in detail.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(Label) && f.Name.EndsWith("Value")))
                    result[field.Name] = ((Label)field.GetValue(detail)).Text;
            }
            return result;
        }

        /// <summary>The leading number of a text such as "2.0 s" or "1.4 kB".</summary>
        private static double Number(string theText)
        {
            // Keeps the text before the first space and parses it with the current culture; "2.0
            // s" gives 2.0.
            return double.Parse(theText.Split(' ')[0], CultureInfo.CurrentCulture);
        }

        private static string[][] Rows(Table theTable)
        {
            // Every row as an array of the text in cells 0 through ColumnCount - 1.
            return theTable.TableModel.Rows.Cast<Row>().Select(r => Enumerable.Range(0, theTable.ColumnCount).Select(i => r.Cells[i].Text).ToArray()).ToArray();
        }

        private static void EnterCamera(Form theWizard, string theAddress, string thePassword)
        {
            Ui.Get<TextBox>(theWizard, "textBoxCameraAddress").Text = theAddress;
            // The user name is always User; only the address and password vary between attempts.
            Ui.Get<TextBox>(theWizard, "textBoxCameraUsername").Text = User;
            Ui.Get<TextBox>(theWizard, "textBoxCameraPassword").Text = thePassword;
        }

        /// <summary>
        /// Takes the recording wizard from its camera page to Finish with the stand-in device and
        /// the given choices; the file is named theName in the folder the wizard proposes. Returns
        /// the proposed file name.
        /// </summary>
        private string CompleteWizard(Form theWizard, int theChannel, FormatTypeContainer theFormat, string theResolution, int theFPS, string theName)
        {
            EnterCamera(theWizard, Address, Password);
            Ui.Click(theWizard, "Next");
            // Channels and formats are chosen as the objects the combo boxes hold, an int and a
            // FormatTypeContainer.
            Ui.Get<ComboBox>(theWizard, "comboBoxChannel").SelectedItem = theChannel;
            Ui.Get<ComboBox>(theWizard, "comboBoxFormat").SelectedItem = theFormat;
            Ui.Click(theWizard, "Next");
            // Every format other than MJPEG, H264 included, uses the controls with the MPEG4
            // suffix.
            string codec = theFormat == FormatTypeContainer.MJPEG ? "MJPEG" : "MPEG4";
            Ui.Get<ComboBox>(theWizard, "comboBoxResolution" + codec).SelectedItem = theResolution;
            // Clearing the maximum-frame-rate box is needed for the chosen frame rate to be used.
            Ui.Get<CheckBox>(theWizard, "checkBoxMax" + codec + "FPS").Checked = false;
            Ui.Get<NumericUpDown>(theWizard, "numericUpDownFPS" + codec).Value = theFPS;
            Ui.Click(theWizard, "Next");
            if (codec == "MPEG4")
                Ui.Click(theWizard, "Next");
            TextBox filename = Ui.Get<TextBox>(theWizard, "textBoxFilename");
            string proposed = filename.Text;
            // The proposal ends in a separator, so appending the name places the file in that
            // folder; the recording later appears as the name with .vcc.
            filename.Text = proposed + theName;
            // Braces in the description are shown as typed.
            Ui.Get<TextBox>(theWizard, "textBoxDescription").Text = "{" + theName + "}";
            Ui.Click(theWizard, "Next");
            // The summary page echoes the description with its braces.
            Assert.Contains("{" + theName + "}", Ui.Get<TextBox>(theWizard, "textBoxSummary").Text);
            Ui.Click(theWizard, "Finish");
            return proposed;
        }

        private static object[] Items(Form theForm, string theComboBox)
        {
            return Ui.Get<ComboBox>(theForm, theComboBox).Items.Cast<object>().ToArray();
        }

        private T Description<T>(T theDescription, string theFile) where T : RecordingDescription
        {
            // The address is given without a port; the port goes into VAPIXPort, and channel 1 is
            // always used.
            theDescription.Address = "127.0.0.1";
            theDescription.VAPIXPort = myDevice.Port;
            theDescription.Credentials = new NetworkCredential(User, Password);
            theDescription.Channel = 1;
            theDescription.Filename = theFile;
            // Returns the same instance so a description can be built and filled in one
            // expression.
            return theDescription;
        }

        /// <summary>
        /// Records theName.vcc in the test folder through the recording manager and the engine's
        /// recorder, stopping at once: the file holds the header and the device's parameters.
        /// </summary>
        private string RecordFile(RecordingDescription theDescription, string theName)
        {
            string file = Path.Combine(myFolder, theName + ".vcc");
            Description(theDescription, file);
            // Clears the manager before and after, so only this description is recorded and none
            // is left for later tests.
            Ui.Call(typeof(RecordingManager), "ClearRecordingData");
            MPEG4RecordingDescription mpeg4 = theDescription as MPEG4RecordingDescription;
            if (mpeg4 != null)
            {
                // An MPEG-4 recording needs its source acquired and its channel settings set
                // before the description is added.
                RecordingSource source = RecordingManager.AcquireSource(mpeg4.Address, mpeg4.VAPIXPort, mpeg4.Credentials, mpeg4.Channel);
                source.MPEG4Settings = new MPEG4ChannelSettings() { Resolution = mpeg4.Resolution, FPS = mpeg4.FPS, GOVLength = 8, VCHI = 1 };
                RecordingManager.SetSourceParameters(source);
            }
            RecordingManager.AddNewDescription(theDescription);
            using (ManualResetEvent completed = new ManualResetEvent(false))
            {
                AsyncCompletedEventHandler handler = delegate { completed.Set(); };
                // Subscribed before StartRecording so a completion raised at once is not missed;
                // the event stays set once raised.
                CameraEngine.Recorder.RecordingCompleted += handler;
                try
                {
                    RecordingManager.StartRecording();
                    // Stopped right after starting, so the file holds only what the start writes.
                    RecordingManager.StopRecording();
                    Assert.True(completed.WaitOne(TimeSpan.FromSeconds(15)), "recording did not complete");
                }
                finally
                {
                    // The Recorder event is static, so the handler is removed even if the wait
                    // fails.
                    CameraEngine.Recorder.RecordingCompleted -= handler;
                }
            }
            Ui.Call(typeof(RecordingManager), "ClearRecordingData");
            return file;
        }

        /// <summary>Adds a started blank virtual camera and selects it in the main window.</summary>
        private VirtualCameraInstance AddCamera()
        {
            // The camera details of a selection are drawn from the engine status, which the main
            // window first gets half a second after it loads.
            Ui.WaitFor(() => Ui.Get<CameraEngine.Statistics.CameraEngineInformation>(Ui.Get<CameraDetailControl>(myForm, "cameraDetailControl"), "myEngineInformation") != null, 10);
            Engine engine = ServiceMgr.Instance.Engine;
            // One blank camera config, started right after it is added.
            VirtualCameraConfig config = ServiceMgr.Instance.VirtualCameraFactory.CreateFromBlank(1, engine.GetUnusedPortNumber(),
                engine.GetUnusedSerialNumber(), true, IPAddress.Any, false, null).Single();
            VirtualCameraInstance camera = engine.AddVirtualCamera(config);
            camera.VirtualCamera.Start();
            // Selecting all rows selects the only camera, which the edit button then opens.
            Ui.Get<DeviceControl>(myForm, "deviceControl").SelectAllRows();
            return camera;
        }

        private static VirtualCameraInstance[] Cameras()
        {
            // A snapshot of the engine's current cameras.
            return ServiceMgr.Instance.Engine.GetVirtualCameras().Cast<VirtualCameraInstance>().ToArray();
        }

        /// <summary>Selects a page of the properties dialog and returns it.</summary>
        private static T ShowPage<T>(Form theConfigure, string theNode) where T : UserControl
        {
            TreeView pages = Ui.Get<TreeView>(theConfigure, "treeViewPages");
            // Find searches node names, children included, and Single requires exactly one match.
            TreeNode node = pages.Nodes.Find(theNode, true).Single();
            pages.SelectedNode = node;
            // Each page node's Tag holds its page control; the assertion checks that selecting the
            // node puts exactly that page in the panel.
            T page = (T)node.Tag;
            Assert.Same(page, Ui.Get<Panel>(theConfigure, "panelPage").Controls.Cast<Control>().Single());
            return page;
        }

        /// <summary>A port on 127.0.0.1 that nothing listens on.</summary>
        private static int ClosedPort()
        {
            // Port 0 lets the system choose a free port, which is read and released once the
            // listener stops.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        #endregion
    }
}
