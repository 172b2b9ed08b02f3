/*
 * Result states for a camera; Initial comes first, so it is the default value.
 */
namespace VirtualCamera.UI
{
    enum CameraResult {
        Initial,
        OK,
        TimeOut,
        AuthorizationFailure,
        LookupFailure,
        Unknown
    }
    
}
