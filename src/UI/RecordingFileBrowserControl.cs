using System;
using System.ComponentModel;
using System.Windows.Forms;

using System.IO;
using System.Collections;

using CameraEngine.Config.MPEG4;
using CameraEngine.Config.MJPEG;

using VirtualCamera.Data;

namespace VirtualCamera.UI
{
	/// <summary>
	///  User control to browse a directory's contents. The user
	/// can browse any directory and all .vcc files will be displayed
	/// in a list.
	/// </summary>
	public partial class RecordingFileBrowserControl : UserControl
    {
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
		public RecordingFileBrowserControl()
        {
            InitializeComponent();
        }

		/// <summary>
		/// Gets/sets the directory to display.
		/// </summary>
		[Browsable(true)]
		[Category("Behavior")]
        public string CurrentPath
        {
            // This can be typed text that has not been scanned yet.
            get { return textBoxDirectory.Text; }
            set 
            {
                // Assigning the path already shown does not rescan. Enter and the browse dialog
                // always do.
                if (textBoxDirectory.Text != value)
                {
                    DisplayFolder(value);
                }
            }
        }

		/// <summary>
		/// Method to display a directory.
		/// </summary>
		/// <param name="thePath">directory to display</param>
		private void DisplayFolder(string thePath)
		{
			// The text box is set first because the scan started below reads its path through
			// CurrentPath.
			textBoxDirectory.Text = thePath;
			folderBrowserDialog.SelectedPath = thePath;
			UpdateListOfRecordings();
		}

		/// <summary>
		/// Gets the list of recordings selected.
		/// </summary>
		[Browsable(false)]
		internal ArrayList SelectedRecordings
		{
			// get
			get
			{
				return playbackSourcesControl.GetAllSelectedSources();
			}
		}

		/// <summary>
		/// Gets number of recordings selected
		/// </summary>
		[Browsable(false)]
		public int SelectionCount
		{
			// get
			get
			{
				return playbackSourcesControl.SelectionCount;
			}
		}

		/// <summary>
		/// Gets/sets value for if multiselect is allowed.
		/// </summary>
		[Category("Behavior")]
		[Browsable(true)]
		[DefaultValue(true)]
		public bool MultiSelect
		{
			// get
			get
			{
				return playbackSourcesControl.MultiSelect;
			}

			// set
			set
			{
				playbackSourcesControl.MultiSelect = value;
			}
		}


		/// <summary>
		/// Gets/sets column settings
		/// </summary>
		[Browsable(false)]
		internal ColumnSettings[] ColumnSettings
		{
			// get
			get
			{
				// return playbackSourcesControl columns settings
				return playbackSourcesControl.ColumnSettings;
			}

			// set
			set
			{
				// set playbackSourcesControl columns settings
				playbackSourcesControl.ColumnSettings = value;
			}
		}

		private void buttonDirectory_Click(object sender, EventArgs e)
		{
			// setup
			folderBrowserDialog.SelectedPath = textBoxDirectory.Text;

			// show dialog
			if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
			{
				// display folder
				DisplayFolder(folderBrowserDialog.SelectedPath);
			}
		}

		/// <summary>
		/// Populates the listbox with files with a .vcc extension.
		/// </summary>
		private void UpdateListOfRecordings()
		{
			// clear list
			playbackSourcesControl.Clear();

			// check if busy
			if (backgroundWorker.IsBusy)
			{
				// stop
				backgroundWorker.CancelAsync();
			}
			else
			{
				// reset progress bar
				progressBar.Value = 0;
				// The worker reports i * 100 / file count. With 4 files the bar shows 0, 25, 50
				// and 75, and it is hidden on completion without reaching 100.
				progressBar.Visible = true;
				
				// start
				backgroundWorker.RunWorkerAsync(CurrentPath);
			}			
		}

		/// <summary>
		/// Method that does the actual work and is called from a different thread.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			// cast
			string aPath = e.Argument as string;

			// check if valid
			if (aPath != null && Directory.Exists(aPath))
			{
				// get list of files
				string[] aFiles = Directory.GetFiles(aPath, "*.vcc");

				// check for cancel, quit
				for (int i = 0; i < aFiles.Length && !backgroundWorker.CancellationPending; i++)
				{
					// open file
					object aRecordDescription = LoadFileDescription(aFiles[i]);

					// show progress
					backgroundWorker.ReportProgress(i * 100 / aFiles.Length, aRecordDescription);
				}
			}
		}

		/// <summary>
		/// Tries to open given file and display data.
		/// </summary>
		/// <param name="aFile"></param>
		private object LoadFileDescription(string aFile)
		{
			// try MPEG4
			try
			{
				// MJPEG parsing below is tried only if creating this description throws. A null
				// result still reaches the list, which ignores types it does not know.
				return new MPEG4FileDescription() { File = aFile };
			}
			catch (Exception)
			{
			}

			// try MJPEG
			try
			{
				// open file
				return MJPEGFileSourceDescription.Parse(aFile);
			}
			catch (Exception) { }

			// if the code got down here then it wasn't able to convert it
			return null;
		}

		/// <summary>
		/// Called when done, just hide progress bar.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// hide
			progressBar.Visible = false;

			// if the search was cancelled for a new directory, restart
			if (e.Cancelled || backgroundWorker.CancellationPending)
			{
				// A scan cancelled for a new folder is restarted here with whatever path is in the
				// text box now. This way, rapid changes end with a scan of the last path.
				UpdateListOfRecordings();
			}
		}

		/// <summary>
		/// Method to add new recordings to listview, does so
		/// from the main UI thread to ensure safety
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// update progress
			progressBar.Value = e.ProgressPercentage;

			// display
			playbackSourcesControl.DisplayDescription(e.UserState);
		}

		/// <summary>
		/// Method to respond when key is pressed in textbox(search for directory)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void textBoxDirectory_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			// check if enter, if so just search
			if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
			{
				// Enter always rescans, even when the path is unchanged.
				DisplayFolder(textBoxDirectory.Text);
			}
		}

		/// <summary>
		/// Method to pass off SelectionChanged event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void playbackSourcesControl_SelectionChanged(object sender, EventArgs e)
		{
			// raise event
			if (SelectionChanged != null)
			{
				// Re-raised with this control as sender.
				SelectionChanged(this, e);
			}
		}

		/// <summary>
		/// Method to pass off double click  event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void playbackSourcesControl_DoubleClickRow(object sender, EventArgs e)
		{
			// raise event
			if (DoubleClickRow != null)
			{
				DoubleClickRow(this, e);
			}
		}
	}
}
