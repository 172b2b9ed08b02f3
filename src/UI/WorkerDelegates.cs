/*
 * Delegate types that take a Camera or nothing, and return nothing.
 */
using VirtualCamera.Network;

namespace VirtualCamera.UI
{
    // DELEGATE DEFINITIONS
    internal delegate void CameraDelegate(Camera theCamera);
    internal delegate void DoneDelegate();
}
