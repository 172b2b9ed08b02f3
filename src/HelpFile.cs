namespace VirtualCamera
{
    using System.IO;

    /// <summary>
    /// Launches the help file topics.
    /// </summary>
    public class HelpFile
    {
        #region Private Constants

        private const string HelpFileName = "TorviDex.chm";

        #endregion

        #region Properties

        /// <summary>
        /// Gets the help's file name and path.
        /// </summary>
        public static string FileName
        {
            get
            {
                // Built from the entry assembly location, not the current directory, so it still
                // works when the app is launched from elsewhere.
                string directory = Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
                string helpFilePath = Path.Combine(directory, HelpFileName);
                // The path is returned even when the file does not exist; callers must handle a
                // missing help file.
                return helpFilePath;
            }
        }

        #endregion
    }
}
