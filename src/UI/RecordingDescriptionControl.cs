/*
 * Shows recording descriptions in an XPTable, one read-only row per description, with the
 * description object kept in the row's Tag so that selection and edits map back to descriptions
 * without a separate list. Table events are forwarded as the control's own events: selection
 * indices, a double-click on a single row, the Delete key, and the row count after each add,
 * removal or clear. Rows are filled by FillRow, which for any non-MJPEG description reads
 * resolution and fps through RecordingManager's source lookup; a SourceChanged event from the
 * manager therefore refills every row.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using CameraEngine.Config.Recording;
using VirtualCamera.Data;
using VirtualCamera.Process;
using XPTable.Models;

namespace VirtualCamera.UI
{
    /// <summary>
    /// Lists the recording descriptions, one row each with file, source, channel, format,
    /// resolution and fps. The row's Tag is its description.
    /// </summary>
    public class RecordingDescriptionControl : UserControl
    {
        private Table tableDescriptions;

        /// <summary>Raised with the selected row indices whenever the selection changes.</summary>
        public event SelectionEventHandler SelectionChanged;
        /// <summary>Raised with the description of a row that is double-clicked.</summary>
        public event TableEditEventHandler EditDescription;
        /// <summary>Raised whenever rows are added or removed.</summary>
        public event NumDescriptionsChangedHandler NumDescriptionsChanged;
        /// <summary>Raised when Delete is pressed in the list.</summary>
        public event DeleteEventHandler DeletePressed;

        public RecordingDescriptionControl()
        {
            ColumnModel columnModel = new ColumnModel();
            foreach (string header in new string[] { "File", "Source", "Channel", "Format", "Resolution", "FPS" })
            {
                // File is 200 pixels wide and every other column is 80; Editable false keeps the
                // cells read-only.
                columnModel.Columns.AddRange(new Column[] { new TextColumn() { Text = header, Width = header == "File" ? 200 : 80, Editable = false } });
            }
            tableDescriptions = new Table()
            {
                Dock = DockStyle.Fill, ColumnModel = columnModel, TableModel = new TableModel(),
                FullRowSelect = true, MultiSelect = true, NoItemsText = ""
            };
            tableDescriptions.SelectionChanged += delegate(object theSender, XPTable.Events.SelectionEventArgs theArgs)
            {
                if (SelectionChanged != null)
                    SelectionChanged(theArgs.NewSelectedIndicies);
            };
            tableDescriptions.CellDoubleClick += delegate
            {
                // A double-click raises EditDescription only when exactly one row is selected, so
                // a multi-row selection is never edited.
                if (EditDescription != null && SelectedDescriptions.Length == 1)
                    EditDescription(SelectedDescriptions[0]);
            };
            tableDescriptions.KeyDown += delegate(object theSender, KeyEventArgs theArgs)
            {
                if (theArgs.KeyCode == Keys.Delete && DeletePressed != null)
                    DeletePressed();
            };
            Controls.Add(tableDescriptions);

            // A changed source sets the resolution and fps of every description on its channel.
            RecordingManager.SourceChanged += delegate
            {
                // Each row is refilled from its own Tag, so the description stays the same and
                // only the derived cells change.
                foreach (Row row in tableDescriptions.TableModel.Rows)
                {
                    FillRow(row, (RecordingDescription)row.Tag);
                }
                // Invalidate repaints the table, because cell text was changed in place.
                tableDescriptions.Invalidate();
            };
        }

        public RecordingDescription[] SelectedDescriptions
        {
            get
            {
                List<RecordingDescription> result = new List<RecordingDescription>();
                // Each selected row's Tag is cast back to its description; FillRow sets the Tag
                // before any row is added.
                foreach (Row row in tableDescriptions.SelectedItems)
                {
                    result.Add((RecordingDescription)row.Tag);
                }
                return result.ToArray();
            }
        }

        public void AddNewDescription(RecordingDescription theDescription)
        {
            Row row = new Row();
            // One empty cell per column is created first, because FillRow writes cells 0 to 5 by
            // index.
            for (int i = 0; i < tableDescriptions.ColumnCount; i++)
            {
                row.Cells.Add(new Cell());
            }
            FillRow(row, theDescription);
            tableDescriptions.TableModel.Rows.Add(row);
            RaiseNumDescriptionsChanged();
        }

        public void ReplaceDescription(RecordingDescription theOldDescription, RecordingDescription theNewDescription)
        {
            foreach (Row row in tableDescriptions.TableModel.Rows)
            {
                // Rows are matched by reference, not by equality; a description not in the table
                // leaves it unchanged and raises nothing.
                if (row.Tag == theOldDescription)
                {
                    // FillRow also replaces the row's Tag with the new description, so later
                    // lookups find the new object.
                    FillRow(row, theNewDescription);
                    tableDescriptions.Invalidate();
                    return;
                }
            }
        }

        public void RemoveSelectedDescriptions_StreamManager()
        {
            // Only selected rows are removed; the count event follows so that the owner can update
            // its buttons.
            tableDescriptions.TableModel.Rows.RemoveRange(tableDescriptions.SelectedItems);
            RaiseNumDescriptionsChanged();
        }

        public void Clear()
        {
            tableDescriptions.TableModel.Rows.Clear();
            RaiseNumDescriptionsChanged();
        }

        private void RaiseNumDescriptionsChanged()
        {
            if (NumDescriptionsChanged != null)
                NumDescriptionsChanged(tableDescriptions.RowCount);
        }

        /// <summary>
        /// An MPEG-4 description's resolution and fps are those of its camera channel's source.
        /// </summary>
        private static void FillRow(Row theRow, RecordingDescription theDescription)
        {
            string resolution = "", fps = "";
            MJPEGRecordingDescription mjpeg = theDescription as MJPEGRecordingDescription;
            if (mjpeg != null)
            {
                resolution = mjpeg.Resolution;
                fps = DataToStringHelper.FPSToString(mjpeg.FPS);
            }
            else
            {
                // The source is looked up by the description's address, VAPIX port and channel;
                // with no source, or no MPEG-4 settings, both cells stay empty.
                RecordingSource source = RecordingManager.LookupSource(theDescription.Address, theDescription.VAPIXPort, theDescription.Channel);
                if (source != null && source.MPEG4Settings != null)
                {
                    resolution = source.MPEG4Settings.Resolution;
                    fps = DataToStringHelper.FPSToString(source.MPEG4Settings.FPS);
                }
            }

            theRow.Tag = theDescription;
            theRow.Cells[0].Text = theDescription.Filename;
            theRow.Cells[1].Text = theDescription.Address + ":" + theDescription.VAPIXPort;
            theRow.Cells[2].Text = theDescription.Channel.ToString();
            // The format column shows the description's Type as converted by FormatTypeContainer.
            theRow.Cells[3].Text = FormatTypeContainer.Parse(theDescription.Type).ToString();
            theRow.Cells[4].Text = resolution;
            theRow.Cells[5].Text = fps;
        }
    }
}
