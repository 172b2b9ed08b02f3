using System;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Threading;
using log4net.Config;
using log4net;
using log4net.Util;
using CameraEngine;
using VirtualCamera.Properties;
using VirtualCamera.Process;
using VirtualCamera.UI;

namespace VirtualCamera
{
    static class Program
    {
        // Used to indicate the Virtual Camera web server is running as part of the installation process.  Otherwise, the Virtual Camera web server is part of a normal run time activity.
        private const string INSTALLER_MUTEX = @"CDFC1D17-A595-4E1A-93FD-56DEA692CE97";
        private const string Log4netLogFile = @"_VirtualCamera";

        private static SingleInstanceApplication Instance;
        private static MainForm myMainForm = null;
        private static Mutex myInstallerMutex = null;
        private static bool myInstallerMutexOwned = false;
        private static ILog log = null;

        // We used to be a "Console" application, so need attribute to tell compiler we are STA (Single-Threaded Apartment).
        [STAThread]
        static void Main(string[] args)
        {
            string error;
            CommandLineOptions options = CommandLineChecker.Check(args, out error);
            InitializeLog4Net(options);

            // The logger is configured before this check, so a bad command line is still written
            // to the log, but the program exits before any Form or instance object exists.
            if (error != string.Empty) // Errors with command line should not try to get to the normal RunNewInstance, so handle differently.
            {
                log.Fatal(error);
                return;
            }

            ExceptionHandler.InstallExceptionHandler();

            //Important to set these before first Form is created.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            InitializeInstance(options);

            // A non-empty id runs outside the single instance object, so several instances with
            // different ids can run at once, each with its own log files.
            if (options.Id != string.Empty)
            {
                RunNewInstance(options);
                return;
            }

            Instance = new SingleInstanceApplication();
            Instance.Startup += Instance_Startup;
            Instance.StartupNextInstance += Instance_StartupNextInstance;
            Instance.Shutdown += Instance_Shutdown;
            // Run blocks until the application exits. Later launches with no id do not start a new
            // window; they raise StartupNextInstance in this process with their own command line.
            Instance.Run(args);      // This starts the whole Forms application running, so next code is not executed. Instead the instance events above are all that matters.
        }

        // Command line parameter ID was specified, so startup program differently, without single instance application object, and don't attach to stop and start events
        static void RunNewInstance(CommandLineOptions options)
        {
            // Run the Form of the program (which is the MainForm)
            Application.Run(myMainForm);

            // Form has exited, so Exit.
            SaveProperties();
        }

        static void InitializeInstance(CommandLineOptions options)
        {
            // Get access to Get Paramenter HTTP headers -- Needed because we use non-standard HTTP headers names, ones with _ in the name.
            Misc.SetAllowUnsafeHeaderParsing20();

            // Allow >2 connections so we don't get deadlock with Image decoder
            System.Net.ServicePointManager.DefaultConnectionLimit = 100;

            // E.g. from 2.4 to 3.0
            UpgradeData upgradeData = new UpgradeData();
            upgradeData.Upgrade();

            myMainForm = new MainForm() { ProjectFileName = options.ProjectFileName, InstanceId = options.Id };
        }

        static void InitializeLog4Net(CommandLineOptions options)
        {
            // The log file path properties must be set before XmlConfigurator reads the config,
            // because the appenders take their file names from these GlobalContext values when
            // they are configured.
            GlobalContext.Properties["LogName"] = BuildLogFilePath(options.Id);     
            GlobalContext.Properties["LogNameWarnings"] = BuildLogFilePath(options.Id, ".warnings.log");     
            GlobalContext.Properties["LogNameFatal"] = BuildLogFilePath(options.Id, ".FATAL.log");     
            XmlConfigurator.ConfigureAndWatch(new FileInfo(options.Log4netConfigFile));

            log = LogManager.GetLogger("Program");

            string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            log.Debug("- - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - -");
            log.WarnFormat("Starting Virtual Camera build {0}", version);
        }

