/*
 * Edits the channels of a virtual camera and the playback sources of each channel. UpdateUI copies
 * the camera's channels into list box items. The buttons then change the selected item's MJPEG and
 * MPEG4 lists and the two source views together. ConfigureCamera writes the items back to the
 * camera in list order. Sources of the file description types appear in the recordings view and
 * all others in the live view. Column layouts are kept in static fields: BeforeHide saves them and
 * the next instance's constructor restores them.
 */
namespace VirtualCamera.UI.Configuration
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using CameraEngine.Config;
	using CameraEngine.Config.MJPEG;
	using CameraEngine.Config.MPEG4;
	using VirtualCamera.Data;

	public class PlaybackControl : UserControl, IConfigPage
	{
		#region Types

		/// <summary>
		/// Pairs a Channel with its zero-based position in the list box. Because DisplayMember is
		/// normally empty, the list shows ToString, so Index 0 appears as "1".
		/// </summary>
		private class ListBoxChannelItem
		{
			#region Properties

			/// <summary>
			/// Gives the same one-based number as ToString. buttonRemoveChannel_Click briefly sets
			/// it as the DisplayMember to force the list to redraw.
			/// </summary>
			public int DisplayIndex
			{
				get { return(this.Index + 1); }
			}

			#endregion

			#region Constructors

			public ListBoxChannelItem(int theIndex, Channel theChannel)
			{
				this.Index = theIndex;
				this.Channel = theChannel;
			}

			#endregion

			#region Implementation of Object

			public override string ToString()
			{
				return((Index + 1).ToString());
			}

			#endregion

			#region Fields

			/// <summary>
			/// Must match the item's position in listBoxChannels. AddChannel sets it from the item
			/// count and buttonRemoveChannel_Click renumbers the items after a removal.
			/// </summary>
			public int			Index;
			public Channel		Channel;

			#endregion
		}

		#endregion

		#region Constructors

		public PlaybackControl()
		{
			this.InitializeComponent();

			// The statics are null until some instance has been hidden once, so a first-ever
			// instance keeps its designer column layout.
			if (PlaybackControl.myLastColumnSettings != null)
			{
				this.playbackSourcesControl.ColumnSettings	= PlaybackControl.myLastColumnSettings;
			}

			if (PlaybackControl.myLastLiveColumnSettings != null)
			{
				this.livePlaybackSourcesControl.ColumnSettings	= PlaybackControl.myLastLiveColumnSettings;
			}

			// No channel is selected yet at this point, so both Add source buttons start disabled.
			this.UpdatePlaybackButtonStates();
		}

		#endregion

		#region Methods

		/// <summary>
		/// Hides the channel list when the camera is not a video server, which leaves only the
		/// selected first channel editable. Ensures that at least one channel exists and that it is
		/// selected.
		/// </summary>
		private void DisplayAsVideoServer(bool theVideoServer)
		{
			this.splitContainerChannelsRecordings.Panel1Collapsed	= (!theVideoServer);

			if (this.listBoxChannels.Items.Count > 0)
			{
				this.listBoxChannels.SelectedItem	= this.listBoxChannels.Items[0];
			}
			else
			{
				this.AddChannel();
			}

			// Called directly because re-selecting an item that is already selected raises no
			// SelectedIndexChanged. The group box title must still switch to the text for the new
			// mode.
			this.DisplayChannelRecordings((ListBoxChannelItem)this.listBoxChannels.Items[0]);
		}

		/// <summary>
		/// Builds a new Channel for each camera channel and copies both of its source lists into
		/// it. The camera's own Channel objects are never placed in the list box.
		/// </summary>
		private void DisplayAvailableChannels(IGenericVirtualCamera theCamera)
		{
			this.listBoxChannels.Items.Clear();

			for (int i = 0; i < theCamera.Channels.Count; i++)
			{
				Channel channel = new Channel();
				channel.MJPEG.AddRange(theCamera.Channels[i].MJPEG);
				channel.MPEG4.AddRange(theCamera.Channels[i].MPEG4);
				this.listBoxChannels.Items.Add(new ListBoxChannelItem(i, channel));
			}

			if (this.listBoxChannels.Items.Count > 0)
			{
				this.listBoxChannels.SelectedItem	= this.listBoxChannels.Items[0];
			}
			else
			{
				// A camera with no channels still gets one blank channel, so a selection always
				// exists afterwards.
				Channel channel = new Channel();
				this.listBoxChannels.Items.Add(new ListBoxChannelItem(0, channel));
				this.listBoxChannels.SelectedItem	= this.listBoxChannels.Items[0];
			}
		}

		private void DisplayChannelRecordings(ListBoxChannelItem theChannel)
		{
			if (this.myIsVideoServer)
			{
				// For a video server the title shows the one-based number, so Index 2 gives
				// channel 3. A null item falls back to 1.
				int channelNumber = theChannel != null ? theChannel.Index + 1 : 1;
				this.groupBoxChannelSources.Text	= String.Format(Properties.Resources.Configuration_ChannelRecordings, channelNumber);
			}
			else
			{
				this.groupBoxChannelSources.Text	= Properties.Resources.Configuration_ChannelRecordings_Camera;
			}

			this.playbackSourcesControl.Clear();
			this.livePlaybackSourcesControl.Clear();

			if (theChannel != null)
			{
				foreach (MJPEGBaseSourceDescription description in theChannel.Channel.MJPEG)
				{
					// Only file descriptions go to the recordings view. Every other MJPEG
					// description is treated as live.
					if (description is MJPEGFileSourceDescription)
					{
						this.playbackSourcesControl.DisplayDescription(description);
					}
					else
					{
						this.livePlaybackSourcesControl.DisplayDescription(description);
					}
				}

				foreach (MPEG4Description description in theChannel.Channel.MPEG4)
				{
					if (description is MPEG4FileDescription)
					{
						this.playbackSourcesControl.DisplayDescription(description);
					}
					else
					{
						this.livePlaybackSourcesControl.DisplayDescription(description);
					}
				}
			}

			// Rows are added in list order, so both views are re-sorted once after they are
			// filled.
			this.playbackSourcesControl.ReSortRows();
			this.livePlaybackSourcesControl.ReSortRows();
		}

		private void listBoxChannels_SelectedIndexChanged(object sender, EventArgs e)
		{
			ListBoxChannelItem item = this.listBoxChannels.SelectedItem as ListBoxChannelItem;
			this.DisplayChannelRecordings(item);
			this.UpdatePlaybackButtonStates();
		}

		private void playbackSourcesControl_SelectionChanged(object sender, EventArgs e)
		{
			this.UpdatePlaybackButtonStates();
		}

		/// <summary>
		/// Reads the current selections in both views. Both source controls' SelectionChanged
		/// events and channel changes call this method.
		/// </summary>
		private void UpdatePlaybackButtonStates()
		{
			ArrayList fileSources	= this.playbackSourcesControl.GetAllSelectedSources();
			ArrayList liveSources	= this.livePlaybackSourcesControl.GetAllSelectedSources();

			this.buttonAddRecording.Enabled	= this.listBoxChannels.SelectedItem != null;
			this.buttonRemoveRecording.Enabled = fileSources.Count > 0;
			this.buttonAddLive.Enabled		= this.listBoxChannels.SelectedItem != null;
			this.buttonRemoveLive.Enabled	= liveSources.Count > 0;
			this.buttonEditLive.Enabled		= liveSources.Count == 1;
			// Keeps the last remaining channel from being removed through the button.
			this.buttonRemoveChannel.Enabled = this.listBoxChannels.Items.Count > 1;
		}

		private void buttonAddChannel_Click(object sender, EventArgs e)
		{
			this.AddChannel();
		}

		private void AddChannel()
		{
			// The new index equals the old count: with three channels (Index 0–2) the new one gets
			// Index 3 and shows "4". Selecting it raises SelectedIndexChanged, which shows its
			// empty source lists.
			ListBoxChannelItem item = new ListBoxChannelItem(this.listBoxChannels.Items.Count, new Channel());
			this.listBoxChannels.Items.Add(item);
			this.listBoxChannels.SelectedItem	= item;
			this.UpdatePlaybackButtonStates();
		}

		private void buttonRemoveChannel_Click(object sender, EventArgs e)
		{
			this.listBoxChannels.BeginUpdate();

			int index	= this.listBoxChannels.SelectedIndex;
			// Items after the removed one shift down by one. The loop below renumbers them, so
			// removing Index 1 from four items turns the old Index 2 and 3 into 1 and 2.
			this.listBoxChannels.Items.RemoveAt(index);

			// Reset the indexes
			for (int i = index; i < this.listBoxChannels.Items.Count; i++)
			{
				((ListBoxChannelItem)this.listBoxChannels.Items[i]).Index	= i;
			}

			if (this.listBoxChannels.Items.Count > 0)
			{
				// If the last item was removed, the selection moves back by one. Otherwise it
				// stays at the same position, which now holds the next channel.
				if (this.listBoxChannels.Items.Count <= index)
				{
					index--;
				}

				this.listBoxChannels.SelectedItem	= this.listBoxChannels.Items[index];
			}
			else
			{
				this.DisplayChannelRecordings(null);
			}

			// Force a refresh as the display indexes don't update otherwise
			this.listBoxChannels.DisplayMember	= "DisplayIndex";
			this.listBoxChannels.DisplayMember	= "";

			this.listBoxChannels.EndUpdate();
			this.UpdatePlaybackButtonStates();
		}

		private void buttonAddSource_Click(object sender, EventArgs e)
		{
			// Adds the chosen recordings to the selected channel's list that matches each
			// recording's type, and shows them in the recordings view. The folder is remembered
			// only when the dialog returns OK.
			using (SelectRecordedFileForm form = new SelectRecordedFileForm())
			{
				form.CurrentPath	= Properties.Settings.Default.LastFolder_Recording;

				if ((this.listBoxChannels.SelectedItem != null) && (form.ShowDialog(this) == DialogResult.OK))
				{
					ListBoxChannelItem item	= this.listBoxChannels.SelectedItem as ListBoxChannelItem;

					ArrayList sources	= form.SelectedRecordings;

					foreach (object source in sources)
					{
						if (source is MJPEGBaseSourceDescription)
						{
							item.Channel.MJPEG.Add((MJPEGBaseSourceDescription)source);
						}
						else if (source is MPEG4Description)
						{
							item.Channel.MPEG4.Add((MPEG4Description)source);
						}

						this.playbackSourcesControl.DisplayDescription(source);
					}

					Properties.Settings.Default.LastFolder_Recording	= form.CurrentPath;
				}
			}
		}

		/// <summary>
		/// Allows one live source per format in a channel: MJPEG, MPEG4 or H.264. If the channel
		/// already has one in the new source's format, the user is asked with Yes/No. Returns true
		/// when none exists or the user answers Yes, and passes the existing source out so the
		/// caller can replace it. Example: an H.264 live source added beside an MPEG4 one causes no
		/// prompt.
		/// </summary>
		private bool CheckOverwriteLiveSource(ListBoxChannelItem theItem, object theNewSource, out object theOldLiveSource)
		{
			theOldLiveSource	= null;

			if (theNewSource is MJPEGLiveSourceDescription)
			{
				theOldLiveSource	= this.SearchForExistingLiveSource(theItem, CameraEngine.Data.FormatTypes.MJPEG);
			}
			else if (theNewSource is MPEG4LiveDescription)
			{
				// Any content type other than MPEG4 is matched against H.264 live sources.
				theOldLiveSource	= this.SearchForExistingLiveSource(theItem, ((MPEG4LiveDescription)theNewSource).ContentType == MPEGContentType.MPEG4 ? CameraEngine.Data.FormatTypes.MPEG4 : CameraEngine.Data.FormatTypes.H264);
			}

			return((theOldLiveSource == null) || (MessageBox.Show(this, Properties.Resources.EditDeviceForm_LiveSourceExists, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes));
		}

		private void buttonAddLiveSource_Click(object sender, EventArgs e)
		{
			using (AddLiveSourceWizardForm form = new AddLiveSourceWizardForm())
			{
				if ((this.listBoxChannels.SelectedItem != null) && (form.ShowDialog(this) == DialogResult.OK))
				{
					ListBoxChannelItem item	= this.listBoxChannels.SelectedItem as ListBoxChannelItem;

					object oldLiveSource;
					// On approval the old source is removed and the new one appended, in the
					// channel's list and in the view. Without an old source the new one is only
					// appended.
					if (this.CheckOverwriteLiveSource(item, form.ConfiguredLiveSource, out oldLiveSource))
					{
						if (form.ConfiguredLiveSource is MJPEGLiveSourceDescription)
						{
							if (oldLiveSource != null)
							{
								item.Channel.MJPEG.Remove((MJPEGLiveSourceDescription)oldLiveSource);
								item.Channel.MJPEG.Add((MJPEGLiveSourceDescription)form.ConfiguredLiveSource);
								this.livePlaybackSourcesControl.ReplaceDescription(oldLiveSource, form.ConfiguredLiveSource);
							}
							else
							{
								item.Channel.MJPEG.Add((MJPEGLiveSourceDescription)form.ConfiguredLiveSource);
								this.livePlaybackSourcesControl.DisplayDescription(form.ConfiguredLiveSource);
							}
						}
						else 
						{
							if (oldLiveSource != null)
							{
								item.Channel.MPEG4.Remove((MPEG4LiveDescription)oldLiveSource);
								item.Channel.MPEG4.Add((MPEG4LiveDescription)form.ConfiguredLiveSource);
								this.livePlaybackSourcesControl.ReplaceDescription(oldLiveSource, form.ConfiguredLiveSource);
							}
							else
							{
								item.Channel.MPEG4.Add((MPEG4LiveDescription)form.ConfiguredLiveSource);
								this.livePlaybackSourcesControl.DisplayDescription(form.ConfiguredLiveSource);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns the first live source of the requested format in the channel, or null if there
		/// is none. For MJPEG any live description matches. For MPEG-4 the content type must match
		/// too.
		/// </summary>
		private object SearchForExistingLiveSource(ListBoxChannelItem theItem, CameraEngine.Data.FormatTypes theFormat)
		{
			if (theFormat == CameraEngine.Data.FormatTypes.MJPEG)
			{
				foreach (MJPEGBaseSourceDescription description in theItem.Channel.MJPEG)
				{
					if (description is MJPEGLiveSourceDescription)
					{
						return(description);
					}
				}
			}
			else
			{
				// Every format other than MPEG4 is searched as H.264.
				MPEGContentType type	= theFormat == CameraEngine.Data.FormatTypes.MPEG4 ? MPEGContentType.MPEG4 : MPEGContentType.H264;

				foreach (MPEG4Description description in theItem.Channel.MPEG4)
				{
					if ((description is MPEG4LiveDescription) && (description.ContentType == type))
					{
						return(description);
					}
				}
			}
			
			return(null);
		}

		/// <summary>
		/// Also handles a double click on a live row. It acts only when exactly one live source is
		/// selected. The wizard opens pre-filled with that source, and the result replaces it in
		/// the view's row.
		/// </summary>
		private void buttonEdit_Click(object sender, EventArgs e)
		{
			ArrayList selected	= this.livePlaybackSourcesControl.GetAllSelectedSources();

			if (selected.Count == 1)
			{
				if ((selected[0] is MJPEGLiveSourceDescription) ||
					(selected[0] is MPEG4LiveDescription))
				{
					using (AddLiveSourceWizardForm form = new AddLiveSourceWizardForm())
					{
						if ((this.listBoxChannels.SelectedItem != null) && (form.ShowDialog(this, selected[0]) == DialogResult.OK))
						{
							ListBoxChannelItem item	= this.listBoxChannels.SelectedItem as ListBoxChannelItem;

							// Update the channel's source list
							if (selected[0] is MJPEGLiveSourceDescription)
							{
								// Remove then Add moves the edited source to the end of the
								// channel's list. It does not keep its old position.
								item.Channel.MJPEG.Remove((MJPEGLiveSourceDescription)selected[0]);
								item.Channel.MJPEG.Add((MJPEGLiveSourceDescription)form.ConfiguredLiveSource);
							}
							else
							{
								item.Channel.MPEG4.Remove((MPEG4LiveDescription)selected[0]);
								item.Channel.MPEG4.Add((MPEG4LiveDescription)form.ConfiguredLiveSource);
							}

							this.livePlaybackSourcesControl.ReplaceDescription(selected[0], form.ConfiguredLiveSource);
						}
					}
				}
			}
		}

		private void buttonRemoveSource_Click(object sender, EventArgs e)
		{
			ArrayList sources	= this.playbackSourcesControl.GetAllSelectedSources();

			// View rows are removed only when RemoveSources returns true, that is, when the
			// channel's lists were actually updated.
			if (this.RemoveSources(sources))
			{
				this.playbackSourcesControl.RemoveSelected();
			}
		}

		private void buttonRemoveLive_Click(object sender, EventArgs e)
		{
			ArrayList sources	= this.livePlaybackSourcesControl.GetAllSelectedSources();

			if (this.RemoveSources(sources))
			{
				this.livePlaybackSourcesControl.RemoveSelected();
			}
		}

		/// <summary>
		/// Each source is removed from the channel list that matches its type. Returns false, and
		/// changes nothing, when the selection is empty or no channel is selected.
		/// </summary>
		private bool RemoveSources(ArrayList theSelection)
		{
			if ((theSelection.Count > 0) && (this.listBoxChannels.SelectedItem != null))
			{
				ListBoxChannelItem item	= this.listBoxChannels.SelectedItem as ListBoxChannelItem;

				foreach (object source in theSelection)
				{
					if (source is MJPEGBaseSourceDescription)
					{
						item.Channel.MJPEG.Remove((MJPEGBaseSourceDescription)source);
					}
					else if (source is MPEG4Description)
					{
						item.Channel.MPEG4.Remove((MPEG4Description)source);
					}
				}

				return(true);
			}

			return(false);
		}

		#endregion

		#region Implementation of IConfigPage

		void IConfigPage.UpdateUI(IGenericVirtualCamera theCamera)
		{
			// Channels must be loaded first, because DisplayAsVideoServer selects and shows item
			// 0.
			this.DisplayAvailableChannels(theCamera);
			this.DisplayAsVideoServer(this.myIsVideoServer);
		}
		
		void IConfigPage.ConfigureCamera(IGenericVirtualCamera theCamera)
		{
			// The camera's channel list is replaced completely. A channel's position in the list
			// box becomes its position in the camera.
			theCamera.Channels.Clear();

			foreach (ListBoxChannelItem channel in this.listBoxChannels.Items)
			{
				theCamera.Channels.Add(channel.Channel);
			}
		}

		bool IConfigPage.BeforeHide(DialogState theState)
		{
			// Stored in statics so that the next PlaybackControl instance opens with the same
			// column layout. Hiding is never refused.
			PlaybackControl.myLastColumnSettings		= this.playbackSourcesControl.ColumnSettings;
			PlaybackControl.myLastLiveColumnSettings	= this.livePlaybackSourcesControl.ColumnSettings;

			return(true);
		}

		void IConfigPage.BeforeShow(DialogState theState)
		{
			// The layout is rebuilt only when the mode changes. This keeps the current selection
			// when the page is shown again in the same mode.
			if (this.myIsVideoServer != theState.IsVideoServer)
			{
				this.myIsVideoServer	= theState.IsVideoServer;
				DisplayAsVideoServer(this.myIsVideoServer);
			}
		}

		void IConfigPage.GetState(DialogState theState)
		{
		}
		
		#endregion

		#region Component Designer generated code

		protected override void Dispose(bool disposing)
		{
			// Releases the designer's component container, if one was created, before the base
			// control is disposed.
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Besides layout, this wires the events. A double click on a live row runs
		/// buttonEdit_Click, and both source views share one SelectionChanged handler.
		/// </summary>
		private void InitializeComponent()
		{
			this.splitContainerChannelsRecordings = new System.Windows.Forms.SplitContainer();
			this.groupBoxChannels = new System.Windows.Forms.GroupBox();
			this.listBoxChannels = new System.Windows.Forms.ListBox();
			this.buttonRemoveChannel = new System.Windows.Forms.Button();
			this.buttonAddChannel = new System.Windows.Forms.Button();
			this.groupBoxChannelSources = new System.Windows.Forms.GroupBox();
			this.buttonAddLive = new System.Windows.Forms.Button();
			this.livePlaybackSourcesControl = new LivePlaybackSourcesControl();
			this.buttonRemoveRecording = new System.Windows.Forms.Button();
			this.buttonAddRecording = new System.Windows.Forms.Button();
			this.labelChannelLiveSources = new System.Windows.Forms.Label();
			this.labelChannelRecordings = new System.Windows.Forms.Label();
			this.playbackSourcesControl = new PlaybackSourcesControl();
			this.buttonRemoveLive = new System.Windows.Forms.Button();
			this.buttonEditLive = new System.Windows.Forms.Button();
			this.labelPlaybackDescription = new System.Windows.Forms.Label();
			this.splitContainerChannelsRecordings.Panel1.SuspendLayout();
			this.splitContainerChannelsRecordings.Panel2.SuspendLayout();
			this.splitContainerChannelsRecordings.SuspendLayout();
			this.groupBoxChannels.SuspendLayout();
			this.groupBoxChannelSources.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainerChannelsRecordings
			// 
			this.splitContainerChannelsRecordings.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainerChannelsRecordings.IsSplitterFixed = true;
			this.splitContainerChannelsRecordings.Location = new System.Drawing.Point(0, 49);
			this.splitContainerChannelsRecordings.Name = "splitContainerChannelsRecordings";
			this.splitContainerChannelsRecordings.Panel1.Controls.Add(this.groupBoxChannels);
			this.splitContainerChannelsRecordings.Panel2.Controls.Add(this.groupBoxChannelSources);
			this.splitContainerChannelsRecordings.Size = new System.Drawing.Size(516, 386);
			this.splitContainerChannelsRecordings.SplitterDistance = 152;
			this.splitContainerChannelsRecordings.TabIndex = 11;
			// 
			// groupBoxChannels
			// 
			this.groupBoxChannels.Controls.Add(this.listBoxChannels);
			this.groupBoxChannels.Controls.Add(this.buttonRemoveChannel);
			this.groupBoxChannels.Controls.Add(this.buttonAddChannel);
			this.groupBoxChannels.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxChannels.Location = new System.Drawing.Point(0, 0);
			this.groupBoxChannels.Name = "groupBoxChannels";
			this.groupBoxChannels.Size = new System.Drawing.Size(152, 386);
			this.groupBoxChannels.TabIndex = 0;
			this.groupBoxChannels.TabStop = false;
			this.groupBoxChannels.Text = "Channels";
			// 
			// listBoxChannels
			// 
			this.listBoxChannels.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.listBoxChannels.FormattingEnabled = true;
			this.listBoxChannels.Location = new System.Drawing.Point(6, 19);
			this.listBoxChannels.Name = "listBoxChannels";
			this.listBoxChannels.Size = new System.Drawing.Size(138, 329);
			this.listBoxChannels.TabIndex = 0;
			this.listBoxChannels.SelectedIndexChanged += new System.EventHandler(this.listBoxChannels_SelectedIndexChanged);
			// 
			// buttonRemoveChannel
			// 
			this.buttonRemoveChannel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonRemoveChannel.Location = new System.Drawing.Point(78, 357);
			this.buttonRemoveChannel.Name = "buttonRemoveChannel";
			this.buttonRemoveChannel.Size = new System.Drawing.Size(66, 23);
			this.buttonRemoveChannel.TabIndex = 2;
			this.buttonRemoveChannel.Text = "Remove";
			this.buttonRemoveChannel.UseVisualStyleBackColor = true;
			this.buttonRemoveChannel.Click += new System.EventHandler(this.buttonRemoveChannel_Click);
			// 
			// buttonAddChannel
			// 
			this.buttonAddChannel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonAddChannel.Location = new System.Drawing.Point(6, 357);
			this.buttonAddChannel.Name = "buttonAddChannel";
			this.buttonAddChannel.Size = new System.Drawing.Size(66, 23);
			this.buttonAddChannel.TabIndex = 1;
			this.buttonAddChannel.Text = "Add";
			this.buttonAddChannel.UseVisualStyleBackColor = true;
			this.buttonAddChannel.Click += new System.EventHandler(this.buttonAddChannel_Click);
			// 
			// groupBoxChannelSources
			// 
			this.groupBoxChannelSources.Controls.Add(this.buttonAddLive);
			this.groupBoxChannelSources.Controls.Add(this.livePlaybackSourcesControl);
			this.groupBoxChannelSources.Controls.Add(this.buttonRemoveRecording);
			this.groupBoxChannelSources.Controls.Add(this.buttonAddRecording);
			this.groupBoxChannelSources.Controls.Add(this.labelChannelLiveSources);
			this.groupBoxChannelSources.Controls.Add(this.labelChannelRecordings);
			this.groupBoxChannelSources.Controls.Add(this.playbackSourcesControl);
			this.groupBoxChannelSources.Controls.Add(this.buttonRemoveLive);
			this.groupBoxChannelSources.Controls.Add(this.buttonEditLive);
			this.groupBoxChannelSources.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxChannelSources.Location = new System.Drawing.Point(0, 0);
			this.groupBoxChannelSources.Name = "groupBoxChannelSources";
			this.groupBoxChannelSources.Size = new System.Drawing.Size(360, 386);
			this.groupBoxChannelSources.TabIndex = 0;
			this.groupBoxChannelSources.TabStop = false;
			this.groupBoxChannelSources.Text = "[Configuration_ChannelRecordings]";
			// 
			// buttonAddLive
			// 
			this.buttonAddLive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonAddLive.Location = new System.Drawing.Point(9, 357);
			this.buttonAddLive.Name = "buttonAddLive";
			this.buttonAddLive.Size = new System.Drawing.Size(75, 23);
			this.buttonAddLive.TabIndex = 6;
			this.buttonAddLive.Text = "Add";
			this.buttonAddLive.UseVisualStyleBackColor = true;
			this.buttonAddLive.Click += new System.EventHandler(this.buttonAddLiveSource_Click);
			// 
			// livePlaybackSourcesControl
			// 
			this.livePlaybackSourcesControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.livePlaybackSourcesControl.Location = new System.Drawing.Point(9, 252);
			this.livePlaybackSourcesControl.Name = "livePlaybackSourcesControl";
			this.livePlaybackSourcesControl.NoItemsText = "There are no configured live sources.";
			this.livePlaybackSourcesControl.Size = new System.Drawing.Size(342, 96);
			this.livePlaybackSourcesControl.TabIndex = 5;
			this.livePlaybackSourcesControl.DoubleClickRow += new System.EventHandler(this.buttonEdit_Click);
			this.livePlaybackSourcesControl.SelectionChanged += new System.EventHandler(this.playbackSourcesControl_SelectionChanged);
			// 
			// buttonRemoveRecording
			// 
			this.buttonRemoveRecording.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonRemoveRecording.Location = new System.Drawing.Point(90, 201);
			this.buttonRemoveRecording.Name = "buttonRemoveRecording";
			this.buttonRemoveRecording.Size = new System.Drawing.Size(75, 23);
			this.buttonRemoveRecording.TabIndex = 3;
			this.buttonRemoveRecording.Text = "Remove";
			this.buttonRemoveRecording.UseVisualStyleBackColor = true;
			this.buttonRemoveRecording.Click += new System.EventHandler(this.buttonRemoveSource_Click);
			// 
			// buttonAddRecording
			// 
			this.buttonAddRecording.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonAddRecording.Location = new System.Drawing.Point(9, 201);
			this.buttonAddRecording.Name = "buttonAddRecording";
			this.buttonAddRecording.Size = new System.Drawing.Size(75, 23);
			this.buttonAddRecording.TabIndex = 2;
			this.buttonAddRecording.Text = "Add";
			this.buttonAddRecording.UseVisualStyleBackColor = true;
			this.buttonAddRecording.Click += new System.EventHandler(this.buttonAddSource_Click);
			// 
			// labelChannelLiveSources
			// 
			this.labelChannelLiveSources.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelChannelLiveSources.AutoSize = true;
			this.labelChannelLiveSources.Location = new System.Drawing.Point(6, 236);
			this.labelChannelLiveSources.Name = "labelChannelLiveSources";
			this.labelChannelLiveSources.Size = new System.Drawing.Size(30, 13);
			this.labelChannelLiveSources.TabIndex = 4;
			this.labelChannelLiveSources.Text = "Live:";
			// 
			// labelChannelRecordings
			// 
			this.labelChannelRecordings.AutoSize = true;
			this.labelChannelRecordings.Location = new System.Drawing.Point(6, 19);
			this.labelChannelRecordings.Name = "labelChannelRecordings";
			this.labelChannelRecordings.Size = new System.Drawing.Size(64, 13);
			this.labelChannelRecordings.TabIndex = 0;
			this.labelChannelRecordings.Text = "Recordings:";
			// 
			// playbackSourcesControl
			// 
			this.playbackSourcesControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.playbackSourcesControl.Location = new System.Drawing.Point(9, 35);
			this.playbackSourcesControl.Name = "playbackSourcesControl";
			this.playbackSourcesControl.NoItemsText = "There are no configured file sources.";
			this.playbackSourcesControl.Size = new System.Drawing.Size(342, 160);
			this.playbackSourcesControl.TabIndex = 1;
			this.playbackSourcesControl.SelectionChanged += new System.EventHandler(this.playbackSourcesControl_SelectionChanged);
			// 
			// buttonRemoveLive
			// 
			this.buttonRemoveLive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonRemoveLive.Location = new System.Drawing.Point(90, 357);
			this.buttonRemoveLive.Name = "buttonRemoveLive";
			this.buttonRemoveLive.Size = new System.Drawing.Size(75, 23);
			this.buttonRemoveLive.TabIndex = 7;
			this.buttonRemoveLive.Text = "Remove";
			this.buttonRemoveLive.UseVisualStyleBackColor = true;
			this.buttonRemoveLive.Click += new System.EventHandler(this.buttonRemoveLive_Click);
			// 
			// buttonEditLive
			// 
			this.buttonEditLive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonEditLive.Location = new System.Drawing.Point(171, 357);
			this.buttonEditLive.Name = "buttonEditLive";
			this.buttonEditLive.Size = new System.Drawing.Size(75, 23);
			this.buttonEditLive.TabIndex = 8;
			this.buttonEditLive.Text = "Edit";
			this.buttonEditLive.UseVisualStyleBackColor = true;
			this.buttonEditLive.Click += new System.EventHandler(this.buttonEdit_Click);
			// 
			// labelPlaybackDescription
			// 
			this.labelPlaybackDescription.Location = new System.Drawing.Point(3, 0);
			this.labelPlaybackDescription.Name = "labelPlaybackDescription";
			this.labelPlaybackDescription.Size = new System.Drawing.Size(504, 46);
			this.labelPlaybackDescription.TabIndex = 0;
			this.labelPlaybackDescription.Text = "These video sources are used when clients connect to this Virtual Camera and request video/audio streams.";
			// 
			// PlaybackControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.labelPlaybackDescription);
			this.Controls.Add(this.splitContainerChannelsRecordings);
			this.Name = "PlaybackControl";
			this.Size = new System.Drawing.Size(518, 438);
			this.splitContainerChannelsRecordings.Panel1.ResumeLayout(false);
			this.splitContainerChannelsRecordings.Panel2.ResumeLayout(false);
			this.splitContainerChannelsRecordings.ResumeLayout(false);
			this.groupBoxChannels.ResumeLayout(false);
			this.groupBoxChannelSources.ResumeLayout(false);
			this.groupBoxChannelSources.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		#region Fields

		/// <summary>
		/// Starts false, so BeforeShow relays out the page on its first call only when the dialog
		/// state reports a video server.
		/// </summary>
		private		bool		myIsVideoServer;

		/// <summary>
		/// Static, so the column layout is shared by all instances of this page.
		/// </summary>
		private static ColumnSettings []	myLastColumnSettings;
		private static ColumnSettings []	myLastLiveColumnSettings;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.SplitContainer splitContainerChannelsRecordings;
		private System.Windows.Forms.GroupBox groupBoxChannels;
		private System.Windows.Forms.ListBox listBoxChannels;
		private System.Windows.Forms.Button buttonRemoveChannel;
		private System.Windows.Forms.Button buttonAddChannel;
		private System.Windows.Forms.GroupBox groupBoxChannelSources;
		private System.Windows.Forms.Button buttonAddLive;
		private LivePlaybackSourcesControl livePlaybackSourcesControl;
		private System.Windows.Forms.Button buttonRemoveRecording;
		private System.Windows.Forms.Button buttonAddRecording;
		private System.Windows.Forms.Label labelChannelLiveSources;
		private System.Windows.Forms.Label labelChannelRecordings;
		private PlaybackSourcesControl playbackSourcesControl;
		private System.Windows.Forms.Button buttonRemoveLive;
		private System.Windows.Forms.Button buttonEditLive;
		private System.Windows.Forms.Label labelPlaybackDescription;

		#endregion
	}
}
