using System.Diagnostics;

using VirtualCamera.Data;

using CameraEngine;
using CameraEngine.Config;

using CameraEngine.Config.Recording;

namespace VirtualCamera.Process
{
    /// <summary>
    /// This delegate is called whenever a recording descriptions thumb is changed
    /// </summary>
    /// <param name="theDescription">Which Description has changed</param>
    public delegate void DescriptionChangedEventHandler(RecordingDescription theDescription);

    /// <summary>
    /// This delegate is called whenever a recording descriptions source change
    /// </summary>
    /// <param name="theSource"></param>
    public delegate void SourceChangedEventHandler(RecordingSource theSource);
}
