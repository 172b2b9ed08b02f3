/*
 * Shows either the virtual cameras or the blueprints in one XPTable grid, with one row per device,
 * and keeps each view's column widths and visibility separately. DisplayAllVirtualCameras or
 * DisplayBlueprints switches views: UpdateColumns saves the outgoing column layout and applies the
 * incoming one, the shared change handler is moved to the matching source, and the table is
 * rebuilt from that source's list. Change events arrive through Engine_VirtualCameraChanged, are
 * marshalled onto the UI thread, and add, remove or refill rows found by their Tag. Column layouts
 * are read from Settings.Default in the constructor and assigned back by SaveColumnSettings.
 */
#region
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CameraEngine.Config;
using CameraEngine.Data;
using VirtualCamera.Data;
using XPTable.Events;
using XPTable.Models;
using VirtualCamera.Process;
using VirtualCamera.Properties;


#endregion

namespace VirtualCamera.UI
{
    /// <summary>
    /// DeviceControl
    /// </summary>
    public class DeviceControl : UserControl
    {
        #region internal enums and classes

        /// <summary>
        /// Which list the table currently shows. None is the state before the first Display call,
        /// and UpdateColumns saves no column layout for it.
        /// </summary>
        enum CurrentDisplayEnum
        {
            None,
            Blueprints,
            VirtualCameras
        }

        #endregion

        #region private data

        private CurrentDisplayEnum myCurrentlyDisplayed;
        /// <summary>
        /// Column layouts keyed by column header text, one dictionary per view.
        /// DeSerializeColumnSettings fills them and RememberColumnSettings refreshes them.
        /// </summary>
        private Dictionary<string, ColumnSettings> myBlueprintColumnSettings;
        private Dictionary<string, ColumnSettings> myVirtualCameraColumnSettings;
        /// <summary>
        /// One delegate shared by both change sources. It is subscribed to whichever source is
        /// shown, removed in Dispose, and passed to BeginInvoke to re-enter the handler on the UI
        /// thread.
        /// </summary>
        private ConfigChangedHandler myEngineHandler;

        #endregion

        #region constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public DeviceControl()
        {
            // required to create columns and initialize components correctly.
            InitializeComponent();

            // create my handlers
            myEngineHandler = Engine_VirtualCameraChanged;

            // deserialize the configuration options.
            DeSerializeColumnSettings();

            myCurrentlyDisplayed = CurrentDisplayEnum.None;
        }

        #endregion

        #region properties

        /// <summary>
        /// Forwards to the inner table, so a menu assigned here opens over the rows rather than
        /// over the hosting control.
        /// </summary>
        public ContextMenuStrip ContextMenuStrip
        {
            get
            {
                return tableDevices.ContextMenuStrip;
            }
            set
            {
                tableDevices.ContextMenuStrip = value;
            }
        }

        /// <summary>
        /// Forwards to the inner table; the default of true matches what InitializeComponent sets.
        /// </summary>
        [Category("Selection")]
        [DefaultValue(true)]
        public bool MultiSelect
        {
            get { return tableDevices.MultiSelect; }
            set { tableDevices.MultiSelect = value; }
        }

        #endregion

        #region core caculations

