/*
 * Shows a modal wait dialog while a camera delegate runs in the background, then records how it
 * ended. ShowWhile stores the delegate and camera before calling ShowDialog, because the Load
 * handler that fires during ShowDialog starts the work with BeginInvoke. The completion callback
 * moves to the UI thread, calls EndInvoke to surface any exception, and maps it to a CameraResult.
 * It then sets DialogResult, which closes the dialog, and callers read Result afterwards.
 */
using CameraEngine.Network;
using System;
using System.Windows.Forms;
using VirtualCamera.Network;
using System.Net;

namespace VirtualCamera.UI
{
    partial class ConnectingToCameraForm : Form
    {
        private CameraDelegate myDelegate;
        private Network.Camera myCamera;
        private CameraResult myResult;

        public CameraResult Result
        {
            get { return myResult; }
        }

        public ConnectingToCameraForm()
        {
            InitializeComponent();

            // Stays Initial unless WorkComplete runs, so a dialog closed by the user before the
            // work finishes reports Initial.
            myResult = CameraResult.Initial;
        }

        public DialogResult ShowWhile(IWin32Window theParent, CameraDelegate theDelegate, Network.Camera theCamera)
        {
            myDelegate = theDelegate;
            myCamera = theCamera;
            return ShowDialog(theParent);
        }

        private void WorkComplete(IAsyncResult theResult)
        {
            if (InvokeRequired)
            {
                // The BeginInvoke callback arrives on a worker thread, so re-entering through
                // Invoke makes the catch blocks and the DialogResult assignment run on the UI
                // thread.
                Invoke(new AsyncCallback(WorkComplete), theResult);
                return;
            }

            try
            {
                // EndInvoke rethrows whatever the delegate threw, and the catch blocks below
                // translate that into a result.
                myDelegate.EndInvoke(theResult);
            }
            catch (WebException e)
            {
                switch (e.Status)
                {
                    case WebExceptionStatus.ProtocolError:
                        myResult = CameraResult.AuthorizationFailure;
                        break;

                    case WebExceptionStatus.ConnectFailure:
                    case WebExceptionStatus.Timeout:
                        myResult = CameraResult.TimeOut;
                        break;

                    default:
                        myResult = CameraResult.Unknown;
                        break;
                }
                DialogResult = DialogResult.Abort;
                return;
            }
            catch (LookupIPException)
            {
                myResult = CameraResult.LookupFailure;
                DialogResult = DialogResult.Abort;
                return;
            }
            catch (Exception)
            {
                // Any other failure, such as a port that makes no valid URL, is reported too.
                myResult = CameraResult.Unknown;
                DialogResult = DialogResult.Abort;
                return;
            }

            myResult = CameraResult.OK;
            DialogResult = DialogResult.OK;
        }

        private void ConnectingToCameraForm_Load(object sender, EventArgs e)
        {
            AsyncCallback aCallback = new AsyncCallback(WorkComplete);
            myDelegate.BeginInvoke(myCamera, aCallback, null);
        }
    }
}
