/*
 * Two modes, Add and Edit; Add is the default value.
 */
using VirtualCamera;

using VirtualCamera.Network;

namespace VirtualCamera.UI
{
    enum WizardMode
    {
        Add,
        Edit
    }
}
