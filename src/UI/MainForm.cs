/*
 * Runs the main window of a virtual camera manager. It loads and saves project files of camera
 * configurations through ProjectConverter. It adds, duplicates, starts, stops, reverts and removes
 * cameras and templates through the engine and blueprint manager reached via ServiceMgr.Instance.
 * It keeps the title bar, status bar, toolbar and menus in step with the folder and row selection.
 * A dirty flag and the current file path drive the title, and the open, new and close paths each
 * ask to save first through CheckSaveProjectFirst. Engine statistics are marshalled onto the UI
 * thread before the status bar and detail table are refreshed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CameraEngine.Statistics;
using VirtualCamera.Data;
using VirtualCamera.Process;
using VirtualCamera.Properties;
using VirtualCamera.UI.Configuration;

namespace VirtualCamera.UI
{
  public partial class MainForm : Form
  {
    // Data members
    private readonly MultiRecordForm myRecordForm;

    /// <summary>
    /// Full path of the project last opened or saved; null means an untitled project, and the title
    /// then shows the default project name. Assign it through CurrentProjectFile so the title is
    /// rebuilt.
    /// </summary>
    private string myCurrentProjectFile;
    /// <summary>
    /// Backing field for ProjectIsChanged; write it through the property so the "*" marker in the
    /// title stays in step with it.
    /// </summary>
    private bool myProjectIsChanged;

    /// <summary>
    /// Set from outside before the form is shown; when it is not null, MainForm_Shown opens that
    /// project.
    /// </summary>
    internal string ProjectFileName { get; set; }
    /// <summary>
    /// Shown in the title as "id=" followed by the value when not empty. It is assigned after the
    /// constructor has built the title, which is why MainForm_Load rebuilds the title again.
    /// </summary>
    internal string InstanceId { get; set; }

    // Constants
    private const string NODE_BLUEPRINTS = "nodeBlueprints";
    /// <summary>
    /// These two names must match the Name values given to the two tree nodes in
    /// InitializeComponent. The folder toggle, AfterSelect, duplicate, edit and button-state logic
    /// all compare the selected node against them.
    /// </summary>
    private const string NODE_VIRTUALCAMERAS = "nodeVirtualCameras";

    /// <summary>
    /// Class-wide logger, used here only for warnings about dialog folders and failed camera
    /// starts.
    /// </summary>
    private static readonly log4net.ILog log = log4net.LogManager.GetLogger("MainForm");

    #region Constructor

    /// <summary>
    /// Builds the controls, then sets splitter limits, creates the record form, builds the first
    /// title, subscribes to engine configuration changes and restores the saved window size.
    /// </summary>
    public MainForm()
    {
      // Must run first, because every later line touches controls created there.
      InitializeComponent();

      // save current project file
      myCurrentProjectFile = null;
      myProjectIsChanged = false;

      // set minimum distances for splitters
      splitContainerCamerasLog.Panel1MinSize = 100;
      // Minimum pane sizes in pixels keep each side of the splitters from being dragged below 100,
      // or below 110 for the details pane.
      splitContainerCamerasLog.Panel2MinSize = 100;
      splitContainerDevicesDetails.Panel1MinSize = 100;
      splitContainerDevicesDetails.Panel2MinSize = 110;

      // One record form is created for the lifetime of the main form; Record(true) calls Open on
      // this same instance each time.
      myRecordForm = new MultiRecordForm();

      // Update title
      UpdateMainFormTitle();

      // Parameter edits made anywhere in the engine reach Engine_VirtualCameraChanged and mark the
      // project as changed.
      ServiceMgr.Instance.Engine.VirtualCameraChanged += Engine_VirtualCameraChanged;

      // An empty stored size means no size has been saved yet, so the designer's size is kept.
      if (Settings.Default.MainForm_Size.IsEmpty == false) Size = Settings.Default.MainForm_Size;
    }

    #endregion

    /// <summary>
    /// Only ParametersChanged events set the dirty flag; other change types leave it alone. The
    /// add, duplicate, remove, edit and blueprint-update paths in this form set the flag
    /// themselves.
    /// </summary>
    private void Engine_VirtualCameraChanged(object sender, Process.ConfigChangedEventArgs e)
    {
      if (e.ChangeType == ConfigChangeType.ParametersChanged)
        ProjectIsChanged = true;
    }

    /// <summary>
    /// Receives engine statistics. When called off the UI thread it re-posts itself with
    /// BeginInvoke and returns at once, so the control updates below only run on the UI thread and
    /// the caller is not kept waiting.
    /// </summary>
    private void Info_CameraEngineStatus(CameraEngineInformation theEngineInfo)
    {
      // Handle Invoke()
      if (InvokeRequired)
      {
        BeginInvoke(new CameraEngineStatusUpdateHandler(Info_CameraEngineStatus), new object[] { theEngineInfo });
        return;
      }

      // Each status label shows a count and a total rate. The rate passes through
      // BytesPerSecondToString, and the count and rate are inserted into the matching status-bar
      // resource format.
      InputInformationList liveInputs = theEngineInfo.Inputs.LiveInputs;
      InputInformationList fileInputs = theEngineInfo.Inputs.FileInputs;
      OutputInformationList outputs = theEngineInfo.VirtualCameras.Outputs;
      string textLiveInputs = string.Format(Resources.MainForm_StatusBar_LiveInputs, liveInputs.Count, DataToStringHelper.BytesPerSecondToString(liveInputs.TotalBPS));
      string textFileInputs = string.Format(Resources.MainForm_StatusBar_FileInputs, fileInputs.Count, DataToStringHelper.BytesPerSecondToString(fileInputs.TotalBPS));
      string textOutputs = string.Format(Resources.MainForm_StatusBar_Outputs, outputs.Count, DataToStringHelper.BytesPerSecondToString(outputs.TotalBPS));
      toolStripStatusLabelLiveInputs.Text = textLiveInputs;
      toolStripStatusLabelFileInputs.Text = textFileInputs;
      toolStripStatusLabelOutputs.Text = textOutputs;

      // The detail control gets the new statistics first and only then rebuilds its table, so the
      // table shows this update's numbers.
      cameraDetailControl.SetData(theEngineInfo);
      cameraDetailControl.UpdateTable();
    }

    #region Methods

    #region Load & Restore & Save

    /// <summary>
    /// Set and clear the ProjectIsChanged property, update title as needed
    /// </summary>
    private bool ProjectIsChanged
    {
      get { return myProjectIsChanged; }
      set
      {
        // The title is rebuilt only when the value really flips. Repeated sets, such as one per
        // ParametersChanged event, cost nothing extra.
        if (myProjectIsChanged != value)
        {
          myProjectIsChanged = value;
          UpdateMainFormTitle();
        }
      }
    }

    private string CurrentProjectFile
    {
      get { return myCurrentProjectFile; }
      set
      {
        // As with ProjectIsChanged, the title is rebuilt only when the path actually changes.
        // Setting null returns the title to the default project name.
        if (myCurrentProjectFile != value)
        {
          myCurrentProjectFile = value;
          UpdateMainFormTitle();
        }
      }
    }

    /// <summary>
    /// Fills three placeholders of the MainForm_Title resource: the file name without folder or
    /// extension (or the default name when no file is set), "*" when dirty, and "id=" plus
    /// InstanceId when present. For "projects/demo.avc", dirty, with InstanceId "2", the arguments
    /// are "demo", "*" and "id=2".
    /// </summary>
    private void UpdateMainFormTitle()
    {
      Text = string.Format(
        Resources.MainForm_Title,
        myCurrentProjectFile != null ? Path.GetFileNameWithoutExtension(myCurrentProjectFile) : Resources.MainForm_DefaultProjectName,
        myProjectIsChanged ? "*" : "",
        String.IsNullOrEmpty(InstanceId) ? "" : "id=" + InstanceId);
    }

    /// <summary>
    /// Restore user settings at startup.
    /// </summary>
    private void RestoreUserSettings()
    {
      // column settings for camera detail control
      cameraDetailControl.ColumnSettings = Settings.Default.CameraDetailControl_ColumnSettings;

      // panel visibility states
      toolStripMenuItemViewLog.Checked = Settings.Default.Panels_Log_Visible;
      // Menu check states come from the saved settings; the collapse states below are derived from
      // the same settings so that menu and panes agree.
      toolStripMenuItemViewDetails.Checked = Settings.Default.Panels_Details_Visible;
      toolStripMenuItemViewItemBar.Checked = Settings.Default.Panels_ItemBar_Visible;

      // The log pane always starts collapsed, whatever Panels_Log_Visible holds. The View > Log
      // item, hidden in the designer, still receives its saved checked state above.
      splitContainerCamerasLog.Panel2Collapsed = true;
      splitContainerDevicesDetails.Panel2Collapsed = !Settings.Default.Panels_Details_Visible;
      splitContainerFolderDevices.Panel1Collapsed = !Settings.Default.Panels_ItemBar_Visible;

      // restore panel splitter positions
      splitContainerCamerasLog.SplitterDistance = Settings.Default.Panels_Log_Splitter;
      // Splitter distances are restored after the collapse states have been applied.
      splitContainerDevicesDetails.SplitterDistance = Settings.Default.Panels_Details_Splitter;
      splitContainerFolderDevices.SplitterDistance = Settings.Default.Panels_ItemBar_Splitter;

      // enable minimize to tray
      notifyIconMainForm.Visible = Settings.Default.MainForm_MinimizeToTray;

      // update MJPEG buffer settings
      CameraEngine.Settings.MJPEGRecordingMaxNumConsecutiveReads = Settings.Default.MJPEG_Recording_Buffer_Max_Consecutive_Reads;
      // The MJPEG recording buffer limits are copied once into the engine's static settings here,
      // at load time.
      CameraEngine.Settings.MJPEGRecordingMaxNumberOfFrames = Settings.Default.MJPEG_Recording_Buffer_Max_Num_Frames;
      CameraEngine.Settings.MJPEGRecordingBufferTime = Settings.Default.MJPEG_Recording_Buffer_Time;
    }

    /// <summary>
    /// Save user settings at exit.
    /// </summary>
    private void SaveUserSettings()
    {
      // column settings for device control
      deviceControl.SaveColumnSettings();

      // column settings for camera detail control
      Settings.Default.CameraDetailControl_ColumnSettings = cameraDetailControl.ColumnSettings;
      // When the window is maximized or minimized, RestoreBounds holds the normal-state size. The
      // saved size is therefore the one the window returns to, not the full-screen or minimized
      // size.
      Settings.Default.MainForm_Size = WindowState != FormWindowState.Normal ? RestoreBounds.Size : Size;

      // panel visibility states
      Settings.Default.Panels_Log_Visible = toolStripMenuItemViewLog.Checked;
      // This method only assigns Settings.Default properties; it does not call Save itself.
      Settings.Default.Panels_Details_Visible = toolStripMenuItemViewDetails.Checked;
      Settings.Default.Panels_ItemBar_Visible = toolStripMenuItemViewItemBar.Checked;

      // panel splitter positions
      Settings.Default.Panels_Log_Splitter = splitContainerCamerasLog.SplitterDistance;
      Settings.Default.Panels_Details_Splitter = splitContainerDevicesDetails.SplitterDistance;
      // Distances are read even for collapsed panes, so a hidden pane reopens at its last
      // position.
      Settings.Default.Panels_ItemBar_Splitter = splitContainerFolderDevices.SplitterDistance;
    }

    #endregion

    #endregion

    #region Events

    #region MainForm

    /// <summary>
    /// Restores settings before selecting the first folder. Selecting Nodes[0], the virtual camera
    /// folder, raises AfterSelect, which fills the device list and sets the button states. Only
    /// after that is the statistics feed started.
    /// </summary>
    private void MainForm_Load(object sender, EventArgs e)
    {
      // Restore current settings
      RestoreUserSettings();
      // InstanceId is set after the constructor has built the title.
      UpdateMainFormTitle();

      // Set default folder
      treeViewFolders.SelectedNode = treeViewFolders.Nodes[0];

      // Start comes before the subscription here. MainForm_FormClosing undoes both in reverse
      // order.
      CameraEngine.Statistics.Information.Start();
      CameraEngine.Statistics.Information.CameraEngineStatus2 += Info_CameraEngineStatus;
    }

    /// <summary>
    /// Opening here means the window is already visible, so OpenProject's failure message box has a
    /// visible owner.
    /// </summary>
    private void MainForm_Shown(object sender, EventArgs e)
    {
      if (ProjectFileName != null)
      {
        OpenProject(ProjectFileName);
      }
    }

    /// <summary>
    /// Cancel at the prompt, or a save that fails or whose Save As dialog is dismissed, keeps the
    /// form open. Statistics are stopped and settings captured only when the close goes ahead.
    /// </summary>
    private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      DialogResult dialogResult = CheckSaveProjectFirst();
      if (dialogResult == DialogResult.Cancel)
      {
        e.Cancel = true;
        return;
      }

      if (dialogResult == DialogResult.Yes)
      {
        // With no current file, SaveProject(false) falls through to the Save As dialog. Dismissing
        // that dialog returns false and cancels the close.
        if (SaveProject(false) == false)
        {
          e.Cancel = true;
          return;
        }
      }

      // Unsubscribes before stopping, so no status update is marshalled to a form that is closing.
      CameraEngine.Statistics.Information.CameraEngineStatus2 -= Info_CameraEngineStatus;
      CameraEngine.Statistics.Information.Stop();

      // Save current settings
      SaveUserSettings();
    }
    #endregion

    #region Menu events

    #region File menu

    /// <summary>
    /// Passing null makes OpenProjectCheckSave show the open dialog.
    /// </summary>
    private void openToolStripMenuItem_Click(object sender, EventArgs e)
    {
      OpenProjectCheckSave(null);
    }

    /// <summary>
    /// Public entry that first offers to save unsaved changes. Cancel aborts, and a failed Yes save
    /// also aborts. A non-null theFileName is opened directly; null shows the open dialog starting
    /// in the last project folder.
    /// </summary>
    public void OpenProjectCheckSave(string theFileName)
    {
      DialogResult dialogResult = CheckSaveProjectFirst();
      if (dialogResult == DialogResult.Cancel)
        return;

      bool failedSavingFile = false;
      if (dialogResult == DialogResult.Yes)
        failedSavingFile = (SaveProject(false) == false);

      if (failedSavingFile == false)
      {
        if (theFileName != null)
        {
          OpenProject(theFileName);
        }
        else
        {
          // If the stored folder cannot be assigned, a warning is logged and the dialog opens in
          // its own default folder.
          try
          {
            openFileDialogProject.InitialDirectory = Settings.Default.LastFolder_Projects;
          }
          catch (Exception)
          {
            log.WarnFormat("OpenProjectCheckSave - Could not select directory");
          }

          if (openFileDialogProject.ShowDialog(this) == DialogResult.OK)
          {
            OpenProject(openFileDialogProject.FileName);
            // The remembered folder is taken from the chosen file whether or not OpenProject
            // managed to load it.
            Settings.Default.LastFolder_Projects = Path.GetDirectoryName(openFileDialogProject.FileName);
          }
        }
      }
    }

    /// <summary>
    /// The converter returns null on failure; in that case the loaded cameras are untouched and a
    /// message names the file. On success every running camera is removed first. Each loaded config
    /// is then added, and enabled ones start only when VirtualCamera_StartOnLoad is set.
    /// </summary>
    private void OpenProject(string theFileName)
    {
      ProjectConverter converter = new ProjectConverter();
      LinkedList<VirtualCameraConfig> loadedCameras = converter.OpenProject(theFileName);
      if (loadedCameras != null)
      {
        // Close existing virtual cameras
        ServiceMgr.Instance.Engine.RemoveAllVirtualCameras();

        foreach (VirtualCameraConfig config in loadedCameras)
        {
          // AddVirtualCamera returns the live instance, which is what Start is called on.
          VirtualCameraInstance instance = ServiceMgr.Instance.Engine.AddVirtualCamera(config);
          if ((config.IsEnabled) && (Settings.Default.VirtualCamera_StartOnLoad))
          {
            instance.VirtualCamera.Start();
          }
        }

        // The flag is cleared after all cameras are added, so any change event raised while adding
        // leaves the freshly loaded project clean.
        ProjectIsChanged = false;
        CurrentProjectFile = theFileName;
        UpdateSelectionStatus();
      }
      else
      {
        MessageBox.Show(this,
                        string.Format(Resources.MainForm_OpenProjectFailed, theFileName),
                        Resources.MainForm_Title_Plain, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      }
    }

    /// <summary>
    /// Returns No without asking when nothing has changed. Otherwise it returns the user's Yes, No
    /// or Cancel; only Yes leads callers to save.
    /// </summary>
    private DialogResult CheckSaveProjectFirst()
    {
      DialogResult dialogResult = DialogResult.No;
      if (ProjectIsChanged)
        dialogResult = MessageBox.Show(this,
                                       Resources.MainForm_UnsavedProject,
                                       Resources.MainForm_Title_Plain, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
      return dialogResult;
    }

    private void saveToolStripMenuItem_Click(object sender, EventArgs e)
    {
      SaveProject(false);
    }

    private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
    {
      SaveProject(true);
    }

    /// <summary>
    /// With a known file and theSaveAs false, writes in place. Otherwise it shows the save dialog
    /// and adopts the chosen path. Returns true only when the write succeeded. A failed write shows
    /// an error and returns false; a dismissed dialog returns false silently.
    /// </summary>
    private bool SaveProject(bool theSaveAs)
    {
      // Save As always goes to the dialog even when a file is already known, so the current path
      // can be replaced.
      if ((myCurrentProjectFile != null) && (theSaveAs == false))
      {
        if (SaveProject(myCurrentProjectFile))
        {
          ProjectIsChanged = false;
          return true;
        }
        MessageBox.Show(this,
                        Resources.MainForm_SaveProjectFailed,
                        Resources.MainForm_Title_Plain, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      else
      {
        try
        {
          // Same guarded folder preset as in OpenProjectCheckSave; a failure is only logged.
          saveFileDialogProject.InitialDirectory = Settings.Default.LastFolder_Projects;
        }
        catch (Exception)
        {
          log.WarnFormat("SaveProject - Could not select directory");
        }

        if (saveFileDialogProject.ShowDialog(this) == DialogResult.OK)
        {
          if (SaveProject(saveFileDialogProject.FileName))
          {
            // The new path is adopted only after a successful write, and the remembered folder is
            // taken from it.
            CurrentProjectFile = saveFileDialogProject.FileName;
            ProjectIsChanged = false;
            Settings.Default.LastFolder_Projects = Path.GetDirectoryName(CurrentProjectFile);

            return true;
          }
          MessageBox.Show(this,
                          Resources.MainForm_SaveProjectFailed,
                          Resources.MainForm_Title_Plain, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
      return false;
    }

    /// <summary>
    /// Writes the engine's virtual cameras to theFileName. Only when the converter reports success
    /// does it ask the engine to back up the current configurations; templates held by the
    /// blueprint manager are not part of this write.
    /// </summary>
    private bool SaveProject(string theFileName)
    {
      ProjectConverter converter = new ProjectConverter();
      if (converter.SaveProject(theFileName, ServiceMgr.Instance.Engine.GetVirtualCameras()))
      {
        ServiceMgr.Instance.Engine.BackupVirtualCameraConfigurations();
        return true;
      }
      return false;
    }

    /// <summary>
    /// Application.Exit raises FormClosing, so the unsaved-project prompt in MainForm_FormClosing
    /// still applies.
    /// </summary>
    private void exitToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // Exit  application
      Application.Exit();
    }

    /// <summary>
    /// Uses the same save prompt as OpenProjectCheckSave, then removes every camera and returns to
    /// an untitled, unchanged project. Cancel, or a failed Yes save, leaves everything as it was.
    /// </summary>
    private void newToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // Save File closed?
      DialogResult dialogResult = CheckSaveProjectFirst();
      if (dialogResult == DialogResult.Cancel)
        return;

      bool failedSavingFile = false;
      if (dialogResult == DialogResult.Yes)
        failedSavingFile = (SaveProject(false) == false);

      if (failedSavingFile == false)
      {
        // Close existing virtual camera, no need for any confirmation.
        ServiceMgr.Instance.Engine.RemoveAllVirtualCameras();
        ProjectIsChanged = false;
        CurrentProjectFile = null;
      }
    }
    #endregion

    #region Edit menu
    /// <summary>
    /// Focus moves to the device list first, so the selection is shown as active and later keyboard
    /// commands reach it.
    /// </summary>
    private void toolStripMenuItemSelectAll_Click(object sender, EventArgs e)
    {
      // Focus the device control and select all rows
      deviceControl.Focus();
      deviceControl.SelectAllRows();
    }
    #endregion

    #region View menu

    /// <summary>
    /// Switches to the camera folder when templates are shown, and to templates from any other
    /// state, including no selection. Find with false searches only the top-level nodes, where both
    /// folders live.
    /// </summary>
    private void labelCurrentFolder_Click(object sender, EventArgs e)
    {
      // Toggle between the two folders
      TreeNode[] nodes;
      if ((treeViewFolders.SelectedNode != null) && (treeViewFolders.SelectedNode.Name == NODE_BLUEPRINTS))
      {
        nodes = treeViewFolders.Nodes.Find(NODE_VIRTUALCAMERAS, false);
      }
      else
      {
        nodes = treeViewFolders.Nodes.Find(NODE_BLUEPRINTS, false);
      }

      if (nodes.Length > 0)
        treeViewFolders.SelectedNode = nodes[0];
    }

    /// <summary>
    /// Any node other than the two known folders leaves the label and list unchanged but still
    /// refreshes the buttons and status text.
    /// </summary>
    private void treeViewFolders_AfterSelect(object sender, TreeViewEventArgs e)
    {
      // Update items displayed
      if (e.Node.Name == NODE_VIRTUALCAMERAS)
      {
        labelCurrentFolder.Text = Resources.MainForm_Folder_VirtualCameras;
        deviceControl.DisplayAllVirtualCameras();
      }
      else if (e.Node.Name == NODE_BLUEPRINTS)
      {
        labelCurrentFolder.Text = Resources.MainForm_Folder_Blueprints;
        deviceControl.DisplayBlueprints();
      }

      UpdateButtonStates();
      UpdateSelectionStatus();
    }

    /// <summary>
    /// CheckOnClick has already flipped Checked when Click fires, so the handler reads the new
    /// state.
    /// </summary>
    private void toolStripMenuItemViewDetails_Click(object sender, EventArgs e)
    {
      splitContainerDevicesDetails.Panel2Collapsed = !toolStripMenuItemViewDetails.Checked;
    }

    private void toolStripMenuItemViewLog_Click(object sender, EventArgs e)
    {
      splitContainerCamerasLog.Panel2Collapsed = !toolStripMenuItemViewLog.Checked;
    }

    private void toolStripMenuItemItemBar_Click(object sender, EventArgs e)
    {
      splitContainerFolderDevices.Panel1Collapsed = !toolStripMenuItemViewItemBar.Checked;
    }

    /// <summary>
    /// The close button collapses the pane and unchecks the View item so both stay in step; setting
    /// Checked in code does not raise Click.
    /// </summary>
    private void toolStripButtonDetailsClose_Click(object sender, EventArgs e)
    {
      splitContainerDevicesDetails.Panel2Collapsed = true;
      toolStripMenuItemViewDetails.Checked = false;
    }

    /// <summary>
    /// Same pairing as the details close button, for the log pane and its menu item.
    /// </summary>
    private void toolStripButtonLog_Click(object sender, EventArgs e)
    {
      splitContainerCamerasLog.Panel2Collapsed = true;
      toolStripMenuItemViewLog.Checked = false;
    }
    #endregion

    #region Tools menu

    /// <summary>
    /// Bound to the toolbar button and to both Add menu items.
    /// </summary>
    private void toolStripButtonAddItem_Click(object sender, EventArgs e)
    {
      AddVirtualCameras();
    }

    /// <summary>
    /// Acts only on a single selection. In the camera folder it opens the duplicate wizard. In any
    /// other state, including no selected folder, the item is copied as a template.
    /// </summary>
    private void toolStripMenuItemDuplicate_Click(object sender, EventArgs e)
    {
      // Only duplicate if there is only one row is selected
      LinkedList<IGenericVirtualCamera> cameras = deviceControl.GetAllSelectedVirtualCameras();
      bool virtualCamerasSelected = treeViewFolders.SelectedNode != null && treeViewFolders.SelectedNode.Name == NODE_VIRTUALCAMERAS;
      if (cameras.Count == 1)
      {
        if (virtualCamerasSelected)
          DuplicateVirtualCameras(cameras.First.Value);
        else
          DuplicateBlueprint(cameras.First.Value);
      }
    }

    /// <summary>
    /// Converts each selected item into a config and adds it as a template. An empty selection does
    /// nothing. If every add succeeds an information box appears; otherwise the failed items are
    /// listed with their descriptions.
    /// </summary>
    private void toolStripMenuItemCreateBlueprint_Click(object sender, EventArgs e)
    {
      // Get seleceted virtual camera
      LinkedList<IGenericVirtualCamera> cameras = deviceControl.GetAllSelectedVirtualCameras();
      if (cameras.Count > 0)
      {
        List<IGenericVirtualCamera> failedBlueprints = new List<IGenericVirtualCamera>();
        foreach (IGenericVirtualCamera camera in cameras)
        {
          VirtualCameraConfig blueprintToAdd = ServiceMgr.Instance.VirtualCameraFactory.CreateVirtualCameraConfigFromGeneric(camera);
          if (!ServiceMgr.Instance.BlueprintManager.AddBlueprint(blueprintToAdd))
          {
            failedBlueprints.Add(camera);
          }
        }

        if (failedBlueprints.Count == 0)
        {
          MessageBox.Show(this, Resources.MainForm_Blueprint_Create_OK, Resources.MainForm_Blueprint_Create_Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        else
        {
          using (SelectedDevicesForm devicesForm = new SelectedDevicesForm())
          {
            devicesForm.Text = Resources.MainForm_Blueprint_Create_Title;
            devicesForm.Description = Resources.MainForm_Blueprint_Create_Failed_Description;
            foreach (IGenericVirtualCamera camera in failedBlueprints)
            {
              devicesForm.AddVirtualCamera(camera, camera.Description);
            }
            devicesForm.ShowOkDialog(this);
          }
        }
      }
    }

    /// <summary>
    /// Any exception from the update is shown to the user with its message instead of propagating
    /// out of the click handler.
    /// </summary>
    private void toolStripMenuItemContextUpdateWithBlueprint_Click(object sender, EventArgs e)
    {
      try
      {
        UpdateVirtualCamerasWithBlueprint();
      }
      catch (Exception err)
      {
        MessageBox.Show(this,
                        string.Format(Resources.MainForm_Update_Error, err.Message),
                        Resources.MainForm_Title_Plain,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Seeds the wizard with an unused port and serial number, then builds configs from a real
    /// camera, a template or a blank. Every config returned is added and started at once. After OK
    /// the project is marked changed even when the factory returned null.
    /// </summary>
    private void AddVirtualCameras()
    {
      // Clear column settings in view, otherwise rebuilding the menu 
      // will trigger adding new columns, which will also shrink the current columns.
      deviceControl.SaveColumnSettings();

      using (AddVirtualCameraWizardForm form = new AddVirtualCameraWizardForm())
      {
        // These values are only starting points; the factory receives whatever the wizard hands
        // back in FirstPortNumber and FirstSerialNumber.
        form.FirstPortNumber = ServiceMgr.Instance.Engine.GetUnusedPortNumber();
        form.FirstSerialNumber = ServiceMgr.Instance.Engine.GetUnusedSerialNumber();
        if (form.ShowDialog(this) == DialogResult.OK)
        {
          List<VirtualCameraConfig> newCameras = null;
          // The real-camera choice is tested first and template second, so blank is the fallback
          // when neither flag is set.
          if (form.IsRealCamera)
          {
            newCameras = ServiceMgr.Instance.VirtualCameraFactory.CreateFromRealCamera(
              form.RealCameraAddress, form.RealCameraPort, form.RealCameraCredentials, form.RealCameraParameters,
              form.NumberOfCopies, form.FirstPortNumber, form.FirstSerialNumber,
              form.SetFriendlyName, form.VirtualAddress,
              form.StClientEnabled, form.StServerSocketAddress);
          }
          else if (form.IsBlueprint)
          {
            newCameras = ServiceMgr.Instance.VirtualCameraFactory.CreateFromBlueprint(form.Blueprint,
              form.NumberOfCopies, form.FirstPortNumber, form.FirstSerialNumber,
              form.SetFriendlyName, form.VirtualAddress,
              form.StClientEnabled, form.StServerSocketAddress);
          }
          else
          {
            newCameras = ServiceMgr.Instance.VirtualCameraFactory.CreateFromBlank(
              form.NumberOfCopies, form.FirstPortNumber, form.FirstSerialNumber,
              form.SetFriendlyName, form.VirtualAddress,
              form.StClientEnabled, form.StServerSocketAddress);
          }

          // If anything has been constructed create **and start** them.
          if (newCameras != null)
          {
            // Each config becomes an engine instance and starts immediately.
            foreach (VirtualCameraConfig camera in newCameras)
            {
              var instance = ServiceMgr.Instance.Engine.AddVirtualCamera(camera);
              instance.VirtualCamera.Start();
            }
          }
          // The status text is refreshed so the item count includes the new cameras.
          ProjectIsChanged = true;
          UpdateSelectionStatus();
        }
      }
    }

    /// <summary>
    /// Copies one camera by treating it as a template for CreateFromBlueprint. Unlike
    /// AddVirtualCameras, the copies are added to the engine without being started.
    /// </summary>
    private void DuplicateVirtualCameras(IGenericVirtualCamera theSource)
    {
      using (DuplicateVirtualCameraWizardForm form = new DuplicateVirtualCameraWizardForm())
      {
        // Setup the form with nessecary info.
        form.FirstPortNumber = ServiceMgr.Instance.Engine.GetUnusedPortNumber();
        form.FirstSerialNumber = ServiceMgr.Instance.Engine.GetUnusedSerialNumber();
        form.StClientEnabled = theSource.StClientEnabled;
        // The server address is prefilled from the source's "RemoteService.RemoteServerURL"
        // parameter, or an empty string when that parameter is missing.
        var stServerSocketParam = theSource.Parameters.LookupParameter("RemoteService.RemoteServerURL");
        form.StServerSocketAddress = stServerSocketParam != null ? stServerSocketParam.Value : string.Empty;

        form.SourceCamera = theSource;

        if (form.ShowDialog(this) == DialogResult.OK)
        {
          // The wizard's SourceCamera is used as the template, along with the count, port, serial
          // and naming choices it returns.
          List<VirtualCameraConfig> virtualCameras = ServiceMgr.Instance.VirtualCameraFactory.CreateFromBlueprint(form.SourceCamera,
            form.NumberOfCopies, form.FirstPortNumber, form.FirstSerialNumber,
            form.SetFriendlyName, form.VirtualAddress,
            form.StClientEnabled, form.StServerSocketAddress);

          foreach (VirtualCameraConfig newCamera in virtualCameras)
            ServiceMgr.Instance.Engine.AddVirtualCamera(newCamera);

          ProjectIsChanged = true;
          UpdateSelectionStatus();
        }
      }
    }

    /// <summary>
    /// Copies a template without a dialog. A false result from AddBlueprint shows an error, and the
    /// project is not marked changed because templates are not written by SaveProject.
    /// </summary>
    private void DuplicateBlueprint(IGenericVirtualCamera theSource)
    {
      VirtualCameraConfig clone = ServiceMgr.Instance.VirtualCameraFactory.CreateVirtualCameraConfigFromGeneric(theSource);

      if (!ServiceMgr.Instance.BlueprintManager.AddBlueprint(clone))
      {
        MessageBox.Show(this, Resources.DuplicateBlueprint_Failed, 
          Resources.DuplicateBlueprint_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Does nothing without a selection or when the template dialog or the confirmation is
    /// declined. Otherwise each selected camera is updated from the chosen template.
    /// </summary>
    private void UpdateVirtualCamerasWithBlueprint()
    {
      // Get seleceted virtual camera
      LinkedList<IGenericVirtualCamera> cameras = deviceControl.GetAllSelectedVirtualCameras();
      if (cameras.Count <= 0)
        return;

      using (SelectBlueprintsForm selectForm = new SelectBlueprintsForm())
      {
        // Get a blueprint
        if (selectForm.ShowDialog(this) != DialogResult.OK)
          return;

        // Confirm updating
        if (MessageBox.Show(this,
          Resources.MainForm_Update_Warning,
          Resources.MainForm_Update_Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
          return;

        // Update selected virtual cameras with blueprint
        IGenericVirtualCamera blueprint = selectForm.Blueprint;
        foreach (IGenericVirtualCamera camera in cameras)
        {
          ServiceMgr.Instance.Engine.UpdateVirtualCameraFromBlueprint(blueprint, camera);
        }
      }

      // Reached only after a confirmed update, since each declined step returns earlier.
      ProjectIsChanged = true;
    }

    /// <summary>
    /// After confirmation, running instances are removed from the engine and templates from the
    /// blueprint manager. Only removing an instance marks the project changed, since templates live
    /// outside the project file.
    /// </summary>
    private void toolStripButtonRemove_Click(object sender, EventArgs e)
    {
      // Remove seleceted virtual cameras
      LinkedList<IGenericVirtualCamera> cameras = deviceControl.GetAllSelectedVirtualCameras();
      bool configurationChanged = false;
      if (cameras != null && cameras.Count > 0)
      {
        if (MessageBox.Show(this, 
          Resources.MainForm_Remove_Confirmation,
          Resources.MainForm_Remove_Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
          foreach (IGenericVirtualCamera camera in cameras)
          {
            // The two type tests are independent; an item matching both would be removed from both
            // places.
            if (camera is VirtualCameraInstance) 
            {
              ServiceMgr.Instance.Engine.RemoveVirtualCamera((VirtualCameraInstance) camera);
              configurationChanged = true;
            }
            if (camera is VirtualCameraConfig)
            {
              ServiceMgr.Instance.BlueprintManager.RemoveBlueprint((VirtualCameraConfig) camera);
            }
          }

          if (configurationChanged)
            ProjectIsChanged = true;
        }
      }
    }

    /// <summary>
    /// Cameras that are not enabled reload their file descriptions before starting. An exception
    /// from one camera is logged and the loop moves on to the rest.
    /// </summary>
    private void toolStripButtonStart_Click(object sender, EventArgs e)
    {
      // Start seleceted virtual cameras
      LinkedList<IGenericVirtualCamera> cameras = deviceControl.GetAllSelectedVirtualCameras();

      foreach (IGenericVirtualCamera camera in cameras)
      {
        if (camera is VirtualCameraInstance) 
        {
          try
          {
            if (!camera.IsEnabled)
              ((VirtualCameraInstance) camera).VirtualCamera.ReloadFileDescriptions();
            ((VirtualCameraInstance) camera).VirtualCamera.Start();
          }
          catch (System.Exception ex)
          {
            log.WarnFormat("toolStripButtonStart_Click failed with exception {0}\n{1}", ex.Message, ex);
          }
        }
      }

      // Running state matters to the project only when StartOnLoad is set, because OpenProject
      // uses IsEnabled only in that case.
      if (VirtualCamera.Properties.Settings.Default.VirtualCamera_StartOnLoad)
        ProjectIsChanged = true;

      UpdateButtonStates();
    }

    /// <summary>
    /// Stops each selected instance and then reloads its file descriptions; templates in the
    /// selection are skipped.
    /// </summary>
    private void toolStripButtonStop_Click(object sender, EventArgs e)
    {
      // Stop selected virtual cameras
      LinkedList<IGenericVirtualCamera> cameras = deviceControl.GetAllSelectedVirtualCameras();

      foreach (IGenericVirtualCamera camera in cameras)
      {
        if (camera is VirtualCameraInstance)
        {
          ((VirtualCameraInstance)camera).VirtualCamera.Stop();
          ((VirtualCameraInstance)camera).VirtualCamera.ReloadFileDescriptions();
        }
      }
      
      // Same rule as Start: the change counts only when StartOnLoad makes the saved enabled state
      // matter.
      if (VirtualCamera.Properties.Settings.Default.VirtualCamera_StartOnLoad)
        ProjectIsChanged = true;

      UpdateButtonStates();
    }

    private void toolStripButtonRecord_Click(object sender, EventArgs e)
    {
      Record(VirtualCamera.Properties.Settings.Default.VirtualCamera_UseAdvancedRecording);
    }

    /// <summary>
    /// True opens the shared multi-record form; false runs the single-record wizard through
    /// RecordingManager.
    /// </summary>
    private void Record(bool theAdvancedFlag)
    {
      if (theAdvancedFlag) // Open recording form
      {
        myRecordForm.Open(this);
      }
      else // Launch simple record wizard
      {
        RecordingManager.LaunchSingleRecordWizard(this);
      }
    }

    /// <summary>
    /// A selection change refreshes enabled items, the status text and the detail table, in that
    /// order.
    /// </summary>
    private void deviceControl_SelectionChanged(object sender, EventArgs e)
    {
      UpdateButtonStates();
      UpdateSelectionStatus();
      UpdateCameraDetailControl();
    }

    private void UpdateCameraDetailControl()
    {
      // Send selected virtual cameras to the detail control
      LinkedList<IGenericVirtualCamera> cameras = deviceControl.GetAllSelectedVirtualCameras();
      cameraDetailControl.SetSelectedCameras(cameras);
    }

    /// <summary>
    /// With nothing selected, the total is shown using the item-count format; otherwise the
    /// selection count is shown. For example, 5 items with none selected passes 5 to the item-count
    /// format, and 2 selected passes 2 to the selection format.
    /// </summary>
    private void UpdateSelectionStatus()
    {
      string genericDescription;
      if (deviceControl.SelectionCount == 0)
      {
        genericDescription = string.Format(Resources.MainForm_StatusBar_ItemCount, deviceControl.Count);
      }
      else
      {
        genericDescription = string.Format(Resources.MainForm_StatusBar_SelectionCount, deviceControl.SelectionCount);
      }
      toolStripStatusLabelGenericDescription.Text = genericDescription;
    }

    /// <summary>
    /// Derives every toolbar, menu and context-menu state from the selection count, the current
    /// folder and whether the selection holds running or stopped items. Example: one running camera
    /// in the camera folder enables Properties, Remove, Announce, Stop and Browse and disables
    /// Start. In the template folder, Start, Stop, Announce and Browse stay disabled.
    /// </summary>
    private void UpdateButtonStates()
    {
      int selection = deviceControl.SelectionCount;
      bool virtualCamerasSelected = treeViewFolders.SelectedNode != null && treeViewFolders.SelectedNode.Name == NODE_VIRTUALCAMERAS;
      // Both scans run, so a mixed selection enables Start and Stop together.
      bool foundStopped = CheckSelectionContainsEnabled(false);
      bool foundRunning = CheckSelectionContainsEnabled(true);


      toolStripButtonEditItem.Enabled = selection == 1;

      toolStripButtonRemove.Enabled = selection > 0;
      toolStripButtonAnnounce.Enabled = selection > 0 && virtualCamerasSelected && foundRunning;
      toolStripButtonStart.Enabled = selection > 0 && virtualCamerasSelected && foundStopped;
      toolStripButtonStop.Enabled = selection > 0 && virtualCamerasSelected && foundRunning;
      toolStripButtonBrowse.Enabled = selection == 1 && virtualCamerasSelected && foundRunning;

      // Menu
      toolStripMenuItemAnnounce.Enabled = selection > 0 && virtualCamerasSelected && foundRunning;
      toolStripMenuItemCreateBlueprint.Enabled = selection > 0 && virtualCamerasSelected;
      toolStripMenuItemDuplicate.Enabled = (selection == 1);
      toolStripMenuItemRemoveItem.Enabled = selection > 0;
      toolStripMenuItemRevert.Enabled = selection > 0 && virtualCamerasSelected;
      toolStripMenuItemStart.Enabled = selection > 0 && virtualCamerasSelected && foundStopped;
      toolStripMenuItemStop.Enabled = selection > 0 && virtualCamerasSelected && foundRunning;
      toolStripMenuItemProperties.Enabled = (selection == 1);
      toolStripMenuItemBrowse.Enabled = selection == 1 && virtualCamerasSelected && foundRunning;

      // Context menu
      toolStripSeparatorVirtualRemove.Visible = virtualCamerasSelected;
      toolStripMenuItemContextVirtualCamera.Visible = virtualCamerasSelected;
      toolStripMenuItemContextAnnounce.Visible = virtualCamerasSelected;
      toolStripMenuItemContextCreateBlueprint.Visible = virtualCamerasSelected;
      toolStripMenuItemContextBrowse.Visible = virtualCamerasSelected;
      toolStripMenuItemContextUpdateWithBlueprint.Visible = virtualCamerasSelected ;

      toolStripMenuItemContextCreateBlueprint.Enabled = selection > 0 && virtualCamerasSelected;
      toolStripMenuItemContextAnnounce.Enabled = selection > 0 && virtualCamerasSelected && foundRunning;
      toolStripMenuItemContextDuplicate.Enabled = (selection == 1);
      toolStripMenuItemContextProperties.Enabled = (selection == 1);
      // Bold marks Properties as the double-click action when exactly one row is selected; a new
      // Font is built on each refresh.
      toolStripMenuItemContextProperties.Font = selection == 1 ? 
        new Font(toolStripMenuItemContextProperties.Font, FontStyle.Bold) : 
        new Font(toolStripMenuItemContextProperties.Font, FontStyle.Regular);

      toolStripMenuItemContextRemoveVirtualCamera.Enabled = selection > 0;
      toolStripMenuItemContextRevert.Enabled = selection > 0 && virtualCamerasSelected;
      toolStripMenuItemContextStart.Enabled = selection > 0 && virtualCamerasSelected && foundStopped;
      toolStripMenuItemContextStop.Enabled = selection > 0 && virtualCamerasSelected && foundRunning;
      toolStripMenuItemContextBrowse.Enabled = selection == 1 && virtualCamerasSelected && foundRunning;
      toolStripMenuItemContextUpdateWithBlueprint.Enabled = selection > 0 && virtualCamerasSelected;
    }

    /// <summary>
    /// Is true if there is at least one camera with a certain enabled status.
    /// </summary>
    /// <param name="theEnabled">If true, then check for enabled cameras, otherwise check for dissabled cameras.</param>
    /// <returns>Boolean</returns>
    private bool CheckSelectionContainsEnabled(bool theEnabled)
    {
      LinkedList<IGenericVirtualCamera> selectedCameras = deviceControl.GetAllSelectedVirtualCameras();
      // Any returns false for an empty selection, so with nothing selected neither the running nor
      // the stopped test holds.
      return selectedCameras.Any(aCamera => aCamera.IsEnabled == theEnabled);
    }

    /// <summary>
    /// Edit seleceted item.
    /// </summary>
    private void toolStripButtonEditItem_Click(object sender, EventArgs e)
    {
      // Edit selected camera configuration
      LinkedList<IGenericVirtualCamera> cameras = deviceControl.GetAllSelectedVirtualCameras();
      // Edits only a single selection, which is also how double-clicking a row arrives here.
      if (cameras.Count == 1)
      {
        using (ConfigureForm form = new ConfigureForm())
        {
          if (form.ShowDialog(this, cameras.First.Value) == DialogResult.OK)
          {
            // A running instance is stopped before the new configuration is copied in and
            // restarted afterwards, so it restarts with the edited settings.
            VirtualCameraInstance virtualCamera = cameras.First.Value as VirtualCameraInstance;
            bool virtualCameraRunning = virtualCamera != null && virtualCamera.VirtualCamera.IsStarted;
            if (virtualCameraRunning)
            {
              virtualCamera.VirtualCamera.Stop();
            }
            form.GetConfiguration(cameras.First.Value);
            if (virtualCameraRunning)
            {
              virtualCamera.VirtualCamera.Start();
            }

            // In the template folder the edited config is saved to the template library, and a
            // failed save only warns; edits there do not dirty the project. Everywhere else the
            // project is marked changed.
            if (treeViewFolders.SelectedNode != null && treeViewFolders.SelectedNode.Name == NODE_BLUEPRINTS)
            {
              if (cameras.First.Value is VirtualCameraConfig &&
                !ServiceMgr.Instance.BlueprintManager.SaveBlueprintInLibrary((VirtualCameraConfig)cameras.First.Value))
              {
                MessageBox.Show(this, VirtualCamera.Properties.Resources.MainForm_Blueprint_Save_Failed,
                                   Resources.MainForm_Title_Plain,
                                   MessageBoxButtons.OK,
                                   MessageBoxIcon.Warning);
              }
            }
            else
            {
              ProjectIsChanged = true;
            }
          }
        }
      }
    }
    #endregion

    #region Help menu
    /// <summary>
    /// The about dialog is modal and disposed when it closes.
    /// </summary>
    private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // Open about form
      using (AboutForm form = new AboutForm())
      {
        form.ShowDialog(this);
      }
    }
    #endregion

    #region Popup menus

    #region Contextmenu devices

    /// <summary>
    /// Browsing needs exactly one selected item; any other count is ignored.
    /// </summary>
    private void toolStripMenuItemBrowse_Click(object sender, EventArgs e)
    {
      // Browse on selected virtual camera
      LinkedList<IGenericVirtualCamera> cameras = deviceControl.GetAllSelectedVirtualCameras();
      if (cameras.Count == 1)
      {
        MiscTools.BrowseVirtualCamera(cameras.First.Value);
      }
    }

    #endregion

    #endregion

    #region ToolsMenu

    /// <summary>
    /// A null result means nothing was selected or the user cancelled the stopped-camera dialog. An
    /// empty list means every selected camera was stopped, which shows an error. Otherwise the
    /// chosen interface is used to announce the running cameras.
    /// </summary>
    private void toolStripButtonAnnounce_Click(object sender, EventArgs e)
    {
      LinkedList<IGenericVirtualCamera> cameras = GetSelectedRunningVirtualCameras(Resources.MainForm_Title_Announce,
                                                                                     Resources.MainForm_Announce_InvalidDevices);
      if (cameras != null)
      {
        if (cameras.Count > 0)
        {
          using (AnnounceForm ui = new AnnounceForm())
          {
            if (ui.ShowDialog(this) == DialogResult.OK)
            {
              MiscTools.AnnounceVirtualCameras(cameras, ui.SelectedInterface);
              MessageBox.Show(this,
                              Resources.MainForm_Announce_Done,
                              Resources.MainForm_Title_Announce, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
          }
        }
        else
        {
          MessageBox.Show(this,
                          Resources.MainForm_Announce_NoValidDevices,
                          Resources.MainForm_Title_Announce, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
    }

    /// <summary>
    /// Revert the current configuration to the original settings.
    /// </summary>
    private void toolStripMenuItemRevert_Click(object sender, EventArgs e)
    {
      // After confirmation, only engine instances are reverted; templates in the selection are
      // skipped.
      LinkedList<IGenericVirtualCamera> selectedDevices = deviceControl.GetAllSelectedVirtualCameras();
      if (selectedDevices.Count > 0)
      {
        // Confirm reverting
        if (MessageBox.Show(this,
          Resources.MainForm_Revert_Warning,
          Resources.MainForm_Revert_Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
          foreach (IGenericVirtualCamera device in selectedDevices)
          {
            VirtualCameraInstance instance = device as VirtualCameraInstance;
            if (instance != null)
            {
              // Revert irregardless of the initializer flags.
              ServiceMgr.Instance.Engine.RevertVirtualCamera(instance);
            }
          }
        }
      }
    }

    /// <summary>
    /// Splits the selection into running and non-running cameras. With 3 selected and 1 stopped, a
    /// dialog lists the stopped one; Cancel returns null, and any other result returns the 2
    /// running ones. With nothing stopped no dialog appears, and with nothing selected the result
    /// is null.
    /// </summary>
    private LinkedList<IGenericVirtualCamera> GetSelectedRunningVirtualCameras(string theTitle, string theDescription)
    {
      LinkedList<IGenericVirtualCamera> selection = deviceControl.GetAllSelectedVirtualCameras();

      if (selection.Count > 0)
      {
        LinkedList<IGenericVirtualCamera> invalidDevices = MiscTools.GetNonRunningVirtualCameras(selection);
        LinkedList<IGenericVirtualCamera> validDevices = MiscTools.GetRunningVirtualCameras(selection);

        if (invalidDevices.Count > 0)
        {
          using (SelectedDevicesForm devicesForm = new SelectedDevicesForm())
          {
            devicesForm.Text = theTitle;
            devicesForm.Description = theDescription;
            foreach (IGenericVirtualCamera nonRunningInstance in invalidDevices)
            {
              devicesForm.AddVirtualCamera(nonRunningInstance, Resources.Device_Status_Stopped);
            }

            // Show the dialog, continue if OK
            if (devicesForm.ShowDialog(this) == DialogResult.Cancel)
              return null;
          }
        }
        return validDevices;
      }

      return null;
    }

    /// <summary>
    /// After OK, the tray icon visibility and the RTP port range are reapplied and settings are
    /// saved. A save failure shows a warning, while the new values stay in memory for this session.
    /// </summary>
    private void toolStripMenuItemOptions_Click(object sender, EventArgs e)
    {
      using (OptionsForm form = new OptionsForm())
      {
        if (form.ShowDialog(this) == DialogResult.OK)
        {
          notifyIconMainForm.Visible = Settings.Default.MainForm_MinimizeToTray;
          ServiceMgr.Instance.Engine.UpdateRTPMinMaxPorts(Settings.Default.RTP_Min_Port, Settings.Default.RTP_Max_Port);

          try
          {
            Settings.Default.Save();
          }
          catch(Exception)
          {
            MessageBox.Show(this, VirtualCamera.Properties.Resources.Application_Settings_Failed, 
              VirtualCamera.Properties.Resources.MainForm_Title_Plain, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          }
        }
      }
    }

    #endregion

    #region Handle minimization

    /// <summary>
    /// Only a left-button release restores the window; the right button is left to the tray context
    /// menu.
    /// </summary>
    private void notifyIconMainForm_MouseUp(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Left)
      {
        RestoreMainForm();
      }
    }

    private void toolStripMenuItemRestore_Click(object sender, EventArgs e)
    {
      RestoreMainForm();
    }

    /// <summary>
    /// Visible is set first because MainForm_SizeChanged may have hidden the window. A minimized
    /// window gets its normal bounds back before being brought forward and activated.
    /// </summary>
    public void RestoreMainForm()
    {
      Visible = true;   // Must be set if MainFrom invisible in the taskbar
      if (WindowState == FormWindowState.Minimized)
      {
        Location = RestoreBounds.Location;
        Size = RestoreBounds.Size;
        WindowState = FormWindowState.Normal;
      }
      BringToFront();
      Activate();
    }

    /// <summary>
    /// True while no dialogs or other forms owned by this window are open; modal dialogs shown with
    /// this form as owner count.
    /// </summary>
    public bool IsReadyState
    {
      get { return OwnedForms.Length == 0; }
    }

    /// <summary>
    /// The window is hidden on minimize only when the tray icon is shown, so it can still be
    /// restored from the tray.
    /// </summary>
    private void MainForm_SizeChanged(object sender, EventArgs e)
    {
      if (this.WindowState == FormWindowState.Minimized && notifyIconMainForm.Visible)
      {
        Visible = false;    // Needed if MainForm is invisible in the task bar.
      }
    }
    #endregion

    private void contentsToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // Opens the table of contents of the help file named by HelpFile.FileName.
      Help.ShowHelp(this, HelpFile.FileName, HelpNavigator.TableOfContents);
    }

    #endregion

    /// <summary>
    /// The log menu commands act directly on the read-only log text box: copy the selection, select
    /// everything, or clear it.
    /// </summary>
    private void toolStripMenuItemLogCopy_Click(object sender, EventArgs e)
    {
      textBoxLog.Copy();
    }

    private void toolStripMenuItemLogSelectAll_Click(object sender, EventArgs e)
    {
      textBoxLog.SelectAll();
    }

    private void toolStripMenuItemLogClearAll_Click(object sender, EventArgs e)
    {
      textBoxLog.Clear();
    }

    /// <summary>
    /// Wired to the main menu strip's ItemClicked but takes no action; each menu item has its own
    /// Click handler.
    /// </summary>
    private void menuStripMain_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {
    }
    #endregion
  }
}
