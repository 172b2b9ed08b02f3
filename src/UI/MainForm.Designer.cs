namespace VirtualCamera.UI
{
  partial class MainForm
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
      System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Virtual Cameras");
      System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Templates");
      this.menuStripMain = new System.Windows.Forms.MenuStrip();
      this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
      this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemRemoveItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparatorRemoveSelectAll = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripMenuItemSelectAll = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparatorProperties = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripMenuItemProperties = new System.Windows.Forms.ToolStripMenuItem();
      this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemViewDetails = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemViewLog = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemViewItemBar = new System.Windows.Forms.ToolStripMenuItem();
      this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemVirtualCamera = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemAddVirtualCamera = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemRevert = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparatorStartStop = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripMenuItemStart = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemStop = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemCreateBlueprint = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparatorBlueVirtual = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripMenuItemBrowse = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemAnnounce = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemDuplicate = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparatorOptions = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripMenuItemRecord = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemOptions = new System.Windows.Forms.ToolStripMenuItem();
      this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.contentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
      this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.labelCurrentFolder = new System.Windows.Forms.Label();
      this.toolStripMain = new System.Windows.Forms.ToolStrip();
      this.toolStripButtonAddItem = new System.Windows.Forms.ToolStripButton();
      this.toolStripButtonRemove = new System.Windows.Forms.ToolStripButton();
      this.toolStripButtonAnnounce = new System.Windows.Forms.ToolStripButton();
      this.toolStripButtonBrowse = new System.Windows.Forms.ToolStripButton();
      this.toolStripButtonEditItem = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripButtonStart = new System.Windows.Forms.ToolStripButton();
      this.toolStripButtonStop = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripButtonRecord = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      this.helpToolStripButton = new System.Windows.Forms.ToolStripButton();
      this.statusStripMain = new System.Windows.Forms.StatusStrip();
      this.toolStripStatusLabelGenericDescription = new System.Windows.Forms.ToolStripStatusLabel();
      this.toolStripStatusLabelLiveInputs = new System.Windows.Forms.ToolStripStatusLabel();
      this.toolStripStatusLabelFileInputs = new System.Windows.Forms.ToolStripStatusLabel();
      this.toolStripStatusLabelOutputs = new System.Windows.Forms.ToolStripStatusLabel();
      this.splitContainerFolderDevices = new System.Windows.Forms.SplitContainer();
      this.treeViewFolders = new System.Windows.Forms.TreeView();
      this.splitContainerDevicesDetails = new System.Windows.Forms.SplitContainer();
      this.deviceControl = new DeviceControl();
      this.contextMenuStripDevices = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.toolStripMenuItemContextVirtualCamera = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemContextAddVirtualCamera = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemContextRevert = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparatorContextStartStop = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripMenuItemContextStart = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemContextStop = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemContextCreateBlueprint = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparatorVirtualRemove = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripMenuItemContextRemoveVirtualCamera = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparatorContextBlueVirtual = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripMenuItemContextBrowse = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemContextUpdateWithBlueprint = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemContextAnnounce = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemContextDuplicate = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparatorContextProperties = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripMenuItemContextProperties = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripDetails = new System.Windows.Forms.ToolStrip();
      this.toolStripLabelDetails = new System.Windows.Forms.ToolStripLabel();
      this.toolStripButtonDetailsClose = new System.Windows.Forms.ToolStripButton();
      this.panelDetails = new System.Windows.Forms.Panel();
      this.cameraDetailControl = new CameraDetailControl();
      this.imageColumnName = new XPTable.Models.ImageColumn();
      this.textColumnStatus = new XPTable.Models.TextColumn();
      this.textColumnIPAddress = new XPTable.Models.TextColumn();
      this.textColumnAddress = new XPTable.Models.TextColumn();
      this.textColumnSerialNumber = new XPTable.Models.TextColumn();
      this.textColumnModel = new XPTable.Models.TextColumn();
      this.textColumnFirmware = new XPTable.Models.TextColumn();
      this.textColumnDescription = new XPTable.Models.TextColumn();
      this.splitContainerCamerasLog = new System.Windows.Forms.SplitContainer();
      this.textBoxLog = new System.Windows.Forms.TextBox();
      this.contextMenuStripLog = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.toolStripMenuItemLogCopy = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemLogSelectAll = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparatorSelectAllClearAll = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripMenuItemLogClearAll = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripLog = new System.Windows.Forms.ToolStrip();
      this.toolStripLabelLog = new System.Windows.Forms.ToolStripLabel();
      this.toolStripButtonLog = new System.Windows.Forms.ToolStripButton();
      this.saveFileDialogProject = new System.Windows.Forms.SaveFileDialog();
      this.openFileDialogProject = new System.Windows.Forms.OpenFileDialog();
      this.panelCurrentFolder = new System.Windows.Forms.Panel();
      this.notifyIconMainForm = new System.Windows.Forms.NotifyIcon(this.components);
      this.contextMenuStripTray = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.toolStripMenuItemRestore = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemExit = new System.Windows.Forms.ToolStripMenuItem();
      this.menuStripMain.SuspendLayout();
      this.toolStripMain.SuspendLayout();
      this.statusStripMain.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerFolderDevices)).BeginInit();
      this.splitContainerFolderDevices.Panel1.SuspendLayout();
      this.splitContainerFolderDevices.Panel2.SuspendLayout();
      this.splitContainerFolderDevices.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerDevicesDetails)).BeginInit();
      this.splitContainerDevicesDetails.Panel1.SuspendLayout();
      this.splitContainerDevicesDetails.Panel2.SuspendLayout();
      this.splitContainerDevicesDetails.SuspendLayout();
      this.contextMenuStripDevices.SuspendLayout();
      this.toolStripDetails.SuspendLayout();
      this.panelDetails.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerCamerasLog)).BeginInit();
      this.splitContainerCamerasLog.Panel1.SuspendLayout();
      this.splitContainerCamerasLog.Panel2.SuspendLayout();
      this.splitContainerCamerasLog.SuspendLayout();
      this.contextMenuStripLog.SuspendLayout();
      this.toolStripLog.SuspendLayout();
      this.contextMenuStripTray.SuspendLayout();
      this.SuspendLayout();
      // 
      // menuStripMain
      // 
      this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
      this.menuStripMain.Location = new System.Drawing.Point(0, 0);
      this.menuStripMain.Name = "menuStripMain";
      this.menuStripMain.Size = new System.Drawing.Size(802, 24);
      this.menuStripMain.TabIndex = 0;
      this.menuStripMain.Text = "menuStrip1";
      this.menuStripMain.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuStripMain_ItemClicked);
      // 
      // fileToolStripMenuItem
      // 
      this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.toolStripSeparator,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
      this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
      this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
      this.fileToolStripMenuItem.Text = "&File";
      // 
      // newToolStripMenuItem
      // 
      this.newToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("newToolStripMenuItem.Image")));
      this.newToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.newToolStripMenuItem.Name = "newToolStripMenuItem";
      this.newToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
      this.newToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
      this.newToolStripMenuItem.Text = "&New Project";
      this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
      // 
      // openToolStripMenuItem
      // 
      this.openToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openToolStripMenuItem.Image")));
      this.openToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.openToolStripMenuItem.Name = "openToolStripMenuItem";
      this.openToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
      this.openToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
      this.openToolStripMenuItem.Text = "&Open Project...";
      this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
      // 
      // toolStripSeparator
      // 
      this.toolStripSeparator.Name = "toolStripSeparator";
      this.toolStripSeparator.Size = new System.Drawing.Size(197, 6);
      // 
      // saveToolStripMenuItem
      // 
      this.saveToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveToolStripMenuItem.Image")));
      this.saveToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
      this.saveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
      this.saveToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
      this.saveToolStripMenuItem.Text = "&Save Project";
      this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
      // 
      // saveAsToolStripMenuItem
      // 
      this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
      this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
      this.saveAsToolStripMenuItem.Text = "Save Project &As...";
      this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(197, 6);
      // 
      // exitToolStripMenuItem
      // 
      this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
      this.exitToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
      this.exitToolStripMenuItem.Text = "E&xit";
      this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
      // 
      // editToolStripMenuItem
      // 
      this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemRemoveItem,
            this.toolStripSeparatorRemoveSelectAll,
            this.toolStripMenuItemSelectAll,
            this.toolStripSeparatorProperties,
            this.toolStripMenuItemProperties});
      this.editToolStripMenuItem.Name = "editToolStripMenuItem";
      this.editToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
      this.editToolStripMenuItem.Text = "&Edit";
      // 
      // toolStripMenuItemRemoveItem
      // 
      this.toolStripMenuItemRemoveItem.Name = "toolStripMenuItemRemoveItem";
      this.toolStripMenuItemRemoveItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
      this.toolStripMenuItemRemoveItem.Size = new System.Drawing.Size(179, 22);
      this.toolStripMenuItemRemoveItem.Text = "&Remove";
      this.toolStripMenuItemRemoveItem.Click += new System.EventHandler(this.toolStripButtonRemove_Click);
      // 
      // toolStripSeparatorRemoveSelectAll
      // 
      this.toolStripSeparatorRemoveSelectAll.Name = "toolStripSeparatorRemoveSelectAll";
      this.toolStripSeparatorRemoveSelectAll.Size = new System.Drawing.Size(176, 6);
      // 
      // toolStripMenuItemSelectAll
      // 
      this.toolStripMenuItemSelectAll.Name = "toolStripMenuItemSelectAll";
      this.toolStripMenuItemSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
      this.toolStripMenuItemSelectAll.Size = new System.Drawing.Size(179, 22);
      this.toolStripMenuItemSelectAll.Text = "Select &All";
      this.toolStripMenuItemSelectAll.Click += new System.EventHandler(this.toolStripMenuItemSelectAll_Click);
      // 
      // toolStripSeparatorProperties
      // 
      this.toolStripSeparatorProperties.Name = "toolStripSeparatorProperties";
      this.toolStripSeparatorProperties.Size = new System.Drawing.Size(176, 6);
      // 
      // toolStripMenuItemProperties
      // 
      this.toolStripMenuItemProperties.Name = "toolStripMenuItemProperties";
      this.toolStripMenuItemProperties.ShortcutKeyDisplayString = "Enter";
      this.toolStripMenuItemProperties.Size = new System.Drawing.Size(179, 22);
      this.toolStripMenuItemProperties.Text = "&Properties...";
      this.toolStripMenuItemProperties.Click += new System.EventHandler(this.toolStripButtonEditItem_Click);
      // 
      // viewToolStripMenuItem
      // 
      this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemViewDetails,
            this.toolStripMenuItemViewLog,
            this.toolStripMenuItemViewItemBar});
      this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
      this.viewToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
      this.viewToolStripMenuItem.Text = "&View";
      // 
      // toolStripMenuItemViewDetails
      // 
      this.toolStripMenuItemViewDetails.Checked = true;
      this.toolStripMenuItemViewDetails.CheckOnClick = true;
      this.toolStripMenuItemViewDetails.CheckState = System.Windows.Forms.CheckState.Checked;
      this.toolStripMenuItemViewDetails.Name = "toolStripMenuItemViewDetails";
      this.toolStripMenuItemViewDetails.Size = new System.Drawing.Size(126, 22);
      this.toolStripMenuItemViewDetails.Text = "&Details";
      this.toolStripMenuItemViewDetails.Click += new System.EventHandler(this.toolStripMenuItemViewDetails_Click);
      // 
      // toolStripMenuItemViewLog
      // 
      this.toolStripMenuItemViewLog.Checked = true;
      this.toolStripMenuItemViewLog.CheckOnClick = true;
      this.toolStripMenuItemViewLog.CheckState = System.Windows.Forms.CheckState.Checked;
      this.toolStripMenuItemViewLog.Name = "toolStripMenuItemViewLog";
      this.toolStripMenuItemViewLog.Size = new System.Drawing.Size(126, 22);
      this.toolStripMenuItemViewLog.Text = "&Log";
      this.toolStripMenuItemViewLog.Visible = false;
      this.toolStripMenuItemViewLog.Click += new System.EventHandler(this.toolStripMenuItemViewLog_Click);
      // 
      // toolStripMenuItemViewItemBar
      // 
      this.toolStripMenuItemViewItemBar.Checked = true;
      this.toolStripMenuItemViewItemBar.CheckOnClick = true;
      this.toolStripMenuItemViewItemBar.CheckState = System.Windows.Forms.CheckState.Checked;
      this.toolStripMenuItemViewItemBar.Name = "toolStripMenuItemViewItemBar";
      this.toolStripMenuItemViewItemBar.Size = new System.Drawing.Size(126, 22);
      this.toolStripMenuItemViewItemBar.Text = "&Item Bar";
      this.toolStripMenuItemViewItemBar.Click += new System.EventHandler(this.toolStripMenuItemItemBar_Click);
      // 
      // toolsToolStripMenuItem
      // 
      this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemVirtualCamera,
            this.toolStripMenuItemCreateBlueprint,
            this.toolStripSeparatorBlueVirtual,
            this.toolStripMenuItemBrowse,
            this.toolStripMenuItemAnnounce,
            this.toolStripMenuItemDuplicate,
            this.toolStripSeparatorOptions,
            this.toolStripMenuItemRecord,
            this.toolStripMenuItemOptions});
      this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
      this.toolsToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
      this.toolsToolStripMenuItem.Text = "&Tools";
      // 
      // toolStripMenuItemVirtualCamera
      // 
      this.toolStripMenuItemVirtualCamera.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemAddVirtualCamera,
            this.toolStripMenuItemRevert,
            this.toolStripSeparatorStartStop,
            this.toolStripMenuItemStart,
            this.toolStripMenuItemStop});
      this.toolStripMenuItemVirtualCamera.Name = "toolStripMenuItemVirtualCamera";
      this.toolStripMenuItemVirtualCamera.Size = new System.Drawing.Size(165, 22);
      this.toolStripMenuItemVirtualCamera.Text = "&Virtual Camera";
      // 
      // toolStripMenuItemAddVirtualCamera
      // 
      this.toolStripMenuItemAddVirtualCamera.Name = "toolStripMenuItemAddVirtualCamera";
      this.toolStripMenuItemAddVirtualCamera.Size = new System.Drawing.Size(118, 22);
      this.toolStripMenuItemAddVirtualCamera.Text = "&Add...";
      this.toolStripMenuItemAddVirtualCamera.Click += new System.EventHandler(this.toolStripButtonAddItem_Click);
      // 
      // toolStripMenuItemRevert
      // 
      this.toolStripMenuItemRevert.Name = "toolStripMenuItemRevert";
      this.toolStripMenuItemRevert.Size = new System.Drawing.Size(118, 22);
      this.toolStripMenuItemRevert.Text = "&Revert";
      this.toolStripMenuItemRevert.Click += new System.EventHandler(this.toolStripMenuItemRevert_Click);
      // 
      // toolStripSeparatorStartStop
      // 
      this.toolStripSeparatorStartStop.Name = "toolStripSeparatorStartStop";
      this.toolStripSeparatorStartStop.Size = new System.Drawing.Size(115, 6);
      // 
      // toolStripMenuItemStart
      // 
      this.toolStripMenuItemStart.Name = "toolStripMenuItemStart";
      this.toolStripMenuItemStart.Size = new System.Drawing.Size(118, 22);
      this.toolStripMenuItemStart.Text = "&Start";
      this.toolStripMenuItemStart.Click += new System.EventHandler(this.toolStripButtonStart_Click);
      // 
      // toolStripMenuItemStop
      // 
      this.toolStripMenuItemStop.Name = "toolStripMenuItemStop";
      this.toolStripMenuItemStop.Size = new System.Drawing.Size(118, 22);
      this.toolStripMenuItemStop.Text = "Sto&p";
      this.toolStripMenuItemStop.Click += new System.EventHandler(this.toolStripButtonStop_Click);
      // 
      // toolStripMenuItemCreateBlueprint
      // 
      this.toolStripMenuItemCreateBlueprint.Name = "toolStripMenuItemCreateBlueprint";
      this.toolStripMenuItemCreateBlueprint.Size = new System.Drawing.Size(165, 22);
      this.toolStripMenuItemCreateBlueprint.Text = "&Create Template";
      this.toolStripMenuItemCreateBlueprint.Click += new System.EventHandler(this.toolStripMenuItemCreateBlueprint_Click);
      // 
      // toolStripSeparatorBlueVirtual
      // 
      this.toolStripSeparatorBlueVirtual.Name = "toolStripSeparatorBlueVirtual";
      this.toolStripSeparatorBlueVirtual.Size = new System.Drawing.Size(162, 6);
      // 
      // toolStripMenuItemBrowse
      // 
      this.toolStripMenuItemBrowse.Name = "toolStripMenuItemBrowse";
      this.toolStripMenuItemBrowse.Size = new System.Drawing.Size(165, 22);
      this.toolStripMenuItemBrowse.Text = "&Browse...";
      this.toolStripMenuItemBrowse.Click += new System.EventHandler(this.toolStripMenuItemBrowse_Click);
      // 
      // toolStripMenuItemAnnounce
      // 
      this.toolStripMenuItemAnnounce.Name = "toolStripMenuItemAnnounce";
      this.toolStripMenuItemAnnounce.Size = new System.Drawing.Size(165, 22);
      this.toolStripMenuItemAnnounce.Text = "&Announce...";
      this.toolStripMenuItemAnnounce.Click += new System.EventHandler(this.toolStripButtonAnnounce_Click);
      // 
      // toolStripMenuItemDuplicate
      // 
      this.toolStripMenuItemDuplicate.Name = "toolStripMenuItemDuplicate";
      this.toolStripMenuItemDuplicate.Size = new System.Drawing.Size(165, 22);
      this.toolStripMenuItemDuplicate.Text = "&Duplicate...";
      this.toolStripMenuItemDuplicate.Click += new System.EventHandler(this.toolStripMenuItemDuplicate_Click);
      // 
      // toolStripSeparatorOptions
      // 
      this.toolStripSeparatorOptions.Name = "toolStripSeparatorOptions";
      this.toolStripSeparatorOptions.Size = new System.Drawing.Size(162, 6);
      // 
      // toolStripMenuItemRecord
      // 
      this.toolStripMenuItemRecord.Name = "toolStripMenuItemRecord";
      this.toolStripMenuItemRecord.Size = new System.Drawing.Size(165, 22);
      this.toolStripMenuItemRecord.Text = "&Record...";
      this.toolStripMenuItemRecord.Click += new System.EventHandler(this.toolStripButtonRecord_Click);
      // 
      // toolStripMenuItemOptions
      // 
      this.toolStripMenuItemOptions.Name = "toolStripMenuItemOptions";
      this.toolStripMenuItemOptions.Size = new System.Drawing.Size(165, 22);
      this.toolStripMenuItemOptions.Text = "&Options...";
      this.toolStripMenuItemOptions.Click += new System.EventHandler(this.toolStripMenuItemOptions_Click);
      // 
      // helpToolStripMenuItem
      // 
      this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contentsToolStripMenuItem,
            this.toolStripSeparator5,
            this.aboutToolStripMenuItem});
      this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
      this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
      this.helpToolStripMenuItem.Text = "&Help";
      // 
      // contentsToolStripMenuItem
      // 
      this.contentsToolStripMenuItem.Name = "contentsToolStripMenuItem";
      this.contentsToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
      this.contentsToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
      this.contentsToolStripMenuItem.Text = "&Contents";
      this.contentsToolStripMenuItem.Click += new System.EventHandler(this.contentsToolStripMenuItem_Click);
      // 
      // toolStripSeparator5
      // 
      this.toolStripSeparator5.Name = "toolStripSeparator5";
      this.toolStripSeparator5.Size = new System.Drawing.Size(145, 6);
      // 
      // aboutToolStripMenuItem
      // 
      this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
      this.aboutToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
      this.aboutToolStripMenuItem.Text = "&About...";
      this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
      // 
      // labelCurrentFolder
      // 
      this.labelCurrentFolder.BackColor = System.Drawing.SystemColors.ControlDark;
      this.labelCurrentFolder.Cursor = System.Windows.Forms.Cursors.Hand;
      this.labelCurrentFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelCurrentFolder.ForeColor = System.Drawing.SystemColors.HighlightText;
      this.labelCurrentFolder.Location = new System.Drawing.Point(3, 49);
      this.labelCurrentFolder.Name = "labelCurrentFolder";
      this.labelCurrentFolder.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
      this.labelCurrentFolder.Size = new System.Drawing.Size(164, 20);
      this.labelCurrentFolder.TabIndex = 1;
      this.labelCurrentFolder.Text = "Virtual Cameras";
      this.labelCurrentFolder.Click += new System.EventHandler(this.labelCurrentFolder_Click);
      // 
      // toolStripMain
      // 
      this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonAddItem,
            this.toolStripButtonRemove,
            this.toolStripButtonAnnounce,
            this.toolStripButtonBrowse,
            this.toolStripButtonEditItem,
            this.toolStripSeparator8,
            this.toolStripButtonStart,
            this.toolStripButtonStop,
            this.toolStripSeparator6,
            this.toolStripButtonRecord,
            this.toolStripSeparator3,
            this.helpToolStripButton});
      this.toolStripMain.Location = new System.Drawing.Point(0, 24);
      this.toolStripMain.Name = "toolStripMain";
      this.toolStripMain.Size = new System.Drawing.Size(802, 25);
      this.toolStripMain.TabIndex = 2;
      this.toolStripMain.Text = "toolStrip1";
      // 
      // toolStripButtonAddItem
      // 
      this.toolStripButtonAddItem.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonAddItem.Image")));
      this.toolStripButtonAddItem.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonAddItem.Name = "toolStripButtonAddItem";
      this.toolStripButtonAddItem.Size = new System.Drawing.Size(46, 22);
      this.toolStripButtonAddItem.Text = "Add";
      this.toolStripButtonAddItem.ToolTipText = "Add Virtual Camera";
      this.toolStripButtonAddItem.Click += new System.EventHandler(this.toolStripButtonAddItem_Click);
      // 
      // toolStripButtonRemove
      // 
      this.toolStripButtonRemove.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonRemove.Image")));
      this.toolStripButtonRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonRemove.Name = "toolStripButtonRemove";
      this.toolStripButtonRemove.Size = new System.Drawing.Size(66, 22);
      this.toolStripButtonRemove.Text = "Remove";
      this.toolStripButtonRemove.ToolTipText = "Remove Virtual Camera / Blueprint";
      this.toolStripButtonRemove.Click += new System.EventHandler(this.toolStripButtonRemove_Click);
      // 
      // toolStripButtonAnnounce
      // 
      this.toolStripButtonAnnounce.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonAnnounce.Image")));
      this.toolStripButtonAnnounce.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonAnnounce.Name = "toolStripButtonAnnounce";
      this.toolStripButtonAnnounce.Size = new System.Drawing.Size(75, 22);
      this.toolStripButtonAnnounce.Text = "Announce";
      this.toolStripButtonAnnounce.ToolTipText = "Announce Virtual Cameras";
      this.toolStripButtonAnnounce.Click += new System.EventHandler(this.toolStripButtonAnnounce_Click);
      // 
      // toolStripButtonBrowse
      // 
      this.toolStripButtonBrowse.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonBrowse.Image")));
      this.toolStripButtonBrowse.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonBrowse.Name = "toolStripButtonBrowse";
      this.toolStripButtonBrowse.Size = new System.Drawing.Size(62, 22);
      this.toolStripButtonBrowse.Text = "Browse";
      this.toolStripButtonBrowse.ToolTipText = "Browse Virtual Camera";
      this.toolStripButtonBrowse.Click += new System.EventHandler(this.toolStripMenuItemBrowse_Click);
      // 
      // toolStripButtonEditItem
      // 
      this.toolStripButtonEditItem.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonEditItem.Image")));
      this.toolStripButtonEditItem.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonEditItem.Name = "toolStripButtonEditItem";
      this.toolStripButtonEditItem.Size = new System.Drawing.Size(76, 22);
      this.toolStripButtonEditItem.Text = "Properties";
      this.toolStripButtonEditItem.ToolTipText = "Edit Selected Item";
      this.toolStripButtonEditItem.Click += new System.EventHandler(this.toolStripButtonEditItem_Click);
      // 
      // toolStripSeparator8
      // 
      this.toolStripSeparator8.Name = "toolStripSeparator8";
      this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
      // 
      // toolStripButtonStart
      // 
      this.toolStripButtonStart.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonStart.Image")));
      this.toolStripButtonStart.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonStart.Name = "toolStripButtonStart";
      this.toolStripButtonStart.Size = new System.Drawing.Size(51, 22);
      this.toolStripButtonStart.Text = "Start";
      this.toolStripButtonStart.ToolTipText = "Start Virtual Camera";
      this.toolStripButtonStart.Click += new System.EventHandler(this.toolStripButtonStart_Click);
      // 
      // toolStripButtonStop
      // 
      this.toolStripButtonStop.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonStop.Image")));
      this.toolStripButtonStop.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonStop.Name = "toolStripButtonStop";
      this.toolStripButtonStop.Size = new System.Drawing.Size(49, 22);
      this.toolStripButtonStop.Text = "Stop";
      this.toolStripButtonStop.ToolTipText = "Stop Virtual Camera";
      this.toolStripButtonStop.Click += new System.EventHandler(this.toolStripButtonStop_Click);
      // 
      // toolStripSeparator6
      // 
      this.toolStripSeparator6.Name = "toolStripSeparator6";
      this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
      // 
      // toolStripButtonRecord
      // 
      this.toolStripButtonRecord.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonRecord.Image")));
      this.toolStripButtonRecord.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonRecord.Name = "toolStripButtonRecord";
      this.toolStripButtonRecord.Size = new System.Drawing.Size(61, 22);
      this.toolStripButtonRecord.Text = "Record";
      this.toolStripButtonRecord.ToolTipText = "Record data from real cameras";
      this.toolStripButtonRecord.Click += new System.EventHandler(this.toolStripButtonRecord_Click);
      // 
      // toolStripSeparator3
      // 
      this.toolStripSeparator3.Name = "toolStripSeparator3";
      this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
      // 
      // helpToolStripButton
      // 
      this.helpToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("helpToolStripButton.Image")));
      this.helpToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.helpToolStripButton.Name = "helpToolStripButton";
      this.helpToolStripButton.Size = new System.Drawing.Size(48, 22);
      this.helpToolStripButton.Text = "He&lp";
      this.helpToolStripButton.Click += new System.EventHandler(this.contentsToolStripMenuItem_Click);
      // 
      // statusStripMain
      // 
      this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelGenericDescription,
            this.toolStripStatusLabelLiveInputs,
            this.toolStripStatusLabelFileInputs,
            this.toolStripStatusLabelOutputs});
      this.statusStripMain.Location = new System.Drawing.Point(0, 576);
      this.statusStripMain.Name = "statusStripMain";
      this.statusStripMain.Size = new System.Drawing.Size(802, 22);
      this.statusStripMain.TabIndex = 3;
      this.statusStripMain.Text = "statusStrip1";
      // 
      // toolStripStatusLabelGenericDescription
      // 
      this.toolStripStatusLabelGenericDescription.Name = "toolStripStatusLabelGenericDescription";
      this.toolStripStatusLabelGenericDescription.Size = new System.Drawing.Size(418, 17);
      this.toolStripStatusLabelGenericDescription.Spring = true;
      this.toolStripStatusLabelGenericDescription.Text = "Text";
      this.toolStripStatusLabelGenericDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // toolStripStatusLabelLiveInputs
      // 
      this.toolStripStatusLabelLiveInputs.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
      this.toolStripStatusLabelLiveInputs.Name = "toolStripStatusLabelLiveInputs";
      this.toolStripStatusLabelLiveInputs.Size = new System.Drawing.Size(125, 17);
      this.toolStripStatusLabelLiveInputs.Text = "Live inputs: 0 (0.0 kB/s)";
      // 
      // toolStripStatusLabelFileInputs
      // 
      this.toolStripStatusLabelFileInputs.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
      this.toolStripStatusLabelFileInputs.Name = "toolStripStatusLabelFileInputs";
      this.toolStripStatusLabelFileInputs.Size = new System.Drawing.Size(122, 17);
      this.toolStripStatusLabelFileInputs.Text = "File inputs: 0 (0.0 kB/s)";
      // 
      // toolStripStatusLabelOutputs
      // 
      this.toolStripStatusLabelOutputs.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
      this.toolStripStatusLabelOutputs.Name = "toolStripStatusLabelOutputs";
      this.toolStripStatusLabelOutputs.Size = new System.Drawing.Size(103, 17);
      this.toolStripStatusLabelOutputs.Text = "Outputs: 0 (0 kB/s)";
      // 
      // splitContainerFolderDevices
      // 
      this.splitContainerFolderDevices.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainerFolderDevices.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
      this.splitContainerFolderDevices.Location = new System.Drawing.Point(0, 0);
      this.splitContainerFolderDevices.Name = "splitContainerFolderDevices";
      // 
      // splitContainerFolderDevices.Panel1
      // 
      this.splitContainerFolderDevices.Panel1.Controls.Add(this.treeViewFolders);
      // 
      // splitContainerFolderDevices.Panel2
      // 
      this.splitContainerFolderDevices.Panel2.Controls.Add(this.splitContainerDevicesDetails);
      this.splitContainerFolderDevices.Size = new System.Drawing.Size(802, 399);
      this.splitContainerFolderDevices.SplitterDistance = 138;
      this.splitContainerFolderDevices.TabIndex = 4;
      // 
      // treeViewFolders
      // 
      this.treeViewFolders.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.treeViewFolders.HideSelection = false;
      this.treeViewFolders.Location = new System.Drawing.Point(3, 3);
      this.treeViewFolders.Name = "treeViewFolders";
      treeNode1.Name = "nodeVirtualCameras";
      treeNode1.Text = "Virtual Cameras";
      treeNode2.Name = "nodeBlueprints";
      treeNode2.Text = "Templates";
      this.treeViewFolders.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2});
      this.treeViewFolders.Size = new System.Drawing.Size(133, 394);
      this.treeViewFolders.TabIndex = 0;
      this.treeViewFolders.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewFolders_AfterSelect);
      // 
      // splitContainerDevicesDetails
      // 
      this.splitContainerDevicesDetails.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainerDevicesDetails.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
      this.splitContainerDevicesDetails.Location = new System.Drawing.Point(0, 0);
      this.splitContainerDevicesDetails.Name = "splitContainerDevicesDetails";
      this.splitContainerDevicesDetails.Orientation = System.Windows.Forms.Orientation.Horizontal;
      // 
      // splitContainerDevicesDetails.Panel1
      // 
      this.splitContainerDevicesDetails.Panel1.Controls.Add(this.deviceControl);
      // 
      // splitContainerDevicesDetails.Panel2
      // 
      this.splitContainerDevicesDetails.Panel2.Controls.Add(this.toolStripDetails);
      this.splitContainerDevicesDetails.Panel2.Controls.Add(this.panelDetails);
      this.splitContainerDevicesDetails.Size = new System.Drawing.Size(660, 399);
      this.splitContainerDevicesDetails.SplitterDistance = 268;
      this.splitContainerDevicesDetails.TabIndex = 0;
      // 
      // deviceControl
      // 
      this.deviceControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.deviceControl.ContextMenuStrip = this.contextMenuStripDevices;
      this.deviceControl.Location = new System.Drawing.Point(0, 3);
      this.deviceControl.Name = "deviceControl";
      this.deviceControl.Size = new System.Drawing.Size(657, 264);
      this.deviceControl.TabIndex = 0;
      this.deviceControl.SelectionChanged += new System.EventHandler(this.deviceControl_SelectionChanged);
      this.deviceControl.RowDoubleClicked += new System.EventHandler(this.toolStripButtonEditItem_Click);
      // 
      // contextMenuStripDevices
      // 
      this.contextMenuStripDevices.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemContextVirtualCamera,
            this.toolStripMenuItemContextCreateBlueprint,
            this.toolStripSeparatorVirtualRemove,
            this.toolStripMenuItemContextRemoveVirtualCamera,
            this.toolStripSeparatorContextBlueVirtual,
            this.toolStripMenuItemContextBrowse,
            this.toolStripMenuItemContextUpdateWithBlueprint,
            this.toolStripMenuItemContextAnnounce,
            this.toolStripMenuItemContextDuplicate,
            this.toolStripSeparatorContextProperties,
            this.toolStripMenuItemContextProperties});
      this.contextMenuStripDevices.Name = "contextMenuStripDevices";
      this.contextMenuStripDevices.Size = new System.Drawing.Size(192, 220);
      // 
      // toolStripMenuItemContextVirtualCamera
      // 
      this.toolStripMenuItemContextVirtualCamera.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemContextAddVirtualCamera,
            this.toolStripMenuItemContextRevert,
            this.toolStripSeparatorContextStartStop,
            this.toolStripMenuItemContextStart,
            this.toolStripMenuItemContextStop});
      this.toolStripMenuItemContextVirtualCamera.Name = "toolStripMenuItemContextVirtualCamera";
      this.toolStripMenuItemContextVirtualCamera.Size = new System.Drawing.Size(191, 22);
      this.toolStripMenuItemContextVirtualCamera.Text = "&Virtual Camera";
      // 
      // toolStripMenuItemContextAddVirtualCamera
      // 
      this.toolStripMenuItemContextAddVirtualCamera.Name = "toolStripMenuItemContextAddVirtualCamera";
      this.toolStripMenuItemContextAddVirtualCamera.Size = new System.Drawing.Size(118, 22);
      this.toolStripMenuItemContextAddVirtualCamera.Text = "&Add...";
      this.toolStripMenuItemContextAddVirtualCamera.Click += new System.EventHandler(this.toolStripButtonAddItem_Click);
      // 
      // toolStripMenuItemContextRevert
      // 
      this.toolStripMenuItemContextRevert.Name = "toolStripMenuItemContextRevert";
      this.toolStripMenuItemContextRevert.Size = new System.Drawing.Size(118, 22);
      this.toolStripMenuItemContextRevert.Text = "&Revert";
      this.toolStripMenuItemContextRevert.Click += new System.EventHandler(this.toolStripMenuItemRevert_Click);
      // 
      // toolStripSeparatorContextStartStop
      // 
      this.toolStripSeparatorContextStartStop.Name = "toolStripSeparatorContextStartStop";
      this.toolStripSeparatorContextStartStop.Size = new System.Drawing.Size(115, 6);
      // 
      // toolStripMenuItemContextStart
      // 
      this.toolStripMenuItemContextStart.Name = "toolStripMenuItemContextStart";
      this.toolStripMenuItemContextStart.Size = new System.Drawing.Size(118, 22);
      this.toolStripMenuItemContextStart.Text = "&Start";
      this.toolStripMenuItemContextStart.Click += new System.EventHandler(this.toolStripButtonStart_Click);
      // 
      // toolStripMenuItemContextStop
      // 
      this.toolStripMenuItemContextStop.Name = "toolStripMenuItemContextStop";
      this.toolStripMenuItemContextStop.Size = new System.Drawing.Size(118, 22);
      this.toolStripMenuItemContextStop.Text = "Sto&p";
      this.toolStripMenuItemContextStop.Click += new System.EventHandler(this.toolStripButtonStop_Click);
      // 
      // toolStripMenuItemContextCreateBlueprint
      // 
      this.toolStripMenuItemContextCreateBlueprint.Name = "toolStripMenuItemContextCreateBlueprint";
      this.toolStripMenuItemContextCreateBlueprint.Size = new System.Drawing.Size(191, 22);
      this.toolStripMenuItemContextCreateBlueprint.Text = "&Create Template";
      this.toolStripMenuItemContextCreateBlueprint.Click += new System.EventHandler(this.toolStripMenuItemCreateBlueprint_Click);
      // 
      // toolStripSeparatorVirtualRemove
      // 
      this.toolStripSeparatorVirtualRemove.Name = "toolStripSeparatorVirtualRemove";
      this.toolStripSeparatorVirtualRemove.Size = new System.Drawing.Size(188, 6);
      // 
      // toolStripMenuItemContextRemoveVirtualCamera
      // 
      this.toolStripMenuItemContextRemoveVirtualCamera.Name = "toolStripMenuItemContextRemoveVirtualCamera";
      this.toolStripMenuItemContextRemoveVirtualCamera.ShortcutKeyDisplayString = "Del";
      this.toolStripMenuItemContextRemoveVirtualCamera.Size = new System.Drawing.Size(191, 22);
      this.toolStripMenuItemContextRemoveVirtualCamera.Text = "&Remove";
      this.toolStripMenuItemContextRemoveVirtualCamera.Click += new System.EventHandler(this.toolStripButtonRemove_Click);
      // 
      // toolStripSeparatorContextBlueVirtual
      // 
      this.toolStripSeparatorContextBlueVirtual.Name = "toolStripSeparatorContextBlueVirtual";
      this.toolStripSeparatorContextBlueVirtual.Size = new System.Drawing.Size(188, 6);
      // 
      // toolStripMenuItemContextBrowse
      // 
      this.toolStripMenuItemContextBrowse.Name = "toolStripMenuItemContextBrowse";
      this.toolStripMenuItemContextBrowse.Size = new System.Drawing.Size(191, 22);
      this.toolStripMenuItemContextBrowse.Text = "&Browse...";
      this.toolStripMenuItemContextBrowse.Click += new System.EventHandler(this.toolStripMenuItemBrowse_Click);
      // 
      // toolStripMenuItemContextUpdateWithBlueprint
      // 
      this.toolStripMenuItemContextUpdateWithBlueprint.Name = "toolStripMenuItemContextUpdateWithBlueprint";
      this.toolStripMenuItemContextUpdateWithBlueprint.Size = new System.Drawing.Size(191, 22);
      this.toolStripMenuItemContextUpdateWithBlueprint.Text = "Update with Template...";
      this.toolStripMenuItemContextUpdateWithBlueprint.Click += new System.EventHandler(this.toolStripMenuItemContextUpdateWithBlueprint_Click);
      // 
      // toolStripMenuItemContextAnnounce
      // 
      this.toolStripMenuItemContextAnnounce.Name = "toolStripMenuItemContextAnnounce";
      this.toolStripMenuItemContextAnnounce.Size = new System.Drawing.Size(191, 22);
      this.toolStripMenuItemContextAnnounce.Text = "&Announce...";
      this.toolStripMenuItemContextAnnounce.Click += new System.EventHandler(this.toolStripButtonAnnounce_Click);
      // 
      // toolStripMenuItemContextDuplicate
      // 
      this.toolStripMenuItemContextDuplicate.Name = "toolStripMenuItemContextDuplicate";
      this.toolStripMenuItemContextDuplicate.Size = new System.Drawing.Size(191, 22);
      this.toolStripMenuItemContextDuplicate.Text = "&Duplicate...";
      this.toolStripMenuItemContextDuplicate.Click += new System.EventHandler(this.toolStripMenuItemDuplicate_Click);
      // 
      // toolStripSeparatorContextProperties
      // 
      this.toolStripSeparatorContextProperties.Name = "toolStripSeparatorContextProperties";
      this.toolStripSeparatorContextProperties.Size = new System.Drawing.Size(188, 6);
      // 
      // toolStripMenuItemContextProperties
      // 
      this.toolStripMenuItemContextProperties.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripMenuItemContextProperties.Name = "toolStripMenuItemContextProperties";
      this.toolStripMenuItemContextProperties.ShortcutKeyDisplayString = "Enter";
      this.toolStripMenuItemContextProperties.Size = new System.Drawing.Size(191, 22);
      this.toolStripMenuItemContextProperties.Text = "&Properties...";
      this.toolStripMenuItemContextProperties.Click += new System.EventHandler(this.toolStripButtonEditItem_Click);
      // 
      // toolStripDetails
      // 
      this.toolStripDetails.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.toolStripDetails.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabelDetails,
            this.toolStripButtonDetailsClose});
      this.toolStripDetails.Location = new System.Drawing.Point(0, 0);
      this.toolStripDetails.Name = "toolStripDetails";
      this.toolStripDetails.Padding = new System.Windows.Forms.Padding(4, 0, 1, 0);
      this.toolStripDetails.Size = new System.Drawing.Size(660, 25);
      this.toolStripDetails.TabIndex = 0;
      this.toolStripDetails.Text = "Details";
      // 
      // toolStripLabelDetails
      // 
      this.toolStripLabelDetails.Name = "toolStripLabelDetails";
      this.toolStripLabelDetails.Size = new System.Drawing.Size(135, 22);
      this.toolStripLabelDetails.Text = "Details - Selected Cameras";
      // 
      // toolStripButtonDetailsClose
      // 
      this.toolStripButtonDetailsClose.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.toolStripButtonDetailsClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolStripButtonDetailsClose.Image = global::VirtualCamera.Properties.Resources.Close;
      this.toolStripButtonDetailsClose.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.toolStripButtonDetailsClose.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonDetailsClose.Name = "toolStripButtonDetailsClose";
      this.toolStripButtonDetailsClose.Size = new System.Drawing.Size(23, 22);
      this.toolStripButtonDetailsClose.Text = "Close";
      this.toolStripButtonDetailsClose.Click += new System.EventHandler(this.toolStripButtonDetailsClose_Click);
      // 
      // panelDetails
      // 
      this.panelDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.panelDetails.BackColor = System.Drawing.SystemColors.ControlDark;
      this.panelDetails.Controls.Add(this.cameraDetailControl);
      this.panelDetails.Location = new System.Drawing.Point(0, 24);
      this.panelDetails.Name = "panelDetails";
      this.panelDetails.Padding = new System.Windows.Forms.Padding(1);
      this.panelDetails.Size = new System.Drawing.Size(660, 103);
      this.panelDetails.TabIndex = 1;
      // 
      // cameraDetailControl
      // 
      this.cameraDetailControl.AutoSize = true;
      this.cameraDetailControl.BackColor = System.Drawing.SystemColors.Control;
      this.cameraDetailControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.cameraDetailControl.Location = new System.Drawing.Point(1, 1);
      this.cameraDetailControl.Name = "cameraDetailControl";
      this.cameraDetailControl.Size = new System.Drawing.Size(658, 101);
      this.cameraDetailControl.TabIndex = 1;
      // 
      // imageColumnName
      // 
      this.imageColumnName.Text = "Name";
      // 
      // textColumnStatus
      // 
      this.textColumnStatus.Text = "Status";
      // 
      // textColumnIPAddress
      // 
      this.textColumnIPAddress.Text = "IP Address";
      // 
      // textColumnAddress
      // 
      this.textColumnAddress.Text = "Address";
      // 
      // textColumnSerialNumber
      // 
      this.textColumnSerialNumber.Text = "Serial Number";
      // 
      // textColumnModel
      // 
      this.textColumnModel.Text = "Model";
      // 
      // textColumnFirmware
      // 
      this.textColumnFirmware.Text = "Firmware";
      // 
      // textColumnDescription
      // 
      this.textColumnDescription.Text = "Description";
      // 
      // splitContainerCamerasLog
      // 
      this.splitContainerCamerasLog.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainerCamerasLog.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
      this.splitContainerCamerasLog.Location = new System.Drawing.Point(0, 69);
      this.splitContainerCamerasLog.Name = "splitContainerCamerasLog";
      this.splitContainerCamerasLog.Orientation = System.Windows.Forms.Orientation.Horizontal;
      // 
      // splitContainerCamerasLog.Panel1
      // 
      this.splitContainerCamerasLog.Panel1.Controls.Add(this.splitContainerFolderDevices);
      // 
      // splitContainerCamerasLog.Panel2
      // 
      this.splitContainerCamerasLog.Panel2.Controls.Add(this.textBoxLog);
      this.splitContainerCamerasLog.Panel2.Controls.Add(this.toolStripLog);
      this.splitContainerCamerasLog.Size = new System.Drawing.Size(802, 507);
      this.splitContainerCamerasLog.SplitterDistance = 399;
      this.splitContainerCamerasLog.TabIndex = 5;
      // 
      // textBoxLog
      // 
      this.textBoxLog.BackColor = System.Drawing.SystemColors.Window;
      this.textBoxLog.ContextMenuStrip = this.contextMenuStripLog;
      this.textBoxLog.Dock = System.Windows.Forms.DockStyle.Fill;
      this.textBoxLog.Location = new System.Drawing.Point(0, 25);
      this.textBoxLog.Multiline = true;
      this.textBoxLog.Name = "textBoxLog";
      this.textBoxLog.ReadOnly = true;
      this.textBoxLog.Size = new System.Drawing.Size(802, 79);
      this.textBoxLog.TabIndex = 1;
      // 
      // contextMenuStripLog
      // 
      this.contextMenuStripLog.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemLogCopy,
            this.toolStripMenuItemLogSelectAll,
            this.toolStripSeparatorSelectAllClearAll,
            this.toolStripMenuItemLogClearAll});
      this.contextMenuStripLog.Name = "contextMenuStripLog";
      this.contextMenuStripLog.Size = new System.Drawing.Size(129, 76);
      // 
      // toolStripMenuItemLogCopy
      // 
      this.toolStripMenuItemLogCopy.Name = "toolStripMenuItemLogCopy";
      this.toolStripMenuItemLogCopy.Size = new System.Drawing.Size(128, 22);
      this.toolStripMenuItemLogCopy.Text = "Copy";
      this.toolStripMenuItemLogCopy.Click += new System.EventHandler(this.toolStripMenuItemLogCopy_Click);
      // 
      // toolStripMenuItemLogSelectAll
      // 
      this.toolStripMenuItemLogSelectAll.Name = "toolStripMenuItemLogSelectAll";
      this.toolStripMenuItemLogSelectAll.Size = new System.Drawing.Size(128, 22);
      this.toolStripMenuItemLogSelectAll.Text = "Select All";
      this.toolStripMenuItemLogSelectAll.Click += new System.EventHandler(this.toolStripMenuItemLogSelectAll_Click);
      // 
      // toolStripSeparatorSelectAllClearAll
      // 
      this.toolStripSeparatorSelectAllClearAll.Name = "toolStripSeparatorSelectAllClearAll";
      this.toolStripSeparatorSelectAllClearAll.Size = new System.Drawing.Size(125, 6);
      // 
      // toolStripMenuItemLogClearAll
      // 
      this.toolStripMenuItemLogClearAll.Name = "toolStripMenuItemLogClearAll";
      this.toolStripMenuItemLogClearAll.Size = new System.Drawing.Size(128, 22);
      this.toolStripMenuItemLogClearAll.Text = "Clear All";
      this.toolStripMenuItemLogClearAll.Click += new System.EventHandler(this.toolStripMenuItemLogClearAll_Click);
      // 
      // toolStripLog
      // 
      this.toolStripLog.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.toolStripLog.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabelLog,
            this.toolStripButtonLog});
      this.toolStripLog.Location = new System.Drawing.Point(0, 0);
      this.toolStripLog.Name = "toolStripLog";
      this.toolStripLog.Padding = new System.Windows.Forms.Padding(4, 0, 1, 0);
      this.toolStripLog.Size = new System.Drawing.Size(802, 25);
      this.toolStripLog.TabIndex = 0;
      this.toolStripLog.Text = "Log";
      // 
      // toolStripLabelLog
      // 
      this.toolStripLabelLog.Name = "toolStripLabelLog";
      this.toolStripLabelLog.Size = new System.Drawing.Size(24, 22);
      this.toolStripLabelLog.Text = "Log";
      // 
      // toolStripButtonLog
      // 
      this.toolStripButtonLog.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.toolStripButtonLog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolStripButtonLog.Image = global::VirtualCamera.Properties.Resources.Close;
      this.toolStripButtonLog.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.toolStripButtonLog.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonLog.Name = "toolStripButtonLog";
      this.toolStripButtonLog.Size = new System.Drawing.Size(23, 22);
      this.toolStripButtonLog.Text = "Close";
      this.toolStripButtonLog.Click += new System.EventHandler(this.toolStripButtonLog_Click);
      // 
      // saveFileDialogProject
      // 
      this.saveFileDialogProject.DefaultExt = "avc";
      this.saveFileDialogProject.Filter = "Virtual Camera Project (*.avc)|*.avc";
      this.saveFileDialogProject.Title = "Save Project";
      // 
      // openFileDialogProject
      // 
      this.openFileDialogProject.DefaultExt = "avc";
      this.openFileDialogProject.Filter = "Virtual Camera Project (*.avc)|*.avc";
      this.openFileDialogProject.Title = "Open Project";
      // 
      // panelCurrentFolder
      // 
      this.panelCurrentFolder.BackColor = System.Drawing.SystemColors.ControlDark;
      this.panelCurrentFolder.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelCurrentFolder.Location = new System.Drawing.Point(0, 49);
      this.panelCurrentFolder.Name = "panelCurrentFolder";
      this.panelCurrentFolder.Size = new System.Drawing.Size(802, 20);
      this.panelCurrentFolder.TabIndex = 6;
      // 
      // notifyIconMainForm
      // 
      this.notifyIconMainForm.ContextMenuStrip = this.contextMenuStripTray;
      this.notifyIconMainForm.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIconMainForm.Icon")));
      this.notifyIconMainForm.Text = "Northwind Virtual Camera";
      this.notifyIconMainForm.MouseUp += new System.Windows.Forms.MouseEventHandler(this.notifyIconMainForm_MouseUp);
      // 
      // contextMenuStripTray
      // 
      this.contextMenuStripTray.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemRestore,
            this.toolStripMenuItemExit});
      this.contextMenuStripTray.Name = "contextMenuStripTray";
      this.contextMenuStripTray.Size = new System.Drawing.Size(124, 48);
      // 
      // toolStripMenuItemRestore
      // 
      this.toolStripMenuItemRestore.Name = "toolStripMenuItemRestore";
      this.toolStripMenuItemRestore.Size = new System.Drawing.Size(123, 22);
      this.toolStripMenuItemRestore.Text = "Restore";
      this.toolStripMenuItemRestore.Click += new System.EventHandler(this.toolStripMenuItemRestore_Click);
      // 
      // toolStripMenuItemExit
      // 
      this.toolStripMenuItemExit.Name = "toolStripMenuItemExit";
      this.toolStripMenuItemExit.Size = new System.Drawing.Size(123, 22);
      this.toolStripMenuItemExit.Text = "Exit";
      this.toolStripMenuItemExit.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
      // 
      // MainForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(802, 598);
      this.Controls.Add(this.labelCurrentFolder);
      this.Controls.Add(this.splitContainerCamerasLog);
      this.Controls.Add(this.panelCurrentFolder);
      this.Controls.Add(this.statusStripMain);
      this.Controls.Add(this.toolStripMain);
      this.Controls.Add(this.menuStripMain);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MainMenuStrip = this.menuStripMain;
      this.Name = "MainForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Northwind Virtual Camera";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
      this.Load += new System.EventHandler(this.MainForm_Load);
      this.Shown += new System.EventHandler(this.MainForm_Shown);
      this.SizeChanged += new System.EventHandler(this.MainForm_SizeChanged);
      this.menuStripMain.ResumeLayout(false);
      this.menuStripMain.PerformLayout();
      this.toolStripMain.ResumeLayout(false);
      this.toolStripMain.PerformLayout();
      this.statusStripMain.ResumeLayout(false);
      this.statusStripMain.PerformLayout();
      this.splitContainerFolderDevices.Panel1.ResumeLayout(false);
      this.splitContainerFolderDevices.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerFolderDevices)).EndInit();
      this.splitContainerFolderDevices.ResumeLayout(false);
      this.splitContainerDevicesDetails.Panel1.ResumeLayout(false);
      this.splitContainerDevicesDetails.Panel2.ResumeLayout(false);
      this.splitContainerDevicesDetails.Panel2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerDevicesDetails)).EndInit();
      this.splitContainerDevicesDetails.ResumeLayout(false);
      this.contextMenuStripDevices.ResumeLayout(false);
      this.toolStripDetails.ResumeLayout(false);
      this.toolStripDetails.PerformLayout();
      this.panelDetails.ResumeLayout(false);
      this.panelDetails.PerformLayout();
      this.splitContainerCamerasLog.Panel1.ResumeLayout(false);
      this.splitContainerCamerasLog.Panel2.ResumeLayout(false);
      this.splitContainerCamerasLog.Panel2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerCamerasLog)).EndInit();
      this.splitContainerCamerasLog.ResumeLayout(false);
      this.contextMenuStripLog.ResumeLayout(false);
      this.toolStripLog.ResumeLayout(false);
      this.toolStripLog.PerformLayout();
      this.contextMenuStripTray.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.MenuStrip menuStripMain;
    private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
    private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSelectAll;
    private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOptions;
    private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem contentsToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
    private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
    private System.Windows.Forms.Label labelCurrentFolder;
    private System.Windows.Forms.ToolStrip toolStripMain;
    private System.Windows.Forms.ToolStripButton helpToolStripButton;
    private System.Windows.Forms.StatusStrip statusStripMain;
    private System.Windows.Forms.SplitContainer splitContainerFolderDevices;
    private System.Windows.Forms.TreeView treeViewFolders;
    private System.Windows.Forms.SplitContainer splitContainerDevicesDetails;
    private System.Windows.Forms.SplitContainer splitContainerCamerasLog;
    private System.Windows.Forms.ToolStrip toolStripLog;
    private System.Windows.Forms.ToolStripLabel toolStripLabelLog;
    private System.Windows.Forms.ToolStripButton toolStripButtonLog;
    private System.Windows.Forms.ToolStrip toolStripDetails;
    private System.Windows.Forms.ToolStripLabel toolStripLabelDetails;
    private System.Windows.Forms.ToolStripButton toolStripButtonDetailsClose;
    private XPTable.Models.ImageColumn imageColumnName;
    private System.Windows.Forms.TextBox textBoxLog;
    private XPTable.Models.TextColumn textColumnStatus;
    private XPTable.Models.TextColumn textColumnIPAddress;
    private XPTable.Models.TextColumn textColumnAddress;
    private XPTable.Models.TextColumn textColumnSerialNumber;
    private XPTable.Models.TextColumn textColumnModel;
    private XPTable.Models.TextColumn textColumnFirmware;
    private XPTable.Models.TextColumn textColumnDescription;
    private System.Windows.Forms.ContextMenuStrip contextMenuStripLog;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemLogCopy;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemLogSelectAll;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparatorSelectAllClearAll;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemLogClearAll;
    private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemViewDetails;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemViewLog;
    private DeviceControl deviceControl;
    private System.Windows.Forms.ToolStripButton toolStripButtonAddItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    private System.Windows.Forms.ToolStripButton toolStripButtonEditItem;
    private System.Windows.Forms.ToolStripButton toolStripButtonStart;
    private System.Windows.Forms.ToolStripButton toolStripButtonStop;
    private System.Windows.Forms.ToolStripButton toolStripButtonRecord;
    private System.Windows.Forms.ToolStripButton toolStripButtonAnnounce;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
    private System.Windows.Forms.ToolStripButton toolStripButtonRemove;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
    private System.Windows.Forms.SaveFileDialog saveFileDialogProject;
    private System.Windows.Forms.OpenFileDialog openFileDialogProject;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemViewItemBar;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAnnounce;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparatorOptions;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRecord;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDuplicate;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemVirtualCamera;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAddVirtualCamera;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRevert;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStart;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStop;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparatorBlueVirtual;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparatorStartStop;
    private System.Windows.Forms.ContextMenuStrip contextMenuStripDevices;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemContextVirtualCamera;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemContextAddVirtualCamera;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemContextRevert;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparatorContextStartStop;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemContextStart;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemContextStop;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparatorContextBlueVirtual;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemContextAnnounce;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemContextDuplicate;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparatorContextProperties;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemContextProperties;
    private System.Windows.Forms.Panel panelCurrentFolder;
    private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelGenericDescription;
    private CameraDetailControl cameraDetailControl;
    private System.Windows.Forms.Panel panelDetails;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemBrowse;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemContextBrowse;
    private System.Windows.Forms.ToolStripButton toolStripButtonBrowse;
    private System.Windows.Forms.NotifyIcon notifyIconMainForm;
    private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelOutputs;
    private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelLiveInputs;
    private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelFileInputs;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemProperties;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparatorProperties;
    private System.Windows.Forms.ContextMenuStrip contextMenuStripTray;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRestore;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemExit;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRemoveItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparatorRemoveSelectAll;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCreateBlueprint;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemContextCreateBlueprint;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparatorVirtualRemove;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemContextRemoveVirtualCamera;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemContextUpdateWithBlueprint;
  }
}
