/*
 * Shows the live status of recordings in a three-column table, one row per recording, and reports
 * which recording the user selects. Callers push RecordingInformation objects through
 * UpdateStatusForRecordingGroup or UpdateStatusForRecording. Each one is matched to a row by its
 * ID through AcquireRow, which reuses an existing row or appends a new one. UpdateStatus then
 * rewrites the state text, file name and formatted size. The whole information object is kept in
 * the state cell's Data, which SelectedRecording reads back, while the row's Tag holds the ID and
 * is what SelectionChanged passes on.
 */
using System;
using System.Windows.Forms;
using XPTable.Events;
using XPTable.Models;
using CameraEngine.Statistics;
using VirtualCamera.Process;
using CameraEngine;
using CameraEngine.Recording;
using CameraEngine.Config.Recording;

namespace VirtualCamera.UI.Recording
{
    public partial class RecordingStatusControl : UserControl
    {
        // Columns - order is important!
        private static readonly int StateColumn = 0;
        private static readonly int TargetColumn = 1;
        private static readonly int FileSizeColumn = 2;

        /// <summary>
        /// Raised only when a handler is attached. The argument is null when the new selection is
        /// empty.
        /// </summary>
        public event RecordingSelectionChangeHandler SelectionChanged;

        public RecordingInformation SelectedRecording
        {
            get
            {
                Row[] selectedItems = tableRecordings.SelectedItems;

                // Only the first selected row is used, and nothing selected gives null. The row's
                // tag is the recording's ID; its latest information is kept in the state cell.
                if (selectedItems.Length > 0)
                {
                    return selectedItems[0].Cells[StateColumn].Data as RecordingInformation;
                }

                return null;
            }
        }

        // ===========================================
        // Instance Methods
        // -------------------------------------------

        /// <summary>
        /// Constructs a new recording status control
        /// </summary>
        public RecordingStatusControl()
        {
            InitializeComponent();

            #region Init selection event
            // Forwards the table's own selection event so that outside code is told through
            // SelectionChanged.
            tableRecordings.SelectionChanged += new XPTable.Events.SelectionEventHandler(HandleSelectionChanged);
            #endregion
        }

        private void HandleSelectionChanged(object theSender, SelectionEventArgs theArgs)
        {
            if (SelectionChanged != null)
            {
                object targetRecording = null;
                // Only the first newly selected index is used. An empty selection leaves
                // targetRecording null, so listeners receive null.
                if (theArgs.NewSelectedIndicies.Length > 0)
                {
                    targetRecording = theArgs.TableModel.Rows[theArgs.NewSelectedIndicies[0]].Tag;
                }

                // The tag is cast with as, so a tag that is not a RecordingDescription also
                // reaches listeners as null.
                SelectionChanged(targetRecording as RecordingDescription);
            }
        }        

        private void tableRecordings_Click(object sender, EventArgs e)
        {
        }

        public void UpdateStatusForRecordingGroup(RecordingInformationList theStatusList)
        {
            // BeginUpdate and EndUpdate bracket the loop so the changes for the whole list are
            // applied as one batch rather than one recording at a time.
            tableRecordings.BeginUpdate();
            foreach (RecordingInformation statusInfo in theStatusList)
            {
                UpdateStatusForRecording(statusInfo);
            }
            tableRecordings.EndUpdate();
        }

        public void UpdateStatusForRecording(RecordingInformation theStatus)
        {
            // Rows are keyed by the recording's ID, so repeated updates for one recording
            // overwrite the same row instead of adding new ones.
            Row row = AcquireRow(theStatus.ID);
            UpdateStatus(row, theStatus);
        }

        /// <summary>
        /// Maps each known state to its display text. Any other value throws, which ends the update
        /// for that recording and the rest of a group loop.
        /// </summary>
        private string ExtractStateString(RecordingState theState)
        {
            string result;
            switch (theState)
            {
                case RecordingState.Initializing :                    
                    result = "Initializing";
                    break;
                case RecordingState.Starting :
                    result = "Starting";
                    break;
                case RecordingState.Recording :
                    result = "Recording";
                    break;
                case RecordingState.Stopping :
                    result = "Stopping";
                    break;
                case RecordingState.Failed :
                    result = "Failed!";
                    break;
                case RecordingState.Stopped :
                    result = "Stopped";
                    break;
                case RecordingState.Finalizing:
                    result = "Finalizing";
                    break;
                default:
                    throw new Exception("Unknown state");
            }

            return result;
        }

        private void UpdateStatus(Row theRow, RecordingInformation theStatus)
        {
            theRow.Cells[StateColumn].Text = ExtractStateString(theStatus.State);
            // The stored object is what SelectedRecording returns, and it is replaced on every
            // update, so the selection always reads the latest status.
            theRow.Cells[StateColumn].Data = theStatus;
            theRow.Cells[TargetColumn].Text = theStatus.Filename;
            theRow.Cells[FileSizeColumn].Text = DataToStringHelper.FileSizeToString(theStatus.FileSize);
        }

        /// <summary>
        /// Linear scan over every row for each update. Both operands of == are typed object, so a
        /// row matches only when its tag is the very same instance as theRecording. Returns null
        /// when no row matches.
        /// </summary>
        private Row LookupRow(Object theRecording)
        {
            foreach (Row row in tableRecordings.TableModel.Rows)
            {
                Object lookupTag = row.Tag;
                
                if (lookupTag == theRecording)
                    return row;
            }

            return null;
        }

        private Row AcquireRow(Object theRecording)
        {
            Row theRow = LookupRow(theRecording);

            if (theRow == null)
            {
                theRow = new Row();

                // One empty cell per column keeps the column index constants valid for the new
                // row. The cells get their text only later, in UpdateStatus.
                for (int i = 0; i < tableRecordings.ColumnModel.Columns.Count; i++)
                {
                    theRow.Cells.Add(new Cell());
                }

                theRow.Tag = theRecording;

                // Rows are only ever appended here, never removed, so the table grows by one row
                // for each distinct ID seen.
                tableRecordings.TableModel.Rows.Add(theRow);
            }

            return theRow;
        }
    }
}