        /// <summary>
        /// Needs InitializeComponent to have run, because the blueprint defaults read header text
        /// and width from the Status and IP Address columns. Dictionary.Add throws if the stored
        /// settings hold two entries with the same ColumnName.
        /// </summary>
        private void DeSerializeColumnSettings()
        {
            // create the lists
            myVirtualCameraColumnSettings = new Dictionary<string, ColumnSettings>();
            // With nothing stored, the virtual camera view gets an empty dictionary, so
            // ConfigureColumns leaves every column as the designer set it.
            if (Settings.Default.DeviceView_VirtualCamera != null)
            {
                foreach (ColumnSettings s in Settings.Default.DeviceView_VirtualCamera)
                {
                    myVirtualCameraColumnSettings.Add(s.ColumnName, s);
                }
            }
            myBlueprintColumnSettings = new Dictionary<string, ColumnSettings>();
            if (Settings.Default.DeviceView_Blurprints != null)
            {
                foreach (ColumnSettings s in Settings.Default.DeviceView_Blurprints)
                {
                    myBlueprintColumnSettings.Add(s.ColumnName, s);
                }
            }
            else
            {
                // create default column settings
                ColumnSettings s = new ColumnSettings();
                // Without stored blueprint settings, the Status and IP Address columns start
                // hidden in the blueprint view. They are keyed by their header text so that
                // ConfigureColumns can match them.
                s.ColumnName = textColumnStatus.Text;
                s.Visible = false;
                s.Width = textColumnStatus.Width;
                myBlueprintColumnSettings.Add(s.ColumnName, s);
                s = new ColumnSettings();
                s.ColumnName = textColumnIPAddress.Text;
                s.Visible = false;
                s.Width = textColumnIPAddress.Width;
                myBlueprintColumnSettings.Add(s.ColumnName, s);
            }
        }

        /// <summary>
        /// Matches columns to entries by header text. A column with no entry keeps its current
        /// width and visibility, and entries that name no column are ignored.
        /// </summary>
        private void ConfigureColumns(Dictionary<string, ColumnSettings> theSettings)
        {
            ColumnSettings thisSetting;
            foreach (XPTable.Models.Column c in tableDevices.ColumnModel.Columns)
            {
                if (theSettings.TryGetValue(c.Text, out thisSetting))
                {
                    c.Visible = thisSetting.Visible;
                    c.Width = thisSetting.Width;
                }
            }
        }

        /// <summary>
        /// Replaces the dictionary's contents with a snapshot of every column, so entries for
        /// header texts no longer in the table are dropped.
        /// </summary>
        private void RememberColumnSettings(Dictionary<string, ColumnSettings> theSettings)
        {
            theSettings.Clear();
            ColumnSettings thisSetting;
            foreach (XPTable.Models.Column c in tableDevices.ColumnModel.Columns)
            {
                thisSetting = new ColumnSettings();
                thisSetting.ColumnName = c.Text;
                thisSetting.Width = c.Width;
                thisSetting.Visible = c.Visible;
                theSettings.Add(thisSetting.ColumnName, thisSetting);
            }
        }

        /// <summary>
        /// The outgoing layout is always saved first, even when the view does not change; from None
        /// nothing is saved. Example: going from VirtualCameras to Blueprints stores the current
        /// widths in myVirtualCameraColumnSettings, applies myBlueprintColumnSettings, and disables
        /// the Status and IP Address columns.
        /// </summary>
        private void UpdateColumns(CurrentDisplayEnum theNextDisplay)
        {
            // remember current state
            switch (myCurrentlyDisplayed)
            {
                case CurrentDisplayEnum.VirtualCameras:
                    RememberColumnSettings(myVirtualCameraColumnSettings);
                    break;
                case CurrentDisplayEnum.Blueprints:
                    RememberColumnSettings(myBlueprintColumnSettings);
                    break;
            }

            // if a change is necessary
            if (theNextDisplay != myCurrentlyDisplayed)
            {
                // display new state
                switch (theNextDisplay)
                {
                    case CurrentDisplayEnum.VirtualCameras:
                        ConfigureColumns(myVirtualCameraColumnSettings);
                        break;
                    case CurrentDisplayEnum.Blueprints:
                        ConfigureColumns(myBlueprintColumnSettings);
                        break;
                }
                // enable/disable the necessary columns
                textColumnStatus.Enabled = theNextDisplay == CurrentDisplayEnum.VirtualCameras;
                // Status and IP Address only carry values for virtual camera instances, so both
                // columns are enabled only in that view.
                textColumnIPAddress.Enabled = theNextDisplay == CurrentDisplayEnum.VirtualCameras;
                // remember new state
                myCurrentlyDisplayed = theNextDisplay;
            }
        }