        /// <summary>
        /// The id decides the log path. Example with id "1":
        /// CommonApplicationData\Company\Product\Logs\_VirtualCamera.1.log, or
        /// _VirtualCamera.1.warnings.log with the warnings suffix.
        /// </summary>
        static string BuildLogFilePath(string id, string suffix = ".log")
        {
            // E.g. -Id "*SpecialLogName*", ie. Special, so leave as is and don't add application name or instance id
            if (id.StartsWith("*") && id.EndsWith("*"))
            {
                // An id with a star at both ends is used as the whole file name, so "*Trace*"
                // gives "Trace.log" with no folder. The relative path then depends on how the
                // log4net config resolves it.
                return id.Replace("*", string.Empty) + suffix;
            }

            // E.g. -Id "Some Test Setup*", i.e. the given id is prefixed to the application log file name
            if (id.EndsWith("*"))
            {
                // The id is placed in front of the application name, so "Setup*" gives
                // "Setup_VirtualCamera.log".
                return id.Replace("*", string.Empty) + Log4netLogFile + suffix;
            }
            // E.g. -Id "*Extra Log file that gets written in useful location*", i.e. Still to be written in log file location, but not destroyed if application gets upgraded, i.e used for traces
            else if (id.StartsWith("*"))
            {
                // The id is placed after the application name, so "*Extra" gives "_VirtualCamera"
                // + "Extra.log".
                return Log4netLogFile + id.Replace("*", string.Empty) + suffix;
            }

            // Standard location where log files are written
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Application.CompanyName, Application.ProductName, "Logs");

            // E.g. Assume id == "1"
            // E.g. _VirtualCamera.1 
            string file = Log4netLogFile + (id == string.Empty ? string.Empty : "." + id) + suffix;

            return Path.Combine(folder, file);
        }

        // Called when the single instance application starts running, after program Main() has set it up
        static void Instance_Startup(object sender, Microsoft.VisualBasic.ApplicationServices.StartupEventArgs e)
        {
            try
            {
                // The mutex is only created for the shared window, not for id instances. A failure
                // is logged and startup continues without it, and the null check at shutdown
                // covers that case. Ownership is not granted while another process holds it.
                myInstallerMutex = new Mutex(true, INSTALLER_MUTEX, out myInstallerMutexOwned);
            }
            catch (Exception exception)
            {
                 log.ErrorFormat("Instance_Startup. Mutex failed with exception: {0}\n{1}", exception.Message,  exception);
            }

            // Tell the windows infrastructure which is our MainForm, and it takes care of closing it
            Instance.MainForm = myMainForm;
        }

        // Calls when system requests another instance of the Virtual Camera to open
        static void Instance_StartupNextInstance(object sender, Microsoft.VisualBasic.ApplicationServices.StartupNextInstanceEventArgs e)
        {
            string error;
            // The second launch's command line is parsed again here. A parse error is only logged,
            // because the running window must not close.
            CommandLineOptions options = CommandLineChecker.Check(Instance.ConvertCommandLine(e.CommandLine), out error);
            if (error != string.Empty)
            {
                log.Error(error);
            }

            myMainForm.RestoreMainForm();

            // A project is only opened when the form is ready, so a request that arrives during
            // other work is dropped.
            if (myMainForm.IsReadyState && options.ProjectFileName != null)
            {
                myMainForm.OpenProjectCheckSave(options.ProjectFileName);
            }
        }

        // Calls when app shutting down
        static void Instance_Shutdown(object sender, EventArgs e)
        {
            if (myInstallerMutex != null)
            {
                // Only a mutex this thread was granted at startup is released before it is closed.
                if (myInstallerMutexOwned)
                    myInstallerMutex.ReleaseMutex();
                myInstallerMutex.Close();
            }
            SaveProperties();
            log.Warn("Stopping");
        }

        static void SaveProperties()
        {
            try
            {
                Properties.Settings.Default.Save();
            }
            catch (Exception exception)
            {
                log.ErrorFormat("SaveProperties failed with exception: {0}\n{1}", exception.Message, exception);
                // A failed save is shown to the user as well as logged, because settings changes
                // would otherwise be lost without notice.
                MessageBox.Show(Resources.Application_Settings_Failed, Resources.MainForm_Title_Plain, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
