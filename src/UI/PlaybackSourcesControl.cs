using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using CameraEngine.Data.MJPEG;

using VirtualCamera.Data;
using VirtualCamera.Process;

using CameraEngine.Config;
using CameraEngine.Config.MJPEG;
using CameraEngine.Config.MPEG4;

namespace VirtualCamera.UI
{
	/// <summary>
	/// User control to display sources of data in a PlaybackConfiguration.
	/// </summary>
	public partial class PlaybackSourcesControl : UserControl
	{
		/// <summary>
		/// Indexes of the table's columns.
		/// </summary>
		private enum ColumnIndex
		{
			/// <summary>
			/// These values index row cells and must follow the order the columns are added to
			/// columnModelSources in the designer: Filename, Resolution, FPS, Format, Description.
			/// </summary>
			Name = 0,
			Resolution = 1,
			FPS = 2,
			Format = 3,
			Description = 4
		}

		/// <summary>
		/// Event for when a user double clicks a row.
		/// </summary>
		[Category("Action")]
		public event EventHandler DoubleClickRow;

		/// <summary>
		/// Event for when a user selects a new row(s).
		/// </summary>
		[Category("Action")]
		public event EventHandler SelectionChanged;

		/// <summary>
		/// Constructor
		/// </summary>
		public PlaybackSourcesControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Gets/sets the context menu to display when the user
		/// right clicks anywhere in the control.
		/// </summary>
		public ContextMenuStrip ContextMenuStrip
		{
			get { return tableSources.ContextMenuStrip; }
			set { tableSources.ContextMenuStrip = value; }
		}

		/// <summary>
		/// Gets/sets the text to display when there are no rows.
		/// </summary>
		[Browsable(true)]
		[Category("Appearance")]
		public string NoItemsText
		{
			get { return tableSources.NoItemsText; }
			set { tableSources.NoItemsText = value; }
		}

		/// <summary>
		/// Returns true if user is allowed multi-select.
		/// </summary>
		[DefaultValue(true)]
		[Category("Behavior")]
		[Browsable(true)]
		public bool MultiSelect
		{
			get { return tableSources.MultiSelect; }
			set { tableSources.MultiSelect = value; }
		}

		/// <summary>
		/// Gets number of sources/rows selected.
		/// </summary>
		[Browsable(false)]
		public int SelectionCount
		{
			get { return tableSources.TableModel.Selections.SelectedItems.Length; }
		}

		/// <summary>
		/// Gets/sets the settings for the columns
		/// </summary>
		[Browsable(false)]
		internal ColumnSettings[] ColumnSettings
		{
			// get
			get
			{
				// create the struct instances
				List<ColumnSettings> aSettings = new List<ColumnSettings>();
				// Settings are keyed by column header text, so renaming a column's Text makes
				// previously saved settings stop matching.
				ColumnSettings aSetting;

				// go through existing columns and grab the column
				// settings from them
				foreach (XPTable.Models.Column aColumn in tableSources.ColumnModel.Columns)
				{
					// new column setting
					aSetting = new ColumnSettings();

					// grab values
					aSetting.ColumnName = aColumn.Text;
					aSetting.Width = aColumn.Width;
					aSetting.Visible = aColumn.Visible;

					// add it
					aSettings.Add(aSetting);
				}

				// done
				return aSettings.ToArray();
			}

			// set
			set
			{
				// go through the settings given
				foreach (ColumnSettings aSetting in value)
				{
					// go through all existing columns
					foreach (XPTable.Models.Column aColumn in tableSources.ColumnModel.Columns)
					{
						// find a column which matches with the given names
						if (aColumn.Text == aSetting.ColumnName)
						{
							// set column's width and visiblility
							aColumn.Width = aSetting.Width;
							// A setting whose name matches no column is ignored, and columns with
							// no setting keep their current width and visibility. Only the first
							// column with a matching header is changed.
							aColumn.Visible = aSetting.Visible;

							// done
							break;
						};
					}
				}

			}


		}

