using System.Windows.Forms;

using VirtualCamera;

namespace VirtualCamera.UI.Configuration
{
    /// <summary>
    /// Interface for config pages
    /// </summary>
    interface IConfigPage
    {
        /// <summary>
        /// Updates the UI based on the given VirtualCamera
        /// </summary>
        /// <param name="theCamera"></param>
        void UpdateUI(VirtualCamera.Data.IGenericVirtualCamera theCamera);

        /// <summary>
        /// Configures the virtual camera with added information
        /// </summary>
        /// <param name="theCamera"></param>
        void ConfigureCamera(VirtualCamera.Data.IGenericVirtualCamera theCamera);

        /// <summary>
        /// Is called before leaving/hiding the page
        /// </summary>
        /// <returns></returns>
        bool BeforeHide(DialogState theState);

        /// <summary>
        /// Is called before showing the page
        /// </summary>
        /// <returns></returns>
        void BeforeShow(DialogState theState);

        /// <summary>
        /// Gets the current state and stores it
        /// </summary>
        /// <param name="theState"></param>
        void GetState(DialogState theState);
    }
}
