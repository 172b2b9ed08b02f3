namespace VirtualCamera.UI.Configuration
{
    /// <summary>
    /// The state that the configuration pages hand on to each other while the dialog is open.
    /// </summary>
    public class DialogState
    {
        /// <summary>
        /// Set by the advanced playback page; the playback page shows its channels as a video
        /// server's when it is true.
        /// </summary>
        public bool IsVideoServer { get; set; }
    }
}