        /// <summary>
        /// Passing the current view makes UpdateColumns do only its save step, which captures any
        /// resizing since the last switch. The values are assigned to Settings.Default but are not
        /// written to storage here.
        /// </summary>
        public void SaveColumnSettings()
        {
            UpdateColumns(myCurrentlyDisplayed);
            // serialize the configuration options.
            List<ColumnSettings> thisVirtualColumn = new List<ColumnSettings>(myVirtualCameraColumnSettings.Values);
            List<ColumnSettings> thisBlueprintColumn = new List<ColumnSettings>(myBlueprintColumnSettings.Values);
            Settings.Default.DeviceView_VirtualCamera = thisVirtualColumn.ToArray();
            Settings.Default.DeviceView_Blurprints = thisBlueprintColumn.ToArray();
        }

        #endregion

        #region events

        /// <summary>
        /// Raised with this control as sender and empty EventArgs whenever the table's selection
        /// changes.
        /// </summary>
        [Category("Action")]
        public event EventHandler SelectionChanged;

        /// <summary>
        /// Raised on a cell double-click or when Enter is pressed in the table. Handlers get no row
        /// information and read the selection instead.
        /// </summary>
        [Category("Action")]
        public event EventHandler RowDoubleClicked;
        #endregion

        #region virtual camera events


        /// <summary>
        /// Signalizes a virtual camera has been changed by the engine.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ConfigChangedEventArgs" /> instance containing the event data.</param>
        private void Engine_VirtualCameraChanged(object sender, ConfigChangedEventArgs e)
        {
            // Change events can come from other threads. BeginInvoke queues the same handler on
            // the UI thread and returns without waiting, so the raising thread is not held up by
            // table updates.
            if (InvokeRequired)
            {
                BeginInvoke(myEngineHandler, sender, e);
                return;
            }
            lock (this)
            {
                // Change types other than these four are ignored.
                switch (e.ChangeType)
                {
                    case ConfigChangeType.Added:
                        AddNewVirtualCamera(e.VirtualCamera);
                        break;
                    case ConfigChangeType.Removed:
                        RemoveVirtualCamera(e.VirtualCamera);
                        break;
                    case ConfigChangeType.BasicChanged:
                        UpdateBasicInformation(e.VirtualCamera);
                        break;
                    case ConfigChangeType.ParametersChanged:
                        UpdateParameterInformation(e.VirtualCamera);
                        break;
                }
            }
        }

        /// <summary>
        /// Refreshes only the cells that come from parameters (name, serial number, model and
        /// firmware). A camera with no row yet gets a new full row instead.
        /// </summary>
        private void UpdateParameterInformation(IGenericVirtualCamera theCamera)
        {
            Row thisRow;
            lock (this)
            {
                thisRow = FindVirtualCameraInRows(theCamera);
                if (thisRow != null)
                {
                    FillDeviceParameterInfo(thisRow, theCamera.Parameters);
                }
                else
                {
                    // add it
                    thisRow = CreateDeviceRow(theCamera);
                    tableDevices.TableModel.Rows.Add(thisRow);
                }
            }
        }

        /// <summary>
        /// Refreshes the address, status text, description and row color. A camera with no row yet
        /// gets a new full row, so the table catches up with cameras it missed.
        /// </summary>
        private void UpdateBasicInformation(IGenericVirtualCamera theCamera)
        {
            Row thisRow;
            lock (this)
            {
                thisRow = FindVirtualCameraInRows(theCamera);
                if (thisRow != null)
                {
                    FillDeviceBasicInfo(thisRow, theCamera);
                }
                else
                {
                    thisRow = CreateDeviceRow(theCamera);
                    tableDevices.TableModel.Rows.Add(thisRow);
                }
            }
        }

        /// <summary>
        /// Does nothing if the camera has no row.
        /// </summary>
        private void RemoveVirtualCamera(IGenericVirtualCamera theCamera)
        {
            Row thisRow;
            lock (this)
            {
                thisRow = FindVirtualCameraInRows(theCamera);
                if (thisRow != null)
                {
                    tableDevices.TableModel.Rows.Remove(thisRow);
                }
            }
        }

