/*
 * Installs process-wide handlers that log unhandled exceptions to log4net and the Windows
 * Application event log, then ask the user whether to retry or quit. UI-thread exceptions go to
 * one handler and exceptions from elsewhere go to the other. Both start from Cancel, so the
 * program exits unless a dialog actually returns Retry. The install call sets the shared format
 * string and must run before either handler does.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using System.Reflection;
using log4net;

namespace VirtualCamera
{
    public class ExceptionHandler
    {
        private static readonly ILog log = LogManager.GetLogger("ExceptionHandler");
        private static string eventLogFormat;
        /// <summary>
        /// Calls to this method are removed at compile time unless the calling code defines TRACE,
        /// in which case none of the handlers are installed.
        /// </summary>
        [Conditional("TRACE")]
        public static void InstallExceptionHandler()
        {
            // The resource holds literal backslash-n pairs, and turning them into newlines gives a
            // multi-line entry. It is formatted later with the assembly name as {0} and the
            // exception as {1}.
            eventLogFormat = Properties.Resources.EventLog_Message.Replace("\\n", "\n");
            Application.ThreadException += Application_ThreadException;
            // CatchException sends Windows Forms thread exceptions to the handler above instead of
            // ending the process; Windows Forms rejects this call once a window exists, so it must
            // run before any form is created.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            bool errorLogged;
            try
            {
                log.FatalFormat("ThreadException.\n{0}", e.Exception);
                LogException(e.Exception, eventLogFormat, EventLogEntryType.Warning);
                errorLogged = true;
            }
            catch (Exception ex)
            {
                log.ErrorFormat("ThreadException - LogException failed:\n{0}", ex);
                errorLogged = false;
            }
            
            var result = DialogResult.Cancel;
            try
            {
                result = ShowThreadExceptionDialog(Application.ProductName, e.Exception, errorLogged);
            }
            catch (Exception ex)
            {
                try
                {
                    // Fallback if the detailed dialog fails: the message as text, the product name
                    // as title.
                    result = MessageBox.Show(Properties.Resources.ExceptionHandler_Fatal_WinFormsError,
                        Application.ProductName, MessageBoxButtons.RetryCancel,
                        MessageBoxIcon.Error);
                }
                catch
                {
                    // Logs the exception from the detailed dialog, not the one from this fallback
                    // box.
                    log.ErrorFormat("ThreadException - MessageBox.Show failed:\n{0}", ex);
                }
            }

            if (result != DialogResult.Retry)
            {
                //Terminate if we want to exit of if exception is fatal
                Application.Exit();
            }
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            var result = DialogResult.Cancel;
            try
            {
                log.FatalFormat("UnhandledException.\n{0}", e.ExceptionObject);
                // A non-Exception object fails the cast inside this try and is handled like a
                // failed event log write.
                LogException((Exception)e.ExceptionObject, eventLogFormat, EventLogEntryType.Error);
            }
            catch (Exception ex)
            {
                // The dialog only appears when logging failed; after a successful write, result
                // stays Cancel and the program exits.
                try
                {
                    result = MessageBox.Show(
                        string.Format(Properties.Resources.ExceptionHandler_Fatal_NonUINoEventLog, ex.Message),
                        Application.ProductName,
                        MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
                }
                catch
                {
                    log.ErrorFormat("UnhandledException - MessageBox.Show failed:\n{0}", ex);
                }
            }

            if (result != DialogResult.Retry)
            {
                //Terminate if we want to exit of if exception is fatal
                Application.Exit();
            }
        }

        #region EventLog
        /// <summary>
        /// Tries to log the exeption to the EventLog "Application"
        /// </summary>
        /// <param name="ex">Exception to log</param>
        private static void LogException(Exception ex, string errorFormat, EventLogEntryType entryType)
        {
            // Checking or creating the source can fail without sufficient rights; any exception
            // propagates to the caller, which then treats it as a logging failure.
            if (!EventLog.SourceExists("ThreadException"))
                EventLog.CreateEventSource("ThreadException", "Application");

            using (EventLog eventLog = new EventLog())
            {
                eventLog.Source = "ThreadException";
                eventLog.WriteEntry(string.Format(errorFormat, Assembly.GetExecutingAssembly().FullName, ex), entryType);
            }
        }
        #endregion

        #region Winform
        /// <summary>
        /// Creates and displays the exception message box
        /// </summary>
        private static DialogResult ShowThreadExceptionDialog(string title, Exception e, bool errorIsLogged)
        {
            string errorMsg;
            // When an event log entry is available, the user sees only the message; without one,
            // the full exception text is shown instead.
            if (errorIsLogged)
            {
                errorMsg = String.Format(Properties.Resources.ExceptionHandler_UI_Error.Replace("\\n", "\n"), e.Message);
            }
            else
            {
                errorMsg = String.Format(Properties.Resources.ExceptionHandler_UI_Error_NoEventLog.Replace("\\n", "\n"), e);
            }

            return MessageBox.Show(errorMsg, title, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
        }
        #endregion
    }
}
