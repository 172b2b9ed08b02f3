using System;
using System.Windows.Forms;
using Microsoft.VisualBasic.ApplicationServices;
using System.Collections;
using System.Collections.ObjectModel;

namespace VirtualCamera.Process
{
    /// <summary>
    /// WindowsFormsApplicationBase gives us functionality from
    /// Microsoft.VisualBasic library without writing VB code.
    /// The application is configured to run as a single instance
    /// with visual styles enabled.
    /// </summary>
    public class SingleInstanceApplication : WindowsFormsApplicationBase
    {
        public SingleInstanceApplication(AuthenticationMode mode)
            : base(mode)
        {
            InitializeAppProperties();
        }

        public SingleInstanceApplication()
        {
            InitializeAppProperties();
        }


        protected virtual void InitializeAppProperties()
        {
            // With IsSingleInstance, a second launch hands its command line to the running
            // instance and then exits. It does not open another window.
            IsSingleInstance = true;
            EnableVisualStyles = true;
        }

        /// <summary>
        /// The base member is re-exposed as public so code outside the class can set the form
        /// before Run.
        /// </summary>
        public new Form MainForm
        {
            get { return base.MainForm; }
            set { base.MainForm = value; }
        }

        public String[] ConvertCommandLine(ReadOnlyCollection<string> theCommandLine)
        {
            // The command line is copied into a plain string array, for example for code that
            // expects string[] args. An empty collection gives an empty array.
            ArrayList aList = new ArrayList(theCommandLine);
            return (String[])aList.ToArray(typeof(String));
        }

    }
}