        /// <summary>
        /// A repeated Added event for a camera already shown refills its row instead of adding a
        /// duplicate.
        /// </summary>
        private void AddNewVirtualCamera(IGenericVirtualCamera theCamera)
        {
            Row thisRow;
            lock (this)
            {
                thisRow = FindVirtualCameraInRows(theCamera);
                if (thisRow == null)
                {
                    // create a new row
                    thisRow = CreateDeviceRow(theCamera);
                    tableDevices.TableModel.Rows.Add(thisRow);
                }
                else
                {
                    // replace the row contents.
                    FillDeviceInformation(thisRow, theCamera);
                }
            }
        }

        /// <summary>
        /// Scans the rows in order and compares each row's Tag with the camera by reference.
        /// Returns null when no row holds that object.
        /// </summary>
        private Row FindVirtualCameraInRows(IGenericVirtualCamera theCamera)
        {
            Row thisResult = null;
            foreach (Row thisRow in tableDevices.TableModel.Rows)
            {
                if (thisRow.Tag == theCamera)
                {
                    thisResult = thisRow;
                    break;
                }
            }
            return thisResult;
        }
        #endregion

        #region display configuration

        /// <summary>
        /// Detaching the blueprint source before attaching the engine keeps a single source driving
        /// the shared handler. The column switch comes first so the outgoing layout is saved before
        /// the rows are rebuilt.
        /// </summary>
        public void DisplayAllVirtualCameras()
        {
            lock (this)
            {
                // we display virtual cameras change the column configuration
                UpdateColumns(CurrentDisplayEnum.VirtualCameras);
                // remove event for blueprints
                ServiceMgr.Instance.BlueprintManager.BlueprintChanged -= myEngineHandler;
                // change event for the virtual cameras
                ServiceMgr.Instance.Engine.VirtualCameraChanged += myEngineHandler;
                // change text for list
                tableDevices.NoItemsText = Resources.DeviceControl_NoVirtualCameras;
                // refresh the table
                DisplayDevices(ServiceMgr.Instance.Engine.GetVirtualCameras());
            }
        }

        /// <summary>
        /// Mirror of DisplayAllVirtualCameras for the blueprint manager. Blueprints are shown as
        /// IGenericVirtualCamera rows with an empty status.
        /// </summary>
        public void DisplayBlueprints()
        {
            lock (this)
            {
                // we display blueprints change the column configuration
                UpdateColumns(CurrentDisplayEnum.Blueprints);
                // remove event for the virtual cameras
                ServiceMgr.Instance.Engine.VirtualCameraChanged -= myEngineHandler;
                // change the event for blueprints
                ServiceMgr.Instance.BlueprintManager.BlueprintChanged += myEngineHandler;
                // change the note text for the listbox
                tableDevices.NoItemsText = Resources.DeviceControl_NoBlueprints;
                // refresh the table
                DisplayDevices(ServiceMgr.Instance.BlueprintManager.GetAllBlueprints());
            }
        }

        #endregion

        #region access methods

        /// <summary>
        /// Counts all rows in the table, while SelectionCount counts only the selected items.
        /// </summary>
        public int Count
        {
            get { return tableDevices.RowCount; }
        }

        public int SelectionCount
        {
            get { return tableDevices.TableModel.Selections.SelectedItems.Length; }
        }

        #endregion

        #region virtual camera table updates

        /// <summary>
        /// Collects the Tag of each selected row that is an IGenericVirtualCamera, in the table's
        /// selection order; rows tagged with anything else are skipped.
        /// </summary>
        internal LinkedList<IGenericVirtualCamera> GetAllSelectedVirtualCameras()
        {
            LinkedList<IGenericVirtualCamera> theDevices = new LinkedList<IGenericVirtualCamera>();

            foreach (Row thisRow in tableDevices.SelectedItems)
            {
                if (thisRow.Tag is IGenericVirtualCamera)
                {
                    theDevices.AddLast((IGenericVirtualCamera) thisRow.Tag);
                }
            }
            return theDevices;
        }

