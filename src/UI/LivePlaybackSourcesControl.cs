/*
 * A Windows Forms user control that shows camera stream source descriptions in a four-column
 * XPTable grid: Address, Channel, Format, Protocol. Callers add MJPEG or MPEG4 description
 * objects. Each one becomes a row whose Tag keeps the object, and cell text is filled from it by
 * the FillRowDetails overloads. Selection, removal, replacement and sorting all work through those
 * tagged rows. Double-click and selection changes on the inner table are raised again as plain
 * EventHandler events with this control as sender. Column widths and visibility can be saved and
 * restored through ColumnSettings.
 */
namespace VirtualCamera.UI
{
    using global::CameraEngine.Config;
    using global::CameraEngine.Config.MJPEG;
    using global::CameraEngine.Config.MPEG4;
    using global::VirtualCamera.Data;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using XPTable.Events;
    using XPTable.Models;

    public class LivePlaybackSourcesControl : UserControl
    {
        /// <summary>
        /// Backing delegate for DoubleClickRow. The add and remove accessors change it only through
        /// compare-and-swap, and tableSources_CellDoubleClick reads it to raise the event.
        /// </summary>
        private System.EventHandler doubleClickRow;
        private System.EventHandler selectionChanged;
        private System.ComponentModel.IContainer components;
        private ColumnModel columnModelSources;
        private TableModel tableModelSources;
        private Table tableSources;
        private TextColumn textColumnAddress;
        private TextColumn textColumnProtocol;
        private TextColumn textColumnFormat;
        private TextColumn textColumnChannel;