		/// <summary>
		/// Returns an ArrayList of currently selected sources.
		/// Each entry in the array represents a developer instance
		/// of the source.
		/// </summary>
		public ArrayList GetAllSelectedSources()
		{
			// create return list
			ArrayList aList = new ArrayList();

			// go through every selected row
			foreach (XPTable.Models.Row aRow in tableSources.SelectedItems)
			{
				// check if it has a source
				if (aRow.Tag != null)
				{
					// Rows without a Tag are skipped. Each Tag is the description object the row
					// was built from.
					aList.Add(aRow.Tag);
				}
			}

			return aList;
		}

		/// <summary>
		/// Removes all selected sources
		/// </summary>
		public void RemoveSelected()
		{
			// Updates are suspended so the removal repaints once. The selection is cleared
			// afterwards so nothing stays selected.
			tableSources.BeginUpdate();
			tableSources.TableModel.Rows.RemoveRange(tableSources.SelectedItems);
			tableSources.TableModel.Selections.Clear();
			tableSources.EndUpdate();
		}

		/// <summary>
		/// Removes every row 
		/// </summary>
		public void Clear()
		{
			// The selection is cleared before the rows it refers to are removed.
			tableSources.TableModel.Selections.Clear();
			tableSources.TableModel.Rows.Clear();
		}

		/// <summary>
		/// Method to replace one source with another
		/// </summary>
		/// <param name="theOldDescription">source to replace</param>
		/// <param name="theNewDescription">new source</param>
		public void ReplaceDescription(object theOldDescription, object theNewDescription)
		{
			// go through every row
			foreach (XPTable.Models.Row aRow in tableSources.TableModel.Rows)
			{
				// check if this one match
				if (aRow.Tag == theOldDescription)
				{
					// replace
					aRow.Tag = theNewDescription;

					// check type
					if (theNewDescription is MJPEGBaseSourceDescription)
					{
						// display
						FillRowDetails(aRow, theNewDescription as MJPEGBaseSourceDescription);
					}
					else
					{
						// display
						FillRowDetails(aRow, theNewDescription as MPEG4Description);
					}
				}
			}
		}

		/// <summary>
		/// Resort rows in columns
		/// </summary>
		public void ReSortRows()
		{
			// variables
			int aColumnIndex = tableSources.SortingColumn;
			// -1 means no column has been sorted yet, so the sort order is then read from the
			// first column.
			if (aColumnIndex == -1)
				aColumnIndex = 0;
			SortOrder aSortOrder = tableSources.ColumnModel.Columns[aColumnIndex].SortOrder;

			// sort
			tableSources.Sort(tableSources.SortingColumn, aSortOrder, true);
		}

		#region Display Sources
		/// <summary>
		/// Method to display a list of MJPEG descriptions
		/// </summary>
		/// <param name="theDescriptions">descriptions to display</param>
		public void DisplayMJPEGDescriptions(SourceDescriptionList theDescriptions)
		{
			// foreach casts every item, so a list holding any other type throws
			// InvalidCastException part-way through, after the earlier rows were already added.
			foreach (MJPEGBaseSourceDescription aDesc in theDescriptions)
			{
				AddMJPEGDescription(aDesc);
			}
		}

		/// <summary>
		/// Method to display a list of MPEG4 descriptions
		/// </summary>
		/// <param name="theDescriptions">descriptions to display</param>
		public void DisplayMPEG4Descriptions(List<MPEG4Description> theDescriptions)
		{
			foreach (MPEG4Description aDesc in theDescriptions)
			{
				AddMPEG4Description(aDesc);
			}
		}


		/// <summary>
		/// Method to display a description
		/// </summary>
		/// <param name="theDescription">description to display</param>
		public void DisplayDescription(object theDescription)
		{
			// checking type
			if (theDescription is MJPEGBaseSourceDescription)
			{
				// display
				AddMJPEGDescription(theDescription as MJPEGBaseSourceDescription);
			}
			else if (theDescription is MPEG4Description)
			{
				// display
				AddMPEG4Description(theDescription as MPEG4Description);
			}
		}