        /// <summary>
        /// Clears the selections, then the rows, then builds one row per device inside
        /// BeginUpdate/EndUpdate and re-sorts using the current sort state.
        /// </summary>
        private void DisplayDevices(LinkedList<IGenericVirtualCamera> theDevices)
        {
            // clear all rows
            tableDevices.TableModel.Selections.Clear();
            tableDevices.TableModel.Rows.Clear();
            tableDevices.BeginUpdate();
            foreach (IGenericVirtualCamera device in theDevices)
            {
                Row thisRow = CreateDeviceRow(device);
                if (thisRow != null)
                {
                    tableDevices.TableModel.Rows.Add(thisRow);
                }
            }
            ReSortDeviceList();
            // EnsureVisible on row 0 is only called when at least one row exists.
            if (tableDevices.RowCount > 0)
            {
                tableDevices.EnsureVisible(0, 0);
            }
            tableDevices.EndUpdate();
        }

        private void ReSortDeviceList()
        {
            // currently sorted ?
            int thisColumn = tableDevices.SortingColumn;
            // A SortingColumn of -1 means no column is sorted; column 0 is then used to read a
            // sort order.
            if (thisColumn == -1)
            {
                thisColumn = 0;
            }
            SortOrder thisSortOrder = tableDevices.ColumnModel.Columns[thisColumn].SortOrder;
            // resort using the old order
            tableDevices.Sort(tableDevices.SortingColumn, thisSortOrder, true);
        }

        /// <summary>
        /// Adds one empty cell per column before filling, so the fixed cell indexes used by the
        /// Fill methods exist.
        /// </summary>
        private Row CreateDeviceRow(IGenericVirtualCamera theDevice)
        {
            Row thisResult = new Row();
            thisResult.Tag = theDevice;
            for (int i = 0; i < tableDevices.ColumnModel.Columns.Count; i++)
            {
                thisResult.Cells.Add(new XPTable.Models.Cell());
            }
            FillDeviceInformation(thisResult, theDevice);
            return thisResult;
        }

        /// <summary>
        /// Fills the parameter cells first, then the basic cells and the row color.
        /// </summary>
        private void FillDeviceInformation(Row theRow, IGenericVirtualCamera theDevice)
        {
            FillDeviceParameterInfo(theRow, theDevice.Parameters);
            FillDeviceBasicInfo(theRow, theDevice);
        }

        /// <summary>
        /// Cell indexes follow the column order in InitializeComponent: 0 Name, 1 Status, 2 IP
        /// Address, 3 Serial Number, 4 Model, 5 Firmware, 6 Description. Reordering the columns
        /// there requires changing these indexes.
        /// </summary>
        private void FillDeviceBasicInfo(Row theRow, IGenericVirtualCamera theDevice)
        {
            theRow.Cells[2].Text = MiscTools.GetVirtualCameraDisplayAddress(theDevice);
            theRow.Cells[6].Text = theDevice.Description;
            theRow.Cells[1].Text = StatusToString(theDevice);
            StatusColor(theRow, theDevice);
        }

        /// <summary>
        /// Only a VirtualCameraInstance whose status reports an error turns red. Blueprints and
        /// healthy devices use the system text color, which also resets a row that was red before.
        /// </summary>
        private void StatusColor(Row theRow, IGenericVirtualCamera theDevice)
        {
            VirtualCameraInstance thisDevice = theDevice as VirtualCameraInstance;
            if (thisDevice != null && thisDevice.VirtualCamera.Status.IsError)
            {
                // error color
                theRow.ForeColor = Color.Red;
            }
            else
            {
                // normal color
                theRow.ForeColor = Color.FromKnownColor(KnownColor.ControlText);
            }
        }

