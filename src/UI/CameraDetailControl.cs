/*
 * Shows one table row per active output of the selected virtual cameras, with totals for
 * connection count and bandwidth below the table. SetData stores the engine information, and
 * SetSelectedCameras or UpdateTable then filters its outputs down to the chosen cameras, so
 * SetData has to come first. UpdateTable reuses rows: it grows or trims the row pool to the output
 * count, rewrites every cell in place, restores the prior selection and re-sorts. Each row's Tag
 * holds its OutputInformation, which the comparer classes at the end read so that columns sort by
 * underlying values rather than displayed text. ColumnSettings exports and applies column widths
 * and visibility.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using CameraEngine.Statistics;
using VirtualCamera.Data;
using VirtualCamera.Process;
using VirtualCamera.Properties;
using XPTable.Events;
using XPTable.Models;
using XPTable.Sorting;

namespace VirtualCamera.UI
{
    internal partial class CameraDetailControl : System.Windows.Forms.UserControl
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger("CameraDetailControl");

        /// <summary>
        /// These indices must match the order of columns added to the column model in the designer,
        /// from Receiver at 0 to Duration at 8, since UpdateRow writes cells by these positions.
        /// </summary>
        private const int ReceiverIndex = 0;
        private const int ChannelIndex = 1;
        private const int ResolutionIndex = 2;
        private const int FPSIndex = 3;
        private const int FormatIndex = 4;
        private const int SourceTypeIndex = 5;
        private const int SourceDescriptionIndex = 6;
        private const int OutputIndex = 7;
        private const int DurationIndex = 8;

        #region Variables
        
        /// <summary>
        /// Holds the engine camera objects behind the selected items; it is cleared and refilled on
        /// every selection change and used as the filter for outputs.
        /// </summary>
        private readonly Collection<CameraEngine.VirtualCamera> mySelectedCameras = new Collection<CameraEngine.VirtualCamera>();
        /// <summary>
        /// Null until SetData is called, and UpdateTable dereferences it.
        /// </summary>
        private CameraEngineInformation myEngineInformation;
        #endregion
        
        /// <summary>
        /// Constructor
        /// </summary>
        public CameraDetailControl()
        {
            InitializeComponent();

            // Set sort comparer
            textColumnReceiver.Comparer = typeof(ReceiverComparer);
            textColumnChannel.Comparer = typeof(ChannelComparer);
            textColumnResolution.Comparer = typeof(ResolutionComparer);
            textColumnFPS.Comparer = typeof(FPSComparer);
            textColumnFormat.Comparer = typeof(FormatComparer);
            textColumnBPS.Comparer = typeof(BPSComparer);
            // The source type and details columns get no comparer here. Each type is handed to the
            // table as a Type, and each one declares the (TableModel, int, SortOrder) constructor
            // that ComparerBase takes.
            textColumnDuration.Comparer = typeof(DurationComparer);
            
            // Sets the starting sort column and order, which Sort reads back and reapplies on
            // every update.
            tableConnections.Sort(ReceiverIndex, System.Windows.Forms.SortOrder.Ascending, true);
        }

        private void tableConnections_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Set new selected cameras.
        /// </summary>
        public void SetSelectedCameras(LinkedList<VirtualCamera.Data.IGenericVirtualCamera> theSelectedCameras)
        {
            mySelectedCameras.Clear();

            foreach (var camera in theSelectedCameras)
            {
                // Entries that are not VirtualCameraInstance are skipped with a warning, so they
                // add no rows.
                if (camera is VirtualCameraInstance)
                {
                    var VCI = camera as VirtualCameraInstance;
                    mySelectedCameras.Add(VCI.VirtualCamera);
                }
                else
                {
                    log.WarnFormat("SetSelectedCameras - No instances");
                }
            }

            // The table refreshes as soon as the selection changes, without waiting for the next
            // periodic update.
            UpdateTable();
        }

        public void SetData(CameraEngineInformation theEngineInformation)
        {
            myEngineInformation = theEngineInformation;
        }

        /// <summary>
        /// Update UI.
        /// </summary>
        public void UpdateTable()
        {
            // Get lists
            OutputInformationList theOutputList = myEngineInformation
                .VirtualCameras.Select(mySelectedCameras).Outputs;

            // Update table
            tableConnections.BeginUpdate();
            
            // Must run before UpdateTableContents, which indexes Rows[n] for every n below the
            // output count.
            AdjustTableLength(theOutputList.Count);

            UpdateTableContents(theOutputList);
            
            // A failed sort is only logged, and the rows stay in output-list order until the next
            // update.
            try
            {
                Sort();
            }
            catch (Exception)
            {
                // Exception because the table has started another sort
                log.WarnFormat("UpdateTable - Sorting exception");
            }

            tableConnections.EndUpdate();
            
            // Update description
            labelTotalConnections.Text = string.Format(Resources.CameraDetailControl_TotalConnections, tableConnections.TableModel.Rows.Count);
            // Bandwidth totals the whole filtered output list, matching the rows shown.
            labelTotalOutput.Text = string.Format(Resources.CameraDetailControl_TotalOutput, DataToStringHelper.BytesPerSecondToString(theOutputList.TotalBPS));
        }

        /// <summary>
        /// Adjust table length to fit
        /// </summary>
        private void AdjustTableLength(int theNewLength)
        {
            // Adjust size
            if (tableConnections.RowCount < theNewLength)
            {
                // For example, with 3 rows and 5 outputs, 2 empty rows are created.
                var difference = theNewLength - tableConnections.RowCount;

                for (var n = 0; n < difference; n++) CreateNewRow();

                // The two branches exclude each other, and an equal count leaves the table
                // untouched.
                return;
            }
            if (tableConnections.RowCount > theNewLength)
            {
                var difference = tableConnections.RowCount - theNewLength;

                for (var n = 0; n < difference; n++)
                {
                    // Removing from the end keeps the remaining rows at their indices. For
                    // example, with 5 rows and 2 outputs, rows 4, 3 and 2 are removed in turn.
                    tableConnections.TableModel.Rows.RemoveAt(tableConnections.RowCount - 1);
                }
            }
        }

        /// <summary>
        /// Rows are rewritten in place, and their order can change, so the selection is carried
        /// across by the output's Tag rather than by row index.
        /// </summary>
        private void UpdateTableContents(OutputInformationList theOutputList)
        {
            // Avoid getting the time several times
            var now = DateTime.Now;
            
            // Remember selection
            object selectedTag = null;
            var selected = tableConnections.SelectedItems;
            // Only the first selected row is remembered, and any others are dropped.
            if (selected.Length > 1)
            {
                log.WarnFormat("UpdateTableContents - more than one selected");
            }
            if (selected.Length > 0)
            {
                var outputInfo = selected[0].Tag as OutputInformation;
                if (outputInfo != null)
                {
                    selectedTag = outputInfo.Tag;
                }
            }
            // Clearing before the rewrite stops a stale selection from staying on a row that now
            // shows a different output.
            tableConnections.TableModel.Selections.Clear();

            // Update rows
            for (var n = 0; n < theOutputList.Count; n++)
            {
                var outputInfo = theOutputList[n];

                UpdateRow(tableConnections.TableModel.Rows[n], outputInfo, now);

                // selectedTag is typed object, so this compares by reference.
                if (outputInfo.Tag == selectedTag)
                {
                    // Selecting the first cell highlights the whole row because the table uses
                    // full-row selection.
                    tableConnections.TableModel.Selections.AddCell(n, 0);
                }
            }
        }
        
        /// <summary>
        /// Update row.
        /// </summary>
        private void UpdateRow(Row theRow, OutputInformation theInfo, DateTime theCurrentTime)
        {
            // The comparers read this Tag, and so does the selection lookup on the next update.
            theRow.Tag = theInfo;

            theRow.Cells[ReceiverIndex].Text = string.Format(Resources.CameraDetailControl_ReceiverString, theInfo.Client.Address, theInfo.Client.Port);
            theRow.Cells[ChannelIndex].Text = theInfo.Channel.ToString();
            theRow.Cells[ResolutionIndex].Text = theInfo.Resolution;
            theRow.Cells[FPSIndex].Text = DataToStringHelper.FPSToString(theInfo.FPS);
            theRow.Cells[FormatIndex].Text = FormatTypeContainer.Parse(theInfo.Format).ToString();
            
            // Update Source column
            string sourceTypeString, sourceDescString;
            // Only Live and File are handled. Any other value throws out of UpdateRow and through
            // UpdateTable.
            switch(theInfo.SourceType)
            {
                case CameraEngine.Config.SourceType.Live:
                    sourceTypeString = Resources.CameraDetailControl_InputType_Live;
                    sourceDescString = string.Format(Resources.CameraDetailControl_InputDescription_Live, theInfo.LiveAddress, theInfo.LivePort, theInfo.LiveChannel);
                    break;
                case CameraEngine.Config.SourceType.File:
                    sourceTypeString = Resources.CameraDetailControl_InputType_File;
                    // Only the file name is shown, so a path such as C:\clips\a.avi appears as
                    // a.avi.
                    sourceDescString = Path.GetFileName(theInfo.FileName);
                    break;
                default:
                    throw new Exception("Unknown source type");
            }
            
            theRow.Cells[SourceTypeIndex].Text = sourceTypeString;
            theRow.Cells[SourceDescriptionIndex].Text = sourceDescString;
            theRow.Cells[OutputIndex].Text = DataToStringHelper.BytesPerSecondToString(theInfo.BPS);
            // For example, a start at 10:00:00 read at 10:01:30 gives a TimeSpan of 1 minute 30
            // seconds.
            var elapsed = theCurrentTime.Subtract(theInfo.StartTime);
            theRow.Cells[DurationIndex].Text = DataToStringHelper.ElapsedTimeToString(elapsed);
            // The raw TimeSpan goes into the cell's Data so DurationComparer can sort on it rather
            // than on the formatted text.
            theRow.Cells[DurationIndex].Data = elapsed;
        }

        /// <summary>
        /// Create new row
        /// </summary>
        private void CreateNewRow()
        {
            // Create new row
            var row = new Row();
            
            // Create cells for the row
            foreach(var column in tableConnections.ColumnModel.Columns)
            {
                // One empty cell per column, so every index constant points at an existing cell.
                row.Cells.Add(new Cell());
            }

            // Add row
            tableConnections.TableModel.Rows.Add(row);
        }

        /// <summary>
        /// Reapplies the current sort column and that column's order. Above 50 rows it is skipped,
        /// and the rows keep the order of the output list.
        /// </summary>
        private void Sort()
        {
            // Update order
            if (tableConnections.RowCount <= 50)
            {
                tableConnections.Sort(tableConnections.SortingColumn, tableConnections.ColumnModel.Columns[tableConnections.SortingColumn].SortOrder, true);
            }
        }

        private void tableConnections_HeaderClick(object sender, HeaderMouseEventArgs e)
        {
        }

        [System.ComponentModel.Browsable(false)]
        internal ColumnSettings[] ColumnSettings
        {
            // Returns one entry per column in column-model order, keyed by header text.
            get
            {
                // Get column settings
                var columns = new List<ColumnSettings>();

                foreach (Column column in tableConnections.ColumnModel.Columns)
                {
                    var cs = new ColumnSettings();
                    cs.ColumnName = column.Text;
                    cs.Width = column.Width;
                    cs.Visible = column.Visible;
                    columns.Add(cs);
                }

                return columns.ToArray();
            }
            // Entries are matched to columns by header text, and the first match wins. Names with
            // no matching column are ignored, columns not named keep their settings, and a null
            // array changes nothing.
            set
            {
                // Set column settings
                if (value != null)
                {
                    foreach (var cs in value)
                    {
                        foreach (Column column in tableConnections.ColumnModel.Columns)
                        {
                            // Match name
                            if (column.Text == cs.ColumnName)
                            {
                                // Apply settings
                                column.Width = cs.Width;
                                column.Visible = cs.Visible;
                                break;
                            }
                        }
                    }
                }
            }
        }
    }
}

#region OutputInformationComparer

namespace VirtualCamera.UI
{
    /// <summary>
    /// Base for column comparers. Nulls and non-Cell values sort after real cells, so Compare(null,
    /// x) returns 1. CellA and CellB are set on each call before CompareOutput, so subclasses can
    /// read cell data as well as the row's OutputInformation.
    /// </summary>
    internal abstract class OutputInformationComparer : ComparerBase
    {
        public Cell CellA { get; private set; }
        public Cell CellB { get; private set; }
        
        protected OutputInformationComparer(TableModel tableModel, int column, System.Windows.Forms.SortOrder sortOrder)
            : base(tableModel, column, sortOrder)
        {
        }
        
        /// <summary>
        /// Compare two objects.
        /// </summary>
        public override int Compare(object a, object b)
        {
            // Handle input
            if (a == null)
            {
                return 1;
            }
            if (b == null)
            {
                return -1;
            }

            // Compare cells
            CellA = a as Cell;
            CellB = b as Cell;

            if (CellA == null)
            {
                return 1;
            }
            if (CellB == null)
            {
                return -1;
            }

            // Compare
            var outputInfoA = CellA.Row.Tag as OutputInformation;
            // Rows filled by UpdateRow carry their OutputInformation in Tag.
            var outputInfoB = CellB.Row.Tag as OutputInformation;
            
            return CompareOutput(outputInfoA, outputInfoB);
        }

        protected abstract int CompareOutput(OutputInformation a, OutputInformation b);
    }
}

#endregion

#region OutputInformationComparers

namespace VirtualCamera.UI
{
    internal class ReceiverComparer : OutputInformationComparer
    {
        public ReceiverComparer(TableModel tableModel, int column, System.Windows.Forms.SortOrder sortOrder)
            : base(tableModel, column, sortOrder)
        {
        }

        protected override int CompareOutput(OutputInformation a, OutputInformation b)
        {
            var addressA = a.Client.Address.GetAddressBytes();
            var addressB = b.Client.Address.GetAddressBytes();

            if (addressA.Length != addressB.Length)
            {
                if (addressA.Length < addressB.Length)
                {
                    return -1;
                }
                return 1;
            }
            
            for (var n = 0; n < addressA.Length; n++)
            {
                if (addressA[n] < addressB[n])
                {
                    return -1;
                }
                if (addressA[n] > addressB[n])
                {
                    return 1;
                }
            }
            
            return a.Client.Port.CompareTo(b.Client.Port);
        }
    }
    
    internal class ChannelComparer : OutputInformationComparer
    {
        public ChannelComparer(TableModel tableModel, int column, System.Windows.Forms.SortOrder sortOrder)
            : base(tableModel, column, sortOrder)
        {
        }

        protected override int CompareOutput(OutputInformation a, OutputInformation b)
        {
            // Compares the raw channel values rather than their displayed strings.
            return a.Channel.CompareTo(b.Channel);
        }
    }
    
    internal class FPSComparer : OutputInformationComparer
    {
        public FPSComparer(TableModel tableModel, int column, System.Windows.Forms.SortOrder sortOrder)
            : base(tableModel, column, sortOrder)
        { }

        protected override int CompareOutput(OutputInformation a, OutputInformation b)
        {
            // Compares the numeric frame rate rather than the formatted string.
            return a.FPS.CompareTo(b.FPS);
        }
    }
    
    internal class ResolutionComparer : OutputInformationComparer
    {
        public ResolutionComparer(TableModel tableModel, int column, System.Windows.Forms.SortOrder sortOrder)
            : base(tableModel, column, sortOrder)
        { }

        protected override int CompareOutput(OutputInformation a, OutputInformation b)
        {
            // Resolution is compared as a string, so for example "1280x720" sorts before
            // "640x480".
            return a.Resolution.CompareTo(b.Resolution);
        }
    }
    
    internal class FormatComparer : OutputInformationComparer
    {
        public FormatComparer(TableModel tableModel, int column, System.Windows.Forms.SortOrder sortOrder)
            : base(tableModel, column, sortOrder)
        { }

        protected override int CompareOutput(OutputInformation a, OutputInformation b)
        {
            // Compares the raw Format value rather than the parsed display name, so the order does
            // not follow the names alphabetically.
            return a.Format.CompareTo(b.Format);
        }
    }

	internal class DurationComparer : OutputInformationComparer
	{
		public DurationComparer(TableModel tableModel, int column, System.Windows.Forms.SortOrder sortOrder)
			: base(tableModel, column, sortOrder)
		{ }

		protected override int CompareOutput(OutputInformation a, OutputInformation b)
		{
			// Reads the elapsed TimeSpan that UpdateRow stored in each Duration cell's Data,
			// rather than using the OutputInformation arguments.
			var durationA = (TimeSpan) CellA.Data;
			var durationB = (TimeSpan) CellB.Data;

			return durationA.CompareTo(durationB);
		}
	}
    
    internal class BPSComparer : OutputInformationComparer
    {
        public BPSComparer(TableModel tableModel, int column, System.Windows.Forms.SortOrder sortOrder)
            : base(tableModel, column, sortOrder)
        {
        }

        protected override int CompareOutput(OutputInformation a, OutputInformation b)
        {
            // Compares the raw bytes per second rather than the formatted text, so kB/s and MB/s
            // values order correctly.
            return a.BPS.CompareTo(b.BPS);
        }
    }
}
#endregion