		/// <summary>
		/// Method to add row to table and display details.
		/// </summary>
		/// <param name="theDescription">MJPEG description to display</param>
		private void AddMJPEGDescription(MJPEGBaseSourceDescription theDescription)
		{
			// create the row
			XPTable.Models.Row aRow = CreateRow();

			// connect description with row
			aRow.Tag = theDescription;
			
			// update the visual elements
			FillRowDetails(aRow, theDescription);

			// add to table
			tableSources.TableModel.Rows.Add(aRow);
		}

		/// <summary>
		/// Method to add row to table and display details.
		/// </summary>
		/// <param name="theDescription">MPEG4 description to display</param>
		private void AddMPEG4Description(MPEG4Description theDescription)
		{
			// create the row
			XPTable.Models.Row aRow = CreateRow();

			// connect description with row
			aRow.Tag = theDescription;

			// update the visual elements
			FillRowDetails(aRow, theDescription);

			// add to table
			tableSources.TableModel.Rows.Add(aRow);
		}

		
		/// <summary>
		/// Method to display MJPEG details in a row.
		/// </summary>
		/// <param name="aRow">row to display fields in</param>
		/// <param name="aDescription">source to display</param>
		private void FillRowDetails(XPTable.Models.Row aRow, MJPEGBaseSourceDescription aDescription)
		{
			// set format
			aRow.Cells[(int)ColumnIndex.Format].Text = FormatTypeContainer.MJPEG.ToString();

			// update columns
			if (aDescription is MJPEGLiveSourceDescription)
			{
				// cast
				MJPEGLiveSourceDescription aSource = aDescription as MJPEGLiveSourceDescription;

				// display values
				aRow.Cells[(int)ColumnIndex.Name].Text = string.Format(
					Properties.Resources.PlaybackSourcesControl_LiveName,
					aSource.Address,
					aSource.Port ?? 80,
					aSource.Channel);

				// Live MJPEG rows leave Resolution and FPS empty. The name above falls back to
				// port 80 when Port is null.
				aRow.Cells[(int)ColumnIndex.Description].Text = Properties.Resources.
					PlaybackSourcesControl_LiveDescription;
			}
			else if (aDescription is MJPEGFileSourceDescription)
			{
				// cast
				MJPEGFileSourceDescription aSource = aDescription as MJPEGFileSourceDescription;

				// Only the file name, without folder or extension, is shown. The full description
				// stays in the row's Tag.
				aRow.Cells[(int)ColumnIndex.Name].Text = Path.GetFileNameWithoutExtension(aSource.Filename);

				if (aSource.IsValid)
				{
					aRow.Cells[(int)ColumnIndex.Resolution].Text = aSource.MediaDescription.ResolutionString;
					aRow.Cells[(int)ColumnIndex.FPS].Text = DataToStringHelper.FPSToString(aSource.MediaDescription.FPS);
					aRow.Cells[(int)ColumnIndex.Description].Text = aDescription.TextDescription;

					// The colour is set in both branches because ReplaceDescription refills
					// existing rows that may already have been drawn red.
					aRow.ForeColor = Color.FromKnownColor(KnownColor.ControlText);
				}
				else
				{
					// Appends to the name just set, so a file named cam1 shows as cam1 followed by
					// the no-access text.
					aRow.Cells[(int)ColumnIndex.Name].Text += " " + Properties.Resources.PlaybackSourcesControl_NoFileAccess;
					aRow.Cells[(int)ColumnIndex.Resolution].Text = Properties.Resources.PlaybackSourcesControl_NotAvailable;
					aRow.Cells[(int)ColumnIndex.FPS].Text = Properties.Resources.PlaybackSourcesControl_NotAvailable;
					aRow.Cells[(int)ColumnIndex.Description].Text = Properties.Resources.PlaybackSourcesControl_NotAvailable;

					aRow.ForeColor = Color.Red;
				}
			}
		}