        /// <summary>
        /// Checks in priority order: a blueprint config gives an empty string, then error states,
        /// then stopped, then OK. Example: an instance whose status has both the Port and Network
        /// flags set shows the port conflict text, because Port is checked first.
        /// </summary>
        private string StatusToString(IGenericVirtualCamera theDevice)
        {
            // blueprints don't have status messages
            VirtualCameraConfig thisConfig = theDevice as VirtualCameraConfig;
            if (thisConfig != null)
            {
                return "";
            }
            VirtualCameraInstance thisDevice = theDevice as VirtualCameraInstance;
            if (thisDevice.VirtualCamera.Status.IsError)
            {
                if (thisDevice.VirtualCamera.Status.GetStatus(StatusEnum.Port))
                {
                    return Resources.Device_Status_PortConflict;
                }
                if (thisDevice.VirtualCamera.Status.GetStatus(StatusEnum.Network))
                {
                    return Resources.Device_Status_NetworkError;
                }
                return Resources.Device_Status_UnknownError;
            }
            if (!theDevice.IsEnabled)
            {
                return Resources.Device_Status_Stopped;
            }
            return Resources.Device_Status_OK;
        }

        /// <summary>
        /// Each parameter is looked up by its dotted path. These four cells come from the device
        /// parameters; the rest come from FillDeviceBasicInfo.
        /// </summary>
        private void FillDeviceParameterInfo(Row theRow, ParameterSettings theParameters)
        {
            FillCellWithParameterValue(theParameters, theRow.Cells[0], "Network.UPnP.FriendlyName");
            FillCellWithParameterValue(theParameters, theRow.Cells[3], "Properties.System.SerialNumber");
            FillCellWithParameterValue(theParameters, theRow.Cells[4], "Brand.ProdShortName");
            FillCellWithParameterValue(theParameters, theRow.Cells[5], "Properties.Firmware.Version");
        }

        #endregion

        #region helper methods

        private void FillCellWithParameterValue(ParameterSettings theSettings, XPTable.Models.Cell theCell,
                                                string theParameter)
        {
            VirtualParameter thisParameter = theSettings.LookupParameter(theParameter);
            // A parameter that is not found writes an empty string, so a value from an earlier
            // fill does not remain in the cell.
            theCell.Text = thisParameter != null ? thisParameter.Value : "";
        }

        #endregion

        #region event handling

        /// <summary>
        /// Re-raises the table's event with this control as sender, so listeners do not see the
        /// XPTable event arguments.
        /// </summary>
        private void tableDevices_SelectionChanged(object sender, SelectionEventArgs e)
        {
            if (SelectionChanged != null)
            {
                SelectionChanged(this, new EventArgs());
            }
        }

        private void tableDevices_CellDoubleClick(object sender, CellMouseEventArgs e)
        {
            if (RowDoubleClicked != null)
            {
                RowDoubleClicked(this, new EventArgs());
            }
        }

