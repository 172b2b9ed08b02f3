namespace VirtualCamera.Process
{
    /// <summary>
    /// Change event type
    /// </summary>
    public enum ConfigChangeType
    {
        /// <summary>
        /// Numbering starts at 1, so a default or zero value matches no change type.
        /// </summary>
        Added = 1,
        Removed = 2,
        ParametersChanged = 3,
        BasicChanged = 4,
        StatisticsChanged = 5
    }

    /// <summary>
    /// Event delegate
    /// </summary>
    public delegate void ConfigChangedHandler(object sender, ConfigChangedEventArgs e);
}
