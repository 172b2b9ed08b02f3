/*
 * Extends ErrorProvider to remember which controls currently carry a non-empty error, so
 * ContainsErrors tells whether any error is still shown.
 */
#region
using System.Collections.Generic;
using System.Windows.Forms;


#endregion

namespace VirtualCamera.UI
{
    /// <summary>
    /// This is a bad hack that should not be necessary with a proper framework.
    /// </summary>
    public class ExtendedErrorProvider : ErrorProvider
    {
        #region private instance variables

        private List<Control> myErrorControls = new List<Control>();

        #endregion

        #region public methods

        /// <summary>
        /// Hides the base method with new, so only calls made through this type are tracked. Null
        /// or empty text untracks the control; any other text tracks it once.
        /// </summary>
        public new void SetError(Control theControl, string theValue)
        {
            if (theValue == null || theValue == "")
            {
                if (myErrorControls.Contains(theControl))
                {
                    myErrorControls.Remove(theControl);
                }
            }
            else
            {
                if (!myErrorControls.Contains(theControl))
                {
                    myErrorControls.Add(theControl);
                }
            }
            base.SetError(theControl, theValue);
        }

        #endregion

        #region properties

        public bool ContainsErrors
        {
            get { return (myErrorControls.Count > 0); }
        }

        #endregion
    }
}