        /// <summary>
        /// Enter triggers the same action as a double-click, without a mouse.
        /// </summary>
        private void tableDevices_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && RowDoubleClicked != null)
            {
                RowDoubleClicked(this, new EventArgs());
            }
        }

        #endregion

        #region misc editing methods

        /// <summary>
        /// Selects the cell rectangle from the first to the last row and column, which with
        /// FullRowSelect covers every row. The RowCount check avoids a range ending at row -1.
        /// </summary>
        public void SelectAllRows()
        {
            if (tableDevices.RowCount > 0)
            {
                tableDevices.TableModel.Selections.SelectCells(0, 0, tableDevices.RowCount - 1,
                                                               tableDevices.ColumnCount - 1);
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private XPTable.Models.Table tableDevices;
        private XPTable.Models.ColumnModel columnModelDevices;
        private XPTable.Models.TableModel tableModelDevices;
        /// <summary>
        /// The Status and IP Address columns are used directly by UpdateColumns and by the default
        /// blueprint settings.
        /// </summary>
        private XPTable.Models.TextColumn textColumnStatus;
        private XPTable.Models.TextColumn textColumnIPAddress;
        private XPTable.Models.TextColumn textColumnSerialNumber;
        private XPTable.Models.TextColumn textColumnModel;
        private XPTable.Models.TextColumn textColumnFirmware;
        private XPTable.Models.TextColumn textColumnDescription;
        private XPTable.Models.TextColumn textColumnName;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The shared handler is removed from both sources, since either one may hold it
            // depending on which view was shown last.
            if (disposing)
            {
                // The engine and the blueprint manager outlive this control.
                ServiceMgr.Instance.Engine.VirtualCameraChanged -= myEngineHandler;
                ServiceMgr.Instance.BlueprintManager.BlueprintChanged -= myEngineHandler;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            tableDevices = new XPTable.Models.Table();
            columnModelDevices = new XPTable.Models.ColumnModel();
            textColumnName = new XPTable.Models.TextColumn();
            textColumnStatus = new XPTable.Models.TextColumn();
            textColumnIPAddress = new XPTable.Models.TextColumn();
            textColumnSerialNumber = new XPTable.Models.TextColumn();
            textColumnModel = new XPTable.Models.TextColumn();
            textColumnFirmware = new XPTable.Models.TextColumn();
            textColumnDescription = new XPTable.Models.TextColumn();
            tableModelDevices = new XPTable.Models.TableModel();
            ((ISupportInitialize) (tableDevices)).BeginInit();
            SuspendLayout();
            // 
            // tableDevices
            // 
            tableDevices.ColumnModel = columnModelDevices;
            tableDevices.Dock = DockStyle.Fill;
            tableDevices.FullRowSelect = true;
            tableDevices.Location = new Point(0, 0);
            tableDevices.MultiSelect = true;
            tableDevices.Name = "tableDevices";
            tableDevices.NoItemsText = "There are no items in this view.";
            tableDevices.Size = new Size(629, 262);
            tableDevices.TabIndex = 0;
            tableDevices.TableModel = tableModelDevices;
            tableDevices.Text = "table1";
            tableDevices.KeyDown += tableDevices_KeyDown;
            tableDevices.CellDoubleClick += tableDevices_CellDoubleClick;
            tableDevices.SelectionChanged += tableDevices_SelectionChanged;
            // 
            // columnModelDevices
            // 
            columnModelDevices.Columns.AddRange(
                new XPTable.Models.Column[]
                {
                    textColumnName,
                    textColumnStatus,
                    textColumnIPAddress,
                    textColumnSerialNumber,
                    textColumnModel,
                    textColumnFirmware,
                    textColumnDescription
                });
            // 
            // textColumnName
            // 
            textColumnName.Editable = false;
            textColumnName.Text = "Name";
            textColumnName.Width = 150;
            // 
            // textColumnStatus
            // 
            textColumnStatus.Editable = false;
            textColumnStatus.Text = "Status";
            // 
            // textColumnIPAddress
            // 
            textColumnIPAddress.Editable = false;
            textColumnIPAddress.Text = "IP Address";
            textColumnIPAddress.Width = 110;
            // 
            // textColumnSerialNumber
            // 
            textColumnSerialNumber.Editable = false;
            textColumnSerialNumber.Text = "Serial Number";
            textColumnSerialNumber.Width = 90;
            // 
            // textColumnModel
            // 
            textColumnModel.Editable = false;
            textColumnModel.Text = "Model";
            textColumnModel.Width = 70;
            // 
            // textColumnFirmware
            // 
            textColumnFirmware.Editable = false;
            textColumnFirmware.Text = "Firmware";
            textColumnFirmware.Width = 60;
            // 
            // textColumnDescription
            // 
            textColumnDescription.Editable = false;
            textColumnDescription.Text = "Description";
            // 
            // DeviceControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableDevices);
            Name = "DeviceControl";
            Size = new Size(629, 262);
            ((ISupportInitialize) (tableDevices)).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
