/*
 * Test window that builds and runs virtual cameras from the CameraEngine library, and drives its
 * recording and MJPEG playback test helpers from button clicks. One handler sets up a single
 * camera. Its first channel plays every file queued in the list box, and its second relays a live
 * source at the typed address. Another handler builds a hundred file-playback cameras with
 * consecutive serial numbers. Both sets are kept in fields so that later clicks and form closing
 * can stop them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;

using XPTable.Models;

using CameraEngine;
using CameraEngine.Data;

namespace VirtualCamera
{
	public partial class TestForm : Form
	{
		/// <summary>
		/// The single camera from buttonPlayback_Click. It is null until the first click, and each
		/// later click stops it and replaces it. buttonAnnounce_Click reads it.
		/// </summary>
		private CameraEngine.VirtualCamera myMPEG4VirtualCamera;

		/// <summary>
		/// The batch from buttonMany_Click. It is null until that button is first clicked, and is
		/// replaced on each click.
		/// </summary>
		private List<CameraEngine.VirtualCamera> myManyCameras;

		public TestForm()
		{
			InitializeComponent();

			// Allow a lot of concurrent connections in .NET framework
			System.Net.ServicePointManager.DefaultConnectionLimit = 100;
		}

		#region Event handlers

		private void TestForm_Load(object sender, EventArgs e)
		{
			// Runs once when the form loads, before any button can create a camera.
			Misc.SetAllowUnsafeHeaderParsing20();
		}

		private void TestForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Kill stuff
			if (myMPEG4VirtualCamera != null)
			{
				myMPEG4VirtualCamera.Stop();
			}
			// Either field may still be null if its button was never clicked, so each is checked
			// separately.
			if (myManyCameras != null)
				myManyCameras.ForEach(c => c.Stop());
		}

		private void recordstartbutton_Click(object sender, EventArgs e)
		{
			throw new System.Exception("deprecated");
		}

		private void recordstopbutton_Click(object sender, EventArgs e)
		{
			// Goes through the static Recorder and uses no state held by this form.
			// buttonRecStop_Click does the same.
			Recorder.StopRecordingAsync();
		}

		private void playbutton_Click(object sender, EventArgs e)
		{
			// The caption doubles as the playback state, and "Start" means nothing is playing. If
			// the port text is not a number, int.Parse throws before the caption changes, so the
			// button stays on "Start".
			if (playbutton.Text == "Start")
			{
				// Start playback in MJPEG mode
				CameraEngine.VirtualCameraTest.StartMJPEGPlaybackTest(filenamebox.Text, int.Parse(playbackport.Text));
				playbutton.Text = "Stop";
			}
			else
			{
				CameraEngine.VirtualCameraTest.StopMJPEGPlaybackTest();
				playbutton.Text = "Start";
			}
		}

		private void buttonRecStart_Click(object sender, EventArgs e)
		{
			throw new Exception("deprecated");
		}

		private void Recorder_RecordingCompleted(object sender, AsyncCompletedEventArgs e)
		{
			// This handler may be raised off the UI thread. Invoke re-runs it on the form's
			// thread, and the message box is shown only there.
			if (this.InvokeRequired)
			{
				Invoke(new AsyncCompletedEventHandler(Recorder_RecordingCompleted), sender, e);
			}
			else
			{
				if (e.Error != null)
					MessageBox.Show(this, e.Error.ToString());
				else
					MessageBox.Show(this, "Recording completed");
			}
		}

		private void buttonRecStop_Click(object sender, EventArgs e)
		{
			Recorder.StopRecordingAsync();
		}

		private void buttonPlayback_Click(object sender, EventArgs e)
		{
			// A camera from an earlier click is stopped first, so it frees port 554.
			if (myMPEG4VirtualCamera != null)
				myMPEG4VirtualCamera.Stop();
			myMPEG4VirtualCamera = new CameraEngine.VirtualCamera(false);

			// HTTP 
			myMPEG4VirtualCamera.Address = IPAddress.Any;

			// RTP
			myMPEG4VirtualCamera.RTP.VideoMulticastAddress = IPAddress.Parse("239.192.7.140");
			myMPEG4VirtualCamera.RTP.AudioMulticastAddress = IPAddress.Parse("239.192.7.115");

			// _axis-media_/media.amp?videocodec=mpeg4&fps=10&resolution=640x480
			myMPEG4VirtualCamera.HTTPPort = 554;
			myMPEG4VirtualCamera.Credentials = new NetworkCredential("root", "pass");
			myMPEG4VirtualCamera.Credentials = null;
			myMPEG4VirtualCamera.LocalWebRootPath = @"F:\Junk";
			myMPEG4VirtualCamera.DeviceAddress = IPAddress.Parse("192.168.0.211");
			myMPEG4VirtualCamera.DeviceHTTPPort = 80;
			myMPEG4VirtualCamera.DeviceCredentials = new NetworkCredential("root", "pass");
			myMPEG4VirtualCamera.Parameters.Parameters.Add(new CameraEngine.Config.VirtualParameter("Properties.System.SerialNumber", "FF408C182147", true));
			myMPEG4VirtualCamera.Parameters.Parameters.Add(new CameraEngine.Config.VirtualParameter("Image.I0.Appearance.Resolution", "640x480", false));



			// Create channel
			List<CameraEngine.Config.MPEG4.MPEG4Description> descriptions = new List<CameraEngine.Config.MPEG4.MPEG4Description>();
			// Single playback MPEG4 file
			foreach (string s in listBoxMPEG4Playback.Items)
			{
				// Each queued file becomes one description marked IsDefault, and all of them go
				// into one channel. An empty list box gives that channel an empty description
				// list.
				CameraEngine.Config.MPEG4.MPEG4FileDescription fileDescription = new CameraEngine.Config.MPEG4.MPEG4FileDescription();
				fileDescription.File = s;
				fileDescription.IsDefault = true;
				descriptions.Add(fileDescription);
			}
			// Channels are added in order: file playback first, then the live source.
			myMPEG4VirtualCamera.Channels.Add(new CameraEngine.Config.Channel(descriptions, null));

			#region Live source

			// Add live source
			CameraEngine.Config.MPEG4.MPEG4LiveDescription liveDescription = new CameraEngine.Config.MPEG4.MPEG4LiveDescription();
			// IPAddress.Parse throws on text that is not an address. By then the earlier camera is
			// already stopped, and the new one is left unstarted.
			liveDescription.Address = IPAddress.Parse(textBoxAddress.Text);
			liveDescription.Channel = 1;
			liveDescription.Credentials = new NetworkCredential("root", "pass");
			liveDescription.TransportMethod = TransportMethods.UnicastRTP;
			liveDescription.FPS = null;
			liveDescription.Resolution = null;
			liveDescription.IsDefault = true;
			// A new list keeps the live channel from sharing the file descriptions given to the
			// first channel.
			descriptions = new List<CameraEngine.Config.MPEG4.MPEG4Description>();
			descriptions.Add(liveDescription);
			myMPEG4VirtualCamera.Channels.Add(new CameraEngine.Config.Channel(descriptions, null));

			#endregion

			// Started only after both channels and all settings are in place.
			myMPEG4VirtualCamera.Start();
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			throw new System.Exception("should not run anymore?");
		}

		private void buttonMPEG4Add_Click(object sender, EventArgs e)
		{
			// The text is added as typed, so duplicates are allowed.
			this.listBoxMPEG4Playback.Items.Add(this.textBoxFileName.Text);
		}

		private void buttonAnnounce_Click(object sender, EventArgs e)
		{
			// Announcing does nothing until buttonPlayback_Click has created a camera.
			if (this.myMPEG4VirtualCamera == null)
				return;

			this.myMPEG4VirtualCamera.SsdpAnnounce(IPAddress.Parse("192.168.0.100"));
		}

		private void buttonMany_Click(object sender, EventArgs e)
		{
			// Cameras from an earlier click are stopped first, so they free their ports.
			if (this.myManyCameras != null)
				this.myManyCameras.ForEach(c => c.Stop());
			this.myManyCameras = new List<CameraEngine.VirtualCamera>();

			// The hex serial is parsed to a number, and camera i gets start + i written back in
			// uppercase hex. For example, i = 1 gives "FF408C182148".
			long start = long.Parse("FF408C182147", System.Globalization.NumberStyles.HexNumber);

			// Camera i listens on HTTP port 554 + i, so the hundred cameras take ports 554 to 653
			// without clashing with each other.
			for (int i = 0; i < 100; i++)
			{
				// Each camera is started and announced before it is added to the list. If Start
				// throws, only the cameras already added are stopped when the form closes.
				CameraEngine.VirtualCamera camera = new CameraEngine.VirtualCamera(false);

				// HTTP 
				camera.Address = IPAddress.Any;

				// RTP
				camera.RTP.VideoMulticastAddress = IPAddress.Parse("239.192.7.140");
				camera.RTP.AudioMulticastAddress = IPAddress.Parse("239.192.7.115");

				// _axis-media_/media.amp?videocodec=mpeg4&fps=10&resolution=640x480
				camera.HTTPPort = 554 + i;
				camera.Credentials = new NetworkCredential("root", "pass");
				camera.Credentials = null;
				camera.LocalWebRootPath = @"F:\Junk";
				camera.DeviceAddress = IPAddress.Parse("192.168.0.211");
				camera.DeviceHTTPPort = 80;
				camera.DeviceCredentials = new NetworkCredential("root", "pass");
				camera.Parameters.Parameters.Add(new CameraEngine.Config.VirtualParameter("Properties.System.SerialNumber", (start + i).ToString("X"), true));
				camera.Parameters.Parameters.Add(new CameraEngine.Config.VirtualParameter("Image.I0.Appearance.Resolution", "640x480", false));
				
				// Create channel
				List<CameraEngine.Config.MPEG4.MPEG4Description> descriptions = new List<CameraEngine.Config.MPEG4.MPEG4Description>();

				// Single playback MPEG4 file
				foreach (string s in listBoxMPEG4Playback.Items)
				{
					CameraEngine.Config.MPEG4.MPEG4FileDescription fileDescription = new CameraEngine.Config.MPEG4.MPEG4FileDescription();
					fileDescription.File = s;
					fileDescription.IsDefault = true;
					descriptions.Add(fileDescription);
				}
				camera.Channels.Add(new CameraEngine.Config.Channel(descriptions, null));

				// Start camera
				camera.Start();

				// Send announce messages
				camera.SsdpAnnounce(IPAddress.Parse("192.168.0.100"));

				// Store camera into the list
				this.myManyCameras.Add(camera);
			}
		}

		private void optimizeButton_Click(object sender, EventArgs e)
		{
		}

		#endregion
	}
}
