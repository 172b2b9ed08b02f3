/*
 * Declares delegate types for selection, table edit, description count and delete notifications
 * about recording descriptions.
 */
using VirtualCamera;

using VirtualCamera.Network;

using CameraEngine.Config.Recording;

namespace VirtualCamera.UI
{
    //delegate definition
    public delegate void SelectionEventHandler(int[] selectedIndices);

    //delegate definition
    public delegate void TableEditEventHandler(RecordingDescription theSelectedDescription);

    //delegate definition
    public delegate void NumDescriptionsChangedHandler(int numberOfDescriptions);

    /// <summary>
    /// Takes no arguments, so handlers are not told what was deleted.
    /// </summary>
    public delegate void DeleteEventHandler();
}
