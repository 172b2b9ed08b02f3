using VirtualCamera;

using VirtualCamera.Network;

using CameraEngine.Config.Recording;

namespace VirtualCamera.UI.Recording
{
    /// <summary>
    /// Used to let the wizard know that the selection has changed
    /// </summary>
    public delegate void RecordingSelectionChangeHandler(RecordingDescription theSelectedRecording);
}
