/*
 * Fills in user settings at startup. It first migrates settings from an earlier install when the
 * upgrade flag is set. It then gives empty recording and project folder settings default
 * subfolders under the user's Personal folder, creating those folders if they are absent. Changes
 * go to Properties.Settings.Default and are not saved here.
 */
using System;
using System.IO;

namespace VirtualCamera
{
    class UpradeData
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger("UpgradeData");

        public void Upgrade()
        {
            // Migration runs first so that folder values carried over are already set before the
            // empty checks below apply defaults.
            UpgradeUserSettings();
            SetDefaultRecordingFolder();
            SetDefaultProjectFolder();
        }

        private static void UpgradeUserSettings()
        {
            if ( Properties.Settings.Default.UserSettings_Upgrade )
            {
                Properties.Settings.Default.Upgrade();
                // Clearing the flag keeps later calls from repeating the migration.
                Properties.Settings.Default.UserSettings_Upgrade = false;
            }
        }

        private string GetRootPath()
        {
            // The root is the Personal special folder joined with the resource-defined directory
            // name.
            return Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.Personal ), Properties.Resources.Directory_RootDirectory );
        }

        private void SetDefaultRecordingFolder()
        {
            // Only an empty string counts as unset; null would skip the default.
            if ( Properties.Settings.Default.LastFolder_Recording == "" )
            {
                string thePath = Path.Combine( GetRootPath(), "Recordings" );
                if ( !Directory.Exists( thePath ) )
                {
                    CreateDirectory( thePath );
                }

                Properties.Settings.Default.LastFolder_Recording = thePath;
            }
        }

        private void SetDefaultProjectFolder()
        {
            if ( Properties.Settings.Default.LastFolder_Projects == "" )
            {
                string thePath = Path.Combine( GetRootPath(), "Projects" );
                if ( !Directory.Exists( thePath ) )
                {
                    CreateDirectory( thePath );
                }

                Properties.Settings.Default.LastFolder_Projects = thePath;
            }
        }

        /// <summary>
        /// A failure while creating is logged, and the path is still recorded.
        /// </summary>
        private void CreateDirectory( string thePath )
        {
            if ( !Directory.Exists( thePath ) )
            {
                try
                {
                    Directory.CreateDirectory( thePath );
                }
                catch ( Exception ex )
                {
                    log.ErrorFormat( "Failed to create path '{0}' {1}\n{2}", thePath, ex.Message, ex );
                }
            }
        }
    }
}