		/// <summary>
		/// Method to display MPEG4 details in a row.
		/// </summary>
		/// <param name="aRow">row to display fields in</param>
		/// <param name="aDescription">source to display</param>
		private void FillRowDetails(XPTable.Models.Row aRow, MPEG4Description aDescription)
		{
			// fill in common attributes
			aRow.Cells[(int)ColumnIndex.Resolution].Text = aDescription.Resolution;
			aRow.Cells[(int)ColumnIndex.FPS].Text = DataToStringHelper.FPSToString(aDescription.FPS);
			// Any content type other than MPEG4 is shown as H264.
			if (aDescription.ContentType == MPEGContentType.MPEG4)
			{
				aRow.Cells[(int)ColumnIndex.Format].Text = FormatTypeContainer.MPEG4.ToString();
			}
			else
			{
				aRow.Cells[(int)ColumnIndex.Format].Text = FormatTypeContainer.H264.ToString();
			}

			// update columns
			if (aDescription is MPEG4LiveDescription)
			{
				// cast
				MPEG4LiveDescription aDesc = (aDescription as MPEG4LiveDescription);

				// fill cells
				aRow.Cells[(int)ColumnIndex.Name].Text = string.Format(
					Properties.Resources.PlaybackSourcesControl_LiveName,
					aDesc.Address.ToString(),
					554,
					aDesc.Channel);

				// Unlike MJPEG, the live name above always shows port 554.
				aRow.Cells[(int)ColumnIndex.Description].Text = Properties.Resources.
					PlaybackSourcesControl_LiveDescription;
			}
			else if (aDescription is MPEG4FileDescription)
			{
				// cast
				MPEG4FileDescription aFile = (aDescription as MPEG4FileDescription);

				aRow.Cells[(int)ColumnIndex.Name].Text = Path.GetFileNameWithoutExtension(aFile.File);
				
				
				// check of file or bookmarks are accessable
				if (aFile.IsValid)
				{
					// Readable files keep the resolution and FPS set above.
					aRow.Cells[(int)ColumnIndex.Description].Text = aDescription.TextDescription;
					aRow.ForeColor = Color.FromKnownColor(KnownColor.ControlText);
				}
				else
				{
					aRow.Cells[(int)ColumnIndex.Name].Text += " " + Properties.Resources.PlaybackSourcesControl_NoFileAccess;
					// Overwrites the resolution and FPS filled in at the top of this method.
					aRow.Cells[(int)ColumnIndex.Resolution].Text = Properties.Resources.PlaybackSourcesControl_NotAvailable;
					aRow.Cells[(int)ColumnIndex.FPS].Text = Properties.Resources.PlaybackSourcesControl_NotAvailable;
					aRow.Cells[(int)ColumnIndex.Description].Text = Properties.Resources.PlaybackSourcesControl_NotAvailable;

					aRow.ForeColor = Color.Red;
				}
			}
		}
		#endregion

		/// <summary>
		/// Method to create a row in the table.
		/// </summary>
		/// <returns>new row</returns>
		private XPTable.Models.Row CreateRow()
		{
			// One empty cell is made per column, so every ColumnIndex value is a valid cell index
			// when the fill methods write to it.
			XPTable.Models.Cell[] aCells = new XPTable.Models.Cell[tableSources.ColumnCount];
			for (int i = 0; i < aCells.Length; i++)
			{
				aCells[i] = new XPTable.Models.Cell("");
			}
			return new XPTable.Models.Row(aCells);
		}

		/// <summary>
		/// Method for when a cell is double clicked
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tableSources_CellDoubleClick(object sender, XPTable.Events.CellMouseEventArgs e)
		{
			// raise event
			if (DoubleClickRow != null)
			{
				// Raised for any cell. The event carries no row, so handlers read the current
				// selection.
				DoubleClickRow(this, new EventArgs());
			}
		}

		/// <summary>
		/// Method for when the table's selection changes.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tableSources_SelectionChanged( object sender, XPTable.Events.SelectionEventArgs e )
		{
			// raise event
			if (SelectionChanged != null)
			{
				SelectionChanged(this, new EventArgs());
			}
		}

		/// <summary>
		/// Method for when a key is pressed in the table.
		/// Used to enable Control+A to select all
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tableSources_KeyDown(object sender, KeyEventArgs e)
		{
			// check if this is a control+A
			if (e.KeyCode == Keys.A &&
				e.Modifiers == Keys.Control &&
				tableSources.RowCount > 0)
			{
				// select all
				tableSources.TableModel.Selections.AddCells(0, 0, tableSources.RowCount - 1, tableSources.ColumnCount - 1);
			}
		}
	}
}
