/*
 * Records unhandled exceptions in the Windows Application event log and tells the user about them.
 * InstallExceptionHandler builds the shared eventLogFormat and hooks both handlers, so it must run
 * before either handler fires. UI-thread exceptions are logged as warnings and the user picks
 * Abort, Retry or Ignore. Other unhandled exceptions are logged as errors, and a dialog appears
 * only if logging fails.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using VirtualCamera.Properties;

namespace VirtualCamera
{
    class ExeptionHandler
    {
        static string eventLogFormat;

        /// <summary>
        /// When TRACE is not defined, calls to this method are removed at compile time, so no
        /// handler is installed.
        /// </summary>
        [Conditional("TRACE")]
        public static void InstallExceptionHandler()
        {
            // insert "\n"s
            eventLogFormat = Resources.EventLog_Message.Replace("\\n", "\n");

            Application.ThreadException += Application_ThreadException;
            // WinForms requires this before any window is created; it routes UI-thread exceptions
            // to ThreadException.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
        }
        
        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // This chooses the dialog text: only the message when the entry was logged, or the
            // full exception when it was not.
            bool errorIsLogged;

            try
            {
                LogException(e.Exception, eventLogFormat, EventLogEntryType.Warning);
                errorIsLogged = true;
            }
            catch(Exception)
            {
                errorIsLogged = false;
            }

            DialogResult result = DialogResult.Cancel;

            try
            {
                result = ShowThreadExceptionDialog(Application.ProductName, e.Exception, errorIsLogged);
            }
            catch
            {
                try
                {
                    MessageBox.Show(Resources.ExceptionHandler_Fatal_WinFormsError, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                finally
                {
                    Application.Exit();
                }
            }

            // Retry and Ignore both return here and let the message loop go on.
            if(result == DialogResult.Abort)
                Application.Exit();
        }

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                // If the thrown object is not an Exception, the cast throws and is handled like a
                // logging failure.
                LogException((Exception)e.ExceptionObject, eventLogFormat, EventLogEntryType.Error);                
            }
            catch(Exception ex)
            {
                try
                {
                    MessageBox.Show(string.Format(Resources.ExceptionHandler_Fatal_NonUINoEventLog, ex.Message), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    Application.Exit();
                }
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        static void LogException(Exception ex, string errorFormat, EventLogEntryType entryType)
        {
            // Without enough rights these calls throw, and the callers fall back to a message box.
            if(!EventLog.SourceExists("ThreadException"))
                EventLog.CreateEventSource("ThreadException", "Application");

            using(EventLog eventLog = new EventLog() { Source = "ThreadException" })
            {
                // {0} receives the assembly's full name and {1} the exception's ToString text.
                eventLog.WriteEntry(string.Format(errorFormat, Assembly.GetExecutingAssembly().FullName, ex), entryType);
            }
        }

        static DialogResult ShowThreadExceptionDialog(string title, Exception e, bool errorIsLogged)
        {
            string msg;
            if(errorIsLogged)
            {
                msg = string.Format(Resources.ExceptionHandler_UI_Error.Replace("\\n", "\n"), e.Message); 
            } else {
                msg = string.Format(Resources.ExceptionHandler_UI_Error_NoEventLog.Replace("\\n", "\n"), e);  
            }

            return System.Windows.Forms.MessageBox.Show(msg, title, MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Error);
        }
    }
}
