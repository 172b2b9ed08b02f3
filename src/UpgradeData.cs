/*
 * Prepares user settings for startup. When the upgrade flag is set, it carries settings over from
 * a previous install and clears the flag. It then fills any empty recording or projects folder
 * setting with a subfolder under the user's documents root, creating that folder if it is absent.
 */
using System;
using System.IO;
using log4net;
using VirtualCamera.Properties;

namespace VirtualCamera
{
	class UpgradeData
	{
		private static readonly ILog log = LogManager.GetLogger("UpgradeData");
		
		/// <summary>
		/// Settings are upgraded first, so folder paths carried over from before are kept and only
		/// still-empty folders get defaults.
		/// </summary>
		public void Upgrade()
		{
			UpgradeUserSettings();
			SetDefaultRecordingFolder();
			SetDefaultProjectFolder();
		}
        
        private static void UpgradeUserSettings()
        {
            if(Properties.Settings.Default.UserSettings_Upgrade)
            {
                Settings.Default.Upgrade();
                // Clearing the flag makes later calls skip the carry-over.
                Properties.Settings.Default.UserSettings_Upgrade = false;
            }
        }
        private string GetRootPath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Resources.Directory_RootDirectory);
        }
 
		private void SetDefaultRecordingFolder()
		{
			// Only an empty string gets a default; a stored path that no longer exists on disk is
			// left unchanged.
			if (Settings.Default.LastFolder_Recording == "")
			{
				string recordingPath = System.IO.Path.Combine(GetRootPath(), @"Recordings");
				if (Directory.Exists(recordingPath) == false)
				{
					CreateDirectory(recordingPath);
				}
				Properties.Settings.Default.LastFolder_Recording = recordingPath;
			}
		}

		private void SetDefaultProjectFolder()
		{
			if (Settings.Default.LastFolder_Projects  == "")
			{
				string projectPath = System.IO.Path.Combine(GetRootPath(), @"Projects");
				if (Directory.Exists(projectPath) == false)
				{
					CreateDirectory(projectPath);
				}
				Properties.Settings.Default.LastFolder_Projects = projectPath;
			}
		}
		
		/// <summary>
		/// Failures are only logged, so callers still store the path even if the folder could not
		/// be created.
		/// </summary>
		private void CreateDirectory(string thePath)
		{
			if (Directory.Exists(thePath) == false)
			{
				try
				{
					Directory.CreateDirectory(thePath);
				}
				catch (Exception ex)
				{
					log.ErrorFormat("Failed to create path '{0}' {1}\n{2}", thePath, ex.Message, ex);
				}
			}
		}
	}
}