        /// <summary>
        /// Subscribing uses a lock-free retry loop. CompareExchange stores the combined delegate
        /// only if the field still holds the value read earlier. If another thread changed it in
        /// between, the loop starts again from the new value, so no concurrent subscription is
        /// lost.
        /// </summary>
        [Category("Action")]
        public event System.EventHandler DoubleClickRow
        {
            add
            {
                System.EventHandler previous = this.doubleClickRow;
                System.EventHandler comparand;
                do
                {
                    comparand = previous;
                    System.EventHandler combined = (System.EventHandler)System.Delegate.Combine(comparand, value);
                    previous = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.doubleClickRow, combined, comparand);
                } while (previous != comparand);
            }
            remove
            {
                System.EventHandler previous = this.doubleClickRow;
                System.EventHandler comparand;
                do
                {
                    comparand = previous;
                    System.EventHandler removed = (System.EventHandler)System.Delegate.Remove(comparand, value);
                    previous = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.doubleClickRow, removed, comparand);
                } while (previous != comparand);
            }
        }
        /// <summary>
        /// Uses the same compare-and-swap loop as DoubleClickRow, here on the selectionChanged
        /// backing field.
        /// </summary>
        [Category("Action")]
        public event System.EventHandler SelectionChanged
        {
            add
            {
                System.EventHandler previous = this.selectionChanged;
                System.EventHandler comparand;
                do
                {
                    comparand = previous;
                    System.EventHandler combined = (System.EventHandler)System.Delegate.Combine(comparand, value);
                    previous = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.selectionChanged, combined, comparand);
                } while (previous != comparand);
            }
            remove
            {
                System.EventHandler previous = this.selectionChanged;
                System.EventHandler comparand;
                do
                {
                    comparand = previous;
                    System.EventHandler removed = (System.EventHandler)System.Delegate.Remove(comparand, value);
                    previous = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.selectionChanged, removed, comparand);
                } while (previous != comparand);
            }
        }

        public LivePlaybackSourcesControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Forwards to the inner table, which fills the whole control, so a menu set here is the
        /// one shown when the grid is right-clicked.
        /// </summary>
        public ContextMenuStrip ContextMenuStrip
        {
            get
            {
                return this.tableSources.ContextMenuStrip;
            }
            set
            {
                this.tableSources.ContextMenuStrip = value;
            }
        }

        [Browsable(true), Category("Appearance")]
        public string NoItemsText
        {
            get
            {
                return this.tableSources.NoItemsText;
            }
            set
            {
                this.tableSources.NoItemsText = value;
            }
        }

        /// <summary>
        /// Counts the selected items reported by the table model's selection, not the number of
        /// source objects.
        /// </summary>
        [Browsable(false)]
        public int SelectionCount
        {
            get
            {
                return this.tableSources.TableModel.Selections.SelectedItems.Length;
            }
        }

        /// <summary>
        /// Column layout keyed by header text, in column-model order. The getter builds a new array
        /// on every call.
        /// </summary>
        [Browsable(false)]
        internal ColumnSettings[] ColumnSettings
        {
            get
            {
                List<ColumnSettings> list = new List<ColumnSettings>();
                foreach (XPTable.Models.Column column in this.tableSources.ColumnModel.Columns)
                {
                    ColumnSettings item = new ColumnSettings();
                    item.ColumnName = column.Text;
                    item.Width = column.Width;
                    item.Visible = column.Visible;
                    list.Add(item);
                }
                return list.ToArray();
            }
            set
            {
                // Settings are matched to columns by header text. A name with no matching column
                // is ignored, and columns not named keep their current width and visibility. If a
                // name appears twice, the later entry wins.
                foreach (ColumnSettings columnsettings in value)
                {
                    foreach (XPTable.Models.Column column in this.tableSources.ColumnModel.Columns)
                    {
                        if (column.Text == columnsettings.ColumnName)
                        {
                            column.Width = columnsettings.Width;
                            column.Visible = columnsettings.Visible;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the description objects stored in the Tag of each selected row. Rows without a
        /// Tag are skipped, so the result can be shorter than SelectionCount.
        /// </summary>
        public System.Collections.ArrayList GetAllSelectedSources()
        {
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            foreach (Row row in this.tableSources.SelectedItems)
            {
                if (row.Tag != null)
                {
                    list.Add(row.Tag);
                }
            }
            return list;
        }
        /// <summary>
        /// BeginUpdate and EndUpdate group the removal into one redraw. The selection is cleared
        /// afterwards so that it does not keep pointing at rows that are gone.
        /// </summary>
        public void RemoveSelected()
        {
            this.tableSources.BeginUpdate();
            this.tableSources.TableModel.Rows.RemoveRange(this.tableSources.SelectedItems);
            this.tableSources.TableModel.Selections.Clear();
            this.tableSources.EndUpdate();
        }

        public void Clear()
        {
            this.tableSources.TableModel.Selections.Clear();
            this.tableSources.TableModel.Rows.Clear();
        }
        /// <summary>
        /// Finds rows by reference equality with the old object, not Equals. The loop does not stop
        /// at the first match, so every row tagged with that object gets the new one. The overload
        /// used to refresh the cells is chosen by the new object's type.
        /// </summary>
        public void ReplaceDescription(object theOldDescription, object theNewDescription)
        {
            foreach (Row row in this.tableSources.TableModel.Rows)
            {
                if (row.Tag == theOldDescription)
                {
                    row.Tag = theNewDescription;
                    if (theNewDescription is MJPEGBaseSourceDescription)
                    {
                        this.FillRowDetails(row, (MJPEGBaseSourceDescription)theNewDescription);
                    }
                    else
                    {
                        this.FillRowDetails(row, (MPEG4Description)theNewDescription);
                    }
                }
            }
        }

        /// <summary>
        /// Sorts again by the column the user last sorted on. A SortingColumn of -1 means no column
        /// has been sorted, and column 0 (Address) is then used with that column's current
        /// SortOrder.
        /// </summary>
        public void ReSortRows()
        {
            int sortingColumn = this.tableSources.SortingColumn;
            if (sortingColumn == -1)
            {
                sortingColumn = 0;
            }
            System.Windows.Forms.SortOrder sortOrder = this.tableSources.ColumnModel.Columns[sortingColumn].SortOrder;
            this.tableSources.Sort(sortingColumn, sortOrder, true);
        }

        public void DisplayMJPEGDescriptions(System.Collections.Generic.List<MJPEGBaseSourceDescription> theDescriptions)
        {
            foreach (MJPEGBaseSourceDescription mjpegBaseSourceDescription in theDescriptions)
            {
                this.AddMJPEGDescription(mjpegBaseSourceDescription);
            }
        }

        public void DisplayMPEG4Descriptions(System.Collections.Generic.List<MPEG4Description> theDescriptions)
        {
            foreach (MPEG4Description mpeg4Description in theDescriptions)
            {
                this.AddMPEG4Description(mpeg4Description);
            }
        }

        /// <summary>
        /// Objects of any other type are ignored, and no row is added.
        /// </summary>
        public void DisplayDescription(object theDescription)
        {
            if (theDescription is MJPEGBaseSourceDescription)
            {
                this.AddMJPEGDescription((MJPEGBaseSourceDescription)theDescription);
                return;
            }
            if (theDescription is MPEG4Description)
            {
                this.AddMPEG4Description((MPEG4Description)theDescription);
            }
        }
        private void AddMJPEGDescription(MJPEGBaseSourceDescription theDescription)
        {
            Row row = this.CreateRow();
            row.Tag = theDescription;
            this.FillRowDetails(row, theDescription);
            this.tableSources.TableModel.Rows.Add(row);
        }

        private void AddMPEG4Description(MPEG4Description theDescription)
        {
            Row row = this.CreateRow();
            row.Tag = theDescription;
            this.FillRowDetails(row, theDescription);
            this.tableSources.TableModel.Rows.Add(row);
        }

        /// <summary>
        /// Only live MJPEG descriptions write text. For other subtypes the cells stay empty, or
        /// keep their earlier text when called from ReplaceDescription. Cell 3, the Protocol
        /// column, is never set here.
        /// </summary>
        private void FillRowDetails(Row aRow, MJPEGBaseSourceDescription aDescription)
        {
            if (aDescription is MJPEGLiveSourceDescription)
            {
                MJPEGLiveSourceDescription mjpegLiveSourceDescription = (MJPEGLiveSourceDescription)aDescription;
                // A missing port shows as 80; for example, host cam with a null Port displays as
                // cam:80.
                aRow.Cells[0].Text = mjpegLiveSourceDescription.Address + ":" + (mjpegLiveSourceDescription.Port ?? 80);
                aRow.Cells[1].Text = mjpegLiveSourceDescription.Channel.ToString();
                aRow.Cells[2].Text = FormatTypeContainer.MJPEG.ToString();
            }
        }
        /// <summary>
        /// Fills all four cells, but only for live MPEG4 descriptions.
        /// </summary>
        private void FillRowDetails(Row aRow, MPEG4Description aDescription)
        {
            if (aDescription is MPEG4LiveDescription)
            {
                MPEG4LiveDescription mpeg4LiveDescription = (MPEG4LiveDescription)aDescription;
                // A missing port shows as 554.
                aRow.Cells[0].Text = mpeg4LiveDescription.Address.ToString() + ":" + (mpeg4LiveDescription.Port ?? 554);
                aRow.Cells[1].Text = mpeg4LiveDescription.Channel.ToString();
                // Any content type other than MPEG4 is shown as H264.
                if (aDescription.ContentType == MPEGContentType.MPEG4)
                {
                    aRow.Cells[2].Text = FormatTypeContainer.MPEG4.ToString();
                }
                else
                {
                    aRow.Cells[2].Text = FormatTypeContainer.H264.ToString();
                }
                aRow.Cells[3].Text = TransportMethodContainer.Parse(mpeg4LiveDescription.TransportMethod).ToString();
            }
        }

        /// <summary>
        /// Creates one empty cell per column so that FillRowDetails can index Cells[0] to Cells[3]
        /// without checking the count.
        /// </summary>
        private Row CreateRow()
        {
            Cell[] rowCells = new Cell[this.tableSources.ColumnCount];
            for (int i = 0; i < rowCells.Length; i++)
            {
                rowCells[i] = new Cell("");
            }
            return new Row(rowCells);
        }

        /// <summary>
        /// Raised for a double-click on any cell. The event carries this control as sender and
        /// empty EventArgs, so subscribers read the selection through GetAllSelectedSources.
        /// </summary>
        private void tableSources_CellDoubleClick(object sender, CellMouseEventArgs e)
        {
            if (this.doubleClickRow != null)
            {
                doubleClickRow(this, new EventArgs());
            }
        }

        /// <summary>
        /// Passes the table's selection change on with the XPTable event data dropped.
        /// </summary>
        private void tableSources_SelectionChanged(object sender, SelectionEventArgs e)
        {
            if (this.selectionChanged != null)
            {
                selectionChanged(this, new EventArgs());
            }
        }

        private void tableSources_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+A with no other modifier selects every cell. The RowCount check avoids a range
            // ending at row -1. With 3 rows and 4 columns the call is AddCells(0, 0, 2, 3).
            if ((e.KeyCode == Keys.A) && (e.Modifiers == Keys.Control) && (this.tableSources.RowCount > 0))
            {
                this.tableSources.TableModel.Selections.AddCells(0, 0, this.tableSources.RowCount - 1, this.tableSources.ColumnCount - 1);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the column model in the order Address, Channel, Format, Protocol; FillRowDetails
        /// relies on this order for its cell indexes. All columns are read-only, and the table uses
        /// full-row, multi-row selection and is wired to the three handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.columnModelSources = new XPTable.Models.ColumnModel();
            this.textColumnAddress = new XPTable.Models.TextColumn();
            this.textColumnChannel = new XPTable.Models.TextColumn();
            this.textColumnFormat = new XPTable.Models.TextColumn();
            this.textColumnProtocol = new XPTable.Models.TextColumn();
            this.tableModelSources = new XPTable.Models.TableModel();
            this.tableSources = new XPTable.Models.Table();
            ((System.ComponentModel.ISupportInitialize)(this.tableSources)).BeginInit();
            this.SuspendLayout();
            this.columnModelSources.Columns.AddRange(new XPTable.Models.Column[]  {
            this.textColumnAddress,
            this.textColumnChannel,
            this.textColumnFormat,
            this.textColumnProtocol});
            this.textColumnAddress.Editable = false;
            this.textColumnAddress.Text = "Address";
            this.textColumnAddress.Width = 125;
            this.textColumnChannel.Editable = false;
            this.textColumnChannel.Text = "Channel";
            this.textColumnChannel.Width = 55;
            this.textColumnFormat.Editable = false;
            this.textColumnFormat.Text = "Format";
            this.textColumnFormat.Width = 55;
            this.textColumnProtocol.Editable = false;
            this.textColumnProtocol.Text = "Protocol";
            this.textColumnProtocol.Width = 100;
            this.tableSources.ColumnModel = this.columnModelSources;
            this.tableSources.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableSources.FullRowSelect = true;
            this.tableSources.Location = new System.Drawing.Point(0, 0);
            this.tableSources.MultiSelect = true;
            this.tableSources.Name = "tableSources";
            this.tableSources.NoItemsText = "There are no recordings for this channel.";
            this.tableSources.Size = new System.Drawing.Size(387, 251);
            this.tableSources.TabIndex = 4;
            this.tableSources.TableModel = this.tableModelSources;
            this.tableSources.Text = "table1";
            this.tableSources.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tableSources_KeyDown);
            this.tableSources.CellDoubleClick += new XPTable.Events.CellMouseEventHandler(this.tableSources_CellDoubleClick);
            this.tableSources.SelectionChanged += new XPTable.Events.SelectionEventHandler(this.tableSources_SelectionChanged);
            //
            // LivePlaybackSourcesControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableSources);
            this.Name = "LivePlaybackSourcesControl";
            this.Size = new System.Drawing.Size(387, 251);
            ((System.ComponentModel.ISupportInitialize)(this.tableSources)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
