namespace VirtualCamera
{

    /// <summary>
    /// Encapsulates commmand line parameters.
    /// </summary>
    internal class CommandLineOptions
    {
        #region *** Properties ***

        /// <summary>Configuration id to shadow</summary>
        internal string Id { get; set; }
        /// <summary>Path to log4net configuration file.</summary>
        internal string Log4netConfigFile { get; set; }
        /// <summary>Path to VC XML file.</summary>
        internal string ProjectFileName { get; set; }

        #endregion
    }
}
